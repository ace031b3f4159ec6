/*
 * User control that offers the keys of a supplied dictionary in a drop-down list and records
 * whether the user has committed a choice. Callers fill the list with FillFieldList, then read or
 * assign SelectedField and check AmDirty. Assigning SelectedField from code leaves the flag
 * untouched, because only the user-commit event sets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RepClientCB;

namespace ProductDefinitionEditorGui.Dialogues.Component
{
    public partial class ChooseFieldVariable : UserControl
    {
        private bool amDirty;

        public ChooseFieldVariable()
        {
            InitializeComponent();
            amDirty = false;
        }

        /// <summary>
        /// Adds a blank first entry, then each dictionary key; values are ignored. A null
        /// dictionary leaves only the blank entry, and a second call appends after the existing
        /// items.
        /// </summary>
        public void FillFieldList(Dictionary<string, string> availableFields)
        {
            // add a zero row of nothing 
            {
                comboBoxChooseFieldVariable.Items.Add(string.Empty);
            }
            if ( availableFields != null )
            {
                foreach (KeyValuePair<string, string> pair in availableFields)
                {          
                    comboBoxChooseFieldVariable.Items.Add( pair.Key.ToString() );
                }
            }
        }

        public string SelectedField
        {
            // With no selection, the getter returns an empty string, so "nothing chosen" and the
            // leading blank entry read the same.
            get { return (comboBoxChooseFieldVariable.SelectedItem ?? string.Empty).ToString(); }

            set { comboBoxChooseFieldVariable.SelectedItem = value; }
        }


        /// <summary>
        /// SelectionChangeCommitted is raised for user choices, not for code that assigns
        /// SelectedItem, so the flag tracks user edits only; nothing here clears it.
        /// </summary>
        private void comboBoxChooseFieldVariable_SelectionChangeCommitted(object sender, EventArgs e)
        {
            amDirty = true;

        }

        public bool AmDirty { get { return amDirty; } }
    }
}
