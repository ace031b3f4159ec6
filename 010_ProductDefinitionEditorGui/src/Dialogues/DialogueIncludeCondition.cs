/*
 * Edits one Condition in a fixed dialog: a condition type (text, number, date or time), a first
 * field, an operator, and either a literal value or a second field. The constructor builds one
 * operator list per type. The type combo's handler swaps the matching list into the operator combo
 * and shows only the input that fits the type and the value-or-field choice. Callers fill the two
 * field combos with fillfieldlists, may preload a Condition with loadCondition, and read the
 * edited condition back with getResults. ValidateCondition runs after every relevant selection
 * change and keeps OK disabled until the field and operator choices are complete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using ProductDefinitionObjectConverter;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui.Dialogues
{
    public partial class DialogueIncludeCondition : Form
    {
        /// <summary>
        /// Operator choices per condition type, built once in the constructor. The type handler
        /// re-adds these same instances to comboBoxOperator, so loadCondition can match a stored
        /// operator by OpType. Text offers two operators (equal, not equal); number, date and time
        /// each offer six.
        /// </summary>
        private GroupToggleOperator[] txtcollection;
        private GroupToggleOperator[] numcollection;
        private GroupToggleOperator[] datecollection;
        private GroupToggleOperator[] timecollection;

        public DialogueIncludeCondition()
        {
            InitializeComponent();

            // The arrays must exist before SelectedIndex is set below. That assignment fires
            // ComboBoxConditionType_SelectedIndexChanged, which passes txtcollection to AddRange,
            // and a null array there would throw.
            this.txtcollection = new GroupToggleOperator[2];
            this.txtcollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_OP_TXT_EQUAL);
            this.txtcollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_OP_TXT_NOT_EQUAL);

            this.numcollection = new GroupToggleOperator[6];
            this.numcollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_OP_NUM_EQUAL);
            this.numcollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_OP_NUM_NOT_EQUAL);
            this.numcollection[2] = new GroupToggleOperator(GroupToggleOperatorTypes.LESS, Properties.Resources.GRP_OP_NUM_LESS);
            this.numcollection[3] = new GroupToggleOperator(GroupToggleOperatorTypes.LESS_EQUAL, Properties.Resources.GRP_OP_NUM_LESS_EQUAL);
            this.numcollection[4] = new GroupToggleOperator(GroupToggleOperatorTypes.GREATER, Properties.Resources.GRP_OP_NUM_GREATER);
            this.numcollection[5] = new GroupToggleOperator(GroupToggleOperatorTypes.GREATER_EQUAL, Properties.Resources.GRP_OP_NUM_GREATER_EQUAL);

            this.datecollection = new GroupToggleOperator[6];
            this.datecollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_OP_DATE_EQUAL);
            this.datecollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_OP_DATE_NOT_EQUAL);
            this.datecollection[2] = new GroupToggleOperator(GroupToggleOperatorTypes.LESS, Properties.Resources.GRP_OP_DATE_LESS);
            this.datecollection[3] = new GroupToggleOperator(GroupToggleOperatorTypes.LESS_EQUAL, Properties.Resources.GRP_OP_DATE_LESS_EQUAL);
            this.datecollection[4] = new GroupToggleOperator(GroupToggleOperatorTypes.GREATER, Properties.Resources.GRP_OP_DATE_GREATER);
            this.datecollection[5] = new GroupToggleOperator(GroupToggleOperatorTypes.GREATER_EQUAL, Properties.Resources.GRP_OP_DATE_GREATER_EQUAL);

            this.timecollection = new GroupToggleOperator[6];
            this.timecollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_OP_TIME_EQUAL);
            this.timecollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_OP_TIME_NOT_EQUAL);
            this.timecollection[2] = new GroupToggleOperator(GroupToggleOperatorTypes.LESS, Properties.Resources.GRP_OP_TIME_LESS);
            this.timecollection[3] = new GroupToggleOperator(GroupToggleOperatorTypes.LESS_EQUAL, Properties.Resources.GRP_OP_TIME_LESS_EQUAL);
            this.timecollection[4] = new GroupToggleOperator(GroupToggleOperatorTypes.GREATER, Properties.Resources.GRP_OP_TIME_GREATER);
            this.timecollection[5] = new GroupToggleOperator(GroupToggleOperatorTypes.GREATER_EQUAL, Properties.Resources.GRP_OP_TIME_GREATER_EQUAL);

            // Setting type 0 runs the type handler while ComboBoxValue_Field still has index -1,
            // so the text box and the second-field combo both end up hidden. The next line sets
            // the value mode to 0, and its handler then shows the text box.
            this.ComboBoxConditionType.SelectedIndex = 0;
            this.ComboBoxValue_Field.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs whenever the condition type changes. It resets the shared controls to visible,
        /// refills the operator list for the new type and shows one value input chosen by
        /// ComboBoxValue_Field: index 0 shows the literal editor for the type, index 1 shows
        /// comboBoxFieldOperand2. Example: type 2 (date) with value mode 0 shows only
        /// dateTimePickerDate; with mode 1 it shows only comboBoxFieldOperand2.
        /// </summary>
        private void ComboBoxConditionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ComboBoxFieldOperand1.Visible = true;
            this.ComboBoxFieldOperand1.Enabled = true;
            this.comboBoxOperator.Visible = true;
            this.comboBoxOperator.Enabled = true;
            this.ComboBoxValue_Field.Visible = true;
            this.ComboBoxValue_Field.Enabled = true;
            switch (this.ComboBoxConditionType.SelectedIndex)
            {
                case 0://text
                    // Clearing first matters because AddRange appends; without it, operators from
                    // the previous type would stay in the list.
                    this.comboBoxOperator.Items.Clear();
                    this.comboBoxOperator.Items.AddRange(this.txtcollection);
                    this.textBoxTextValue.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.textBoxTextValue.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                case 1://number
                    this.comboBoxOperator.Items.Clear();
                    this.comboBoxOperator.Items.AddRange(this.numcollection);
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.numberValue.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                case 2://date
                    this.comboBoxOperator.Items.Clear();
                    this.comboBoxOperator.Items.AddRange(this.datecollection);
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerDate.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                case 3://time
                    this.comboBoxOperator.Items.Clear();
                    this.comboBoxOperator.Items.AddRange(this.timecollection);
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerTime.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                // Index -1 (no type) hides every input, including the first-field and operator
                // combos made visible above.
                default:    //no selection
                    this.ComboBoxFieldOperand1.Visible = false;
                    this.ComboBoxFieldOperand1.Enabled = false;
                    this.comboBoxOperator.Visible = false;
                    this.comboBoxOperator.Enabled = false;
                    this.ComboBoxValue_Field.Visible = false;
                    this.ComboBoxValue_Field.Enabled = false;
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = false;
                    this.comboBoxFieldOperand2.Enabled = false;
                    break;
            }
            // After Clear the operator index is -1, so without this line ValidateCondition would
            // disable OK. In the default case the list is not cleared, so it keeps whatever it
            // held and its first entry is reselected.
            if (this.comboBoxOperator.Items.Count > 0)
                this.comboBoxOperator.SelectedIndex = 0;
            this.ValidateCondition();
        }

        private void ComboBoxFieldOperand1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ValidateCondition();
        }

        /// <summary>
        /// Applies the same per-type visibility rules as the type handler but leaves the operator
        /// list and its selection untouched, so switching between a literal value and a second
        /// field keeps the chosen operator.
        /// </summary>
        private void ComboBoxValue_Field_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.ComboBoxConditionType.SelectedIndex)
            {
                case 0://text
                    this.textBoxTextValue.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.textBoxTextValue.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                case 1://number
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.numberValue.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                case 2://date
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerDate.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                case 3://time
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.dateTimePickerTime.Enabled = this.ComboBoxValue_Field.SelectedIndex == 0;
                    this.comboBoxFieldOperand2.Visible = this.ComboBoxValue_Field.SelectedIndex == 1;
                    this.comboBoxFieldOperand2.Enabled = this.ComboBoxValue_Field.SelectedIndex == 1;
                    break;
                // With no condition type, every value input is hidden whatever the value mode.
                default:    //no selection
                    this.textBoxTextValue.Visible = false;
                    this.textBoxTextValue.Enabled = false;
                    this.numberValue.Visible = false;
                    this.numberValue.Enabled = false;
                    this.dateTimePickerDate.Visible = false;
                    this.dateTimePickerDate.Enabled = false;
                    this.dateTimePickerTime.Visible = false;
                    this.dateTimePickerTime.Enabled = false;
                    this.comboBoxFieldOperand2.Visible = false;
                    this.comboBoxFieldOperand2.Enabled = false;
                    break;
            }
            this.ValidateCondition();
        }

        /// <summary>
        /// Enables OK only when all three checks pass. Index 0 of each field combo is the entry the
        /// designer loads from resources before any fields are appended, so it counts as no field,
        /// and index &lt;= 0 rejects both that entry and -1. The second field is checked only in
        /// value mode 1. Literal values are not checked here; the number is checked later in
        /// ValidateNumberValue.
        /// </summary>
        private void ValidateCondition()
        {
            // Starts enabled and lets any failing check turn it off, so the checks need no
            // particular order.
            this.buttonOk.Enabled = true;

            if (this.ComboBoxFieldOperand1.SelectedIndex <= 0)
            {
                this.buttonOk.Enabled = false;
            }

            if (this.ComboBoxValue_Field.SelectedIndex == 1 && this.comboBoxFieldOperand2.SelectedIndex <= 0)
            {
                this.buttonOk.Enabled = false;
            }

            if (this.comboBoxOperator.SelectedIndex < 0)
            {
                this.buttonOk.Enabled = false;
            }
        }
        /// <summary>
        /// Returns the index of the item whose FieldDisplayMember equals that of selobj, or 0 (the
        /// resource entry) when selobj is null or nothing matches. Items are compared by display
        /// text, not by reference, so a SelectionObject from a stored Condition still finds its
        /// equal in a freshly filled list.
        /// </summary>
        public int FindSelectedField(SelectionObject selobj, ComboBox myComboBox)
        {
            int nextIndex = 0;
            int foundIndex = 0;
            if (myComboBox.Items != null && null != selobj)
            {
                foreach (object item in myComboBox.Items)
                {
                    // Index 0 is skipped because it holds the resource entry, which is not a
                    // SelectionObject and would fail the cast below.
                    if (nextIndex != 0)
                    {
                        if (((SelectionObject)item).FieldDisplayMember.Equals(selobj.FieldDisplayMember))
                        {
                            // The loop does not stop at a match, so with duplicates the last one
                            // wins: for items [resource entry, A, B, A] and selobj A, the result
                            // is 3.
                            foundIndex = nextIndex;
                        }
                    }
                    nextIndex++;
                }
            }
            return foundIndex;
        }
        /// <summary>
        /// Appends the same SelectionObject instances to both field combos. A non-empty dictionary
        /// takes precedence, and the tree is then ignored. Otherwise the tree is walked depth
        /// first; the recursive call passes nodesNew along, which is null or empty on that branch,
        /// so recursion stays in the tree branch.
        /// </summary>
        private void filllists(Dictionary<string, string> nodesNew, TreeNodeCollection nodes)
        {
            if (nodesNew != null && nodesNew.Count > 0)
            {
                foreach (KeyValuePair<string, string> pair in nodesNew)
                {
                    // Each key is split at its last dot into field name and folder path:
                    // "Order.Customer.Name" gives myKey "Name" and folderKey "Order.Customer".
                    // Keys need at least one dot, because for a key without one LastIndexOf
                    // returns -1 and the next line calls Substring(0, -1), which throws
                    // ArgumentOutOfRangeException.
                    String myKey = pair.Key.ToString().Substring(pair.Key.ToString().LastIndexOf('.') + 1);
                    String folderKey = pair.Key.ToString().Substring(0, pair.Key.ToString().LastIndexOf('.'));
                    SelectionObject s = new SelectionObject(SelectionObject.SelectionTypes.FIELD, "", pair.Value.ToString(), myKey, folderKey);
                    if (s.SelectionType == SelectionObject.SelectionTypes.FIELD)
                    {
                        ComboBoxFieldOperand1.Items.Add(s);
                        this.comboBoxFieldOperand2.Items.Add(s);
                    }
                }
            }
            else if (nodes != null && nodes.Count > 0)
            {
                foreach (TreeNode node in nodes)
                {
                    // Only tagged nodes add a field, but children are visited whether or not their
                    // parent has a tag, so untagged folder nodes still contribute their
                    // descendants.
                    if (node.Tag != null)
                    {
                        SelectionObject s = node.Tag as SelectionObject;
                        if (s.SelectionType == SelectionObject.SelectionTypes.FIELD)
                        {
                            ComboBoxFieldOperand1.Items.Add(s);
                            this.comboBoxFieldOperand2.Items.Add(s);
                        }
                    }
                    if (node.Nodes != null)
                    {
                        filllists(nodesNew, node.Nodes);
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing when both sources are null. DisplayMember and ValueMember are set before
        /// filling so the appended SelectionObjects are shown by FieldDisplayMember. The lists are
        /// not cleared, so a second call appends the fields again.
        /// </summary>
        public void fillfieldlists(Dictionary<string, string> fieldsNew, TreeNodeCollection fields)
        {
            if (fields != null || fieldsNew != null)
            {
                ComboBoxFieldOperand1.ValueMember = "Id";
                this.comboBoxFieldOperand2.ValueMember = "Id";
                ComboBoxFieldOperand1.DisplayMember = "FieldDisplayMember";
                this.comboBoxFieldOperand2.DisplayMember = "FieldDisplayMember";

                filllists(fieldsNew, fields);
                if (ComboBoxFieldOperand1.Items != null && ComboBoxFieldOperand1.Items.Count > 0)
                {
                    // Selecting index 0 returns the combo to its resource entry and fires its
                    // SelectedIndexChanged handler, which runs ValidateCondition and leaves OK
                    // disabled until a field is chosen.
                    ComboBoxFieldOperand1.SelectedIndex = 0;
                }
                if (this.comboBoxFieldOperand2.Items != null && this.comboBoxFieldOperand2.Items.Count > 0)
                {
                    this.comboBoxFieldOperand2.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Copies a stored Condition into the controls, and the order matters. Setting the type
        /// first runs the type handler, which loads that type's operator list, so the operator
        /// search below looks through the right list. ConditionType must be -1 to 3, since
        /// ComboBox.SelectedIndex throws ArgumentOutOfRangeException for any other value with four
        /// items.
        /// </summary>
        public void loadCondition(Condition cond)
        {
            this.ComboBoxConditionType.SelectedIndex = cond.ConditionType;
            this.ComboBoxFieldOperand1.SelectedIndex = FindSelectedField(cond.Operand1, ComboBoxFieldOperand1);
            bool operand1 = cond.ErrorField1;
            bool found = false;
            // Finds the operator by its OpType; if none matches, the first operator selected by
            // the type handler stays selected.
            for (int i = 0; !found && i < this.comboBoxOperator.Items.Count; i++)
            {
                found = ((GroupToggleOperator)this.comboBoxOperator.Items[i]).OpType == cond.GroupToggleOperator.OpType;
                if (found)
                    this.comboBoxOperator.SelectedIndex = i;
            }
            // Setting the value mode after the type lets its handler show the right value input
            // for that type; a stored ValueField must be -1, 0 or 1.
            this.ComboBoxValue_Field.SelectedIndex = cond.ValueField;
            // An Operand2 that is null or not in the list selects index 0, the resource entry.
            this.comboBoxFieldOperand2.SelectedIndex = FindSelectedField(cond.Operand2, comboBoxFieldOperand2);
            bool operand2 = cond.ErrorField2;
            this.textBoxTextValue.Text = cond.TextValue;
            this.numberValue.Value = cond.NumberValue;
            // DateTimePicker.Value throws ArgumentOutOfRangeException for values outside MinDate
            // and MaxDate, such as DateTime.MinValue. The exception is swallowed and the picker
            // keeps its current value, so a Condition without a usable date or time still loads.
            try
            {
                this.dateTimePickerDate.Value = cond.DateValue;
            }
            catch (Exception)
            {
                //da non gestire
            }
            try
            {
                this.dateTimePickerTime.Value = cond.TimeValue;
            }
            catch (Exception)
            {
                //da non gestire
            }
            // A final check is needed because setting an index to the value it already has raises
            // no SelectedIndexChanged, so no handler may have validated.
            this.ValidateCondition();
        }
        /// <summary>
        /// Writes the dialog back into cond, overwriting the type, operator and value mode, and all
        /// four literal values whatever the type. Operand1 and ErrorField1 change only when a real
        /// field is selected; otherwise cond keeps its previous values.
        /// </summary>
        public void getResults(Condition cond)
        {
            cond.ConditionType = this.ComboBoxConditionType.SelectedIndex;
            if (null != this.ComboBoxFieldOperand1.SelectedItem && ComboBoxFieldOperand1.SelectedIndex > 0)
            {
                cond.ErrorField1 = false;
                cond.Operand1 = (SelectionObject)this.ComboBoxFieldOperand1.SelectedItem;
            }
            // Requires a selected operator, because the indexer throws for SelectedIndex -1;
            // ValidateCondition keeps OK disabled in that state.
            cond.GroupToggleOperator = (GroupToggleOperator)this.comboBoxOperator.Items[this.comboBoxOperator.SelectedIndex];
            cond.TextValue = this.textBoxTextValue.Text;
            cond.NumberValue = this.numberValue.Value;
            cond.DateValue = this.dateTimePickerDate.Value;
            cond.TimeValue = this.dateTimePickerTime.Value;
            cond.ValueField = this.ComboBoxValue_Field.SelectedIndex;
            // In literal-value mode the second field is dropped: the combo is reset to its
            // resource entry and Operand2 is cleared, so the check below fails and Operand2 stays
            // null.
            if (this.ComboBoxValue_Field.SelectedIndex == 0)
            {
                this.comboBoxFieldOperand2.SelectedItem = null;
                this.comboBoxFieldOperand2.SelectedIndex = 0;
                cond.Operand2 = null;
            }
            // In field mode, Operand2 and ErrorField2 change only for a real field; with the
            // resource entry selected, cond keeps its previous Operand2.
            if (null != this.comboBoxFieldOperand2.SelectedItem && comboBoxFieldOperand2.SelectedIndex > 0)
            {
                cond.ErrorField2 = false;
                cond.Operand2 = (SelectionObject)this.comboBoxFieldOperand2.SelectedItem;
            }
        }

        /// <summary>
        /// For the number type only, and whether or not the number box is shown, rejects an invalid
        /// numberValue with a message and moves focus to it.
        /// </summary>
        private bool ValidateNumberValue()
        {
            if (ComboBoxConditionType.SelectedIndex == 1)
            {
                if (!numberValue.IsValid)
                {
                    MessageBox.Show(Properties.Resources.ConditionErrorNumber, Properties.Resources.CONTENT_WIZARD);
                    numberValue.Select();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// buttonOk has no DialogResult set in the designer, so the dialog stays open unless
        /// ValidateNumberValue passes. Setting DialogResult closes a form shown with ShowDialog; a
        /// form shown modelessly must be closed explicitly.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (ValidateNumberValue())
            {
                this.DialogResult = DialogResult.OK;
                if (!this.Modal)
                    this.Close();
            }
        }

        private void comboBoxFieldOperand2_SelectedIndexChanged(object sender, EventArgs e)
        {
             this.ValidateCondition();
        }

        /// <summary>
        /// The designer also gives buttonCancel DialogResult.Cancel and makes it the CancelButton,
        /// so Esc ends a modal dialog the same way; this handler adds the explicit Close a modeless
        /// one needs.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            if (!this.Modal)
                this.Close();
        }
    }
}
