/*
 * Builds a small fixed dialog in code with OK and Cancel. In combo mode it offers a drop-down list
 * of the answers that contain no fields, and getResult returns the chosen answer object by its
 * index. In text mode the box is an editable simple combo, and its text becomes a new
 * StringWithFields.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FormObjectClass;

namespace FormEditorGUI.Dialogs
{
    /// <summary>
    /// Asks for one value of a toggle condition: one of the question's answers when
    /// answerFromCombo is set, else a free text.
    /// </summary>
    public class DialogAskCombo : Form
    {
        private ComboBox comboBoxValue = new ComboBox();
        /// <summary>
        /// Holds exactly the answers added to the combo, in the same order, so item index i maps to
        /// answerList[i].
        /// </summary>
        private List<StringWithFields> answerList = new List<StringWithFields>();

        public DialogAskCombo(string caption, string text, StringWithFields value, bool answerFromCombo, StringWithFields[] answers)
        {
            Label label = new Label();
            Button buttonOK = new Button();
            Button buttonCancel = new Button();
            SuspendLayout();
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 100);
            label.Text = text;
            label.Bounds = new Rectangle(12, 12, 336, 18);
            comboBoxValue.Name = "comboBoxValue";
            comboBoxValue.Bounds = new Rectangle(12, 34, 336, 21);
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Bounds = new Rectangle(192, 66, 75, 23);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Bounds = new Rectangle(273, 66, 75, 23);
            Controls.AddRange(new Control[] { label, comboBoxValue, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ResumeLayout(false);

            // A null value is treated as empty text.
            string current = value == null ? "" : value.ToString();
            if (answerFromCombo)
            {
                // As in the condition dialog, answers that hold fields cannot be compared.
                comboBoxValue.DropDownStyle = ComboBoxStyle.DropDownList;
                if (answers != null)
                    foreach (StringWithFields answer in answers)
                        if (!answer.ContainsFields())
                        {
                            answerList.Add(answer);
                            comboBoxValue.Items.Add(answer.ToString());
                        }
                // Preselects the item whose text matches current, otherwise the first item, or
                // none when the list is empty. With answers Yes and No, a current of No selects 1
                // and Maybe selects 0.
                comboBoxValue.SelectedIndex = comboBoxValue.Items.IndexOf(current) >= 0 ? comboBoxValue.Items.IndexOf(current) : (comboBoxValue.Items.Count > 0 ? 0 : -1);
            }
            else
            {
                // Simple style gives an editable box, and the fixed height of 21 leaves only its
                // edit part visible.
                comboBoxValue.DropDownStyle = ComboBoxStyle.Simple;
                comboBoxValue.Height = 21;
                comboBoxValue.Text = current;
            }
        }

        public StringWithFields getResult()
        {
            // A selected list item returns the original answer object with its fields intact.
            // Otherwise, as in text mode or an empty list, the result is built from the box text.
            if (comboBoxValue.DropDownStyle == ComboBoxStyle.DropDownList && comboBoxValue.SelectedIndex >= 0)
                return answerList[comboBoxValue.SelectedIndex];
            return new StringWithFields(comboBoxValue.Text);
        }
    }
}
