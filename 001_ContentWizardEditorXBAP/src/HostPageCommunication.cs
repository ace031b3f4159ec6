/*
 * Implements the client callback interface by passing each save or data request to its own call
 * object, all built around one dynamic host page. The constructor builds these call objects once,
 * and each override then logs a Debug entry, calls Execute, logs an Info entry and returns the
 * result unchanged. Error, Log and Close do not reach the host page; they only write to the log.
 */
using System.Globalization;
using System.Windows;

using Common.Logging;

namespace ContentWizardEditorXBAP
{
	public class HostPageCommunication : RepClientCB.Interface
	{
		/// <summary>
		/// One static logger serves every instance. The m =&gt; m(...) form puts off building the
		/// message until the level is enabled, and InvariantCulture keeps numbers formatted the
		/// same whatever the user's culture is.
		/// </summary>
		private static readonly ILog log = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Each readonly field holds the call object for one operation; all of them are set only in
		/// the constructor.
		/// </summary>
		private readonly Save _saveCall;
		private readonly Save2 _save2Call;
		private readonly GetQFormsXml _getQFormsXmlCall;
		private readonly GetTextBlocksXml _getTextBlocksXmlCall;
		private readonly GetViewsXml _getViewsXmlCall;
		private readonly GetFieldsXml _getFieldsXmlCall;
		private readonly GetTextBlockPreview _getTextBlockPreviewCall;
		private readonly GetDataStructureXml _getDataStructureXmlCall;
		private readonly GetDataStructureXmlForSharedProject _getDataStructureXmlForSharedProjectCall;
		private readonly GetInfo _getInfoCall;
		private readonly GetAvailableViewFilters _getAvailableViewFiltersCall;

		/// <summary>
		/// Because hostPage is dynamic, each of the eleven constructor calls is bound at run time,
		/// and every call object gets the same host page reference.
		/// </summary>
		public HostPageCommunication(dynamic hostPage)
		{
			_saveCall = new Save(hostPage);
			_save2Call = new Save2(hostPage);
			_getQFormsXmlCall = new GetQFormsXml(hostPage);
			_getTextBlocksXmlCall = new GetTextBlocksXml(hostPage);
			_getViewsXmlCall = new GetViewsXml(hostPage);
			_getFieldsXmlCall = new GetFieldsXml(hostPage);
			_getTextBlockPreviewCall = new GetTextBlockPreview(hostPage);
			_getDataStructureXmlCall = new GetDataStructureXml(hostPage);
			_getDataStructureXmlForSharedProjectCall = new GetDataStructureXmlForSharedProject(hostPage);
			_getInfoCall = new GetInfo(hostPage);
			_getAvailableViewFiltersCall = new GetAvailableViewFilters(hostPage);
		}

		public override void Save(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string errorMessage)
		{
			// Only the byte array's length is logged, not its content, so a 1024-byte array logs
			// as "[l:1024]" and a null array logs an empty value instead of throwing. If Execute
			// throws, only this Debug entry is written and the exception reaches the caller.
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing Save([l:{0}], [{1}], [{2}], [{3}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, errorMessage));
			_saveCall.Execute(pXMLByteArray, usedFieldsList, usedViewsList, errorMessage);
			log.Info(CultureInfo.InvariantCulture, m => m("Save([l:{0}], [{1}], [{2}], [{3}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, errorMessage));
		}

		public override void Save2(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string usedTextBlocksList, string usedFormsList, string errorMessage)
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing Save2([l:{0}], [{1}], [{2}], [{3}], [{4}], [{5}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, usedTextBlocksList, usedFormsList, errorMessage));
			_save2Call.Execute(pXMLByteArray, usedFieldsList, usedViewsList, usedTextBlocksList, usedFormsList, errorMessage);
			// The Info entry is written only after Execute returns normally, so a missing entry
			// after its Debug line points to a failed save.
			log.Info(CultureInfo.InvariantCulture, m => m("Save2([l({0})], [{1}], [{2}], [{3}], [{4}], [{5}])", pXMLByteArray?.Length, usedFieldsList, usedViewsList, usedTextBlocksList, usedFormsList, errorMessage));
		}

		public override byte[] getQFormsXML()
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getQFormsXML()"));
			var result = _getQFormsXmlCall.Execute();
			// result?.Length keeps a null result from throwing inside the log call; a null result
			// logs as "[l()]".
			log.Info(CultureInfo.InvariantCulture, m => m("getQFormsXML() : [l({0})]", result?.Length));
			return result;
		}

		public override byte[] getTextblocksXML()
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getTextblocksXML()"));
			var result = _getTextBlocksXmlCall.Execute();
			log.Info(CultureInfo.InvariantCulture, m => m("getTextblocksXML() : [l({0})]", result?.Length));
			return result;
		}

		public override byte[] getViewsXML()
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getViewsXML()"));
			var result = _getViewsXmlCall.Execute();
			log.Info(CultureInfo.InvariantCulture, m => m("getViewsXML() : [l({0})]", result?.Length));
			return result;
		}

		public override byte[] getFieldsXML()
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getFieldsXML()"));
			var result = _getFieldsXmlCall.Execute();
			log.Info(CultureInfo.InvariantCulture, m => m("getFieldsXML() : [l({0})]", result?.Length));
			return result;
		}

		public override byte[] getTextblockPreview(uint textblock)
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getTextblockPreview([{0}])", textblock));
			// The uint textblock value goes to the call object unchanged; a range check, if any,
			// would have to happen there.
			var result = _getTextBlockPreviewCall.Execute(textblock);
			log.Info(CultureInfo.InvariantCulture, m => m("getTextblockPreview([{0}]) : [l({1})]", textblock, result?.Length));
			return result;
		}

		public override byte[] getDataStructureXML(out string dataStructureName)
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getDataStructureXML()"));
			var result = _getDataStructureXmlCall.Execute(out dataStructureName);
			// C# does not let a lambda capture an out parameter, so its value is copied into a
			// local before the log call uses it.
			var resultDataStructureName = dataStructureName;
			log.Info(CultureInfo.InvariantCulture, m => m("getDataStructureXML() : [l({0})], [{1}]", result?.Length, resultDataStructureName));
			return result;
		}

		public override byte[] getDataStructureXMLForSharedProj(string projectName)
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getDataStructureXMLForSharedProj([{0}])", projectName));
			// The project name is logged on both sides of the call, so entries for different
			// shared projects can be told apart.
			var result = _getDataStructureXmlForSharedProjectCall.Execute(projectName);
			log.Info(CultureInfo.InvariantCulture, m => m("getDataStructureXMLForSharedProj([{0}]) : [l({1})]", projectName, result?.Length));
			return result;
		}

		public override string getInfo(string key)
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getInfo([{0}])", key));
			var result = _getInfoCall.Execute(key);
			// Unlike the byte-array methods, the whole returned string is logged, so the log grows
			// with the size of each result.
			log.Info(CultureInfo.InvariantCulture, m => m("getInfo([{0}]) : [{1}]", key, result));
			return result;
		}

		public override string getAvailableViewFilters()
		{
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing getAvailableViewFilters()"));
			var result = _getAvailableViewFiltersCall.Execute();
			log.Info(CultureInfo.InvariantCulture, m => m("getAvailableViewFilters() : [{0}]", result));
			return result;
		}

		public override void Error(int pErrorCode, string pErrorMessage)
		{
			// The error code and message are only logged at Info level; nothing is thrown or
			// passed to the host page.
			log.Info(CultureInfo.InvariantCulture, m => m("Error: {0} {1}", pErrorCode, pErrorMessage));
		}

		public override void Log(string message)
		{
			log.Info(CultureInfo.InvariantCulture, m => m("Log: {0}", message));
		}

		public override void Close()
		{
			// Close only writes a Debug entry; the call objects and the host page reference stay
			// as they are.
			log.Debug(CultureInfo.InvariantCulture, m => m("Executing Close()"));
		}
	}
}
