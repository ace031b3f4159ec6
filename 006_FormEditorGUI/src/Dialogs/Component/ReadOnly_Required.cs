using System.Windows.Forms;

namespace FormEditorGUI.Dialogs.Component
{
    /// <summary>
    /// The "read only" check box of a question: the answer is shown but cannot be changed.
    /// Smart forms hide it and keep it false.
    /// </summary>
    public class ReadOnly_Required : UserControl
    {
        private CheckBox checkBoxReadOnly;

        public ReadOnly_Required()
        {
            checkBoxReadOnly = new CheckBox();
            checkBoxReadOnly.Name = "checkBoxReadOnly";
            checkBoxReadOnly.Text = "Read only";
            checkBoxReadOnly.AutoSize = true;
            checkBoxReadOnly.Location = new System.Drawing.Point(0, 2);
            checkBoxReadOnly.UseVisualStyleBackColor = true;
            Controls.Add(checkBoxReadOnly);
            Size = new System.Drawing.Size(200, 22);
        }

        public bool ReadOnly_Checked
        {
            get { return checkBoxReadOnly.Checked; }
            set { checkBoxReadOnly.Checked = value; }
        }

        public bool ReadOnly_Visible
        {
            set { checkBoxReadOnly.Visible = value; }
        }
    }
}
