/*
 * Requests a preview of one text block, named by a uint number, from the host page and returns it
 * as bytes decoded from the Base64 string the page passes to Invoke.
 */
using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class GetTextBlockPreview : HostPageCallBase
    {
        private readonly object _hostPage;
        private readonly HostPageCallHelper<byte[]> _callHelper;

        public GetTextBlockPreview(object hostPage)
        {
            _callHelper = CreateHelper<byte[]>();
            _hostPage = hostPage;
            
            ((dynamic)_hostPage).cwe.setGetTextBlockPreviewCompleteHandler(this);
        }

        public byte[] Execute(uint textblock)
        {
            // The action captures the text block number and is handed to the helper, whose return
            // value becomes the preview.
            return _callHelper.Execute(() => { ((dynamic)_hostPage).cwe.getTextBlockPreview(textblock); });
        }

        [DispId(0)]
        public void Invoke(bool isError, object data)
        {
            _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
        }
    }
}
