/*
 * Fetches a shared project's data structure XML from the hosting page. The constructor registers
 * this COM-visible object as the completion handler, Execute passes the project name to the page
 * call through the helper, and Invoke decodes the reply.
 */
using System;
using System.Runtime.InteropServices;

namespace ContentWizardEditorXBAP
{
    [ComVisible(true)]
    public sealed class GetDataStructureXmlForSharedProject : HostPageCallBase
    {
        private readonly dynamic _hostPage;
        private readonly HostPageCallHelper<byte[]> _callHelper;

        public GetDataStructureXmlForSharedProject(object hostPage)
        {
            _callHelper = CreateHelper<byte[]>();

            _hostPage = hostPage;
            _hostPage.cwe.setGetDataStructureXmlForSharedProjectCompleteHandler(this);
        }

        public byte[] Execute(string projectName)
        {
            return _callHelper.Execute(() => _hostPage.cwe.getDataStructureXmlForSharedProject(projectName));
        }

        /// <summary>
        /// Here data is the base64 string itself rather than an object with fields.
        /// </summary>
        [DispId(0)]
        public void Invoke(bool isError, dynamic data)
        {
            _callHelper.Invoke(isError, () => Convert.FromBase64String((string) data));
        }
    }
}
