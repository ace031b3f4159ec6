/*
 * Fetches the data structure XML and its name from the hosting page's script object through a
 * COM-visible callback. The constructor registers this object as the completion handler, Execute
 * starts the page call through the helper and splits its result, and the page reports back through
 * Invoke.
 */
using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class GetDataStructureXml : HostPageCallBase
    {
        private readonly dynamic _hostPage;
        private readonly HostPageCallHelper<Tuple<byte[], string>> _callHelper;

        public GetDataStructureXml(object hostPage)
        {
            _callHelper = CreateHelper<Tuple<byte[], string>>();

            _hostPage = hostPage;
            _hostPage.cwe.setGetDataStructureXmlCompleteHandler(this);
        }

        public byte[] Execute(out string dataStructureName)
        {
            var result = _callHelper.Execute(() => _hostPage.cwe.getDataStructureXml());

            dataStructureName = result.Item2;
            return result.Item1;
        }

        /// <summary>
        /// DispId 0 makes Invoke the default member, so script can call the object itself; the XML
        /// arrives base64-encoded and is decoded to bytes.
        /// </summary>
        [DispId(0)]
        public void Invoke(bool isError, dynamic data)
        {
            _callHelper.Invoke(isError, () => new Tuple<byte[], string>(
                Convert.FromBase64String((string) data.xml), data.dataStructureName));
        }
    }
}
