namespace FormEditorGUI.Dialogs
{
    partial class DialogQuestionTypeDate
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DialogQuestionTypeDate ) );
            this.panelContentGeneral = new System.Windows.Forms.Panel();
            this.textWithFieldsBox_HelpText = new TextWithFieldsBox( this.components );
            this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
            this.textWithFieldsBox_QuestionText = new TextWithFieldsBox( this.components );
            this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
            this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
            this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
            this.labelHelptext = new System.Windows.Forms.Label();
            this.groupBoxDefaultAnswer = new System.Windows.Forms.GroupBox();
            this.comboBoxDefaultAnswerField = new System.Windows.Forms.ComboBox();
            this.radioButtonDefaultAnswerField = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultAnswerToday = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.radioButtonDefaultAnswerNone = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultAnswerDate = new System.Windows.Forms.RadioButton();
            this.labelAnswer = new System.Windows.Forms.Label();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.dateTimePickerAnswerValidation_lower = new System.Windows.Forms.DateTimePicker();
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower = new System.Windows.Forms.ComboBox();
            this.ButtonInsertFieldAnswerValidation_errorMessage = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxAnswerValidation_operator_lower = new System.Windows.Forms.ComboBox();
            this.radioButtonAnswerValidation_bounds = new System.Windows.Forms.RadioButton();
            this.radioButtonAnswerValidation_required = new System.Windows.Forms.RadioButton();
            this.radioButtonAnswerValidation_none = new System.Windows.Forms.RadioButton();
            this.comboBoxAnswerValidation_selectField_lower = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageValidation = new System.Windows.Forms.TabPage();
            this.panelContentValidation = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerAnswerValidation_upper = new System.Windows.Forms.DateTimePicker();
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper = new System.Windows.Forms.ComboBox();
            this.comboBoxAnswerValidation_selectField_upper = new System.Windows.Forms.ComboBox();
            this.comboBoxAnswerValidation_operator_upper = new System.Windows.Forms.ComboBox();
            this.textWithFieldsBoxAnswerValidation_errorMessage = new TextWithFieldsBox( this.components );
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.panelContentAdvanced = new System.Windows.Forms.Panel();
            this.textBoxQuestionID = new System.Windows.Forms.TextBox();
            this.labelQuestionID = new System.Windows.Forms.Label();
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
            // panelContentGeneral
            // 
            this.panelContentGeneral.Controls.Add( this.textWithFieldsBox_HelpText );
            this.panelContentGeneral.Controls.Add( this.ButtonInsertField_HelpText );
            this.panelContentGeneral.Controls.Add( this.textWithFieldsBox_QuestionText );
            this.panelContentGeneral.Controls.Add( this.ButtonInsertField_QuestionText );
            this.panelContentGeneral.Controls.Add( this.readOnly_Required1 );
            this.panelContentGeneral.Controls.Add( this.comboBoxAnswerField );
            this.panelContentGeneral.Controls.Add( this.labelHelptext );
            this.panelContentGeneral.Controls.Add( this.groupBoxDefaultAnswer );
            this.panelContentGeneral.Controls.Add( this.labelAnswer );
            this.panelContentGeneral.Controls.Add( this.labelQuestion );
            resources.ApplyResources( this.panelContentGeneral, "panelContentGeneral" );
            this.panelContentGeneral.Name = "panelContentGeneral";
            // 
            // textWithFieldsBox_HelpText
            // 
            this.textWithFieldsBox_HelpText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources( this.textWithFieldsBox_HelpText, "textWithFieldsBox_HelpText" );
            this.textWithFieldsBox_HelpText.Name = "textWithFieldsBox_HelpText";
            this.textWithFieldsBox_HelpText.Text = "";
            // 
            // ButtonInsertField_HelpText
            // 
            resources.ApplyResources( this.ButtonInsertField_HelpText, "ButtonInsertField_HelpText" );
            this.ButtonInsertField_HelpText.Name = "ButtonInsertField_HelpText";
            this.ButtonInsertField_HelpText.UseVisualStyleBackColor = true;
            this.ButtonInsertField_HelpText.Click += new System.EventHandler( this.ButtonInsertField_HelpText_Click );
            // 
            // textWithFieldsBox_QuestionText
            // 
            this.textWithFieldsBox_QuestionText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources( this.textWithFieldsBox_QuestionText, "textWithFieldsBox_QuestionText" );
            this.textWithFieldsBox_QuestionText.Name = "textWithFieldsBox_QuestionText";
            this.textWithFieldsBox_QuestionText.Text = "";
            // 
            // ButtonInsertField_QuestionText
            // 
            resources.ApplyResources( this.ButtonInsertField_QuestionText, "ButtonInsertField_QuestionText" );
            this.ButtonInsertField_QuestionText.Name = "ButtonInsertField_QuestionText";
            this.ButtonInsertField_QuestionText.UseVisualStyleBackColor = true;
            this.ButtonInsertField_QuestionText.Click += new System.EventHandler( this.ButtonInsertField_QuestionText_Click );
            // 
            // readOnly_Required1
            // 
            resources.ApplyResources( this.readOnly_Required1, "readOnly_Required1" );
            this.readOnly_Required1.Name = "readOnly_Required1";
            this.readOnly_Required1.ReadOnly_Checked = false;
            this.readOnly_Required1.ReadOnly_Visible = true;
            // 
            // comboBoxAnswerField
            // 
            this.comboBoxAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnswerField.FormattingEnabled = true;
            resources.ApplyResources( this.comboBoxAnswerField, "comboBoxAnswerField" );
            this.comboBoxAnswerField.Name = "comboBoxAnswerField";
            this.comboBoxAnswerField.Sorted = true;
            // 
            // labelHelptext
            // 
            resources.ApplyResources( this.labelHelptext, "labelHelptext" );
            this.labelHelptext.Name = "labelHelptext";
            // 
            // groupBoxDefaultAnswer
            // 
            this.groupBoxDefaultAnswer.Controls.Add( this.comboBoxDefaultAnswerField );
            this.groupBoxDefaultAnswer.Controls.Add( this.radioButtonDefaultAnswerField );
            this.groupBoxDefaultAnswer.Controls.Add( this.radioButtonDefaultAnswerToday );
            this.groupBoxDefaultAnswer.Controls.Add( this.dateTimePicker1 );
            this.groupBoxDefaultAnswer.Controls.Add( this.radioButtonDefaultAnswerNone );
            this.groupBoxDefaultAnswer.Controls.Add( this.radioButtonDefaultAnswerDate );
            resources.ApplyResources( this.groupBoxDefaultAnswer, "groupBoxDefaultAnswer" );
            this.groupBoxDefaultAnswer.Name = "groupBoxDefaultAnswer";
            this.groupBoxDefaultAnswer.TabStop = false;
            // 
            // comboBoxDefaultAnswerField
            // 
            this.comboBoxDefaultAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.comboBoxDefaultAnswerField, "comboBoxDefaultAnswerField" );
            this.comboBoxDefaultAnswerField.FormattingEnabled = true;
            this.comboBoxDefaultAnswerField.Name = "comboBoxDefaultAnswerField";
            this.comboBoxDefaultAnswerField.Sorted = true;
            // 
            // radioButtonDefaultAnswerField
            // 
            resources.ApplyResources( this.radioButtonDefaultAnswerField, "radioButtonDefaultAnswerField" );
            this.radioButtonDefaultAnswerField.Name = "radioButtonDefaultAnswerField";
            this.radioButtonDefaultAnswerField.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerField.CheckedChanged += new System.EventHandler( this.radioButtonDefaultAnswerField_CheckedChanged );
            // 
            // radioButtonDefaultAnswerToday
            // 
            resources.ApplyResources( this.radioButtonDefaultAnswerToday, "radioButtonDefaultAnswerToday" );
            this.radioButtonDefaultAnswerToday.Name = "radioButtonDefaultAnswerToday";
            this.radioButtonDefaultAnswerToday.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerToday.CheckedChanged += new System.EventHandler( this.radioButtonDefaultAnswerToday_CheckedChanged );
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "";
            resources.ApplyResources( this.dateTimePicker1, "dateTimePicker1" );
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // radioButtonDefaultAnswerNone
            // 
            resources.ApplyResources( this.radioButtonDefaultAnswerNone, "radioButtonDefaultAnswerNone" );
            this.radioButtonDefaultAnswerNone.Checked = true;
            this.radioButtonDefaultAnswerNone.Name = "radioButtonDefaultAnswerNone";
            this.radioButtonDefaultAnswerNone.TabStop = true;
            this.radioButtonDefaultAnswerNone.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerNone.CheckedChanged += new System.EventHandler( this.radioButtonDefaultAnswerNone_CheckedChanged );
            // 
            // radioButtonDefaultAnswerDate
            // 
            resources.ApplyResources( this.radioButtonDefaultAnswerDate, "radioButtonDefaultAnswerDate" );
            this.radioButtonDefaultAnswerDate.Name = "radioButtonDefaultAnswerDate";
            this.radioButtonDefaultAnswerDate.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerDate.CheckedChanged += new System.EventHandler( this.radioButtonDefaultAnswerDate_CheckedChanged );
            // 
            // labelAnswer
            // 
            resources.ApplyResources( this.labelAnswer, "labelAnswer" );
            this.labelAnswer.Name = "labelAnswer";
            // 
            // labelQuestion
            // 
            resources.ApplyResources( this.labelQuestion, "labelQuestion" );
            this.labelQuestion.Name = "labelQuestion";
            // 
            // dateTimePickerAnswerValidation_lower
            // 
            this.dateTimePickerAnswerValidation_lower.CustomFormat = "";
            resources.ApplyResources( this.dateTimePickerAnswerValidation_lower, "dateTimePickerAnswerValidation_lower" );
            this.dateTimePickerAnswerValidation_lower.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerAnswerValidation_lower.Name = "dateTimePickerAnswerValidation_lower";
            // 
            // comboBoxAnswerValidation_fieldOrSpecifiedDate_lower
            // 
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower, "comboBoxAnswerValidation_fieldOrSpecifiedDate_lower" );
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.FormattingEnabled = true;
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.Items.AddRange( new object[] {
            resources.GetString( "comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.Items" ),
            resources.GetString( "comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.Items1" )} );
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.Name = "comboBoxAnswerValidation_fieldOrSpecifiedDate_lower";
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndexChanged += new System.EventHandler( this.comboBoxAnswerValidation_fieldOrSpecifiedDate_SelectedIndexChanged );
            // 
            // ButtonInsertFieldAnswerValidation_errorMessage
            // 
            resources.ApplyResources( this.ButtonInsertFieldAnswerValidation_errorMessage, "ButtonInsertFieldAnswerValidation_errorMessage" );
            this.ButtonInsertFieldAnswerValidation_errorMessage.Name = "ButtonInsertFieldAnswerValidation_errorMessage";
            this.ButtonInsertFieldAnswerValidation_errorMessage.UseVisualStyleBackColor = true;
            this.ButtonInsertFieldAnswerValidation_errorMessage.Click += new System.EventHandler( this.ButtonInsertFieldAnswerValidation_errorMessage_Click );
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // comboBoxAnswerValidation_operator_lower
            // 
            this.comboBoxAnswerValidation_operator_lower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.comboBoxAnswerValidation_operator_lower, "comboBoxAnswerValidation_operator_lower" );
            this.comboBoxAnswerValidation_operator_lower.FormattingEnabled = true;
            this.comboBoxAnswerValidation_operator_lower.Items.AddRange( new object[] {
            resources.GetString( "comboBoxAnswerValidation_operator_lower.Items" ),
            resources.GetString( "comboBoxAnswerValidation_operator_lower.Items1" ),
            resources.GetString( "comboBoxAnswerValidation_operator_lower.Items2" )} );
            this.comboBoxAnswerValidation_operator_lower.Name = "comboBoxAnswerValidation_operator_lower";
            this.comboBoxAnswerValidation_operator_lower.SelectedIndexChanged += new System.EventHandler( this.comboBoxAnswerValidation_operator_SelectedIndexChanged );
            // 
            // radioButtonAnswerValidation_bounds
            // 
            resources.ApplyResources( this.radioButtonAnswerValidation_bounds, "radioButtonAnswerValidation_bounds" );
            this.radioButtonAnswerValidation_bounds.Name = "radioButtonAnswerValidation_bounds";
            this.radioButtonAnswerValidation_bounds.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_bounds.CheckedChanged += new System.EventHandler( this.radioButtonAnswerValidation_bounds_CheckedChanged );
            // 
            // radioButtonAnswerValidation_required
            // 
            resources.ApplyResources( this.radioButtonAnswerValidation_required, "radioButtonAnswerValidation_required" );
            this.radioButtonAnswerValidation_required.Name = "radioButtonAnswerValidation_required";
            this.radioButtonAnswerValidation_required.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_required.CheckedChanged += new System.EventHandler( this.radioButtonAnswerValidation_required_CheckedChanged );
            // 
            // radioButtonAnswerValidation_none
            // 
            resources.ApplyResources( this.radioButtonAnswerValidation_none, "radioButtonAnswerValidation_none" );
            this.radioButtonAnswerValidation_none.Checked = true;
            this.radioButtonAnswerValidation_none.Name = "radioButtonAnswerValidation_none";
            this.radioButtonAnswerValidation_none.TabStop = true;
            this.radioButtonAnswerValidation_none.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_none.CheckedChanged += new System.EventHandler( this.radioButtonAnswerValidation_none_CheckedChanged );
            // 
            // comboBoxAnswerValidation_selectField_lower
            // 
            this.comboBoxAnswerValidation_selectField_lower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.comboBoxAnswerValidation_selectField_lower, "comboBoxAnswerValidation_selectField_lower" );
            this.comboBoxAnswerValidation_selectField_lower.FormattingEnabled = true;
            this.comboBoxAnswerValidation_selectField_lower.Name = "comboBoxAnswerValidation_selectField_lower";
            this.comboBoxAnswerValidation_selectField_lower.Sorted = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources( this.buttonOK, "buttonOK" );
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
            // 
            // buttonCancel
            // 
            resources.ApplyResources( this.buttonCancel, "buttonCancel" );
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add( this.tabPageGeneral );
            this.tabControl.Controls.Add( this.tabPageValidation );
            this.tabControl.Controls.Add( this.tabPageAdvanced );
            resources.ApplyResources( this.tabControl, "tabControl" );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add( this.panelContentGeneral );
            resources.ApplyResources( this.tabPageGeneral, "tabPageGeneral" );
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tabPageValidation
            // 
            this.tabPageValidation.Controls.Add( this.panelContentValidation );
            resources.ApplyResources( this.tabPageValidation, "tabPageValidation" );
            this.tabPageValidation.Name = "tabPageValidation";
            this.tabPageValidation.UseVisualStyleBackColor = true;
            // 
            // panelContentValidation
            // 
            this.panelContentValidation.Controls.Add( this.label2 );
            this.panelContentValidation.Controls.Add( this.dateTimePickerAnswerValidation_upper );
            this.panelContentValidation.Controls.Add( this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper );
            this.panelContentValidation.Controls.Add( this.comboBoxAnswerValidation_selectField_upper );
            this.panelContentValidation.Controls.Add( this.comboBoxAnswerValidation_operator_upper );
            this.panelContentValidation.Controls.Add( this.dateTimePickerAnswerValidation_lower );
            this.panelContentValidation.Controls.Add( this.comboBoxAnswerValidation_fieldOrSpecifiedDate_lower );
            this.panelContentValidation.Controls.Add( this.radioButtonAnswerValidation_none );
            this.panelContentValidation.Controls.Add( this.textWithFieldsBoxAnswerValidation_errorMessage );
            this.panelContentValidation.Controls.Add( this.comboBoxAnswerValidation_selectField_lower );
            this.panelContentValidation.Controls.Add( this.ButtonInsertFieldAnswerValidation_errorMessage );
            this.panelContentValidation.Controls.Add( this.radioButtonAnswerValidation_required );
            this.panelContentValidation.Controls.Add( this.label1 );
            this.panelContentValidation.Controls.Add( this.radioButtonAnswerValidation_bounds );
            this.panelContentValidation.Controls.Add( this.comboBoxAnswerValidation_operator_lower );
            resources.ApplyResources( this.panelContentValidation, "panelContentValidation" );
            this.panelContentValidation.Name = "panelContentValidation";
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // dateTimePickerAnswerValidation_upper
            // 
            resources.ApplyResources( this.dateTimePickerAnswerValidation_upper, "dateTimePickerAnswerValidation_upper" );
            this.dateTimePickerAnswerValidation_upper.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerAnswerValidation_upper.Name = "dateTimePickerAnswerValidation_upper";
            // 
            // comboBoxAnswerValidation_fieldOrSpecifiedDate_upper
            // 
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper, "comboBoxAnswerValidation_fieldOrSpecifiedDate_upper" );
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.FormattingEnabled = true;
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.Items.AddRange( new object[] {
            resources.GetString( "comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.Items" ),
            resources.GetString( "comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.Items1" )} );
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.Name = "comboBoxAnswerValidation_fieldOrSpecifiedDate_upper";
            this.comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndexChanged += new System.EventHandler( this.comboBoxAnswerValidation_fieldOrSpecifiedDate_SelectedIndexChanged );
            // 
            // comboBoxAnswerValidation_selectField_upper
            // 
            this.comboBoxAnswerValidation_selectField_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.comboBoxAnswerValidation_selectField_upper, "comboBoxAnswerValidation_selectField_upper" );
            this.comboBoxAnswerValidation_selectField_upper.FormattingEnabled = true;
            this.comboBoxAnswerValidation_selectField_upper.Name = "comboBoxAnswerValidation_selectField_upper";
            this.comboBoxAnswerValidation_selectField_upper.Sorted = true;
            // 
            // comboBoxAnswerValidation_operator_upper
            // 
            this.comboBoxAnswerValidation_operator_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.comboBoxAnswerValidation_operator_upper, "comboBoxAnswerValidation_operator_upper" );
            this.comboBoxAnswerValidation_operator_upper.FormattingEnabled = true;
            this.comboBoxAnswerValidation_operator_upper.Items.AddRange( new object[] {
            resources.GetString( "comboBoxAnswerValidation_operator_upper.Items" ),
            resources.GetString( "comboBoxAnswerValidation_operator_upper.Items1" ),
            resources.GetString( "comboBoxAnswerValidation_operator_upper.Items2" )} );
            this.comboBoxAnswerValidation_operator_upper.Name = "comboBoxAnswerValidation_operator_upper";
            this.comboBoxAnswerValidation_operator_upper.SelectedIndexChanged += new System.EventHandler( this.comboBoxAnswerValidation_operator_SelectedIndexChanged );
            // 
            // textWithFieldsBoxAnswerValidation_errorMessage
            // 
            this.textWithFieldsBoxAnswerValidation_errorMessage.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources( this.textWithFieldsBoxAnswerValidation_errorMessage, "textWithFieldsBoxAnswerValidation_errorMessage" );
            this.textWithFieldsBoxAnswerValidation_errorMessage.Name = "textWithFieldsBoxAnswerValidation_errorMessage";
            this.textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = true;
            this.textWithFieldsBoxAnswerValidation_errorMessage.Text = "";
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add( this.panelContentAdvanced );
            resources.ApplyResources( this.tabPageAdvanced, "tabPageAdvanced" );
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // panelContentAdvanced
            // 
            this.panelContentAdvanced.Controls.Add( this.textBoxQuestionID );
            this.panelContentAdvanced.Controls.Add( this.labelQuestionID );
            resources.ApplyResources( this.panelContentAdvanced, "panelContentAdvanced" );
            this.panelContentAdvanced.Name = "panelContentAdvanced";
            // 
            // textBoxQuestionID
            // 
            resources.ApplyResources( this.textBoxQuestionID, "textBoxQuestionID" );
            this.textBoxQuestionID.Name = "textBoxQuestionID";
            this.textBoxQuestionID.TextChanged += new System.EventHandler( this.textBoxQuestionID_TextChanged );
            // 
            // labelQuestionID
            // 
            resources.ApplyResources( this.labelQuestionID, "labelQuestionID" );
            this.labelQuestionID.Name = "labelQuestionID";
            // 
            // buttonHelp
            // 
            resources.ApplyResources( this.buttonHelp, "buttonHelp" );
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler( this.buttonHelp_Click );
            // 
            // DialogQuestionTypeDate
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.buttonHelp );
            this.Controls.Add( this.tabControl );
            this.Controls.Add( this.buttonOK );
            this.Controls.Add( this.buttonCancel );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogQuestionTypeDate";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.DialogQuestionTypeDate_FormClosing );
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler( this.DialogQuestionTypeDate_HelpRequested );
            this.panelContentGeneral.ResumeLayout( false );
            this.panelContentGeneral.PerformLayout();
            this.groupBoxDefaultAnswer.ResumeLayout( false );
            this.groupBoxDefaultAnswer.PerformLayout();
            this.tabControl.ResumeLayout( false );
            this.tabPageGeneral.ResumeLayout( false );
            this.tabPageValidation.ResumeLayout( false );
            this.panelContentValidation.ResumeLayout( false );
            this.panelContentValidation.PerformLayout();
            this.tabPageAdvanced.ResumeLayout( false );
            this.panelContentAdvanced.ResumeLayout( false );
            this.panelContentAdvanced.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.Panel panelContentGeneral;
        private System.Windows.Forms.GroupBox groupBoxDefaultAnswer;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerNone;
        private System.Windows.Forms.ComboBox comboBoxAnswerField;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Label labelAnswer;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerToday;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBoxDefaultAnswerField;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerField;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerDate;
        private System.Windows.Forms.Label labelHelptext;
        private FormEditorGUI.Dialogs.Component.ReadOnly_Required readOnly_Required1;
        private TextWithFieldsBox textWithFieldsBox_HelpText;
        private System.Windows.Forms.Button ButtonInsertField_HelpText;
        private TextWithFieldsBox textWithFieldsBox_QuestionText;
        private System.Windows.Forms.Button ButtonInsertField_QuestionText;
        private TextWithFieldsBox textWithFieldsBoxAnswerValidation_errorMessage;
        private System.Windows.Forms.Button ButtonInsertFieldAnswerValidation_errorMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_operator_lower;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_bounds;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_required;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_none;
        private System.Windows.Forms.DateTimePicker dateTimePickerAnswerValidation_lower;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_fieldOrSpecifiedDate_lower;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_selectField_lower;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageValidation;
        private System.Windows.Forms.Panel panelContentValidation;
        private System.Windows.Forms.DateTimePicker dateTimePickerAnswerValidation_upper;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_fieldOrSpecifiedDate_upper;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_selectField_upper;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_operator_upper;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.Panel panelContentAdvanced;
        private System.Windows.Forms.TextBox textBoxQuestionID;
        private System.Windows.Forms.Label labelQuestionID;
        private System.Windows.Forms.Button buttonHelp;
    }
}
