namespace FormEditorGUI.Dialogs
{
	partial class DialogQuestionTypeText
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeText));
			this.labelQuestion = new System.Windows.Forms.Label();
			this.panelContentGeneral = new System.Windows.Forms.Panel();
			this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
			this.textWithFieldsBox_HelpText = new TextWithFieldsBox(this.components);
			this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
			this.textWithFieldsBox_QuestionText = new TextWithFieldsBox(this.components);
			this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
			this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
			this.labelHelptext = new System.Windows.Forms.Label();
			this.groupBoxDefaultAnswer = new System.Windows.Forms.GroupBox();
			this.textWithFieldsBox_DefaultAnswerText = new TextWithFieldsBox(this.components);
			this.ButtonInsertField_DefaultAnswerText = new System.Windows.Forms.Button();
			this.radioButtonDefaultAnswerNone = new System.Windows.Forms.RadioButton();
			this.radioButtonDefaultAnswerText = new System.Windows.Forms.RadioButton();
			this.radioButtonDefaultAnswerField = new System.Windows.Forms.RadioButton();
			this.comboBoxDefaultAnswerField = new System.Windows.Forms.ComboBox();
			this.labelAnswer = new System.Windows.Forms.Label();
			this.labelLength = new System.Windows.Forms.Label();
			this.maskedTextBoxLength = new System.Windows.Forms.MaskedTextBox();
			this.ButtonInsertFieldAnswerValidation_errorMessage = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButtonAnswerValidation_required = new System.Windows.Forms.RadioButton();
			this.radioButtonAnswerValidation_none = new System.Windows.Forms.RadioButton();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.tabPageValidation = new System.Windows.Forms.TabPage();
			this.panelContentValidation = new System.Windows.Forms.Panel();
			this.textWithFieldsBoxAnswerValidation_errorMessage = new TextWithFieldsBox(this.components);
			this.tabPageAdvanced = new System.Windows.Forms.TabPage();
			this.panelContentAdvanced = new System.Windows.Forms.Panel();
			this.labelQuestionID = new System.Windows.Forms.Label();
			this.textBoxQuestionID = new System.Windows.Forms.TextBox();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.panelContentGeneral.SuspendLayout();
			this.groupBoxDefaultAnswer.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageValidation.SuspendLayout();
			this.panelContentValidation.SuspendLayout();
			this.tabPageAdvanced.SuspendLayout();
			this.panelContentAdvanced.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelQuestion
			// 
			resources.ApplyResources(this.labelQuestion, "labelQuestion");
			this.labelQuestion.Name = "labelQuestion";
			// 
			// panelContentGeneral
			// 
			this.panelContentGeneral.Controls.Add(this.readOnly_Required1);
			this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_HelpText);
			this.panelContentGeneral.Controls.Add(this.ButtonInsertField_HelpText);
			this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_QuestionText);
			this.panelContentGeneral.Controls.Add(this.ButtonInsertField_QuestionText);
			this.panelContentGeneral.Controls.Add(this.comboBoxAnswerField);
			this.panelContentGeneral.Controls.Add(this.labelHelptext);
			this.panelContentGeneral.Controls.Add(this.groupBoxDefaultAnswer);
			this.panelContentGeneral.Controls.Add(this.labelQuestion);
			this.panelContentGeneral.Controls.Add(this.labelAnswer);
			this.panelContentGeneral.Controls.Add(this.labelLength);
			this.panelContentGeneral.Controls.Add(this.maskedTextBoxLength);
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
			// comboBoxAnswerField
			// 
			this.comboBoxAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAnswerField.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxAnswerField, "comboBoxAnswerField");
			this.comboBoxAnswerField.Name = "comboBoxAnswerField";
			this.comboBoxAnswerField.Sorted = true;
			// 
			// labelHelptext
			// 
			resources.ApplyResources(this.labelHelptext, "labelHelptext");
			this.labelHelptext.Name = "labelHelptext";
			// 
			// groupBoxDefaultAnswer
			// 
			this.groupBoxDefaultAnswer.Controls.Add(this.textWithFieldsBox_DefaultAnswerText);
			this.groupBoxDefaultAnswer.Controls.Add(this.ButtonInsertField_DefaultAnswerText);
			this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerNone);
			this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerText);
			this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerField);
			this.groupBoxDefaultAnswer.Controls.Add(this.comboBoxDefaultAnswerField);
			resources.ApplyResources(this.groupBoxDefaultAnswer, "groupBoxDefaultAnswer");
			this.groupBoxDefaultAnswer.ForeColor = System.Drawing.SystemColors.WindowText;
			this.groupBoxDefaultAnswer.Name = "groupBoxDefaultAnswer";
			this.groupBoxDefaultAnswer.TabStop = false;
			// 
			// textWithFieldsBox_DefaultAnswerText
			// 
			this.textWithFieldsBox_DefaultAnswerText.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.textWithFieldsBox_DefaultAnswerText, "textWithFieldsBox_DefaultAnswerText");
			this.textWithFieldsBox_DefaultAnswerText.Name = "textWithFieldsBox_DefaultAnswerText";
			this.textWithFieldsBox_DefaultAnswerText.ReadOnly = true;
			this.textWithFieldsBox_DefaultAnswerText.Text = "";
			// 
			// ButtonInsertField_DefaultAnswerText
			// 
			resources.ApplyResources(this.ButtonInsertField_DefaultAnswerText, "ButtonInsertField_DefaultAnswerText");
			this.ButtonInsertField_DefaultAnswerText.Name = "ButtonInsertField_DefaultAnswerText";
			this.ButtonInsertField_DefaultAnswerText.UseVisualStyleBackColor = true;
			this.ButtonInsertField_DefaultAnswerText.Click += new System.EventHandler(this.ButtonInsertField_DefaultAnswerText_Click);
			// 
			// radioButtonDefaultAnswerNone
			// 
			resources.ApplyResources(this.radioButtonDefaultAnswerNone, "radioButtonDefaultAnswerNone");
			this.radioButtonDefaultAnswerNone.Checked = true;
			this.radioButtonDefaultAnswerNone.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButtonDefaultAnswerNone.Name = "radioButtonDefaultAnswerNone";
			this.radioButtonDefaultAnswerNone.TabStop = true;
			this.radioButtonDefaultAnswerNone.UseVisualStyleBackColor = true;
			this.radioButtonDefaultAnswerNone.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerNone_CheckedChanged);
			// 
			// radioButtonDefaultAnswerText
			// 
			resources.ApplyResources(this.radioButtonDefaultAnswerText, "radioButtonDefaultAnswerText");
			this.radioButtonDefaultAnswerText.Name = "radioButtonDefaultAnswerText";
			this.radioButtonDefaultAnswerText.UseVisualStyleBackColor = true;
			this.radioButtonDefaultAnswerText.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerText_CheckedChanged);
			// 
			// radioButtonDefaultAnswerField
			// 
			resources.ApplyResources(this.radioButtonDefaultAnswerField, "radioButtonDefaultAnswerField");
			this.radioButtonDefaultAnswerField.Name = "radioButtonDefaultAnswerField";
			this.radioButtonDefaultAnswerField.UseVisualStyleBackColor = true;
			this.radioButtonDefaultAnswerField.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerField_CheckedChanged);
			// 
			// comboBoxDefaultAnswerField
			// 
			this.comboBoxDefaultAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxDefaultAnswerField, "comboBoxDefaultAnswerField");
			this.comboBoxDefaultAnswerField.FormattingEnabled = true;
			this.comboBoxDefaultAnswerField.Name = "comboBoxDefaultAnswerField";
			this.comboBoxDefaultAnswerField.Sorted = true;
			// 
			// labelAnswer
			// 
			resources.ApplyResources(this.labelAnswer, "labelAnswer");
			this.labelAnswer.Name = "labelAnswer";
			// 
			// labelLength
			// 
			resources.ApplyResources(this.labelLength, "labelLength");
			this.labelLength.Name = "labelLength";
			// 
			// maskedTextBoxLength
			// 
			this.maskedTextBoxLength.HidePromptOnLeave = true;
			resources.ApplyResources(this.maskedTextBoxLength, "maskedTextBoxLength");
			this.maskedTextBoxLength.Name = "maskedTextBoxLength";
			this.maskedTextBoxLength.ValidatingType = typeof(int);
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
			this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_none);
			this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_required);
			this.panelContentValidation.Controls.Add(this.ButtonInsertFieldAnswerValidation_errorMessage);
			this.panelContentValidation.Controls.Add(this.label1);
			resources.ApplyResources(this.panelContentValidation, "panelContentValidation");
			this.panelContentValidation.Name = "panelContentValidation";
			// 
			// textWithFieldsBoxAnswerValidation_errorMessage
			// 
			this.textWithFieldsBoxAnswerValidation_errorMessage.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(this.textWithFieldsBoxAnswerValidation_errorMessage, "textWithFieldsBoxAnswerValidation_errorMessage");
			this.textWithFieldsBoxAnswerValidation_errorMessage.Name = "textWithFieldsBoxAnswerValidation_errorMessage";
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
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// DialogQuestionTypeText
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
			this.Name = "DialogQuestionTypeText";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogQuestionTypeNormal_FormClosing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogQuestionTypeText_HelpRequested);
			this.panelContentGeneral.ResumeLayout(false);
			this.panelContentGeneral.PerformLayout();
			this.groupBoxDefaultAnswer.ResumeLayout(false);
			this.groupBoxDefaultAnswer.PerformLayout();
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

		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Panel panelContentGeneral;
		private System.Windows.Forms.GroupBox groupBoxDefaultAnswer;
		private System.Windows.Forms.RadioButton radioButtonDefaultAnswerText;
		private System.Windows.Forms.RadioButton radioButtonDefaultAnswerField;
		private System.Windows.Forms.ComboBox comboBoxDefaultAnswerField;
		private System.Windows.Forms.ComboBox comboBoxAnswerField;
		private System.Windows.Forms.Label labelLength;
		private System.Windows.Forms.Label labelAnswer;
		private System.Windows.Forms.MaskedTextBox maskedTextBoxLength;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelHelptext;
		private FormEditorGUI.Dialogs.Component.ReadOnly_Required readOnly_Required1;
		private TextWithFieldsBox textWithFieldsBox_HelpText;
		private System.Windows.Forms.Button ButtonInsertField_HelpText;
		private TextWithFieldsBox textWithFieldsBox_QuestionText;
		private System.Windows.Forms.Button ButtonInsertField_QuestionText;
		private TextWithFieldsBox textWithFieldsBox_DefaultAnswerText;
		private System.Windows.Forms.Button ButtonInsertField_DefaultAnswerText;
		private System.Windows.Forms.RadioButton radioButtonAnswerValidation_none;
		private System.Windows.Forms.RadioButton radioButtonDefaultAnswerNone;
		private System.Windows.Forms.RadioButton radioButtonAnswerValidation_required;
		private TextWithFieldsBox textWithFieldsBoxAnswerValidation_errorMessage;
		private System.Windows.Forms.Button ButtonInsertFieldAnswerValidation_errorMessage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.TabPage tabPageValidation;
		private System.Windows.Forms.Panel panelContentValidation;
		private System.Windows.Forms.TabPage tabPageAdvanced;
		private System.Windows.Forms.TextBox textBoxQuestionID;
		private System.Windows.Forms.Label labelQuestionID;
		private System.Windows.Forms.Panel panelContentAdvanced;
		private System.Windows.Forms.Button buttonHelp;
	}
}
