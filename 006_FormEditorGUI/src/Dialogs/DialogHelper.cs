/*
 * Puts dialog controls into a read-only state by walking the control tree, and fills a combo box
 * with the fields from a set of field sets. Both helpers are static and share no state.
 */
using FormEditorGUI.Dialogs.Component;
using FormObjectClass;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FormEditorGUI.Dialogs
{
    class DialogHelper
    {
        public static void SetReadOnly(Control ctrl)
        {
            // Group boxes and text-style boxes are not disabled, since disabling a WinForms
            // container also disables its children; the group box is only grayed, and the text
            // boxes become read-only so their contents stay readable.
            if (ctrl is GroupBox)
            {
                (ctrl as GroupBox).ForeColor = System.Drawing.SystemColors.GrayText;
            }
            else
                if (ctrl is TextBox)
                {
                    (ctrl as TextBox).ReadOnly = true;
                }
                else
                    if (ctrl is TextWithFieldsBox)
                    {
                        (ctrl as TextWithFieldsBox).ReadOnly = true;
                    }
                    else
                        if (ctrl is MaskedTextBox)
                        {
                            (ctrl as MaskedTextBox).ReadOnly = true;
                        }
                        else
                            if (ctrl is NumberWithDecimals)
                            {
                                (ctrl as NumberWithDecimals).ReadOnly = true;
                            }
                            else
                                if (!(ctrl is TabControl ||
                                      ctrl is Panel))
                                {
                                    // Any other control, such as a button or check box, is
                                    // disabled outright.
                                    ctrl.Enabled = false;
                                }
            // Recursion runs whichever branch applied, so nested children are handled too.
            foreach (Control subCtrl in ctrl.Controls)
                SetReadOnly(subCtrl);
        }

        public static void AddFieldsToComboBox(ComboBox box, Dictionary<string, FieldSet> pFieldSets, bool selectFirstItem)
        {
            box.Items.Clear();
            if (pFieldSets != null)
            {
                foreach (FieldSet fs in pFieldSets.Values)
                {
                    foreach (Field field in fs.Fields)
                    {
                        box.Items.Add(field);
                        // Selection is set only once at least one field is added; null or empty
                        // input just clears the box.
                        if (selectFirstItem)
                        {
                            box.SelectedIndex = 0;
                        }
                        else
                        {
                            box.SelectedIndex = -1;
                        }
                    }
                }
            }
        }
    }
}
