/*
 * Passes the Base64-encoded XML and the lists of used fields, views, text blocks and forms to the
 * host page's cwe save2 function, then waits for the page's reply. The constructor registers this
 * object as the save2 completion handler. Invoke completes the wait with a placeholder object, so
 * Execute returns nothing but throws when the page reports an error.
 */
using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class Save2 : HostPageCallBase
    {
        private readonly object _hostPage;
        private readonly HostPageCallHelper<object> _callHelper;

        public Save2(object hostPage)
        {
            _callHelper = CreateHelper<object>();
            _hostPage = hostPage;

            dynamic cwe = ((dynamic)_hostPage).cwe;
            cwe.setSave2CompleteHandler(this);
        }

        public void Execute(byte[] pXmlByteArray, string usedFieldsList, string usedViewsList, string usedTextBlocksList, string usedFormsList, string errorMessage)
        {
            var xml = Convert.ToBase64String(pXmlByteArray);

            _callHelper.Execute(() =>
            {
                dynamic cwe = ((dynamic)_hostPage).cwe;
                cwe.save2(xml, usedFieldsList, usedViewsList, usedTextBlocksList, usedFormsList, errorMessage);
            });
        }

        [DispId(0)]
        public void Invoke(bool isError, dynamic data)
        {
            _callHelper.Invoke(isError, () => new object());
        }
    }
}
