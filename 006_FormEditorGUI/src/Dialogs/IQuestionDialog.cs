using System.Collections.Generic;
using System.Windows.Forms;
using FormObjectClass;

namespace FormEditorGUI.Dialogs
{
    /// <summary>
    /// The dialog of one question type. Call Initialize first, then LoadQuestion when editing, then
    /// ShowDialog, and GetResults only after the dialog has closed with OK.
    /// </summary>
    public interface IQuestionDialog
    {
        void Initialize(Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews);
        void LoadQuestion(ElementQuestion pElement);
        void GetResults(ElementQuestion pElement);
        DialogResult ShowDialog(IWin32Window owner);
    }
}
