/*
 * Fetches fields XML from the host page as bytes: the constructor registers this object as the
 * page's completion handler, Execute starts the call through the helper, and the page answers
 * through Invoke.
 */
using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class GetFieldsXml : HostPageCallBase
    {
        private readonly object _hostPage;
        private readonly HostPageCallHelper<byte[]> _callHelper;

        public GetFieldsXml(object hostPage)
        {
            _callHelper = CreateHelper<byte[]>();
            _hostPage = hostPage;
            
            ((dynamic)_hostPage).cwe.setGetFieldsXmlCompleteHandler(this);
        }

        public byte[] Execute()
        {
            return _callHelper.Execute(() => { ((dynamic)_hostPage).cwe.getFieldsXml(); });
        }

        [DispId(0)]
        public void Invoke(bool isError, object data)
        {
            // The page sends the payload as a Base64 string, which is decoded here to bytes.
            _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
        }
    }
}
