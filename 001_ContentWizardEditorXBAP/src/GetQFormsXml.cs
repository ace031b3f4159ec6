/*
 * Fetches QForms XML from the host page as bytes: the constructor registers this object as the
 * page's completion handler, Execute starts the request and Invoke decodes the Base64 reply.
 */
using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class GetQFormsXml : HostPageCallBase
    {
        private readonly object _hostPage;
        private readonly HostPageCallHelper<byte[]> _callHelper;

        public GetQFormsXml(object hostPage)
        {
            // The helper is set before this object is handed to the page, so an early Invoke finds
            // it.
            _callHelper = CreateHelper<byte[]>();
            _hostPage = hostPage;
            
            ((dynamic)_hostPage).cwe.setGetQFormsXmlCompleteHandler(this);
        }

        public byte[] Execute()
        {
            return _callHelper.Execute(() => { ((dynamic)_hostPage).cwe.getQFormsXml(); });
        }

        [DispId(0)]
        public void Invoke(bool isError, object data)
        {
            _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
        }
    }
}
