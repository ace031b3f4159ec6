using System;

namespace RepClientCB
{
	/// <summary>
	/// Abstract contract the embedded designer calls back into; the host subclasses it to supply
	/// fields, views, templates, previews, data structures and settings, and to receive saved
	/// queries, errors, log messages and close requests. Every member is abstract, so a host must
	/// implement all of them, including both Save and Save2, even if only one is ever called.
	/// </summary>
	public abstract class Interface
	{
		// sends the whole query
		public abstract void Save (Byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string errorMessage);
		
		// sends the whole query and other information associated with it
		public abstract void Save2 (Byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string usedTextBlocksList, string usedFormsList, string errorMessage);
		
		// returns list of available TB templates
		public abstract Byte[] getTextblocksXML ();
		
		// returns list of available TQF templates
		public abstract Byte[] getQFormsXML ();
		
		// returns list of available views
		public abstract Byte[] getViewsXML ();
		
		// returns list of fields
		public abstract Byte[] getFieldsXML ();
		
		// returns preview of textblock template
		public abstract Byte[] getTextblockPreview (uint textblock);

		// returns value for key
		public abstract string getInfo(string key);
		
		// mapping engine error
		public abstract void Error(int pErrorCode, string pErrorMessage);
		
		// returns the selected data structure as XML
		// @return data structure name + XML query string
		public abstract Byte[] getDataStructureXML(out string dataStructureName);
		
		// returns data structures shared by a given project as XML (similar to getDataStructureXML)
		public abstract Byte[] getDataStructureXMLForSharedProj(string projectName);
		
		// returns list of filter views that are accessible for this project
		public abstract string getAvailableViewFilters();
		
		// Log from mapping engine
		public abstract void Log(string message);
		
		// close button action
		public abstract void Close();
	}
}
