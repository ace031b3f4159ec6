/*
 * Asks the host page for a string value by key; the page returns the answer, or an error flag, by
 * calling Invoke on this registered handler.
 */
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class GetInfo : HostPageCallBase
    {
        private readonly object _hostPage;
        private readonly HostPageCallHelper<string> _callHelper;

        public GetInfo(object hostPage)
        {
            _callHelper = CreateHelper<string>();
            _hostPage = hostPage;
            
            ((dynamic)_hostPage).cwe.setGetInfoCompleteHandler(this);
        }

        public string Execute(string key)
        {
            return _callHelper.Execute(() => { ((dynamic)_hostPage).cwe.getInfo(key); });
        }

        /// <summary>
        /// DispId 0 makes Invoke the default member, so script can call this object directly as a
        /// function.
        /// </summary>
        [DispId(0)]
        public void Invoke(bool isError, object data)
        {
            _callHelper.Invoke(isError, () => (string)data);
        }
    }
}
