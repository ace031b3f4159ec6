/*
 * Abstract host callback for the editor control. Through it the control hands over saved form
 * bytes with lists of used fields, views, textblocks and forms, and reports errors, log lines and
 * window close. It also pulls textblock XML and previews by id.
 */
using System;

namespace FormEditorControl
{
    public
    abstract class ControlCallBackClass
    {
        public abstract void Save(byte[] pXMLByteArray,
            string usedFieldsList,
            string usedViewsList,
            string errorMessage);
        /// <summary>
        /// The editor control's save handler calls this variant. Save has no textblock or form
        /// lists.
        /// </summary>
        public abstract void Save2(byte[] pXMLByteArray,
            string usedFieldsList,
            string usedViewsList,
            string usedTextblocksList,
            string usedFormsList,
            string errorMessage);
        public abstract byte[] getTextblocksXML();
        public abstract byte[] getTextblockContents(UInt32 textblock);
        public abstract byte[] getTextblockPreview(UInt32 textblock);
        public abstract void Error(int pErrorCode, string pErrorMessage);
        public abstract void Log(string message);
        public abstract void Close();
    }
}
