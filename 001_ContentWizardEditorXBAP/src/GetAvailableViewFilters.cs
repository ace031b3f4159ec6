/*
 * Asks the host page's cwe script object for its available view filters and returns them as a
 * string. The constructor registers this object as the completion handler. Execute blocks until
 * the page calls Invoke, and Invoke passes the reply back as the result.
 */
using System.Runtime.InteropServices;

using Common.Logging;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class GetAvailableViewFilters : HostPageCallBase
    {
        private readonly object _hostPage;
        private readonly HostPageCallHelper<string> _callHelper;

        public GetAvailableViewFilters(object hostPage)
        {
            _callHelper = CreateHelper<string>();
            _hostPage = hostPage;

            dynamic cwe = ((dynamic)_hostPage).cwe;
            cwe.setGetAvailableViewFiltersCompleteHandler(this);
        }

        public string Execute()
        {
            return _callHelper.Execute(() =>
            {
                dynamic cwe = ((dynamic)_hostPage).cwe;
                cwe.getAvailableViewFilters();
            });
        }

        /// <summary>
        /// Dispatch id 0 makes Invoke the object's default member, so the page can call the handler
        /// like a function.
        /// </summary>
        [DispId(0)]
        public void Invoke(bool isError, dynamic data)
        {
            _callHelper.Invoke(isError, () => (string)data);
        }
    }
}
