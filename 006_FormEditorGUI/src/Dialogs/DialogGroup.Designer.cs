namespace FormEditorGUI.Dialogs
{
    partial class DialogGroup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogGroup));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelContent = new System.Windows.Forms.Panel();
            this.showCondition1 = new FormEditorGUI.Dialogs.Component.ShowCondition();
            this.labelInclude = new System.Windows.Forms.Label();
            this.panelToggleContent = new System.Windows.Forms.Panel();
            this.toggleCondition1 = new FormEditorGUI.Dialogs.Component.ToggleCondition();
            this.labelToggleGroup = new System.Windows.Forms.Label();
            this.checkBoxExpanded = new System.Windows.Forms.CheckBox();
            this.checkBoxExpandable = new System.Windows.Forms.CheckBox();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.textWithFieldsBox_Title = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_Title = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelContent.SuspendLayout();
            this.panelToggleContent.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.showCondition1);
            this.panelContent.Controls.Add(this.labelInclude);
            this.panelContent.Controls.Add(this.panelToggleContent);
            this.panelContent.Controls.Add(this.panelTitle);
            resources.ApplyResources(this.panelContent, "panelContent");
            this.panelContent.Name = "panelContent";
            // 
            // showCondition1
            // 
            this.showCondition1.ConditionAnd = false;
            this.showCondition1.ConditionInclude = true;
            resources.ApplyResources(this.showCondition1, "showCondition1");
            this.showCondition1.Name = "showCondition1";
            this.showCondition1.UseCondition = false;
            // 
            // labelInclude
            // 
            resources.ApplyResources(this.labelInclude, "labelInclude");
            this.labelInclude.Name = "labelInclude";
            // 
            // panelToggleContent
            // 
            this.panelToggleContent.Controls.Add(this.toggleCondition1);
            this.panelToggleContent.Controls.Add(this.labelToggleGroup);
            this.panelToggleContent.Controls.Add(this.checkBoxExpanded);
            this.panelToggleContent.Controls.Add(this.checkBoxExpandable);
            resources.ApplyResources(this.panelToggleContent, "panelToggleContent");
            this.panelToggleContent.Name = "panelToggleContent";
            // 
            // toggleCondition1
            // 
            this.toggleCondition1.ConditionAnd = false;
            this.toggleCondition1.ConditionInclude = true;
            resources.ApplyResources(this.toggleCondition1, "toggleCondition1");
            this.toggleCondition1.Name = "toggleCondition1";
            this.toggleCondition1.UseCondition = false;
            this.toggleCondition1.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.toggleCondition1_PropertyChanged);
            // 
            // labelToggleGroup
            // 
            resources.ApplyResources(this.labelToggleGroup, "labelToggleGroup");
            this.labelToggleGroup.Name = "labelToggleGroup";
            // 
            // checkBoxExpanded
            // 
            resources.ApplyResources(this.checkBoxExpanded, "checkBoxExpanded");
            this.checkBoxExpanded.Name = "checkBoxExpanded";
            this.checkBoxExpanded.UseVisualStyleBackColor = true;
            // 
            // checkBoxExpandable
            // 
            resources.ApplyResources(this.checkBoxExpandable, "checkBoxExpandable");
            this.checkBoxExpandable.Name = "checkBoxExpandable";
            this.checkBoxExpandable.UseVisualStyleBackColor = true;
            this.checkBoxExpandable.CheckedChanged += new System.EventHandler(this.checkBoxExpandable_CheckedChanged);
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.textWithFieldsBox_Title);
            this.panelTitle.Controls.Add(this.ButtonInsertField_Title);
            this.panelTitle.Controls.Add(this.labelTitle);
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Name = "panelTitle";
            // 
            // textWithFieldsBox_Title
            // 
            this.textWithFieldsBox_Title.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBox_Title, "textWithFieldsBox_Title");
            this.textWithFieldsBox_Title.Name = "textWithFieldsBox_Title";
            this.textWithFieldsBox_Title.Text = "";
            // 
            // ButtonInsertField_Title
            // 
            resources.ApplyResources(this.ButtonInsertField_Title, "ButtonInsertField_Title");
            this.ButtonInsertField_Title.Name = "ButtonInsertField_Title";
            this.ButtonInsertField_Title.UseVisualStyleBackColor = true;
            this.ButtonInsertField_Title.Click += new System.EventHandler(this.ButtonInsertField_Title_Click);
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // DialogGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContent);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogGroup";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogGroup_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogGroup_HelpRequested);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.panelToggleContent.ResumeLayout(false);
            this.panelToggleContent.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.Panel panelTitle;
        private TextWithFieldsBox textWithFieldsBox_Title;
        private System.Windows.Forms.Button ButtonInsertField_Title;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelToggleContent;
        private System.Windows.Forms.Label labelToggleGroup;
        private System.Windows.Forms.CheckBox checkBoxExpanded;
        private System.Windows.Forms.CheckBox checkBoxExpandable;
        private System.Windows.Forms.Label labelInclude;
        private FormEditorGUI.Dialogs.Component.ToggleCondition toggleCondition1;
        private FormEditorGUI.Dialogs.Component.ShowCondition showCondition1;
    }
}
