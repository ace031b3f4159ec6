namespace ProductDefinitionEditorGui.Dialogues.Component
{
    partial class ChooseFieldVariable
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxChooseFieldVariable = new System.Windows.Forms.ComboBox();
            this.labelChooseFieldVariable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBoxChooseFieldVariable
            // 
            this.comboBoxChooseFieldVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChooseFieldVariable.FormattingEnabled = true;
            this.comboBoxChooseFieldVariable.Location = new System.Drawing.Point(143, 0);
            this.comboBoxChooseFieldVariable.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxChooseFieldVariable.Name = "comboBoxChooseFieldVariable";
            this.comboBoxChooseFieldVariable.Size = new System.Drawing.Size(231, 21);
            this.comboBoxChooseFieldVariable.TabIndex = 11;
            this.comboBoxChooseFieldVariable.SelectionChangeCommitted += new System.EventHandler(this.comboBoxChooseFieldVariable_SelectionChangeCommitted);
            // 
            // labelChooseFieldVariable
            // 
            this.labelChooseFieldVariable.AutoSize = true;
            this.labelChooseFieldVariable.Location = new System.Drawing.Point(4, 4);
            this.labelChooseFieldVariable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelChooseFieldVariable.Name = "labelChooseFieldVariable";
            this.labelChooseFieldVariable.Size = new System.Drawing.Size(125, 13);
            this.labelChooseFieldVariable.TabIndex = 12;
            this.labelChooseFieldVariable.Text = "Calculation Input Metric:";
            // 
            // ChooseFieldVariable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelChooseFieldVariable);
            this.Controls.Add(this.comboBoxChooseFieldVariable);
            this.Name = "ChooseFieldVariable";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox comboBoxChooseFieldVariable;
        private System.Windows.Forms.Label labelChooseFieldVariable;
    }
}
