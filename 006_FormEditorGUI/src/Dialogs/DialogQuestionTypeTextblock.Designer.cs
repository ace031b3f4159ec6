namespace FormEditorGUI.Dialogs
{
    partial class DialogQuestionTypeTextblock
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeTextblock));
            this.checkBoxOrder = new System.Windows.Forms.CheckBox();
            this.checkBoxMultiselect = new System.Windows.Forms.CheckBox();
            this.comboBoxViews = new System.Windows.Forms.ComboBox();
            this.labelView = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.panelContentGeneral = new System.Windows.Forms.Panel();
            this.myPreselectAllOption = new System.Windows.Forms.CheckBox();
            this.textWithFieldsBox_HelpText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
            this.textWithFieldsBox_QuestionText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
            this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
            this.labelHelptext = new System.Windows.Forms.Label();
            this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
            this.radioButtonStoreInField = new System.Windows.Forms.RadioButton();
            this.radioButtonAutoInsert = new System.Windows.Forms.RadioButton();
            this.ButtonInsertFieldAnswerValidation_errorMessage = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonAnswerValidation_required = new System.Windows.Forms.RadioButton();
            this.radioButtonAnswerValidation_none = new System.Windows.Forms.RadioButton();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageValidation = new System.Windows.Forms.TabPage();
            this.panelContentValidation = new System.Windows.Forms.Panel();
            this.textWithFieldsBoxAnswerValidation_errorMessage = new TextWithFieldsBox(this.components);
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.panelContentAdvanced = new System.Windows.Forms.Panel();
            this.labelQuestionID = new System.Windows.Forms.Label();
            this.textBoxQuestionID = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelContentGeneral.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageValidation.SuspendLayout();
            this.panelContentValidation.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.panelContentAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxOrder
            // 
            resources.ApplyResources(this.checkBoxOrder, "checkBoxOrder");
            this.checkBoxOrder.Name = "checkBoxOrder";
            this.checkBoxOrder.UseVisualStyleBackColor = true;
            // 
            // checkBoxMultiselect
            // 
            resources.ApplyResources(this.checkBoxMultiselect, "checkBoxMultiselect");
            this.checkBoxMultiselect.Name = "checkBoxMultiselect";
            this.checkBoxMultiselect.UseVisualStyleBackColor = true;
            this.checkBoxMultiselect.CheckedChanged += new System.EventHandler(this.checkBoxMultiselect_CheckedChanged);
            // 
            // comboBoxViews
            // 
            this.comboBoxViews.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxViews.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxViews, "comboBoxViews");
            this.comboBoxViews.Name = "comboBoxViews";
            this.comboBoxViews.Sorted = true;
            // 
            // labelView
            // 
            resources.ApplyResources(this.labelView, "labelView");
            this.labelView.Name = "labelView";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
            // 
            // panelContentGeneral
            // 
            this.panelContentGeneral.Controls.Add(this.myPreselectAllOption);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_HelpText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_HelpText);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_QuestionText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_QuestionText);
            this.panelContentGeneral.Controls.Add(this.readOnly_Required1);
            this.panelContentGeneral.Controls.Add(this.comboBoxViews);
            this.panelContentGeneral.Controls.Add(this.labelHelptext);
            this.panelContentGeneral.Controls.Add(this.comboBoxAnswerField);
            this.panelContentGeneral.Controls.Add(this.radioButtonStoreInField);
            this.panelContentGeneral.Controls.Add(this.radioButtonAutoInsert);
            this.panelContentGeneral.Controls.Add(this.checkBoxOrder);
            this.panelContentGeneral.Controls.Add(this.labelQuestion);
            this.panelContentGeneral.Controls.Add(this.labelView);
            this.panelContentGeneral.Controls.Add(this.checkBoxMultiselect);
            resources.ApplyResources(this.panelContentGeneral, "panelContentGeneral");
            this.panelContentGeneral.Name = "panelContentGeneral";
            // 
            // myPreselectAllOption
            // 
            resources.ApplyResources(this.myPreselectAllOption, "myPreselectAllOption");
            this.myPreselectAllOption.Name = "myPreselectAllOption";
            this.myPreselectAllOption.UseVisualStyleBackColor = true;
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
            // readOnly_Required1
            // 
            resources.ApplyResources(this.readOnly_Required1, "readOnly_Required1");
            this.readOnly_Required1.Name = "readOnly_Required1";
            this.readOnly_Required1.ReadOnly_Checked = false;
            this.readOnly_Required1.ReadOnly_Visible = true;
            // 
            // labelHelptext
            // 
            resources.ApplyResources(this.labelHelptext, "labelHelptext");
            this.labelHelptext.Name = "labelHelptext";
            // 
            // comboBoxAnswerField
            // 
            this.comboBoxAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAnswerField, "comboBoxAnswerField");
            this.comboBoxAnswerField.FormattingEnabled = true;
            this.comboBoxAnswerField.Name = "comboBoxAnswerField";
            this.comboBoxAnswerField.Sorted = true;
            // 
            // radioButtonStoreInField
            // 
            resources.ApplyResources(this.radioButtonStoreInField, "radioButtonStoreInField");
            this.radioButtonStoreInField.Name = "radioButtonStoreInField";
            this.radioButtonStoreInField.UseVisualStyleBackColor = true;
            this.radioButtonStoreInField.CheckedChanged += new System.EventHandler(this.radioButtonStoreInField_CheckedChanged);
            // 
            // radioButtonAutoInsert
            // 
            resources.ApplyResources(this.radioButtonAutoInsert, "radioButtonAutoInsert");
            this.radioButtonAutoInsert.Checked = true;
            this.radioButtonAutoInsert.Name = "radioButtonAutoInsert";
            this.radioButtonAutoInsert.TabStop = true;
            this.radioButtonAutoInsert.UseVisualStyleBackColor = true;
            // 
            // ButtonInsertFieldAnswerValidation_errorMessage
            // 
            resources.ApplyResources(this.ButtonInsertFieldAnswerValidation_errorMessage, "ButtonInsertFieldAnswerValidation_errorMessage");
            this.ButtonInsertFieldAnswerValidation_errorMessage.Name = "ButtonInsertFieldAnswerValidation_errorMessage";
            this.ButtonInsertFieldAnswerValidation_errorMessage.UseVisualStyleBackColor = true;
            this.ButtonInsertFieldAnswerValidation_errorMessage.Click += new System.EventHandler(this.ButtonInsertFieldAnswerValidation_errorMessage_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButtonAnswerValidation_required
            // 
            resources.ApplyResources(this.radioButtonAnswerValidation_required, "radioButtonAnswerValidation_required");
            this.radioButtonAnswerValidation_required.Name = "radioButtonAnswerValidation_required";
            this.radioButtonAnswerValidation_required.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_required.CheckedChanged += new System.EventHandler(this.radioButtonAnswerValidation_required_CheckedChanged);
            // 
            // radioButtonAnswerValidation_none
            // 
            resources.ApplyResources(this.radioButtonAnswerValidation_none, "radioButtonAnswerValidation_none");
            this.radioButtonAnswerValidation_none.Checked = true;
            this.radioButtonAnswerValidation_none.Name = "radioButtonAnswerValidation_none";
            this.radioButtonAnswerValidation_none.TabStop = true;
            this.radioButtonAnswerValidation_none.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_none.CheckedChanged += new System.EventHandler(this.radioButtonAnswerValidation_none_CheckedChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageValidation);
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
            // tabPageValidation
            // 
            this.tabPageValidation.Controls.Add(this.panelContentValidation);
            resources.ApplyResources(this.tabPageValidation, "tabPageValidation");
            this.tabPageValidation.Name = "tabPageValidation";
            this.tabPageValidation.UseVisualStyleBackColor = true;
            // 
            // panelContentValidation
            // 
            this.panelContentValidation.Controls.Add(this.textWithFieldsBoxAnswerValidation_errorMessage);
            this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_required);
            this.panelContentValidation.Controls.Add(this.ButtonInsertFieldAnswerValidation_errorMessage);
            this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_none);
            this.panelContentValidation.Controls.Add(this.label1);
            resources.ApplyResources(this.panelContentValidation, "panelContentValidation");
            this.panelContentValidation.Name = "panelContentValidation";
            // 
            // textWithFieldsBoxAnswerValidation_errorMessage
            // 
            this.textWithFieldsBoxAnswerValidation_errorMessage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.textWithFieldsBoxAnswerValidation_errorMessage, "textWithFieldsBoxAnswerValidation_errorMessage");
            this.textWithFieldsBoxAnswerValidation_errorMessage.Name = "textWithFieldsBoxAnswerValidation_errorMessage";
            this.textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = true;
            this.textWithFieldsBoxAnswerValidation_errorMessage.Text = "";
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
            this.panelContentAdvanced.Controls.Add(this.labelQuestionID);
            this.panelContentAdvanced.Controls.Add(this.textBoxQuestionID);
            resources.ApplyResources(this.panelContentAdvanced, "panelContentAdvanced");
            this.panelContentAdvanced.Name = "panelContentAdvanced";
            // 
            // labelQuestionID
            // 
            resources.ApplyResources(this.labelQuestionID, "labelQuestionID");
            this.labelQuestionID.Name = "labelQuestionID";
            // 
            // textBoxQuestionID
            // 
            resources.ApplyResources(this.textBoxQuestionID, "textBoxQuestionID");
            this.textBoxQuestionID.Name = "textBoxQuestionID";
            this.textBoxQuestionID.TextChanged += new System.EventHandler(this.textBoxQuestionID_TextChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // DialogQuestionTypeTextblock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogQuestionTypeTextblock";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogQuestionTypeTextBlock_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogQuestionTypeTextblock_HelpRequested);
            this.panelContentGeneral.ResumeLayout(false);
            this.panelContentGeneral.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageValidation.ResumeLayout(false);
            this.panelContentValidation.ResumeLayout(false);
            this.panelContentValidation.PerformLayout();
            this.tabPageAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxOrder;
        private System.Windows.Forms.CheckBox checkBoxMultiselect;
        private System.Windows.Forms.ComboBox comboBoxViews;
        private System.Windows.Forms.Label labelView;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Panel panelContentGeneral;
        private System.Windows.Forms.RadioButton radioButtonStoreInField;
        private System.Windows.Forms.RadioButton radioButtonAutoInsert;
        private System.Windows.Forms.ComboBox comboBoxAnswerField;
        private System.Windows.Forms.Label labelHelptext;
        private FormEditorGUI.Dialogs.Component.ReadOnly_Required readOnly_Required1;
        private TextWithFieldsBox textWithFieldsBox_HelpText;
        private System.Windows.Forms.Button ButtonInsertField_HelpText;
        private TextWithFieldsBox textWithFieldsBox_QuestionText;
        private System.Windows.Forms.Button ButtonInsertField_QuestionText;
        private TextWithFieldsBox textWithFieldsBoxAnswerValidation_errorMessage;
        private System.Windows.Forms.Button ButtonInsertFieldAnswerValidation_errorMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_required;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_none;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageValidation;
        private System.Windows.Forms.Panel panelContentValidation;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label labelQuestionID;
        private System.Windows.Forms.TextBox textBoxQuestionID;
        private System.Windows.Forms.Panel panelContentAdvanced;
        private System.Windows.Forms.CheckBox myPreselectAllOption;
        private System.Windows.Forms.Button buttonHelp;
    }
}
