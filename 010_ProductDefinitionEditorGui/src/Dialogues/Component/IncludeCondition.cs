/*
 * A settings panel for whether an element is shown or hidden under conditions, combined with
 * all-of or any-of logic, keeping its own deep copy of the condition list. setConditionList loads
 * that copy and clears the dirty flag. Add, Edit, double-click and Delete change the copy through
 * a modal DialogueIncludeCondition. The two field sources given by fillfields and fillfieldsNew
 * are passed to each dialogue. Every list change rebuilds the list box and re-runs updateEnabling,
 * and getConditionList returns a second copy, so the caller's list changes only when it asks for
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using ProductDefinitionEditorGui.Properties;

namespace ProductDefinitionEditorGui.Dialogues.Component
{
    /// <summary>
    /// The Conditions tab of the section, group, text-block and view dialogues: whether the
    /// element is conditional, show or hide, all or at least one condition, and the list of
    /// conditions, each added, edited or deleted through DialogueIncludeCondition. It works on a
    /// copy of the element's list; getConditionList hands the edited copy back.
    /// </summary>
    public class IncludeCondition : UserControl
    {
        private CheckBox checkBoxUseCondition;
        private RadioButton radioButtonShow;
        private RadioButton radioButtonHide;
        private Label labelCondition;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonAtLeastOne;
        private ListBox listBoxConditions;
        private Button buttonAdd;
        private Button buttonEdit;
        private Button buttonDelete;

        /// <summary>
        /// The working copy edited by the tab; it starts empty, so counting or reading it before
        /// setConditionList gives no conditions.
        /// </summary>
        private List<Condition> myConditions = new List<Condition>();
        /// <summary>
        /// Held only to pass on to each condition dialogue, together with myFieldsNew.
        /// </summary>
        private TreeNodeCollection myFields;
        private Dictionary<string, string> myFieldsNew;
        private bool amDirty;

        public IncludeCondition()
        {
            checkBoxUseCondition = new CheckBox { Location = new Point(8, 8), AutoSize = true };
            radioButtonShow = new RadioButton { Location = new Point(24, 36), AutoSize = true, Text = Resources.Condition_show, Checked = true };
            radioButtonHide = new RadioButton { Location = new Point(24, 60), AutoSize = true, Text = Resources.Condition_hide };
            labelCondition = new Label { Location = new Point(160, 48), AutoSize = true };
            // The two pairs are kept in their own panels so each pair is exclusive on its own.
            Panel panelShowHide = new Panel { Location = new Point(0, 30), Size = new Size(150, 56) };
            radioButtonShow.Location = new Point(24, 4);
            radioButtonHide.Location = new Point(24, 28);
            panelShowHide.Controls.AddRange(new Control[] { radioButtonShow, radioButtonHide });
            Panel panelAndOr = new Panel { Location = new Point(0, 88), Size = new Size(400, 28) };
            radioButtonAll = new RadioButton { Location = new Point(24, 4), AutoSize = true, Text = Resources.Condition_All_cond, Checked = true };
            radioButtonAtLeastOne = new RadioButton { Location = new Point(200, 4), AutoSize = true, Text = Resources.Condition_at_least_1 };
            panelAndOr.Controls.AddRange(new Control[] { radioButtonAll, radioButtonAtLeastOne });
            listBoxConditions = new ListBox
            {
                Location = new Point(24, 120),
                Size = new Size(300, 120),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom,
                HorizontalScrollbar = true
            };
            buttonAdd = new Button { Text = "Add...", Location = new Point(332, 120), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonEdit = new Button { Text = "Edit...", Location = new Point(332, 150), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonDelete = new Button { Text = "Delete", Location = new Point(332, 180), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            Size = new Size(420, 250);
            Controls.AddRange(new Control[] { checkBoxUseCondition, panelShowHide, labelCondition, panelAndOr, listBoxConditions, buttonAdd, buttonEdit, buttonDelete });

            // Every control except the check box depends on it, and Edit/Delete also need a
            // selected row, so both events re-run the enabling rules.
            checkBoxUseCondition.CheckedChanged += (s, e) => updateEnabling();
            listBoxConditions.SelectedIndexChanged += (s, e) => updateEnabling();
            listBoxConditions.DoubleClick += (s, e) => editCondition();
            buttonAdd.Click += (s, e) => addCondition();
            buttonEdit.Click += (s, e) => editCondition();
            buttonDelete.Click += (s, e) => deleteCondition();
            // The check box starts unchecked, so the tab opens with every other control disabled.
            updateEnabling();
        }

        public string ConditionText
        {
            get { return labelCondition.Text; }
            set { labelCondition.Text = value; }
        }

        public string CheckBoxConditionText
        {
            get { return checkBoxUseCondition.Text; }
            set { checkBoxUseCondition.Text = value; }
        }

        public bool UseCondition
        {
            get { return checkBoxUseCondition.Checked; }
            // CheckedChanged does not fire when the value is unchanged, so the explicit call keeps
            // the enabled state right even then.
            set { checkBoxUseCondition.Checked = value; updateEnabling(); }
        }

        /// <summary>
        /// True shows the element when the conditions hold (ShowHide 0), false hides it.
        /// </summary>
        public bool ConditionInclude
        {
            get { return radioButtonShow.Checked; }
            set { radioButtonShow.Checked = value; radioButtonHide.Checked = !value; }
        }

        /// <summary>
        /// True needs all conditions to hold, false at least one.
        /// </summary>
        public bool ConditionAnd
        {
            get { return radioButtonAll.Checked; }
            set { radioButtonAll.Checked = value; radioButtonAtLeastOne.Checked = !value; }
        }

        /// <summary>
        /// Set once a condition was added, changed or deleted.
        /// </summary>
        public bool AmDirty
        {
            get { return amDirty; }
        }

        public int NumberOfConditions()
        {
            return myConditions.Count;
        }

        /// <summary>
        /// The fields of the fields file (older projects).
        /// </summary>
        public void fillfields(TreeNodeCollection fields)
        {
            myFields = fields;
        }

        /// <summary>
        /// The fields available at the element from the data input (name -> id).
        /// </summary>
        public void fillfieldsNew(Dictionary<string, string> fields)
        {
            myFieldsNew = fields;
        }

        /// <summary>
        /// Loads a copy of the list, so Cancel leaves the element's own conditions untouched.
        /// </summary>
        public void setConditionList(ref List<Condition> conditions)
        {
            // The dirty flag is cleared here, so AmDirty reports only edits made after this load.
            myConditions = copy(conditions);
            amDirty = false;
            fillList();
        }

        public void getConditionList(ref List<Condition> conditions)
        {
            // A fresh copy is handed out, so later edits in the tab do not reach the returned list
            // until this is called again.
            conditions = copy(myConditions);
        }

        /// <summary>
        /// Makes a deep copy by serializing to memory and reading it back, so the copy shares no
        /// Condition objects with its source; a null list gives an empty one.
        /// </summary>
        private static List<Condition> copy(List<Condition> conditions)
        {
            if (conditions == null)
            {
                return new List<Condition>();
            }
            // BinaryFormatter needs Condition and everything it references to be serializable,
            // otherwise Serialize throws.
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, conditions);
                // The stream must be rewound after writing, or Deserialize would start reading at
                // its end.
                stream.Position = 0;
                return (List<Condition>)formatter.Deserialize(stream);
            }
        }

        private void fillList()
        {
            // The selection is read before Items.Clear resets it, so it can be restored by
            // position afterwards.
            int selected = listBoxConditions.SelectedIndex;
            listBoxConditions.Items.Clear();
            foreach (Condition condition in myConditions)
            {
                // The operator's readable text is filled in only when it is missing, before
                // DisplayText builds the row text that uses it.
                if (condition.GroupToggleOperator != null && string.IsNullOrEmpty(condition.GroupToggleOperator.HumanReadableRepresentation))
                {
                    TreeViewHelperMethods.setOperatorHumanReadableRepresentation(condition.GroupToggleOperator, (conditiontypes)condition.ConditionType);
                }
                listBoxConditions.Items.Add(condition.DisplayText());
            }
            // The old index is kept only if it still exists: deleting row 2 of 3 leaves 2 rows, so
            // nothing is selected; deleting row 0 of 3 keeps index 0, now the former second
            // condition.
            if (selected >= 0 && selected < listBoxConditions.Items.Count)
            {
                listBoxConditions.SelectedIndex = selected;
            }
            // The selection may have been lost, so Edit and Delete must be re-enabled or disabled
            // to match.
            updateEnabling();
        }

        private void updateEnabling()
        {
            bool use = checkBoxUseCondition.Checked;
            radioButtonShow.Enabled = radioButtonHide.Enabled = use;
            radioButtonAll.Enabled = radioButtonAtLeastOne.Enabled = use;
            listBoxConditions.Enabled = buttonAdd.Enabled = use;
            // Example: with the check box ticked and no row selected, Add stays usable but Edit
            // and Delete are disabled.
            buttonEdit.Enabled = buttonDelete.Enabled = use && listBoxConditions.SelectedIndex >= 0;
        }

        /// <summary>
        /// Opens the condition dialogue on cond and copies its values back on OK.
        /// </summary>
        private bool showConditionDialog(Condition cond, bool isNew)
        {
            using (DialogueIncludeCondition dialog = new DialogueIncludeCondition())
            {
                dialog.fillfieldlists(myFieldsNew, myFields);
                if (!isNew)
                {
                    // A new condition is not loaded, so the dialogue opens with its own defaults.
                    dialog.loadCondition(cond);
                }
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return false;
                }
                // The results are written into cond itself; when editing, that is the list's own
                // element, so nothing has to be swapped back into myConditions.
                dialog.getResults(cond);
                // Only OK marks the tab dirty; cancelling leaves both cond and the flag unchanged.
                amDirty = true;
                return true;
            }
        }

        private void addCondition()
        {
            Condition cond = new Condition();
            // The new condition joins the list only when the dialogue ends with OK, so cancelling
            // adds nothing.
            if (showConditionDialog(cond, true))
            {
                myConditions.Add(cond);
                fillList();
                // Selecting the new last row raises SelectedIndexChanged, which enables Edit and
                // Delete for it.
                listBoxConditions.SelectedIndex = myConditions.Count - 1;
            }
        }

        private void editCondition()
        {
            int index = listBoxConditions.SelectedIndex;
            // A double-click on the list also reaches here, so the same check-box and selection
            // tests as the Edit button apply.
            if (checkBoxUseCondition.Checked && index >= 0 && showConditionDialog(myConditions[index], false))
            {
                fillList();
            }
        }

        private void deleteCondition()
        {
            int index = listBoxConditions.SelectedIndex;
            // With no selected row there is nothing to delete, and the list and dirty flag stay
            // unchanged.
            if (index < 0)
            {
                return;
            }
            // The list-box rows are in the same order as myConditions, so the selected index
            // points straight at the condition to remove.
            myConditions.RemoveAt(index);
            amDirty = true;
            fillList();
        }
    }
}
