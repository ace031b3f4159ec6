/*
 * Gathers the nested types that the main editor form's partial parts share. These are a
 * window-placement record, the calling-context choice, and the delegate signatures the form uses
 * for its error, log and save events and for fetching field, form, text block and view trees by
 * language. It also holds two private enums that name positions relative to a node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Schema;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    public partial class MainProductDefinitionEditorForm : Form
    {
        #region Win32Placement Struct

        /// <summary>
        /// Field names follow the Win32 WINDOWPLACEMENT structure, with the positions and the
        /// normal rectangle held as System.Drawing types.
        /// </summary>
        private struct Win32WindowPlacement
        {
            public int length;
            public int flags;
            public int showCmd;
            public Point ptMinPosition;
            public Point ptMaxPosition;
            public Rectangle rcNormalPosition;
        }

        #endregion

        #region CallingContext Enum

        public enum CallingContext
        {
            Plugin
            ,XBAP
        }

        #endregion

        #region Delegates

        public delegate void FormErrorEventHandler(object sender, int errorCode, string errorMessage);

        public delegate void FormLogEventHandler(object sender, string message);

        /// <summary>
        /// A save handler receives the serialized bytes, four used-item lists as strings and an
        /// error message in one call.
        /// </summary>
        public delegate void FormSaveEventHandler(object sender, byte[] pByteArray, string usedFormsList, string usedTextBlocksList, string usedViewsList, string usedFieldsList, string errorMessage);

        public delegate TreeNodeCollection GetFieldCollectionHandler(string language);

        public delegate TreeNodeCollection GetQFormCollectionHandler(string language);

        public delegate TreeNodeCollection GetTextblockCollectionHandler(string language);

        /// <summary>
        /// The ref parameter lets the handler hand a file name back to the caller through
        /// myHtmlFile.
        /// </summary>
        public delegate void GetTextblockPreviewHandler(string language, string pResourcesFolder, uint textblock, ref string myHtmlFile, string myHtmlDir);

        public delegate TreeNodeCollection GetViewCollectionHandler(string language);

        public delegate List<string> GetViewFilterCollectionHandler();

        #endregion

        #region Private Enums

        private enum PlaceholderPosition
        {
            None,
            Above,
            Below,
            Into
        }

        private enum movingPosition
        {
            BeforeParent,
            AfterParent
        }

        #endregion

        /// <summary>
        /// Being static, this one Form instance is created once and shared by every editor form.
        /// </summary>
        private static Form helpDummyForm = new Form();
    }
}
