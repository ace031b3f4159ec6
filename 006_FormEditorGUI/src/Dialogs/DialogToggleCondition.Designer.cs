namespace FormEditorGUI.Dialogs
{
    partial class DialogToggleCondition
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogToggleCondition));
            this.panelCondition = new System.Windows.Forms.Panel();
            this.numberWithDecimalsShowValue = new FormEditorGUI.Dialogs.Component.NumberWithDecimals();
            this.buttonDeleteAnswer = new System.Windows.Forms.Button();
            this.buttonChangeAnswer = new System.Windows.Forms.Button();
            this.buttonAddAnswer = new System.Windows.Forms.Button();
            this.listViewAnswer = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.comboBoxQuestion1 = new System.Windows.Forms.ComboBox();
            this.comboBoxOperator = new System.Windows.Forms.ComboBox();
            this.comboBoxShowValue = new System.Windows.Forms.ComboBox();
            this.textBoxShowValue = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCondition
            // 
            this.panelCondition.Controls.Add(this.numberWithDecimalsShowValue);
            this.panelCondition.Controls.Add(this.buttonDeleteAnswer);
            this.panelCondition.Controls.Add(this.buttonChangeAnswer);
            this.panelCondition.Controls.Add(this.buttonAddAnswer);
            this.panelCondition.Controls.Add(this.listViewAnswer);
            this.panelCondition.Controls.Add(this.comboBoxQuestion1);
            this.panelCondition.Controls.Add(this.comboBoxOperator);
            this.panelCondition.Controls.Add(this.comboBoxShowValue);
            this.panelCondition.Controls.Add(this.textBoxShowValue);
            resources.ApplyResources(this.panelCondition, "panelCondition");
            this.panelCondition.Name = "panelCondition";
            // 
            // numberWithDecimalsShowValue
            // 
            this.numberWithDecimalsShowValue.DecimalDigits = 2;
            this.numberWithDecimalsShowValue.IntegralDigits = 10;
            resources.ApplyResources(this.numberWithDecimalsShowValue, "numberWithDecimalsShowValue");
            this.numberWithDecimalsShowValue.Name = "numberWithDecimalsShowValue";
            this.numberWithDecimalsShowValue.ReadOnly = false;
            this.numberWithDecimalsShowValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // buttonDeleteAnswer
            // 
            resources.ApplyResources(this.buttonDeleteAnswer, "buttonDeleteAnswer");
            this.buttonDeleteAnswer.Name = "buttonDeleteAnswer";
            this.buttonDeleteAnswer.UseVisualStyleBackColor = true;
            this.buttonDeleteAnswer.Click += new System.EventHandler(this.buttonDeleteAnswer_Click);
            // 
            // buttonChangeAnswer
            // 
            resources.ApplyResources(this.buttonChangeAnswer, "buttonChangeAnswer");
            this.buttonChangeAnswer.Name = "buttonChangeAnswer";
            this.buttonChangeAnswer.UseVisualStyleBackColor = true;
            this.buttonChangeAnswer.Click += new System.EventHandler(this.buttonChangeAnswer_Click);
            // 
            // buttonAddAnswer
            // 
            resources.ApplyResources(this.buttonAddAnswer, "buttonAddAnswer");
            this.buttonAddAnswer.Name = "buttonAddAnswer";
            this.buttonAddAnswer.UseVisualStyleBackColor = true;
            this.buttonAddAnswer.Click += new System.EventHandler(this.buttonAddAnswer_Click_1);
            // 
            // listViewAnswer
            // 
            this.listViewAnswer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewAnswer.FullRowSelect = true;
            this.listViewAnswer.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewAnswer.HideSelection = false;
            resources.ApplyResources(this.listViewAnswer, "listViewAnswer");
            this.listViewAnswer.Name = "listViewAnswer";
            this.listViewAnswer.ShowGroups = false;
            this.listViewAnswer.ShowItemToolTips = true;
            this.listViewAnswer.UseCompatibleStateImageBehavior = false;
            this.listViewAnswer.View = System.Windows.Forms.View.Details;
            this.listViewAnswer.SelectedIndexChanged += new System.EventHandler(this.listViewAnswer_SelectedIndexChanged);
            this.listViewAnswer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewAnswer_KeyDown);
            this.listViewAnswer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewAnswer_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // comboBoxQuestion1
            // 
            this.comboBoxQuestion1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuestion1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxQuestion1, "comboBoxQuestion1");
            this.comboBoxQuestion1.Name = "comboBoxQuestion1";
            this.comboBoxQuestion1.Sorted = true;
            this.comboBoxQuestion1.SelectedIndexChanged += new System.EventHandler(this.ComboBoxQuestion1_SelectedIndexChanged);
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
            this.comboBoxOperator.SelectedIndexChanged += new System.EventHandler(this.comboBoxOperator_SelectedIndexChanged);
            // 
            // comboBoxShowValue
            // 
            this.comboBoxShowValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxShowValue.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxShowValue, "comboBoxShowValue");
            this.comboBoxShowValue.Name = "comboBoxShowValue";
            this.comboBoxShowValue.Sorted = true;
            // 
            // textBoxShowValue
            // 
            resources.ApplyResources(this.textBoxShowValue, "textBoxShowValue");
            this.textBoxShowValue.Name = "textBoxShowValue";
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
            // 
            // DialogToggleCondition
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
            this.Name = "DialogToggleCondition";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.panelCondition.ResumeLayout(false);
            this.panelCondition.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelCondition;
        private System.Windows.Forms.ComboBox comboBoxQuestion1;
        private FormEditorGUI.Dialogs.Component.NumberWithDecimals numberWithDecimalsShowValue;
        private System.Windows.Forms.ComboBox comboBoxOperator;
        private System.Windows.Forms.TextBox textBoxShowValue;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonAddAnswer;
        private System.Windows.Forms.ListView listViewAnswer;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonDeleteAnswer;
        private System.Windows.Forms.Button buttonChangeAnswer;
        private System.Windows.Forms.ComboBox comboBoxShowValue;
    }
}
