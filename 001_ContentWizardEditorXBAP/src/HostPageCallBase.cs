/*
 * Creates the helper that each host page call uses, which is always the modal-form variant of the
 * plain helper.
 */
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public class HostPageCallBase
    {
        protected virtual HostPageCallHelper<T> CreateHelper<T>()
        {
            return new HostPageCallHelperWithWorkaroundForModalForm<T>();
        }
    }
}
