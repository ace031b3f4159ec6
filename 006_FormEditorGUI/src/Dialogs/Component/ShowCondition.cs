/*
 * Backs the show or hide field conditions of ConditionList. Each Add or Edit opens a
 * DialogHideCondition filled with the field sets given to fillfields, and getConditionList copies
 * the results out.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FormObjectClass;

namespace FormEditorGUI.Dialogs.Component
{
    /// <summary>
    /// The field conditions that show or hide a group, each edited with DialogHideCondition.
    /// </summary>
    public class ShowCondition : ConditionList
    {
        /// <summary>
        /// Stays null until fillfields runs; every dialog gets this same dictionary.
        /// </summary>
        private Dictionary<string, FieldSet> fieldSets;

        public ShowCondition() : base("Show or hide this group depending on field values")
        {
        }

        public void fillfields(Dictionary<string, FieldSet> pFieldSets)
        {
            fieldSets = pFieldSets;
        }

        public void getConditionList(ref List<Condition> conditionList)
        {
            // Appends to the caller's list without clearing it first.
            conditionList.AddRange(conditions);
        }

        protected override string OperatorKind(Condition cond)
        {
            return cond.ConditionType;
        }

        protected override Condition EditCondition(Condition cond)
        {
            using (DialogHideCondition dialog = new DialogHideCondition())
            {
                dialog.fillfieldlists(fieldSets);
                if (cond != null) dialog.loadCondition(cond);
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK) return null;
                // A fresh Condition every time, so an edit replaces the list entry instead of
                // changing the original object.
                Condition result = new Condition();
                dialog.getResults(result);
                return result;
            }
        }
    }
}
