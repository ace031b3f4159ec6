/*
 * Lets .NET code fetch the textblocks XML from a script host page. The constructor registers this
 * object as the page's completion handler, Execute starts the page call and blocks, and the page's
 * callback to Invoke decodes the base64 reply into bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace FormEditor
{
    [ComVisible(true)]
    public class GetTextBlocksXml : HostPageCallBase
    {
        readonly dynamic _hostPage;
        private readonly HostPageCallHelper<byte[]> _callHelper;

        public GetTextBlocksXml(dynamic hostPage) {
            _callHelper = CreateHelper<byte[]>();
            _hostPage = hostPage;
            // Registration happens in the constructor, so it must come before any Execute call for
            // the page to report back to this object.
            _hostPage.fe.setGetTextBlocksXmlCompleteHandler(this);
        }

        public byte[] Execute() {
            return _callHelper.Execute(() => _hostPage.fe.getTextBlocksXml());
        }

		/// <summary>
		/// Sets the dispatch id under which the host page calls Invoke through COM.
		/// </summary>
		[DispId(NativeMethods.DISPID_VALUE)]
        public void Invoke(bool isError, dynamic data) {
            // The data is cast to a string and decoded from base64; an error flag or a failed
            // decode completes the pending Execute with an exception.
            _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
        }
    }
}
