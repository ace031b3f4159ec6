/*
 * Wraps calls from this program into script on a host page, reached through its fe object. Each
 * class registers itself with fe as the completion handler in its constructor. Execute then hands
 * the helper a lambda that starts the script call. The page answers by calling the object back,
 * which lands in Invoke with an error flag and data. Invoke gives the helper a lambda that turns
 * that data into the call's result: Base64-decoded bytes for text block reads, a new object for
 * saves.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FormEditor
{
    [ComVisible(true)]
    public sealed class GetTextBlockContents : HostPageCallBase
    {
        private readonly dynamic _hostPage;
        private readonly HostPageCallHelper<byte[]> _callHelper;

        public GetTextBlockContents(object hostPage)
        {
            // The helper is assigned before the object registers itself with the page, so a
            // callback reaching Invoke finds it already set.
            _callHelper = CreateHelper<byte[]>();
            _hostPage = hostPage;
            _hostPage.fe.setGetTextBlockContentsCompleteHandler(this);
        }

        public byte[] Execute(uint textblock)
        {
            return _callHelper.Execute(() =>
            {
                _hostPage.fe.getTextBlockContents(textblock);
            });
        }

        /// <summary>
        /// DispId 0 makes Invoke the object's default member, so script that calls the handler
        /// object as a function reaches this method.
        /// </summary>
        [DispId(0)]
        public void Invoke(bool isError, dynamic data)
        {
            // The host sends bytes as a Base64 string; decoding is deferred in a lambda handed to
            // the helper together with isError.
            _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
        }
    }

    [ComVisible(true)]
    public sealed class GetTextBlockPreview : HostPageCallBase
    {
        private readonly dynamic _hostPage;
        private readonly HostPageCallHelper<byte[]> _callHelper;

        public GetTextBlockPreview(object hostPage)
        {
            _callHelper = CreateHelper<byte[]>();
            _hostPage = hostPage;
            _hostPage.fe.setGetTextBlockPreviewCompleteHandler(this);
        }

        public byte[] Execute(uint textblock)
        {
            return _callHelper.Execute(() =>
            {
                _hostPage.fe.getTextBlockPreview(textblock);
            });
        }

        [DispId(0)]
        public void Invoke(bool isError, dynamic data)
        {
            _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
        }
    }

    [ComVisible(true)]
    public sealed class Save : HostPageCallBase
    {
        private readonly dynamic _hostPage;
        private readonly HostPageCallHelper<object> _callHelper;

        public Save(object hostPage)
        {
            _callHelper = CreateHelper<object>();
            _hostPage = hostPage;
            _hostPage.fe.setSaveCompleteHandler(this);
        }

        public void Execute(byte[] pXmlByteArray, string usedFieldsList, string usedViewsList, string errorMessage)
        {
            // Bytes are sent to script as Base64 text, encoded before the helper runs the call.
            string xml = Convert.ToBase64String(pXmlByteArray);
            _callHelper.Execute(() =>
            {
                _hostPage.fe.save(xml, usedFieldsList, usedViewsList, errorMessage);
            });
        }

        [DispId(0)]
        public void Invoke(bool isError, object data)
        {
            // A save yields no data, so a fresh object is returned as the result.
            _callHelper.Invoke(isError, () => new object());
        }
    }

    [ComVisible(true)]
    public sealed class Save2 : HostPageCallBase
    {
        private readonly dynamic _hostPage;
        private readonly HostPageCallHelper<object> _callHelper;

        public Save2(object hostPage)
        {
            _callHelper = CreateHelper<object>();
            _hostPage = hostPage;
            _hostPage.fe.setSave2CompleteHandler(this);
        }

        public void Execute(byte[] pXmlByteArray, string usedFieldsList, string usedViewsList, string usedTextBlocksList, string usedFormsList, string errorMessage)
        {
            string xml = Convert.ToBase64String(pXmlByteArray);
            _callHelper.Execute(() =>
            {
                _hostPage.fe.save2(xml, usedFieldsList, usedViewsList, usedTextBlocksList, usedFormsList, errorMessage);
            });
        }

        [DispId(0)]
        public void Invoke(bool isError, object data)
        {
            _callHelper.Invoke(isError, () => new object());
        }
    }
}
