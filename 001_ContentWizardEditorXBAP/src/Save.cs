/*
 * Sends the edited XML and the lists of used fields and views to the host page's cwe save
 * function, then waits for the page to confirm. The XML bytes travel as a Base64 string. The
 * constructor registers this object as the page's save completion handler, and Invoke ends the
 * wait.
 */
using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class Save : HostPageCallBase
    {
        private readonly object _hostPage;
        private readonly HostPageCallHelper<object> _callHelper;

        public Save(object hostPage)
        {
            _callHelper = CreateHelper<object>();
            _hostPage = hostPage;

            dynamic cwe = ((dynamic)_hostPage).cwe;
            cwe.setSaveCompleteHandler(this);
        }

        public void Execute(byte[] pXmlByteArray, string usedFieldsList, string usedViewsList, string errorMessage)
        {
            // A null array throws here, before the page is called.
            var xml = Convert.ToBase64String(pXmlByteArray);

            _callHelper.Execute(() =>
                                {
                                    dynamic cwe = ((dynamic)_hostPage).cwe;
                                    cwe.save(xml, usedFieldsList, usedViewsList, errorMessage);
                                });
        }

        [DispId(0)]
        public void Invoke(bool isError, dynamic data)
        {
            // The reply data is ignored; only the error flag matters, and an error makes Execute
            // throw.
            _callHelper.Invoke(isError, () => new object());
        }
    }
}
