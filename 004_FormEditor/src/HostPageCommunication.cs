/*
 * Bridges callbacks from the form editor control to a host page. The constructor hands the same
 * dynamic host page object to one helper per operation. Each save or text block override logs its
 * entry at Debug, delegates to its helper, and then logs at Info with the arguments, reporting
 * byte arrays only by length. Error, Log and Close do not reach the host page and only write to
 * the log.
 */
using System.Globalization;
using FormEditorControl;
using Common.Logging;
using System.Windows.Forms;



namespace FormEditor
{
  public class HostPageCommunication : ControlCallBackClass
  {
    /// <summary>
    /// Shared by all instances. Messages are passed as lambdas, so the format strings are only
    /// built when that level is enabled.
    /// </summary>
    private static readonly ILog log = LogManager.GetCurrentClassLogger();
    private readonly Save _saveCall;
    private readonly Save2 _save2Call;
    private readonly GetTextBlocksXml _getTextBlocksXmlCall;
    private readonly GetTextBlockPreview _getTextBlockPreviewCall;
    private readonly GetTextBlockContents _getTextBlockContentsCall;
 
    /// <summary>
    /// The host page is passed unchanged to every helper, and nothing here checks it for null.
    /// </summary>
    public HostPageCommunication(dynamic hostPage)
    {
      _saveCall = new Save(hostPage);
      _save2Call = new Save2(hostPage);
      _getTextBlocksXmlCall = new GetTextBlocksXml(hostPage);
      _getTextBlockPreviewCall = new GetTextBlockPreview(hostPage);
      _getTextBlockContentsCall = new GetTextBlockContents(hostPage);
    }
    public override void Save(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string errorMessage)
    {
      // Only the array length is logged. The ?. operator turns a null array into an empty
      // placeholder instead of throwing.
      log.Debug(CultureInfo.InvariantCulture, m => m("Executing Save([l:{0}], [{1}], [{2}], [{3}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, errorMessage));
      _saveCall.Execute(pXMLByteArray, usedFieldsList, usedViewsList, errorMessage);
      // This runs after Execute returns, so if the helper throws, this Info entry is missing and
      // only the Debug entry shows the attempt.
      log.Info(CultureInfo.InvariantCulture, m => m("Save([l:{0}], [{1}], [{2}], [{3}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, errorMessage));
    }

    public override void Save2(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string usedTextblocksList, string usedFormsList, string errorMessage)
    {
      log.Debug(CultureInfo.InvariantCulture, m => m("Executing Save2([l:{0}], [{1}], [{2}], [{3}], [{4}], [{5}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, usedTextblocksList, usedFormsList, errorMessage));
      _save2Call.Execute(pXMLByteArray, usedFieldsList, usedViewsList, usedTextblocksList, usedFormsList, errorMessage);
      log.Info(CultureInfo.InvariantCulture, m => m("Save2([l({0})], [{1}], [{2}], [{3}], [{4}], [{5}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, usedTextblocksList, usedFormsList, errorMessage));
    }

    public override byte[] getTextblocksXML()
    {
      log.Debug(CultureInfo.InvariantCulture, m => m("Executing getTextblocksXML()"));
      var result = _getTextBlocksXmlCall.Execute();
      // The ?. operator keeps logging from failing when the helper returns null, and the null is
      // still returned to the caller.
      log.Info(CultureInfo.InvariantCulture, m => m("getTextblocksXML() : [l({0})]", result?.Length));
      return result;
    }

    public override byte[] getTextblockContents(uint textblock)
    {
      log.Debug(CultureInfo.InvariantCulture, m => m("Executing getTextblockContents([{0}])", textblock));
      var result = _getTextBlockContentsCall.Execute(textblock);
      log.Info(CultureInfo.InvariantCulture, m => m("getTextblockContents([{0}]) : [l({1})]", textblock, result?.Length));
      return result;
    }

    public override byte[] getTextblockPreview(uint textblock)
    {
      log.Debug(CultureInfo.InvariantCulture, m => m("Executing getTextblockPreview([{0}])", textblock));
      var result = _getTextBlockPreviewCall.Execute(textblock);
      log.Info(CultureInfo.InvariantCulture, m => m("getTextblockPreview([{0}]) : [l({1})]", textblock, result?.Length));
      return result;
    }

    /// <summary>
    /// Errors reported by the control are only logged at Info level; nothing is thrown or forwarded
    /// to the host page.
    /// </summary>
    public override void Error(int pErrorCode, string pErrorMessage)
    {
      log.Info(CultureInfo.InvariantCulture, m => m("Error: {0} {1}", pErrorCode, pErrorMessage));
    }

    public override void Log(string message)
    {
      log.Info(CultureInfo.InvariantCulture, m => m("Log: {0}", message));
    }

    public override void Close()
    {
      // Close does no cleanup and only records the call.
      log.Debug(CultureInfo.InvariantCulture, m => m("Executing Close()"));
    }    
  }
}
