/*
 * Base for COM-visible host page calls, whose overridable CreateHelper hands each call its helper.
 */
using System.Runtime.InteropServices;

namespace FormEditor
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
