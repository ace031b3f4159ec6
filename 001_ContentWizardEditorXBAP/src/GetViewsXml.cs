/*
 * Fetches view XML from the hosting page's script as bytes; the constructor registers this object
 * as completion handler, Execute starts the call, and Invoke receives the Base64 reply.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ContentWizardEditorXBAP
{ 
[ComVisible(true)]
public sealed class GetViewsXml : HostPageCallBase
{    
    private readonly dynamic _hostPage;    
    private readonly HostPageCallHelper<byte[]> _callHelper;
    
    public GetViewsXml(object hostPage)        
    {            
        _callHelper = CreateHelper<byte[]>();            
        _hostPage = hostPage;            
        _hostPage.cwe.setGetViewsXmlCompleteHandler(this);        
    }           
    
    public byte[] Execute()        
    {            
        return _callHelper.Execute(() => { _hostPage.cwe.getViewsXml(); });
    }

    /// <summary>
    /// Dispatch ID 0 is the default member, letting script call this handler object like a
    /// function.
    /// </summary>
    [DispId(0)]
    public void Invoke(bool isError, object data)
    {
        _callHelper.Invoke(isError, () => Convert.FromBase64String((string)data));
    }
}
}
