namespace FormEditorGUI.Dialogs
{
    partial class DialogQuestionTypeChoice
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeChoice));
            this.groupBoxAnswers = new System.Windows.Forms.GroupBox();
            this.comboBoxAvailableChoicesField = new System.Windows.Forms.ComboBox();
            this.radioButtonAvailableChoicesFromField = new System.Windows.Forms.RadioButton();
            this.textBoxAvailableChoicesPreview = new System.Windows.Forms.TextBox();
            this.buttonModifyAvailableChoices = new System.Windows.Forms.Button();
            this.radioButtonAvailableChoicesFixed = new System.Windows.Forms.RadioButton();
            this.checkBoxAnswersAsRadioButtons = new System.Windows.Forms.CheckBox();
            this.checkBoxAnswersOrder = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.panelContentGeneral = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxAllowMultipleAnswers = new System.Windows.Forms.CheckBox();
            this.textWithFieldsBox_HelpText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
            this.textWithFieldsBox_QuestionText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
            this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
            this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
            this.labelHelptext = new System.Windows.Forms.Label();
            this.groupBoxDefaultAnswer = new System.Windows.Forms.GroupBox();
            this.radioButtonDefaultAnswerDefault = new System.Windows.Forms.RadioButton();
            this.listViewDefaultAnswer = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.labelanswersselected = new System.Windows.Forms.Label();
            this.labelSelectanswersfrom = new System.Windows.Forms.Label();
            this.radioButtonDefaultAnswerAnswers = new System.Windows.Forms.RadioButton();
            this.buttonRemoveDefaultAnswer = new System.Windows.Forms.Button();
            this.buttonAddDefaultAnswer = new System.Windows.Forms.Button();
            this.buttonDefaultAnswersUp = new System.Windows.Forms.Button();
            this.listViewDefaultAnswersSelected = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.listViewDefaultAnswers = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonDefaultAnswersDown = new System.Windows.Forms.Button();
            this.radioButtonDefaultAnswerField = new System.Windows.Forms.RadioButton();
            this.comboBoxDefaultAnswerField = new System.Windows.Forms.ComboBox();
            this.labelAnswer = new System.Windows.Forms.Label();
            this.ButtonInsertFieldAnswerValidation_errorMessage = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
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
            this.buttonHelp = new System.Windows.Forms.Button();
            this.groupBoxAnswers.SuspendLayout();
            this.panelContentGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxDefaultAnswer.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageValidation.SuspendLayout();
            this.panelContentValidation.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.panelContentAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAnswers
            // 
            this.groupBoxAnswers.Controls.Add(this.comboBoxAvailableChoicesField);
            this.groupBoxAnswers.Controls.Add(this.radioButtonAvailableChoicesFromField);
            this.groupBoxAnswers.Controls.Add(this.textBoxAvailableChoicesPreview);
            this.groupBoxAnswers.Controls.Add(this.buttonModifyAvailableChoices);
            this.groupBoxAnswers.Controls.Add(this.radioButtonAvailableChoicesFixed);
            resources.ApplyResources(this.groupBoxAnswers, "groupBoxAnswers");
            this.groupBoxAnswers.Name = "groupBoxAnswers";
            this.groupBoxAnswers.TabStop = false;
            // 
            // comboBoxAvailableChoicesField
            // 
            this.comboBoxAvailableChoicesField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAvailableChoicesField, "comboBoxAvailableChoicesField");
            this.comboBoxAvailableChoicesField.FormattingEnabled = true;
            this.comboBoxAvailableChoicesField.Name = "comboBoxAvailableChoicesField";
            this.comboBoxAvailableChoicesField.Sorted = true;
            // 
            // radioButtonAvailableChoicesFromField
            // 
            resources.ApplyResources(this.radioButtonAvailableChoicesFromField, "radioButtonAvailableChoicesFromField");
            this.radioButtonAvailableChoicesFromField.Name = "radioButtonAvailableChoicesFromField";
            this.radioButtonAvailableChoicesFromField.TabStop = true;
            this.radioButtonAvailableChoicesFromField.UseVisualStyleBackColor = true;
            this.radioButtonAvailableChoicesFromField.CheckedChanged += new System.EventHandler(this.radioButtonAvailableChoicesFromField_CheckedChanged);
            // 
            // textBoxAvailableChoicesPreview
            // 
            resources.ApplyResources(this.textBoxAvailableChoicesPreview, "textBoxAvailableChoicesPreview");
            this.textBoxAvailableChoicesPreview.Name = "textBoxAvailableChoicesPreview";
            this.textBoxAvailableChoicesPreview.ReadOnly = true;
            // 
            // buttonModifyAvailableChoices
            // 
            resources.ApplyResources(this.buttonModifyAvailableChoices, "buttonModifyAvailableChoices");
            this.buttonModifyAvailableChoices.Name = "buttonModifyAvailableChoices";
            this.buttonModifyAvailableChoices.UseVisualStyleBackColor = true;
            this.buttonModifyAvailableChoices.Click += new System.EventHandler(this.buttonModifyAvailableChoices_Click);
            // 
            // radioButtonAvailableChoicesFixed
            // 
            resources.ApplyResources(this.radioButtonAvailableChoicesFixed, "radioButtonAvailableChoicesFixed");
            this.radioButtonAvailableChoicesFixed.Name = "radioButtonAvailableChoicesFixed";
            this.radioButtonAvailableChoicesFixed.TabStop = true;
            this.radioButtonAvailableChoicesFixed.UseVisualStyleBackColor = true;
            this.radioButtonAvailableChoicesFixed.CheckedChanged += new System.EventHandler(this.radioButtonAvailableChoicesFixed_CheckedChanged);
            // 
            // checkBoxAnswersAsRadioButtons
            // 
            resources.ApplyResources(this.checkBoxAnswersAsRadioButtons, "checkBoxAnswersAsRadioButtons");
            this.checkBoxAnswersAsRadioButtons.Name = "checkBoxAnswersAsRadioButtons";
            this.checkBoxAnswersAsRadioButtons.UseVisualStyleBackColor = true;
            // 
            // checkBoxAnswersOrder
            // 
            resources.ApplyResources(this.checkBoxAnswersOrder, "checkBoxAnswersOrder");
            this.checkBoxAnswersOrder.Name = "checkBoxAnswersOrder";
            this.checkBoxAnswersOrder.UseVisualStyleBackColor = true;
            this.checkBoxAnswersOrder.CheckedChanged += new System.EventHandler(this.checkBoxAnswersOrder_CheckedChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Up");
            this.imageList1.Images.SetKeyName(1, "Down");
            this.imageList1.Images.SetKeyName(2, "Delete");
            this.imageList1.Images.SetKeyName(3, "Left");
            this.imageList1.Images.SetKeyName(4, "Right");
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
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
            // 
            // panelContentGeneral
            // 
            this.panelContentGeneral.Controls.Add(this.groupBox1);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_HelpText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_HelpText);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_QuestionText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_QuestionText);
            this.panelContentGeneral.Controls.Add(this.readOnly_Required1);
            this.panelContentGeneral.Controls.Add(this.comboBoxAnswerField);
            this.panelContentGeneral.Controls.Add(this.labelHelptext);
            this.panelContentGeneral.Controls.Add(this.groupBoxAnswers);
            this.panelContentGeneral.Controls.Add(this.groupBoxDefaultAnswer);
            this.panelContentGeneral.Controls.Add(this.labelQuestion);
            this.panelContentGeneral.Controls.Add(this.labelAnswer);
            resources.ApplyResources(this.panelContentGeneral, "panelContentGeneral");
            this.panelContentGeneral.Name = "panelContentGeneral";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxAllowMultipleAnswers);
            this.groupBox1.Controls.Add(this.checkBoxAnswersOrder);
            this.groupBox1.Controls.Add(this.checkBoxAnswersAsRadioButtons);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // checkBoxAllowMultipleAnswers
            // 
            resources.ApplyResources(this.checkBoxAllowMultipleAnswers, "checkBoxAllowMultipleAnswers");
            this.checkBoxAllowMultipleAnswers.Name = "checkBoxAllowMultipleAnswers";
            this.checkBoxAllowMultipleAnswers.UseVisualStyleBackColor = true;
            this.checkBoxAllowMultipleAnswers.CheckedChanged += new System.EventHandler(this.checkBoxAllowMultipleAnswers_CheckedChanged);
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
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerDefault);
            this.groupBoxDefaultAnswer.Controls.Add(this.listViewDefaultAnswer);
            this.groupBoxDefaultAnswer.Controls.Add(this.labelanswersselected);
            this.groupBoxDefaultAnswer.Controls.Add(this.labelSelectanswersfrom);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerAnswers);
            this.groupBoxDefaultAnswer.Controls.Add(this.buttonRemoveDefaultAnswer);
            this.groupBoxDefaultAnswer.Controls.Add(this.buttonAddDefaultAnswer);
            this.groupBoxDefaultAnswer.Controls.Add(this.buttonDefaultAnswersUp);
            this.groupBoxDefaultAnswer.Controls.Add(this.listViewDefaultAnswersSelected);
            this.groupBoxDefaultAnswer.Controls.Add(this.listViewDefaultAnswers);
            this.groupBoxDefaultAnswer.Controls.Add(this.buttonDefaultAnswersDown);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerField);
            this.groupBoxDefaultAnswer.Controls.Add(this.comboBoxDefaultAnswerField);
            resources.ApplyResources(this.groupBoxDefaultAnswer, "groupBoxDefaultAnswer");
            this.groupBoxDefaultAnswer.Name = "groupBoxDefaultAnswer";
            this.groupBoxDefaultAnswer.TabStop = false;
            // 
            // radioButtonDefaultAnswerDefault
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerDefault, "radioButtonDefaultAnswerDefault");
            this.radioButtonDefaultAnswerDefault.Name = "radioButtonDefaultAnswerDefault";
            this.radioButtonDefaultAnswerDefault.TabStop = true;
            this.radioButtonDefaultAnswerDefault.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerDefault.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerDefault_CheckedChanged);
            // 
            // listViewDefaultAnswer
            // 
            this.listViewDefaultAnswer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
            resources.ApplyResources(this.listViewDefaultAnswer, "listViewDefaultAnswer");
            this.listViewDefaultAnswer.FullRowSelect = true;
            this.listViewDefaultAnswer.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDefaultAnswer.HideSelection = false;
            this.listViewDefaultAnswer.MultiSelect = false;
            this.listViewDefaultAnswer.Name = "listViewDefaultAnswer";
            this.listViewDefaultAnswer.ShowGroups = false;
            this.listViewDefaultAnswer.ShowItemToolTips = true;
            this.listViewDefaultAnswer.UseCompatibleStateImageBehavior = false;
            this.listViewDefaultAnswer.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // labelanswersselected
            // 
            resources.ApplyResources(this.labelanswersselected, "labelanswersselected");
            this.labelanswersselected.Name = "labelanswersselected";
            // 
            // labelSelectanswersfrom
            // 
            resources.ApplyResources(this.labelSelectanswersfrom, "labelSelectanswersfrom");
            this.labelSelectanswersfrom.Name = "labelSelectanswersfrom";
            // 
            // radioButtonDefaultAnswerAnswers
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerAnswers, "radioButtonDefaultAnswerAnswers");
            this.radioButtonDefaultAnswerAnswers.Name = "radioButtonDefaultAnswerAnswers";
            this.radioButtonDefaultAnswerAnswers.TabStop = true;
            this.radioButtonDefaultAnswerAnswers.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerAnswers.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerList_CheckedChanged);
            // 
            // buttonRemoveDefaultAnswer
            // 
            resources.ApplyResources(this.buttonRemoveDefaultAnswer, "buttonRemoveDefaultAnswer");
            this.buttonRemoveDefaultAnswer.Name = "buttonRemoveDefaultAnswer";
            this.buttonRemoveDefaultAnswer.UseVisualStyleBackColor = true;
            this.buttonRemoveDefaultAnswer.Click += new System.EventHandler(this.buttonRemoveDefaultAnswer_Click);
            // 
            // buttonAddDefaultAnswer
            // 
            resources.ApplyResources(this.buttonAddDefaultAnswer, "buttonAddDefaultAnswer");
            this.buttonAddDefaultAnswer.Name = "buttonAddDefaultAnswer";
            this.buttonAddDefaultAnswer.UseVisualStyleBackColor = true;
            this.buttonAddDefaultAnswer.Click += new System.EventHandler(this.buttonAddDefaultAnswer_Click);
            // 
            // buttonDefaultAnswersUp
            // 
            resources.ApplyResources(this.buttonDefaultAnswersUp, "buttonDefaultAnswersUp");
            this.buttonDefaultAnswersUp.ImageList = this.imageList1;
            this.buttonDefaultAnswersUp.Name = "buttonDefaultAnswersUp";
            this.buttonDefaultAnswersUp.UseVisualStyleBackColor = true;
            this.buttonDefaultAnswersUp.Click += new System.EventHandler(this.buttonDefaultAnswersUp_Click);
            // 
            // listViewDefaultAnswersSelected
            // 
            this.listViewDefaultAnswersSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            resources.ApplyResources(this.listViewDefaultAnswersSelected, "listViewDefaultAnswersSelected");
            this.listViewDefaultAnswersSelected.FullRowSelect = true;
            this.listViewDefaultAnswersSelected.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDefaultAnswersSelected.HideSelection = false;
            this.listViewDefaultAnswersSelected.Name = "listViewDefaultAnswersSelected";
            this.listViewDefaultAnswersSelected.ShowGroups = false;
            this.listViewDefaultAnswersSelected.ShowItemToolTips = true;
            this.listViewDefaultAnswersSelected.UseCompatibleStateImageBehavior = false;
            this.listViewDefaultAnswersSelected.View = System.Windows.Forms.View.Details;
            this.listViewDefaultAnswersSelected.SelectedIndexChanged += new System.EventHandler(this.listViewAnswersSelected_SelectedIndexChanged);
            this.listViewDefaultAnswersSelected.DoubleClick += new System.EventHandler(this.listViewDefaultAnswersSelected_DoubleClick);
            this.listViewDefaultAnswersSelected.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDefaultAnswersSelected_KeyDown);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // listViewDefaultAnswers
            // 
            this.listViewDefaultAnswers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            resources.ApplyResources(this.listViewDefaultAnswers, "listViewDefaultAnswers");
            this.listViewDefaultAnswers.FullRowSelect = true;
            this.listViewDefaultAnswers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewDefaultAnswers.HideSelection = false;
            this.listViewDefaultAnswers.Name = "listViewDefaultAnswers";
            this.listViewDefaultAnswers.ShowGroups = false;
            this.listViewDefaultAnswers.ShowItemToolTips = true;
            this.listViewDefaultAnswers.UseCompatibleStateImageBehavior = false;
            this.listViewDefaultAnswers.View = System.Windows.Forms.View.Details;
            this.listViewDefaultAnswers.SelectedIndexChanged += new System.EventHandler(this.listViewSelectAnswersFrom_SelectedIndexChanged);
            this.listViewDefaultAnswers.DoubleClick += new System.EventHandler(this.listViewDefaultAnswers_DoubleClick);
            this.listViewDefaultAnswers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDefaultAnswers_KeyDown);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // buttonDefaultAnswersDown
            // 
            resources.ApplyResources(this.buttonDefaultAnswersDown, "buttonDefaultAnswersDown");
            this.buttonDefaultAnswersDown.ImageList = this.imageList1;
            this.buttonDefaultAnswersDown.Name = "buttonDefaultAnswersDown";
            this.buttonDefaultAnswersDown.UseVisualStyleBackColor = true;
            this.buttonDefaultAnswersDown.Click += new System.EventHandler(this.buttonDefaultAnswersDown_Click);
            // 
            // radioButtonDefaultAnswerField
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerField, "radioButtonDefaultAnswerField");
            this.radioButtonDefaultAnswerField.Name = "radioButtonDefaultAnswerField";
            this.radioButtonDefaultAnswerField.TabStop = true;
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
            // ButtonInsertFieldAnswerValidation_errorMessage
            // 
            resources.ApplyResources(this.ButtonInsertFieldAnswerValidation_errorMessage, "ButtonInsertFieldAnswerValidation_errorMessage");
            this.ButtonInsertFieldAnswerValidation_errorMessage.Name = "ButtonInsertFieldAnswerValidation_errorMessage";
            this.ButtonInsertFieldAnswerValidation_errorMessage.UseVisualStyleBackColor = true;
            this.ButtonInsertFieldAnswerValidation_errorMessage.Click += new System.EventHandler(this.ButtonInsertFieldAnswerValidation_errorMessage_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageValidation);
            this.tabControl.Controls.Add(this.tabPageAdvanced);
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
            this.panelContentValidation.Controls.Add(this.ButtonInsertFieldAnswerValidation_errorMessage);
            this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_required);
            this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_none);
            this.panelContentValidation.Controls.Add(this.label2);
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
            // DialogQuestionTypeChoice
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogQuestionTypeChoice";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogQuestionTypeChoice_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogQuestionTypeChoice_HelpRequested);
            this.groupBoxAnswers.ResumeLayout(false);
            this.groupBoxAnswers.PerformLayout();
            this.panelContentGeneral.ResumeLayout(false);
            this.panelContentGeneral.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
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

        private System.Windows.Forms.GroupBox groupBoxAnswers;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Panel panelContentGeneral;
        private System.Windows.Forms.GroupBox groupBoxDefaultAnswer;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerField;
        private System.Windows.Forms.ComboBox comboBoxDefaultAnswerField;
        private System.Windows.Forms.ComboBox comboBoxAnswerField;
        private System.Windows.Forms.Label labelAnswer;
        private System.Windows.Forms.Label labelHelptext;
        private FormEditorGUI.Dialogs.Component.ReadOnly_Required readOnly_Required1;
        private System.Windows.Forms.Button buttonDefaultAnswersDown;
        private System.Windows.Forms.ListView listViewDefaultAnswersSelected;
        private System.Windows.Forms.ListView listViewDefaultAnswers;
        private System.Windows.Forms.Button buttonDefaultAnswersUp;
        private System.Windows.Forms.Button buttonRemoveDefaultAnswer;
        private System.Windows.Forms.Button buttonAddDefaultAnswer;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerAnswers;
        private System.Windows.Forms.Label labelanswersselected;
        private System.Windows.Forms.Label labelSelectanswersfrom;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.CheckBox checkBoxAnswersAsRadioButtons;
        private System.Windows.Forms.CheckBox checkBoxAnswersOrder;
        private TextWithFieldsBox textWithFieldsBox_HelpText;
        private System.Windows.Forms.Button ButtonInsertField_HelpText;
        private TextWithFieldsBox textWithFieldsBox_QuestionText;
        private System.Windows.Forms.Button ButtonInsertField_QuestionText;
        private TextWithFieldsBox textWithFieldsBoxAnswerValidation_errorMessage;
        private System.Windows.Forms.Button ButtonInsertFieldAnswerValidation_errorMessage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_required;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_none;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageValidation;
        private System.Windows.Forms.Panel panelContentValidation;
        private System.Windows.Forms.ListView listViewDefaultAnswer;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.TextBox textBoxQuestionID;
        private System.Windows.Forms.Label labelQuestionID;
        private System.Windows.Forms.Panel panelContentAdvanced;
        private System.Windows.Forms.CheckBox checkBoxAllowMultipleAnswers;
        private System.Windows.Forms.RadioButton radioButtonAvailableChoicesFixed;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonModifyAvailableChoices;
        private System.Windows.Forms.TextBox textBoxAvailableChoicesPreview;
        private System.Windows.Forms.ComboBox comboBoxAvailableChoicesField;
        private System.Windows.Forms.RadioButton radioButtonAvailableChoicesFromField;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerDefault;
        private System.Windows.Forms.Button buttonHelp;
    }
}
