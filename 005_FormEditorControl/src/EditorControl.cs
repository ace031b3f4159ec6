/*
 * Bridges a host and the form editor window. The host supplies a callback object, then loads a
 * form with its field sets, views and textblock selection, then opens the editor on it. loadForm
 * must succeed before startEditor, and the loaded form object and textblock tree are the state the
 * two share. Save, error, log, close and textblock requests raised by the editor window become
 * calls on the callback object, each skipped when that object is null. closeEditor and
 * activateEditor switch to the window's thread when called from another one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FormObjectConverter;
using FormEditorGUI;
using System.IO;
using System.Drawing;

namespace FormEditorControl
{
    public
    class EditorControl
    {
        private
        MainEditorForm myFormEditor;

        private
        FormObjectClass.FormObject myFormObject;

        /// <summary>
        /// Textblock tree parsed during loadForm and handed to each editor window that startEditor
        /// creates.
        /// </summary>
        private TreeNodeCollection myTBCollection;

        private
        ControlCallBackClass myCallBackObject;

        /// <summary>
        /// Parameterless delegate type, so the close and activate actions can be passed to
        /// Control.Invoke.
        /// </summary>
        private delegate void AnonymousDelegate();

        /* forward log message to browser */
        void Log(string message)
        {
            // With no callback object, log messages are dropped silently.
            if (myCallBackObject != null)
            {
                myCallBackObject.Log(message);
            }
        }
        /* sync object */
        private object syncobject = new object();

        /* constructor */
        public EditorControl(ControlCallBackClass pCallBackObject)
        {
            // A null callback is accepted; each forwarding path below checks for it before use.
            myCallBackObject = pCallBackObject;
        }

        /* load form */
        public
        bool loadForm(
            UInt32 pFormId,
            string pName,
            string pRevision,
            string pPath,
            byte[] pFormXml,
            Dictionary<string, FormObjectClass.FieldSet> pFieldSets,
            Dictionary<string, FormObjectClass.View> pViews,
            string language,
            string theType,
            byte[] pTBXml)
        {
            // Any exception escaping the steps below, including one from a null theType on the
            // next line, is logged, shown in a message box and turned into false.
            try
            {
                // Only "smart" in any letter case selects smart conversion and the used-field
                // scan; any other string, empty included, takes the plain path.
                bool isSmart = theType.Equals("smart", StringComparison.OrdinalIgnoreCase);
                FormObjectClass.FormObject myNewFormObject;
                myNewFormObject = new FormObjectClass.FormObject(pFormId, pName, pPath, pRevision);

                // No XML means a new form: a root element carrying only the id, with the name as
                // its text.
                if (pFormXml == null)
                {
                    myNewFormObject.formObject = new FormObjectClass.ElementForm(
                        pFormId,
                        new FormObjectClass.StringWithFields(pName));
                }
                else
                {
                    FormObjectClass.ElementForm newFormObject = null;
                    // The converter is disposed right after conversion, and its log output is
                    // routed to the host through Log.
                    using(XMLConverter myXMLConverter = new XMLConverter(language, (x) => Log(x)) ) { 
                        newFormObject = myXMLConverter.XMLByteArray2FormObject(
                            pFormXml,
                            pFieldSets,
                            pViews,
                            isSmart);
                    }

                    if (newFormObject != null)
                    {
                        myNewFormObject.formObject = newFormObject;
                    }
                    else
                    {
                        Log("FormEditor: Loading form XML failed.");
                        // A failed conversion returns false and leaves myFormObject and
                        // myTBCollection as they were.
                        return (false);
                    }
                }

                // read formlist from form xml IF possible
                if (isSmart)
                {
                    myNewFormObject.fillUsedFields();
                }

                // A null dictionary skips this step. setFieldSets returning false or throwing both
                // count as a failed load, each with its own log text.
                if (pFieldSets != null)
                {
                    try
                    {
                        if (!myNewFormObject.setFieldSets(pFieldSets))
                        {
                            Log("FormEditor: Loading fieldsets failed.");
                            return (false);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Log("FormEditor: Loading fieldsets failed. Exception: " + ex.Message);
                        return (false);
                    }
                }
                // Views follow the same rule as field sets: null skips the step, while false or an
                // exception aborts the load.
                if (pViews != null)
                {
                    try
                    {
                        if (!myNewFormObject.setViews(pViews))
                        {
                            Log("FormEditor: Loading views failed.");
                            return (false);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Log("FormEditor: Loading views failed. Exception: " + ex.Message);
                        return (false);
                    }
                }

                // parse the selection of textblocks that are available
                using (XMLConverter myXMLConverter = new XMLConverter(language, (x) => Log(x)))
                {
                    // Parsed in the form's language and kept for the next startEditor call.
                    myTBCollection = myXMLConverter.ReadTextblockSelection(pTBXml);
                }

                // Assigned only once every step has succeeded, so a failed load keeps the
                // previous form.
                myFormObject = myNewFormObject;

                return (true);
            }
            catch (System.Exception ex)
            {
                Log("FormEditor: Fatal error during form load: " + ex.Message);
                // The message box blocks the calling thread until it is dismissed; the failure has
                // already been logged by then.
                MessageBox.Show(
                    "An unexpected error occurred while loading the form: " + ex.Message,
                    "Form Editor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /* start  editor */
        public
        bool startEditor(UInt32 pFormId, string pResourcesFolder, string pLanguage, bool readOnly, string helppath,
            string theType, Rectangle[] editorRects)
        {
            // Without a successful loadForm, no window is created and false is returned.
            if (myFormObject != null)
            {
                // Each call creates a new window and overwrites myFormEditor, so closeEditor,
                // activateEditor and GetWindowRect act only on the most recent one.
                myFormEditor = new MainEditorForm(myFormObject, pResourcesFolder, pLanguage, readOnly, helppath,
                        theType, myTBCollection, editorRects);
                // Each editor event is wired to a handler below that forwards to the callback
                // object.
                myFormEditor.FormClosed += new System.Windows.Forms.FormClosedEventHandler(onFormClosedEvent);
                myFormEditor.FormErrorEvent += new MainEditorForm.FormErrorEventHandler(onFormErrorEvent);
                myFormEditor.FormSaveEvent += new MainEditorForm.FormSaveEventHandler(onFormSaveEvent);
                myFormEditor.GetTextblockCollectionEvent +=
                new MainEditorForm.GetTextblockCollectionHandler(onGetTextblocksCollection);
                myFormEditor.FormLogEvent += new MainEditorForm.FormLogEventHandler(onFormLogEvent);
                myFormEditor.GetTextblockContentsEvent +=
                new MainEditorForm.GetTextblockContentsHandler(onGetTextblockContents);
                // Show is modeless, so startEditor returns true while the window stays open. When
                // it closes later, FormClosed reaches the host's Close.
                myFormEditor.Show();
                myFormEditor.Activate();

                return true;
            }

            return false;
        }

        /* close the editor */
        public bool closeEditor()
        {
            // The delegate reads myFormEditor only when invoked, which happens after the null
            // check below.
            AnonymousDelegate closeFormEditor = delegate { myFormEditor.ForceClose(); };

            try
            {
                if (myFormEditor != null)
                {
                    // From a thread other than the window's, Invoke runs the close synchronously
                    // on the window's thread. Exceptions from either path are caught and reported
                    // as false.
                    if (myFormEditor.InvokeRequired)
                        myFormEditor.Invoke(closeFormEditor);
                    else
                        closeFormEditor();
                }

                // Also true when no editor was ever started.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /* activate the editor */
        public bool activateEditor()
        {
            AnonymousDelegate activateFormEditor = delegate
            {
                // Restores a minimized window to normal size before bringing it to the front.
                if (myFormEditor.WindowState == FormWindowState.Minimized)
                    myFormEditor.WindowState = FormWindowState.Normal;
                myFormEditor.Activate();
            };

            try
            {
                if (myFormEditor != null)
                {
                    if (myFormEditor.InvokeRequired)
                        myFormEditor.Invoke(activateFormEditor);
                    else
                        activateFormEditor();
                }

                // As with closeEditor, true is also returned when there is no editor.
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /* returns the location of the form window, or null if the form is not loaded */
        public Nullable<Rectangle> GetWindowRect()
        {
            if (myFormEditor != null)
            {
                // When the window is minimized or maximized, RestoreBounds gives its normal-state
                // rectangle, so the caller gets the size the window returns to rather than the
                // current one.
                if (myFormEditor.WindowState != FormWindowState.Normal)
                    return myFormEditor.RestoreBounds;
                else
                    return myFormEditor.Bounds;
            }
            // Null before any startEditor call.
            return null;
        }

        /* form error event handler */
        private void onFormErrorEvent(object sender, int errorCode, string errorMessage)
        {
            if (myCallBackObject != null)
                myCallBackObject.Error(errorCode, errorMessage);
        }

        /* form closed event handler */
        private void onFormClosedEvent(object sender, FormClosedEventArgs e)
        {
            // The host learns of the close through this handler, whatever closed the window.
            if (myCallBackObject != null)
                myCallBackObject.Close();
        }

        /* form event handler */
        private void onFormSaveEvent(
            object sender,
            byte[] pByteArray,
            string usedFieldsList,
            string usedViewsList,
            string usedTextblocksList,
            string usedFormsList,
            string errorMessage)
        {
            // Overwriting the argument means Save2 receives an empty forms list, whatever the
            // editor reported.
            usedFormsList = ""; //currently not used
            if (myCallBackObject != null)
                myCallBackObject.Save2(pByteArray, usedFieldsList, usedViewsList, usedTextblocksList, usedFormsList, errorMessage);
        }

        /// <summary>
        /// Asks the host for fresh textblock XML and parses it in the requested language, unlike
        /// myTBCollection, which was parsed once at load. Returns null when there is no callback
        /// object.
        /// </summary>
        private TreeNodeCollection onGetTextblocksCollection(string language)
        {
            if (myCallBackObject != null)
            {
                byte[] xmlBuf = myCallBackObject.getTextblocksXML();
                using (XMLConverter myXMLConverter = new XMLConverter(language, (x) => Log(x)))
                {
                    return myXMLConverter.ReadTextblockSelection(xmlBuf);
                }
            }

            return null;
        }

        /* event handler fore writing to log file */
        private void onFormLogEvent(object sender, string message)
        {
            Log(message);
        }

        /* event handler fore getting textblock preview */
        private void onGetTextblockContents(string language, string pResourcesFolder, UInt32 textblock, ref string htmlFile, string htmlDir)
        {
            if (myCallBackObject != null)
            {
                // The host's preview bytes are handled as either a zip archive or XML; null or
                // fewer than two bytes sets htmlFile to empty.
                byte[] xmlBuf = myCallBackObject.getTextblockPreview(textblock);
                if (xmlBuf != null && xmlBuf.Length >= 2)
                {
                    if (xmlBuf[0] == 0x50 && xmlBuf[1] == 0x4B)  // is zip file (PK..)
                    {
                        // An existing output folder is emptied of its subfolders and files before
                        // extraction. A deletion error stops the cleanup at that point, but
                        // extraction still goes ahead.
                        if (Directory.Exists(htmlDir))
                        {
                            try
                            {
                                // clean up out folder
                                string[] dirList = Directory.GetDirectories(htmlDir);
                                for (int i = 0; i < dirList.GetLength(0); i++)
                                {
                                    Directory.Delete(dirList[i], true);
                                }
                                string[] fileList = Directory.GetFiles(htmlDir);
                                for (int i = 0; i < fileList.GetLength(0); i++)
                                {
                                    File.Delete(fileList[i]);
                                }
                            }
                            catch (System.Exception)
                            {
                                // ignore error
                            }
                        }
                        else
                        {
                            // A missing folder is created, along with any missing parent folders.
                            Directory.CreateDirectory(htmlDir);
                        }
                        // Whether extraction worked is judged by whether preview.html now exists
                        // in htmlDir; if it does not, htmlFile is set to empty.
                        DotNetZip.ExtractAll(htmlDir, xmlBuf);
                        htmlFile = Path.Combine(htmlDir, "preview.html");
                        if (!File.Exists(htmlFile))
                            htmlFile = "";
                    }
                    else
                    {
                        // Non-zip data is treated as XML, rendered to HTML with the resources
                        // folder, and written to the path the caller passed in htmlFile, which
                        // this branch leaves unchanged.
                        using(XMLConverter myXMLConverter = new XMLConverter(language, x => Log(x))) {
                            MemoryStream htmlOut = new MemoryStream();
                            myXMLConverter.TransformXMLtoHTML(xmlBuf, pResourcesFolder, htmlOut);
                            File.WriteAllBytes(htmlFile, htmlOut.ToArray());
                        }
                    }
                }
                else
                {
                    htmlFile = "";
                }
            }
        }

        #region Debug/Test utils

        /// <summary>
        /// Clears the editor's dirty flag; does nothing before startEditor has created a window.
        /// </summary>
        public void setNotDirty()
        {
            if (myFormEditor != null)
                myFormEditor.Dirty = false;
        }

        #endregion
    }
}
