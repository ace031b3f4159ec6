/*
 * Fetches text block XML from the hosting page's script as bytes: Execute starts the script call,
 * and the script answers through Invoke with Base64 text.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ContentWizardEditorXBAP
{ 
[ComVisible(true)]
public sealed class GetTextBlocksXml : HostPageCallBase
{    
    private readonly dynamic _hostPage;    
    private readonly HostPageCallHelper<byte[]> _callHelper;
    
    public GetTextBlocksXml(object hostPage)        
    {            
        _callHelper = CreateHelper<byte[]>();            
        _hostPage = hostPage;            
        _hostPage.cwe.setGetTextBlocksXmlCompleteHandler(this);        
    }           
    
    public byte[] Execute()        
    {            
        return _callHelper.Execute(() => { _hostPage.cwe.getTextBlocksXml(); });
    }

    /// <summary>
    /// DispId 0 makes Invoke the default dispatch member, so script can call the registered handler
    /// object directly.
    /// </summary>
    [DispId(0)]
    public void Invoke(bool isError, object data)
    {
        _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
    }
}
}
