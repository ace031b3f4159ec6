namespace ProductDefinitionEditorGui.Dialogues
{
    partial class DialogueIncludeCondition
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelCondition;
        private System.Windows.Forms.ComboBox ComboBoxValue_Field;
        private System.Windows.Forms.DateTimePicker dateTimePickerTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerDate;
        private ProductDefintionEditorGUI.Dialogs.Component.NumberWithDecimals numberValue;
        private System.Windows.Forms.ComboBox comboBoxOperator;
        private System.Windows.Forms.TextBox textBoxTextValue;
        private System.Windows.Forms.ComboBox ComboBoxConditionType;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private ProductDefinitionEditorGui.Dialogues.Component.ToolTippedComboBox ComboBoxFieldOperand1;
        private ProductDefinitionEditorGui.Dialogues.Component.ToolTippedComboBox comboBoxFieldOperand2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogueIncludeCondition));
            this.panelCondition = new System.Windows.Forms.Panel();
            this.ComboBoxFieldOperand1 = new ProductDefinitionEditorGui.Dialogues.Component.ToolTippedComboBox();
            this.ComboBoxValue_Field = new System.Windows.Forms.ComboBox();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.numberValue = new ProductDefintionEditorGUI.Dialogs.Component.NumberWithDecimals();
            this.comboBoxOperator = new System.Windows.Forms.ComboBox();
            this.comboBoxFieldOperand2 = new ProductDefinitionEditorGui.Dialogues.Component.ToolTippedComboBox();
            this.textBoxTextValue = new System.Windows.Forms.TextBox();
            this.ComboBoxConditionType = new System.Windows.Forms.ComboBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCondition
            // 
            this.panelCondition.Controls.Add(this.ComboBoxFieldOperand1);
            this.panelCondition.Controls.Add(this.ComboBoxValue_Field);
            this.panelCondition.Controls.Add(this.dateTimePickerTime);
            this.panelCondition.Controls.Add(this.dateTimePickerDate);
            this.panelCondition.Controls.Add(this.numberValue);
            this.panelCondition.Controls.Add(this.comboBoxOperator);
            this.panelCondition.Controls.Add(this.comboBoxFieldOperand2);
            this.panelCondition.Controls.Add(this.textBoxTextValue);
            this.panelCondition.Controls.Add(this.ComboBoxConditionType);
            resources.ApplyResources(this.panelCondition, "panelCondition");
            this.panelCondition.Name = "panelCondition";
            // 
            // ComboBoxFieldOperand1
            // 
            this.ComboBoxFieldOperand1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxFieldOperand1.FormattingEnabled = true;
            this.ComboBoxFieldOperand1.Items.AddRange(new object[] {
            resources.GetString("ComboBoxFieldOperand1.Items")});
            resources.ApplyResources(this.ComboBoxFieldOperand1, "ComboBoxFieldOperand1");
            this.ComboBoxFieldOperand1.Name = "ComboBoxFieldOperand1";
            this.ComboBoxFieldOperand1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxFieldOperand1_SelectedIndexChanged);
            // 
            // ComboBoxValue_Field
            // 
            this.ComboBoxValue_Field.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxValue_Field.FormattingEnabled = true;
            this.ComboBoxValue_Field.Items.AddRange(new object[] {
            resources.GetString("ComboBoxValue_Field.Items"),
            resources.GetString("ComboBoxValue_Field.Items1")});
            resources.ApplyResources(this.ComboBoxValue_Field, "ComboBoxValue_Field");
            this.ComboBoxValue_Field.Name = "ComboBoxValue_Field";
            this.ComboBoxValue_Field.SelectedIndexChanged += new System.EventHandler(this.ComboBoxValue_Field_SelectedIndexChanged);
            // 
            // dateTimePickerTime
            // 
            resources.ApplyResources(this.dateTimePickerTime, "dateTimePickerTime");
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            this.dateTimePickerTime.ShowUpDown = true;
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePickerDate, "dateTimePickerDate");
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            // 
            // numberValue
            // 
            this.numberValue.DecimalDigits = 2;
            this.numberValue.IntegralDigits = 10;
            resources.ApplyResources(this.numberValue, "numberValue");
            this.numberValue.Name = "numberValue";
            this.numberValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperator.FormattingEnabled = true;
            this.comboBoxOperator.Items.AddRange(new object[] {
            resources.GetString("comboBoxOperator.Items"),
            resources.GetString("comboBoxOperator.Items1"),
            resources.GetString("comboBoxOperator.Items2"),
            resources.GetString("comboBoxOperator.Items3"),
            resources.GetString("comboBoxOperator.Items4"),
            resources.GetString("comboBoxOperator.Items5")});
            resources.ApplyResources(this.comboBoxOperator, "comboBoxOperator");
            this.comboBoxOperator.Name = "comboBoxOperator";
            // 
            // comboBoxFieldOperand2
            // 
            this.comboBoxFieldOperand2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFieldOperand2.FormattingEnabled = true;
            this.comboBoxFieldOperand2.Items.AddRange(new object[] {
            resources.GetString("comboBoxFieldOperand2.Items")});
            resources.ApplyResources(this.comboBoxFieldOperand2, "comboBoxFieldOperand2");
            this.comboBoxFieldOperand2.Name = "comboBoxFieldOperand2";
            this.comboBoxFieldOperand2.SelectedIndexChanged += new System.EventHandler(this.comboBoxFieldOperand2_SelectedIndexChanged);
            // 
            // textBoxTextValue
            // 
            resources.ApplyResources(this.textBoxTextValue, "textBoxTextValue");
            this.textBoxTextValue.Name = "textBoxTextValue";
            // 
            // ComboBoxConditionType
            // 
            this.ComboBoxConditionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxConditionType.FormattingEnabled = true;
            this.ComboBoxConditionType.Items.AddRange(new object[] {
            resources.GetString("ComboBoxConditionType.Items"),
            resources.GetString("ComboBoxConditionType.Items1"),
            resources.GetString("ComboBoxConditionType.Items2"),
            resources.GetString("ComboBoxConditionType.Items3")});
            resources.ApplyResources(this.ComboBoxConditionType, "ComboBoxConditionType");
            this.ComboBoxConditionType.Name = "ComboBoxConditionType";
            this.ComboBoxConditionType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxConditionType_SelectedIndexChanged);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // DialogueIncludeCondition
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.panelCondition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogueIncludeCondition";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panelCondition.ResumeLayout(false);
            this.panelCondition.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
