using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FormObjectClass;

namespace FormEditorGUI.Dialogs.Component
{
    /// <summary>
    /// The conditions on earlier answers that show or hide a group while the form is filled in,
    /// each edited with DialogToggleCondition. Switching it off clears the conditions.
    /// </summary>
    public class ToggleCondition : ConditionList, INotifyPropertyChanged
    {
        private Dictionary<string, ElementQuestion> questions = new Dictionary<string, ElementQuestion>();

        public event PropertyChangedEventHandler PropertyChanged;

        public ToggleCondition() : base("Show or hide this group depending on answers")
        {
        }

        public void InitializeQuestions(ref Dictionary<string, ElementQuestion> pQuestionsList)
        {
            questions = pQuestionsList;
        }

        /// <summary>
        /// Hands the conditions to group g: each refers to its question by ID and is registered
        /// with it, since the group dialog has just released the old references.
        /// </summary>
        public void getConditionList(ref List<Condition> conditionList, ref ElementGroup g)
        {
            foreach (Condition cond in conditions)
            {
                cond.setGroup(ref g);
                cond.ToggleId = cond.QuestionValue != null ? cond.QuestionValue.ID : "";
                cond.addQuestionReference();
                conditionList.Add(cond);
            }
        }

        protected override void OnUseChanged()
        {
            base.OnUseChanged();
            if (!UseCondition && conditions.Count > 0)
            {
                conditions.Clear();
                RefreshList();
            }
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("UseCondition"));
        }

        protected override string OperatorKind(Condition cond)
        {
            return "toggle";
        }

        protected override Condition EditCondition(Condition cond)
        {
            using (DialogToggleCondition dialog = new DialogToggleCondition())
            {
                dialog.InitializeQuestions(ref questions);
                if (cond != null) dialog.loadCondition(cond);
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK) return null;
                Condition result = new Condition();
                dialog.getResults(result);
                return result;
            }
        }
    }
}
