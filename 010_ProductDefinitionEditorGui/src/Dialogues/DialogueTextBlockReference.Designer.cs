namespace ProductDefinitionEditorGui.Dialogues
{
    partial class DialogueTextBlockReference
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogueTextBlockReference));
            this.SplitContainerTextblock = new System.Windows.Forms.SplitContainer();
            this.imageListmakeselection = new System.Windows.Forms.ImageList(this.components);
            this.panelPreviewLabel = new System.Windows.Forms.Panel();
            this.labelPreview = new System.Windows.Forms.Label();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.webBrowserTB = new System.Windows.Forms.WebBrowser();
            this.checkBoxTBPreview = new System.Windows.Forms.CheckBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.tabControlTB = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.panelTBReference = new System.Windows.Forms.Panel();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.textBoxQuestion = new System.Windows.Forms.TextBox();
            this.labelQuestionText = new System.Windows.Forms.Label();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxOptional = new System.Windows.Forms.CheckBox();
            this.checkBoxEditable = new System.Windows.Forms.CheckBox();
            this.checkBoxSelected = new System.Windows.Forms.CheckBox();
            this.tabPageCondition = new System.Windows.Forms.TabPage();
            this.panelConditions = new System.Windows.Forms.Panel();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.labelError = new System.Windows.Forms.Label();
            this.errorProviderTB = new System.Windows.Forms.ErrorProvider(this.components);
            this.treeViewSelect = new TreeViewEx();
            this.includeConditionTextBlock = new global::ProductDefinitionEditorGui.Dialogues.Component.IncludeCondition();
            this.chooseFieldVariableTB = new global::ProductDefinitionEditorGui.Dialogues.Component.ChooseFieldVariable();
            this.SplitContainerTextblock.Panel1.SuspendLayout();
            this.SplitContainerTextblock.Panel2.SuspendLayout();
            this.SplitContainerTextblock.SuspendLayout();
            this.panelPreviewLabel.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.tabControlTB.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panelTBReference.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.tabPageCondition.SuspendLayout();
            this.panelConditions.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderTB)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitContainerTextblock
            // 
            resources.ApplyResources(this.SplitContainerTextblock, "SplitContainerTextblock");
            this.SplitContainerTextblock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SplitContainerTextblock.Name = "SplitContainerTextblock";
            // 
            // SplitContainerTextblock.Panel1
            // 
            this.SplitContainerTextblock.Panel1.Controls.Add(this.treeViewSelect);
            // 
            // SplitContainerTextblock.Panel2
            // 
            this.SplitContainerTextblock.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.SplitContainerTextblock.Panel2.Controls.Add(this.panelPreviewLabel);
            this.SplitContainerTextblock.Panel2.Controls.Add(this.panelPreview);
            this.SplitContainerTextblock.Panel2.SizeChanged += new System.EventHandler(this.SplitContainerTextblock_Panel2_SizeChanged);
            // 
            // imageListmakeselection
            // 
            this.imageListmakeselection.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListmakeselection.ImageStream")));
            this.imageListmakeselection.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListmakeselection.Images.SetKeyName(0, "folder.ico");
            this.imageListmakeselection.Images.SetKeyName(1, "textblock.ico");
            this.imageListmakeselection.Images.SetKeyName(2, "folder.ico");
            this.imageListmakeselection.Images.SetKeyName(3, "splat form.ico");
            this.imageListmakeselection.Images.SetKeyName(4, "folder.ico");
            this.imageListmakeselection.Images.SetKeyName(5, "tbview.ico");
            this.imageListmakeselection.Images.SetKeyName(6, "richtextblock.ico");
            // 
            // panelPreviewLabel
            // 
            this.panelPreviewLabel.Controls.Add(this.labelPreview);
            resources.ApplyResources(this.panelPreviewLabel, "panelPreviewLabel");
            this.panelPreviewLabel.Name = "panelPreviewLabel";
            // 
            // labelPreview
            // 
            this.labelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelPreview, "labelPreview");
            this.labelPreview.Name = "labelPreview";
            // 
            // panelPreview
            // 
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.BackColor = System.Drawing.Color.Transparent;
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Controls.Add(this.webBrowserTB);
            this.panelPreview.Name = "panelPreview";
            // 
            // webBrowserTB
            // 
            this.webBrowserTB.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowserTB, "webBrowserTB");
            this.webBrowserTB.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserTB.Name = "webBrowserTB";
            // 
            // checkBoxTBPreview
            // 
            resources.ApplyResources(this.checkBoxTBPreview, "checkBoxTBPreview");
            this.checkBoxTBPreview.Checked = true;
            this.checkBoxTBPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTBPreview.Name = "checkBoxTBPreview";
            this.checkBoxTBPreview.UseVisualStyleBackColor = true;
            this.checkBoxTBPreview.CheckedChanged += new System.EventHandler(this.checkBoxTBPreview_CheckedChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonHelp);
            this.panelButtons.Controls.Add(this.buttonAdd);
            this.panelButtons.Controls.Add(this.checkBoxTBPreview);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonOk);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonAdd
            // 
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // tabControlTB
            // 
            resources.ApplyResources(this.tabControlTB, "tabControlTB");
            this.tabControlTB.Controls.Add(this.tabPageGeneral);
            this.tabControlTB.Controls.Add(this.tabPageCondition);
            this.tabControlTB.Controls.Add(this.tabPageAdvanced);
            this.tabControlTB.Name = "tabControlTB";
            this.tabControlTB.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panelTBReference);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // panelTBReference
            // 
            this.panelTBReference.Controls.Add(this.groupBoxDisplay);
            this.panelTBReference.Controls.Add(this.groupBoxOptions);
            this.panelTBReference.Controls.Add(this.SplitContainerTextblock);
            resources.ApplyResources(this.panelTBReference, "panelTBReference");
            this.panelTBReference.Name = "panelTBReference";
            // 
            // groupBoxDisplay
            // 
            resources.ApplyResources(this.groupBoxDisplay, "groupBoxDisplay");
            this.groupBoxDisplay.Controls.Add(this.textBoxQuestion);
            this.groupBoxDisplay.Controls.Add(this.labelQuestionText);
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.TabStop = false;
            // 
            // textBoxQuestion
            // 
            resources.ApplyResources(this.textBoxQuestion, "textBoxQuestion");
            this.textBoxQuestion.Name = "textBoxQuestion";
            // 
            // labelQuestionText
            // 
            resources.ApplyResources(this.labelQuestionText, "labelQuestionText");
            this.labelQuestionText.Name = "labelQuestionText";
            // 
            // groupBoxOptions
            // 
            resources.ApplyResources(this.groupBoxOptions, "groupBoxOptions");
            this.groupBoxOptions.Controls.Add(this.checkBoxOptional);
            this.groupBoxOptions.Controls.Add(this.checkBoxEditable);
            this.groupBoxOptions.Controls.Add(this.checkBoxSelected);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.TabStop = false;
            // 
            // checkBoxOptional
            // 
            resources.ApplyResources(this.checkBoxOptional, "checkBoxOptional");
            this.checkBoxOptional.Name = "checkBoxOptional";
            this.checkBoxOptional.UseVisualStyleBackColor = true;
            this.checkBoxOptional.CheckedChanged += new System.EventHandler(this.checkBoxOptional_CheckedChanged);
            // 
            // checkBoxEditable
            // 
            resources.ApplyResources(this.checkBoxEditable, "checkBoxEditable");
            this.checkBoxEditable.Name = "checkBoxEditable";
            this.checkBoxEditable.UseVisualStyleBackColor = true;
            this.checkBoxEditable.CheckedChanged += new System.EventHandler(this.checkBoxEditable_CheckedChanged);
            // 
            // checkBoxSelected
            // 
            resources.ApplyResources(this.checkBoxSelected, "checkBoxSelected");
            this.checkBoxSelected.Name = "checkBoxSelected";
            this.checkBoxSelected.UseVisualStyleBackColor = true;
            // 
            // tabPageCondition
            // 
            this.tabPageCondition.Controls.Add(this.panelConditions);
            resources.ApplyResources(this.tabPageCondition, "tabPageCondition");
            this.tabPageCondition.Name = "tabPageCondition";
            this.tabPageCondition.UseVisualStyleBackColor = true;
            // 
            // panelConditions
            // 
            this.panelConditions.Controls.Add(this.includeConditionTextBlock);
            resources.ApplyResources(this.panelConditions, "panelConditions");
            this.panelConditions.Name = "panelConditions";
            this.panelConditions.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelConditions_HelpRequested);
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.labelError);
            this.tabPageAdvanced.Controls.Add(this.chooseFieldVariableTB);
            resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // labelError
            // 
            resources.ApplyResources(this.labelError, "labelError");
            this.labelError.Name = "labelError";
            // 
            // errorProviderTB
            // 
            this.errorProviderTB.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderTB.ContainerControl = this;
            // 
            // treeViewSelect
            // 
            resources.ApplyResources(this.treeViewSelect, "treeViewSelect");
            this.treeViewSelect.ImageList = this.imageListmakeselection;
            this.treeViewSelect.Name = "treeViewSelect";
            this.treeViewSelect.Paint += new System.Windows.Forms.PaintEventHandler(this.treeViewSelect_Paint);
            this.treeViewSelect.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewSelect_BeforeExpand);
            this.treeViewSelect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSelect_AfterSelect);
            this.treeViewSelect.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewSelect_NodeMouseDoubleClick);
            this.treeViewSelect.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.treeViewSelect_HelpRequested);
            this.treeViewSelect.Enter += new System.EventHandler(this.treeViewSelect_Enter);
            this.treeViewSelect.Leave += new System.EventHandler(this.treeViewSelect_Leave);
            this.treeViewSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewSelect_MouseDown);
            // 
            // includeConditionTextBlock
            // 
            this.includeConditionTextBlock.CheckBoxConditionText = "Element is not always included";
            this.includeConditionTextBlock.ConditionAnd = true;
            this.includeConditionTextBlock.ConditionInclude = true;
            this.includeConditionTextBlock.ConditionText = "this text block when";
            resources.ApplyResources(this.includeConditionTextBlock, "includeConditionTextBlock");
            this.includeConditionTextBlock.Name = "includeConditionTextBlock";
            this.includeConditionTextBlock.UseCondition = false;
            // 
            // chooseFieldVariableTB
            // 
            resources.ApplyResources(this.chooseFieldVariableTB, "chooseFieldVariableTB");
            this.chooseFieldVariableTB.Name = "chooseFieldVariableTB";
            this.chooseFieldVariableTB.SelectedField = "";
            // 
            // DialogueTextBlockReference
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tabControlTB);
            this.Controls.Add(this.panelButtons);
            this.Name = "DialogueTextBlockReference";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogueTextBlockReference_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogueTextBlockReference_HelpRequested);
            this.SplitContainerTextblock.Panel1.ResumeLayout(false);
            this.SplitContainerTextblock.Panel2.ResumeLayout(false);
            this.SplitContainerTextblock.ResumeLayout(false);
            this.panelPreviewLabel.ResumeLayout(false);
            this.panelPreview.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.tabControlTB.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.panelTBReference.ResumeLayout(false);
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.tabPageCondition.ResumeLayout(false);
            this.panelConditions.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.tabPageAdvanced.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderTB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ImageList imageListmakeselection;
        private System.Windows.Forms.CheckBox checkBoxTBPreview;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.TabControl tabControlTB;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.Panel panelTBReference;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.CheckBox checkBoxOptional;
        private System.Windows.Forms.CheckBox checkBoxEditable;
        private System.Windows.Forms.CheckBox checkBoxSelected;
        private System.Windows.Forms.SplitContainer SplitContainerTextblock;
        private TreeViewEx treeViewSelect;
        private System.Windows.Forms.Panel panelPreviewLabel;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.WebBrowser webBrowserTB;
        private System.Windows.Forms.TabPage tabPageCondition;
        private System.Windows.Forms.Panel panelConditions;
        private System.Windows.Forms.ErrorProvider errorProviderTB;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        private System.Windows.Forms.TextBox textBoxQuestion;
        private System.Windows.Forms.Label labelQuestionText;
        private global::ProductDefinitionEditorGui.Dialogues.Component.IncludeCondition includeConditionTextBlock;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private global::ProductDefinitionEditorGui.Dialogues.Component.ChooseFieldVariable chooseFieldVariableTB;
        private System.Windows.Forms.Label labelError;
    }
}
