
namespace FormEditorGUI.Dialogs
{
    partial class DialogQuestionTypeBoolean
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeBoolean));
            this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
            this.labelAnswer = new System.Windows.Forms.Label();
            this.comboBoxDefaultAnswerField = new System.Windows.Forms.ComboBox();
            this.radioButtonDefaultAnswerChecked = new System.Windows.Forms.RadioButton();
            this.panelContentGeneral = new System.Windows.Forms.Panel();
            this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
            this.textWithFieldsBox_HelpText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
            this.textWithFieldsBox_QuestionText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
            this.labelHelptext = new System.Windows.Forms.Label();
            this.groupBoxDefaultAnswer = new System.Windows.Forms.GroupBox();
            this.radioButtonDefaultAnswerUnchecked = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultAnswerField = new System.Windows.Forms.RadioButton();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.panelContentAdvanced = new System.Windows.Forms.Panel();
            this.textBoxQuestionID = new System.Windows.Forms.TextBox();
            this.labelQuestionID = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelContentGeneral.SuspendLayout();
            this.groupBoxDefaultAnswer.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.panelContentAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxAnswerField
            // 
            this.comboBoxAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnswerField.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAnswerField, "comboBoxAnswerField");
            this.comboBoxAnswerField.Name = "comboBoxAnswerField";
            this.comboBoxAnswerField.Sorted = true;
            // 
            // labelAnswer
            // 
            resources.ApplyResources(this.labelAnswer, "labelAnswer");
            this.labelAnswer.Name = "labelAnswer";
            // 
            // comboBoxDefaultAnswerField
            // 
            this.comboBoxDefaultAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultAnswerField.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxDefaultAnswerField, "comboBoxDefaultAnswerField");
            this.comboBoxDefaultAnswerField.Name = "comboBoxDefaultAnswerField";
            this.comboBoxDefaultAnswerField.Sorted = true;
            // 
            // radioButtonDefaultAnswerChecked
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerChecked, "radioButtonDefaultAnswerChecked");
            this.radioButtonDefaultAnswerChecked.Name = "radioButtonDefaultAnswerChecked";
            this.radioButtonDefaultAnswerChecked.UseVisualStyleBackColor = true;
            // 
            // panelContentGeneral
            // 
            this.panelContentGeneral.Controls.Add(this.readOnly_Required1);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_HelpText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_HelpText);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_QuestionText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_QuestionText);
            this.panelContentGeneral.Controls.Add(this.labelHelptext);
            this.panelContentGeneral.Controls.Add(this.groupBoxDefaultAnswer);
            this.panelContentGeneral.Controls.Add(this.labelQuestion);
            this.panelContentGeneral.Controls.Add(this.comboBoxAnswerField);
            this.panelContentGeneral.Controls.Add(this.labelAnswer);
            resources.ApplyResources(this.panelContentGeneral, "panelContentGeneral");
            this.panelContentGeneral.Name = "panelContentGeneral";
            // 
            // readOnly_Required1
            // 
            resources.ApplyResources(this.readOnly_Required1, "readOnly_Required1");
            this.readOnly_Required1.Name = "readOnly_Required1";
            this.readOnly_Required1.ReadOnly_Checked = false;
            this.readOnly_Required1.ReadOnly_Visible = true;
            // 
            // textWithFieldsBox_HelpText
            // 
            this.textWithFieldsBox_HelpText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBox_HelpText, "textWithFieldsBox_HelpText");
            this.textWithFieldsBox_HelpText.Name = "textWithFieldsBox_HelpText";
            this.textWithFieldsBox_HelpText.Text = "";
            // 
            // ButtonInsertField_HelpText
            // 
            resources.ApplyResources(this.ButtonInsertField_HelpText, "ButtonInsertField_HelpText");
            this.ButtonInsertField_HelpText.Name = "ButtonInsertField_HelpText";
            this.ButtonInsertField_HelpText.UseVisualStyleBackColor = true;
            this.ButtonInsertField_HelpText.Click += new System.EventHandler(this.ButtonInsertField_HelpText_Click);
            // 
            // textWithFieldsBox_QuestionText
            // 
            this.textWithFieldsBox_QuestionText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBox_QuestionText, "textWithFieldsBox_QuestionText");
            this.textWithFieldsBox_QuestionText.Name = "textWithFieldsBox_QuestionText";
            this.textWithFieldsBox_QuestionText.Text = "";
            // 
            // ButtonInsertField_QuestionText
            // 
            resources.ApplyResources(this.ButtonInsertField_QuestionText, "ButtonInsertField_QuestionText");
            this.ButtonInsertField_QuestionText.Name = "ButtonInsertField_QuestionText";
            this.ButtonInsertField_QuestionText.UseVisualStyleBackColor = true;
            this.ButtonInsertField_QuestionText.Click += new System.EventHandler(this.ButtonInsertField_QuestionText_Click);
            // 
            // labelHelptext
            // 
            resources.ApplyResources(this.labelHelptext, "labelHelptext");
            this.labelHelptext.Name = "labelHelptext";
            // 
            // groupBoxDefaultAnswer
            // 
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerChecked);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerUnchecked);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerField);
            this.groupBoxDefaultAnswer.Controls.Add(this.comboBoxDefaultAnswerField);
            resources.ApplyResources(this.groupBoxDefaultAnswer, "groupBoxDefaultAnswer");
            this.groupBoxDefaultAnswer.Name = "groupBoxDefaultAnswer";
            this.groupBoxDefaultAnswer.TabStop = false;
            // 
            // radioButtonDefaultAnswerUnchecked
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerUnchecked, "radioButtonDefaultAnswerUnchecked");
            this.radioButtonDefaultAnswerUnchecked.Checked = true;
            this.radioButtonDefaultAnswerUnchecked.Name = "radioButtonDefaultAnswerUnchecked";
            this.radioButtonDefaultAnswerUnchecked.TabStop = true;
            this.radioButtonDefaultAnswerUnchecked.UseVisualStyleBackColor = true;
            // 
            // radioButtonDefaultAnswerField
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerField, "radioButtonDefaultAnswerField");
            this.radioButtonDefaultAnswerField.Name = "radioButtonDefaultAnswerField";
            this.radioButtonDefaultAnswerField.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerField.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerField_CheckedChanged);
            // 
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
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
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "MoveUp.bmp");
            this.imageList1.Images.SetKeyName(1, "MoveDown.bmp");
            this.imageList1.Images.SetKeyName(2, "Delete.bmp");
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageAdvanced);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panelContentGeneral);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.panelContentAdvanced);
            resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // panelContentAdvanced
            // 
            this.panelContentAdvanced.Controls.Add(this.textBoxQuestionID);
            this.panelContentAdvanced.Controls.Add(this.labelQuestionID);
            resources.ApplyResources(this.panelContentAdvanced, "panelContentAdvanced");
            this.panelContentAdvanced.Name = "panelContentAdvanced";
            // 
            // textBoxQuestionID
            // 
            resources.ApplyResources(this.textBoxQuestionID, "textBoxQuestionID");
            this.textBoxQuestionID.Name = "textBoxQuestionID";
            this.textBoxQuestionID.TextChanged += new System.EventHandler(this.textBoxQuestionID_TextChanged);
            // 
            // labelQuestionID
            // 
            resources.ApplyResources(this.labelQuestionID, "labelQuestionID");
            this.labelQuestionID.Name = "labelQuestionID";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // DialogQuestionTypeBoolean
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogQuestionTypeBoolean";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogQuestionTypeBoolean_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogQuestionTypeBoolean_HelpRequested);
            this.panelContentGeneral.ResumeLayout(false);
            this.panelContentGeneral.PerformLayout();
            this.groupBoxDefaultAnswer.ResumeLayout(false);
            this.groupBoxDefaultAnswer.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxAnswerField;
        private System.Windows.Forms.Label labelAnswer;
        private System.Windows.Forms.ComboBox comboBoxDefaultAnswerField;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerChecked;
        private System.Windows.Forms.Panel panelContentGeneral;
        private System.Windows.Forms.GroupBox groupBoxDefaultAnswer;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerUnchecked;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerField;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelHelptext;
        private FormEditorGUI.Dialogs.Component.ReadOnly_Required readOnly_Required1;
        private TextWithFieldsBox textWithFieldsBox_QuestionText;
        private System.Windows.Forms.Button ButtonInsertField_QuestionText;
        private TextWithFieldsBox textWithFieldsBox_HelpText;
        private System.Windows.Forms.Button ButtonInsertField_HelpText;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.Panel panelContentAdvanced;
        private System.Windows.Forms.TextBox textBoxQuestionID;
        private System.Windows.Forms.Label labelQuestionID;
        private System.Windows.Forms.Button buttonHelp;
    }
}
