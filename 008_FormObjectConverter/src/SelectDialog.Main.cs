/*
 * A dialog that lets the user pick one value from a dictionary. The values fill a sorted drop-down
 * list, and the dictionary keys are ignored. The click handlers store the choice in the public
 * selectedItem, and the caller reads it after the dialog closes. When the dictionary is null or
 * empty, the list and the Cancel button are hidden and OK yields default(TType).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FormObjectConverter
{
    /// <summary>
    /// GUI class for selecting an item of a dictionary.
    /// </summary>
    public class SelectDialog<TType> : Form
    {
        #region Members
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds default(TType) unless OK is clicked while the list is visible.
        /// </summary>
        public TType selectedItem = default(TType);
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label2;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SelectDialog(string title, string label1, string label2,
           Dictionary<string, TType> items)
        {
            this.InitializeComponent();
            // The text shown for each item comes from its FullName property.
            this.comboBox1.DisplayMember = "FullName";
            this.Text = title;
            this.label1.Text = label1;
            this.label2.Text = label2;

            // Covers both a null and an empty dictionary.
            if ((items != null) && (items.Count > 0))
            {
                foreach (TType item1 in items.Values)
                {
                    this.comboBox1.Items.Add(item1);
                    // The list is sorted, so index 0 is always the alphabetically first entry.
                    // After the loop, that entry is preselected.
                    this.comboBox1.SelectedIndex = 0;
                }
            }
            else
            {
                // The hidden list later signals the OK handler that there was nothing to choose.
                this.comboBox1.Visible = false;
                this.buttonCancel.Visible = false;
            }
        }
        #endregion

        #region Event handlers
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The list's visibility tells the handler whether any items were loaded.
            if (this.comboBox1.Visible)
            {
                // Every item was added as a TType, so the cast holds.
                this.selectedItem = (TType)this.comboBox1.SelectedItem;
                return;
            }
            this.selectedItem = default(TType);
        }

        /// <summary>
        /// Cancel always clears the choice. The button's DialogResult then closes a modal dialog.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.selectedItem = default(TType);
        }
        #endregion

        #region GUI methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Sorted = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SelectDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
