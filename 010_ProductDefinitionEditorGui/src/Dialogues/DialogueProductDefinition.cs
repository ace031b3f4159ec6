/*
 * Builds a fixed-size dialogue in code, with rows stacked by addRow, fills it from a
 * product-definition element and writes the edited values back. loadProductDefintion copies the
 * element's values into the controls. It keeps the question form's gid, id and path in private
 * fields, because the text box shows only the form name. buttonSelQForm_Click replaces all four
 * from MakeSelection. getResults then compares the dialogue against the element it is given, sets
 * dirty and overwrites the element, so it carries both the loaded values and any selection made
 * since.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using ProductDefinitionEditorGui.Properties;

namespace ProductDefinitionEditorGui.Dialogues
{
    /// <summary>
    /// Edits the root element of a product definition: display name and description, the
    /// question form (chosen through MakeSelection) and when the selection form shows. Title and
    /// data input are shown only. The layout is built in code and labelled with the property
    /// grid's texts.
    /// </summary>
    public class DialogueProductDefinition : Form
    {
        private readonly MainProductDefinitionEditorForm mainForm;
        private readonly TextBox textBoxTitle = new TextBox { ReadOnly = true };
        private readonly TextBox textBoxDisplayName = new TextBox();
        private readonly TextBox textBoxDescription = new TextBox { Multiline = true, Height = 60, ScrollBars = ScrollBars.Vertical };
        private readonly TextBox textBoxQForm = new TextBox { ReadOnly = true };
        private readonly Button buttonSelQForm = new Button { Text = "...", Width = 30 };
        private readonly ComboBox comboBoxShowSelection = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox textBoxDataInput = new TextBox { ReadOnly = true };
        private readonly Button buttonOk = new Button { Text = Resources.Button_Ok, DialogResult = DialogResult.OK };
        private readonly Button buttonCancel = new Button { Text = Resources.Button_Cancel, DialogResult = DialogResult.Cancel };

        /// <summary>
        /// Hold the selected form's gid, id and path, which the text box does not show; they stay
        /// empty until loadProductDefintion runs and then change only through a confirmed
        /// selection.
        /// </summary>
        private string qformGid = "", qformId = "", qformPath = "";
        private ElementProductDefinition myElement;

        public DialogueProductDefinition(bool readOnly, MainProductDefinitionEditorForm _mainForm)
        {
            mainForm = _mainForm;
            Text = Resources.Property_Product_Definition_Title_DisplayName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 270);
            comboBoxShowSelection.Items.AddRange(new object[] { Resources.Property_value_showall, Resources.Property_value_hide, Resources.Property_value_model });

            // y is the top of the next row; each addRow call moves it down by the control's height
            // plus 8, so the 60-pixel description box pushes the following row 68 pixels lower.
            int y = 12;
            addRow(Resources.Property_Product_Definition_Title_DisplayName, textBoxTitle, ref y);
            addRow(Resources.Property_Displayname_DisplayName, textBoxDisplayName, ref y);
            addRow(Resources.Property_Displaydescription_DisplayName, textBoxDescription, ref y);
            addRow(Resources.Property_QForm_DisplayName, textBoxQForm, ref y);
            // addRow gave the box 280 pixels (460 - 180); shrinking it by 34 leaves room for the
            // 30-pixel button after a 4-pixel gap, so the button ends at 448, 12 pixels from the
            // edge.
            textBoxQForm.Width -= buttonSelQForm.Width + 4;
            buttonSelQForm.Location = new Point(textBoxQForm.Right + 4, textBoxQForm.Top - 1);
            Controls.Add(buttonSelQForm);
            addRow(Resources.Property_ShowSelectionForm_DisplayName, comboBoxShowSelection, ref y);
            addRow(Resources.Property_Product_Definition_DataInput_DisplayName, textBoxDataInput, ref y);
            // With the 460 x 270 client area the two buttons stand at x 288 and 372, 34 pixels
            // above the bottom edge.
            buttonOk.Location = new Point(ClientSize.Width - 172, ClientSize.Height - 34);
            buttonCancel.Location = new Point(ClientSize.Width - 88, ClientSize.Height - 34);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;

            // Read-only mode locks the two text fields and disables the form button, the combo box
            // and OK; Cancel stays usable to close the dialogue.
            textBoxDisplayName.ReadOnly = textBoxDescription.ReadOnly = readOnly;
            buttonSelQForm.Enabled = comboBoxShowSelection.Enabled = buttonOk.Enabled = !readOnly;
            buttonSelQForm.Click += buttonSelQForm_Click;
            // Shown modeless (XBAP), the dialogue closes itself on either button.
            buttonOk.Click += (s, e) => { if (!Modal) Close(); };
            buttonCancel.Click += (s, e) => { if (!Modal) Close(); };
        }

        private void addRow(string label, Control control, ref int y)
        {
            // Labels start at x 12 and are 150 wide, leaving a 6-pixel gap before the controls at
            // x 168; the 3-pixel drop lines the label text up with the control's text.
            Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), Size = new Size(150, 20) });
            control.Location = new Point(168, y);
            control.Width = ClientSize.Width - 180;
            Controls.Add(control);
            y += control.Height + 8;
        }

        public void loadProductDefintion(ElementProductDefinition pElement)
        {
            myElement = pElement;
            textBoxTitle.Text = pElement.ProductDefinitionTitle;
            textBoxDisplayName.Text = pElement.DisplayName;
            textBoxDescription.Text = pElement.DisplayDescription;
            textBoxQForm.Text = pElement.QForm;
            qformGid = pElement.QFormGid;
            qformId = pElement.QFormId;
            qformPath = pElement.QFormPath;
            // Maps the stored value to the combo order: "hide" is 1, "model" is 2, and anything
            // else, including null or "showall", selects 0.
            comboBoxShowSelection.SelectedIndex = pElement.ShowSelectionForm == "hide" ? 1 : pElement.ShowSelectionForm == "model" ? 2 : 0;
            // A missing data-input name shows the NoDataInput resource text instead of an empty
            // box.
            textBoxDataInput.Text = string.IsNullOrEmpty(pElement.DataInputName) ? Resources.NoDataInput : pElement.DataInputName;
        }

        /// <summary>
        /// Copies the values back; dirty is set when one differs, never cleared. A changed
        /// question form clears the element's error state.
        /// </summary>
        public void getResults(ElementProductDefinition pElement, ref bool dirty)
        {
            // Translates the index back with the same order as the combo items; with no selection
            // (-1) Math.Max makes it 0, so "showall" is written.
            string showSelection = new[] { "showall", "hide", "model" }[Math.Max(0, comboBoxShowSelection.SelectedIndex)];
            // Dirty depends on display name, description, form name, form id and selection mode; a
            // change of gid or path alone leaves it as it is, though both are still written below.
            if (pElement.DisplayName != textBoxDisplayName.Text || pElement.DisplayDescription != textBoxDescription.Text
                || pElement.QForm != textBoxQForm.Text || pElement.QFormId != qformId || pElement.ShowSelectionForm != showSelection)
            {
                dirty = true;
            }
            // This test must run before the assignments below, which overwrite the old form name
            // and id it compares against.
            if (pElement.QForm != textBoxQForm.Text || pElement.QFormId != qformId)
            {
                pElement.ErrorState = ElementBase.ErrorStates.OK;
                pElement.RepairSuggestion = null;
            }
            pElement.DisplayName = textBoxDisplayName.Text;
            pElement.DisplayDescription = textBoxDescription.Text;
            pElement.QForm = textBoxQForm.Text;
            pElement.QFormGid = qformGid;
            pElement.QFormId = qformId;
            pElement.QFormPath = qformPath;
            pElement.ShowSelectionForm = showSelection;
        }

        private void buttonSelQForm_Click(object sender, EventArgs e)
        {
            SelectionObject current = new SelectionObject(SelectionObject.SelectionTypes.QFORM, qformGid, qformId, textBoxQForm.Text, qformPath);
            using (MakeSelection selection = new MakeSelection(SelectionObject.SelectionTypes.QFORM, current, mainForm))
            {
                // Any result other than OK leaves the form name and the three stored identifiers
                // unchanged; the using block disposes the selection dialogue either way.
                if (selection.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxQForm.Text = selection.getSelection();
                    qformGid = selection.getSelectionGid();
                    qformId = selection.getSelectionId();
                    qformPath = selection.getSelectionPath();
                }
            }
        }
    }
}
