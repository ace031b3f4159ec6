/*
 * Builds its whole layout in code and leaves two things to subclasses: the operator kind used for
 * labels and the dialog that edits one condition. Add, Edit and Delete work on the conditions
 * field. After each change, RefreshList rebuilds the list box, so list item i always shows
 * conditions[i]. The read-only flag and the list selection decide which buttons are enabled, and
 * EnableButtons reapplies that rule after every selection change and refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FormObjectClass;
using FormEditorGUI.Properties;

namespace FormEditorGUI.Dialogs.Component
{
    /// <summary>
    /// The condition list of a group, shared by ShowCondition and ToggleCondition: a "use" check
    /// box, show or hide, all or any, and the conditions with Add, Edit and Delete. The list holds
    /// its own copy, so the group changes only when the group dialog takes the results.
    /// </summary>
    public abstract class ConditionList : UserControl
    {
        /// <summary>
        /// Starts empty; setConditionList replaces it, and the list box mirrors it index for index.
        /// </summary>
        protected List<Condition> conditions = new List<Condition>();
        private CheckBox checkBoxUse = new CheckBox();
        private Panel panelConditions = new Panel();
        private ComboBox comboBoxInclude = new ComboBox();
        private Label labelIf = new Label();
        private ComboBox comboBoxAnd = new ComboBox();
        private ListBox listBoxConditions = new ListBox();
        private Button buttonAdd = new Button();
        private Button buttonEdit = new Button();
        private Button buttonDelete = new Button();
        /// <summary>
        /// Kept so that EnableButtons, which runs on every selection change and refresh, keeps all
        /// three buttons off while read-only.
        /// </summary>
        private bool amReadOnly;

        protected ConditionList(string useText)
        {
            // Paired with ResumeLayout(false) below, so the control is laid out once rather than
            // after every property set.
            SuspendLayout();
            Size = new Size(460, 150);
            checkBoxUse.Name = "checkBoxUse";
            checkBoxUse.Text = useText;
            checkBoxUse.AutoSize = true;
            checkBoxUse.Location = new Point(0, 0);
            // Routed through the virtual OnUseChanged so ToggleCondition can add its own behaviour
            // to the base panel toggle.
            checkBoxUse.CheckedChanged += delegate { OnUseChanged(); };
            panelConditions.Bounds = new Rectangle(0, 24, 460, 126);
            panelConditions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Starts disabled to match the unchecked box; setting Checked later raises
            // CheckedChanged, which enables it.
            panelConditions.Enabled = false;
            comboBoxInclude.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 0 is show and index 1 is hide; ConditionInclude maps true and false onto
            // exactly these positions.
            comboBoxInclude.Items.AddRange(new object[] { Resources.MSG_GROUPDIALOG_value_show, Resources.MSG_GROUPDIALOG_value_hide });
            comboBoxInclude.Bounds = new Rectangle(16, 0, 80, 21);
            labelIf.Text = Resources.DIALOG_ThisGroupIf;
            labelIf.AutoSize = true;
            labelIf.Location = new Point(102, 4);
            comboBoxAnd.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 0 means all and index 1 means any; ConditionAnd depends on this order.
            comboBoxAnd.Items.AddRange(new object[] { "all of these conditions are met", "any of these conditions is met" });
            comboBoxAnd.Bounds = new Rectangle(190, 0, 260, 21);
            listBoxConditions.Name = "listBoxConditions";
            listBoxConditions.Bounds = new Rectangle(16, 27, 354, 99);
            // Without this the list would snap its height to whole rows instead of keeping the
            // anchored size.
            listBoxConditions.IntegralHeight = false;
            listBoxConditions.HorizontalScrollbar = true;
            listBoxConditions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxConditions.SelectedIndexChanged += delegate { EnableButtons(); };
            // Guarded by the Edit button's state, so a double click with nothing selected, or in
            // read-only mode, does nothing.
            listBoxConditions.DoubleClick += delegate { if (buttonEdit.Enabled) EditSelected(); };
            Button[] buttons = { buttonAdd, buttonEdit, buttonDelete };
            string[] texts = { "Add...", "Edit...", "Delete" };
            string[] names = { "buttonAdd", "buttonEdit", "buttonDelete" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Name = names[i];
                buttons[i].Text = texts[i];
                // The buttons stack 29 pixels apart: Add at y 27, Edit at 56, Delete at 85.
                buttons[i].Bounds = new Rectangle(378, 27 + i * 29, 80, 23);
                buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
            buttonAdd.Click += delegate { AddCondition(); };
            buttonEdit.Click += delegate { EditSelected(); };
            buttonDelete.Click += delegate { DeleteSelected(); };
            panelConditions.Controls.AddRange(new Control[] { comboBoxInclude, labelIf, comboBoxAnd, listBoxConditions, buttonAdd, buttonEdit, buttonDelete });
            Controls.Add(checkBoxUse);
            Controls.Add(panelConditions);
            // Set after the items exist, so a new list defaults to show when all conditions are
            // met.
            comboBoxInclude.SelectedIndex = 0;
            comboBoxAnd.SelectedIndex = 0;
            ResumeLayout(false);
            // No item is selected yet, so only Add starts enabled, and only when not read-only.
            EnableButtons();
        }

        public bool UseCondition
        {
            get { return checkBoxUse.Checked; }
            set { checkBoxUse.Checked = value; }
        }

        /// <summary>True shows the group when the conditions hold, false hides it.</summary>
        public bool ConditionInclude
        {
            get { return comboBoxInclude.SelectedIndex == 0; }
            set { comboBoxInclude.SelectedIndex = value ? 0 : 1; }
        }

        /// <summary>True when all conditions must hold, false when any one is enough.</summary>
        public bool ConditionAnd
        {
            get { return comboBoxAnd.SelectedIndex == 0; }
            set { comboBoxAnd.SelectedIndex = value ? 0 : 1; }
        }

        public int NumberOfConditions()
        {
            return conditions.Count;
        }

        /// <summary>
        /// The list box itself stays enabled, so entries can still be selected and read; only the
        /// buttons and combo boxes lock.
        /// </summary>
        public void setReadOnly(bool readOnly)
        {
            amReadOnly = readOnly;
            checkBoxUse.Enabled = !readOnly;
            comboBoxInclude.Enabled = !readOnly;
            comboBoxAnd.Enabled = !readOnly;
            EnableButtons();
        }

        /// <summary>
        /// Takes a copy of the list; the operators read from a file get their labels here.
        /// </summary>
        public void setConditionList(ref List<Condition> conditionList)
        {
            // The list is new, so adding or removing entries leaves the caller's list alone, but
            // it holds the caller's Condition objects, which the loop below works on directly.
            conditions = new List<Condition>(conditionList);
            foreach (Condition cond in conditions)
                TreeViewHelperMethods.setOperatorHumanReadableRepresentation(cond.GroupToggleOperator, OperatorKind(cond));
            RefreshList();
        }

        protected virtual void OnUseChanged()
        {
            panelConditions.Enabled = UseCondition;
        }

        /// <summary>The condition kind whose operator labels apply to cond.</summary>
        protected abstract string OperatorKind(Condition cond);

        /// <summary>Opens the condition dialog on cond, or on a new one when cond is null; returns the result or null.</summary>
        protected abstract Condition EditCondition(Condition cond);

        protected void RefreshList()
        {
            // Clearing drops the selection, so Edit and Delete turn off until a caller selects an
            // entry again.
            listBoxConditions.Items.Clear();
            foreach (Condition cond in conditions)
                listBoxConditions.Items.Add(cond.DisplayText(Resources.ErrorTxt, Resources.BOOLEAN_YES, Resources.BOOLEAN_NO));
            EnableButtons();
        }

        private void EnableButtons()
        {
            buttonAdd.Enabled = !amReadOnly;
            // SelectedIndex is -1 with no selection, which keeps both buttons off.
            buttonEdit.Enabled = !amReadOnly && listBoxConditions.SelectedIndex >= 0;
            buttonDelete.Enabled = !amReadOnly && listBoxConditions.SelectedIndex >= 0;
        }

        private void AddCondition()
        {
            // A null result means the dialog was cancelled, and nothing changes.
            Condition cond = EditCondition(null);
            if (cond != null)
            {
                conditions.Add(cond);
                RefreshList();
                // Selects the new entry, for example index 2 after a third condition. The
                // selection change runs EnableButtons again, which turns Edit and Delete back on.
                listBoxConditions.SelectedIndex = conditions.Count - 1;
            }
        }

        /// <summary>The edited condition replaces the old one, which stays as it was until the group takes the list.</summary>
        private void EditSelected()
        {
            // i is at least 0, because the button and the double click only get here while Edit is
            // enabled.
            int i = listBoxConditions.SelectedIndex;
            Condition cond = EditCondition(conditions[i]);
            if (cond != null)
            {
                conditions[i] = cond;
                RefreshList();
                // Restores the selection that RefreshList cleared.
                listBoxConditions.SelectedIndex = i;
            }
        }

        private void DeleteSelected()
        {
            int i = listBoxConditions.SelectedIndex;
            // "$1" in the question is replaced by the entry's display text, and only Yes removes
            // it.
            if (MessageBox.Show(Resources.MSG_QUESTIONDIALOG_delete_item_text.Replace("$1", listBoxConditions.Items[i].ToString()),
                    Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                conditions.RemoveAt(i);
                RefreshList();
            }
        }
    }
}
