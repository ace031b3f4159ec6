/*
 * Connects a host application, reached through the callback Interface object, to the product
 * definition editor form. The host must call CollectDataStructure first, because it creates the
 * shared XMLConverter. Next comes loadProductDefinitions, which uses that converter to parse the
 * definition and the text block, form and view selections into fields. Last comes startEditor,
 * which builds the form from those fields and subscribes handlers that forward saves, errors, logs
 * and closing to the callback. The form pulls fresh selection lists and previews back through
 * those handlers, and closeEditor and activateEditor marshal onto the form's thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PdeGui = ProductDefinitionEditorGui.MainProductDefinitionEditorForm;
using PdObject = ProductDefinitionObjectClass;
using PdConverter = ProductDefinitionObjectConverter;
using System.IO;
using System.Xml;
using ProductDefinitionEditorGui;
using ProductDefinitionEditorControl.Properties;
using RepClientCB;
using System.Drawing;
using System.Globalization;
using System.Threading;

namespace ProductDefinitionEditorControl
{
    public class EditorControl
    {
        //editor top level
        private PdeGui myProductDefinitionEditor;
        //data
        private PdObject.ProductDefinitionObject myProductDefinitionObject;
        /// <summary>
        /// Created only in CollectDataStructure; loadProductDefinitions and startEditor read it, so
        /// calling them before CollectDataStructure reaches a null converter.
        /// </summary>
        private PdConverter.XMLConverter myConverter;

        /// <summary>
        /// These four collections are stored by a successful loadProductDefinitions and handed to
        /// the editor form in startEditor.
        /// </summary>
        private TreeNodeCollection myTBCollection;
        private TreeNodeCollection myQFormCollection;
        private TreeNodeCollection myViewCollection;
        private TreeNodeCollection myFieldCollection;

        //callback
        private Interface myCallBackObject;
        
        /////////////////////////////////////////////////////////////////
        // (Error) Logger
        /////////////////////////////////////////////////////////////////

        private void Log(string message)
        {
            // Without a callback object, log messages are dropped.
            if (myCallBackObject != null)
            {
                myCallBackObject.Log(message);
            }
        }

        
        public EditorControl( Interface pCallBackObject )
        {
            myCallBackObject = pCallBackObject;            
        }

        /// <summary>
        /// Returns false, after showing an error box, when the definition XML cannot be converted
        /// or anything throws; failed validation only warns and still returns true. Fields are
        /// assigned at the very end, so a failed load leaves the earlier state in place.
        /// </summary>
        public bool loadProductDefinitions(uint pProductDefinitionId, string pName, string pRevision, string pPath, Byte[] pProductDefinitionXml, string language, Byte[] pTBXml, Byte[] pQFormXml, Byte[] pViewXml, ref TreeNodeCollection fieldcollection, bool isDBBProj, bool hasDBB)
        {
            // Set before any resource string is read, so the message boxes below appear in the
            // requested UI language.
            SetLanguage(language);
            try
            {
                PdObject.ProductDefinitionObject prodDefObject = new PdObject.ProductDefinitionObject(pProductDefinitionId, pName, pPath, pRevision);

                // Default element, kept only on the new-definition path; the else branch replaces
                // it with the parsed one or returns false.
                prodDefObject.prodDefObject = new PdObject.ElementProductDefinition(pProductDefinitionId, pName);

                //deal with a new PD that finds no .pde file
                if (pProductDefinitionXml == null)
                {
                    prodDefObject.prodDefObject = new PdObject.ElementProductDefinition(pProductDefinitionId, pName);
                    // A null XML array means a new definition with no saved file yet, so it starts
                    // with the selection form hidden.
                    prodDefObject.prodDefObject.ShowSelectionForm = "hide";
                }
                else //normal loading of existing PD
                {
                    PdObject.ElementProductDefinition pddef = null;
                    // A null result from the converter counts as a load failure, not as an empty
                    // definition.
                    pddef = myConverter.XMLByteArray2ProductDefinitionObject(pProductDefinitionXml, pName, hasDBB);
                    if (pddef != null)
                        prodDefObject.prodDefObject = pddef;
                    else
                    {
                        string message = Resources.MSG_LOADXML_ERROR;
                        Log("ProductDefinitionEditor: " + message);
                        MessageBox.Show(message, Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                
                TreeNodeCollection textblockcollection = myConverter.ReadTextblockSelection(pTBXml);
                TreeNodeCollection qFormcollection = myConverter.ReadQFormSelection(pQFormXml);
                TreeNodeCollection viewcollection = myConverter.ReadViewSelection(pViewXml);

                bool isValid = true;
                // The result only decides whether a warning is shown; invalid components do not
                // stop the load.
                isValid = myConverter.ValidateProductDefinition(prodDefObject.prodDefObject, qFormcollection, textblockcollection, viewcollection, fieldcollection, isDBBProj);

                if (!isValid)
                {
                    MessageBox.Show(Resources.MSG_INVALIDCOMPONENTS, Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Reached only after parsing and validation have run, so partially read data is
                // never stored.
                myTBCollection = textblockcollection;
                myQFormCollection = qFormcollection;
                myViewCollection = viewcollection;
                myFieldCollection = fieldcollection;
                myProductDefinitionObject = prodDefObject;
                return true;
            }
            catch (Exception e)
            {
                Log("ProductDefinitionEditor: Fatal error during  Content Wizard load: " + e.Message);

                MessageBox.Show(Resources.MSG_UNEXPECTED_ERROR + e.Message, Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Must run before loadProductDefinitions because it creates myConverter. fieldcollection
        /// is always replaced from fieldcontent. The data structure is fetched only when a callback
        /// exists and hasDBB is true; a non-empty array is stored in DataInputXml and parsed into
        /// the returned tree. Otherwise DataInputXml becomes null, the name becomes "" and the
        /// result is null.
        /// </summary>
        public TreeNodeCollection CollectDataStructure(out string dataStructureName, ref Byte[] DataInputXml, out string dataInputId, string language, bool hasDBB, ref TreeNodeCollection fieldcollection, Byte[] fieldcontent)
        {
            dataInputId = "";

            // Converter log lines are routed through Log, so they reach the host only when a
            // callback object exists.
            myConverter = new PdConverter.XMLConverter(language, line => Log(line), myCallBackObject);

            fieldcollection = myConverter.ReadFieldSelection(fieldcontent);

            if (myCallBackObject != null && hasDBB)
            {
                Byte[] dsXML = myCallBackObject.getDataStructureXML(out dataStructureName);
                // An empty array falls through to the reset below, which also overwrites the name
                // just returned by the host.
                if (dsXML.Length > 0)
                {
                    DataInputXml = dsXML;
                    return myConverter.ReadDataInput(dsXML, string.Empty, string.Empty, out dataInputId);
                }
            }
            DataInputXml = null;
            dataStructureName = "";
            return null;
        }
        
        /// <summary>
        /// An invalid or null culture id makes the CultureInfo constructor throw, and the thread
        /// then falls back to "en"; for example "xx-invalid" ends up as English.
        /// </summary>
        static void SetLanguage(string pLanguageId)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(pLanguageId);
            }
            catch
            {
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
        }

        /// <summary>
        /// Does nothing and returns false unless loadProductDefinitions has succeeded before. On
        /// any exception the partly built form is hidden, a message is shown and false is returned.
        /// </summary>
        public bool startEditor(uint pProductDefinitionId, string pResourcesFolder, string pLanguage, bool readOnly, string helppath, string cmpvers, Rectangle[] editorRects, bool newcw, bool isNewProj, bool isThereDBB, ref Byte[] DataInputXml, string dataInputName, string dataInputId, ref TreeNodeCollection dataInputCollection)
        {
            try
            {   
                if (myProductDefinitionObject != null)
                {
                    myProductDefinitionEditor = new PdeGui(PdeGui.CallingContext.Plugin, myCallBackObject,
                            myProductDefinitionObject, pResourcesFolder, pLanguage, readOnly, helppath,
                            myTBCollection, myQFormCollection, myViewCollection, myFieldCollection, cmpvers, 
                            myConverter, editorRects, isNewProj, isThereDBB, DataInputXml);
                    
                    //subscribe to gui events
                    myProductDefinitionEditor.FormClosed += new FormClosedEventHandler(onFormClosedEvent);
                    // All handlers are attached before Show, so events the form raises while it
                    // opens already reach the callback.
                    myProductDefinitionEditor.FormSaveEvent += new PdeGui.FormSaveEventHandler(onFormSaveEvent);
                    myProductDefinitionEditor.FormErrorEvent += new PdeGui.FormErrorEventHandler(onFormErrorEvent);

                    myProductDefinitionEditor.GetTextblockCollectionEvent += new PdeGui.GetTextblockCollectionHandler(onGetTextblocksCollection);
                    myProductDefinitionEditor.GetQFormCollectionEvent += new PdeGui.GetQFormCollectionHandler(onGetQFormsCollection);
                    myProductDefinitionEditor.GetViewCollectionEvent += new PdeGui.GetViewCollectionHandler(onGetViewCollection);                    
                    myProductDefinitionEditor.GetFieldCollectionEvent += new PdeGui.GetFieldCollectionHandler(onGetFieldsCollection);

                    myProductDefinitionEditor.FormLogEvent += new PdeGui.FormLogEventHandler(onFormLogEvent);
                    myProductDefinitionEditor.GetTextblockPreviewEvent += new PdeGui.GetTextblockPreviewHandler(onGetTextBlockPreview);
                    myProductDefinitionEditor.GetViewFilterCollectionEvent += new PdeGui.GetViewFilterCollectionHandler(onGetViewFilterCollection);

                    myProductDefinitionEditor.Show();
                    myProductDefinitionEditor.Activate();
                    // Runs after Show and Activate, on the visible form, with the data input tree
                    // passed by reference.
                    myProductDefinitionEditor.initializeDataInput(dataInputName, dataInputId, ref dataInputCollection);
                    return true;
                }
            }
            catch (Exception e)
            {
                // The field may already hold the form if the failure came after construction, so
                // the half-initialised window is hidden.
                if (myProductDefinitionEditor != null)
                    myProductDefinitionEditor.Hide();
                
                System.Windows.Forms.MessageBox.Show(Resources.MSG_UNEXPECTED_ERROR + ": " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns true also when no editor exists; false only when closing throws.
        /// </summary>
        public bool closeEditor()
        {
            try
            {
                if (myProductDefinitionEditor != null)
                {
                    // Invoke runs ForceClose on the thread that owns the form and waits for it, so
                    // a host on another thread can close the window.
                    if (myProductDefinitionEditor.InvokeRequired)
                    {
                        myProductDefinitionEditor.Invoke(new Action(() => myProductDefinitionEditor.ForceClose()));
                    }
                    else
                    {
                        myProductDefinitionEditor.ForceClose();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same thread marshalling as closeEditor; a minimized window is restored first, because
        /// Activate alone does not bring it back to normal size.
        /// </summary>
        public bool activateEditor()
        {
            try
            {
                if (myProductDefinitionEditor != null)
                {
                    if (myProductDefinitionEditor.InvokeRequired)
                    {
                        myProductDefinitionEditor.Invoke(new Action(() =>
                        { 
                            if (myProductDefinitionEditor.WindowState == FormWindowState.Minimized)
                                myProductDefinitionEditor.WindowState = FormWindowState.Normal;
                            myProductDefinitionEditor.Activate(); 
                        }));
                    }
                    else
                    {
                        if (myProductDefinitionEditor.WindowState == FormWindowState.Minimized)
                            myProductDefinitionEditor.WindowState = FormWindowState.Normal;
                        myProductDefinitionEditor.Activate();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// For a minimized or maximized window, RestoreBounds gives the normal-state rectangle, so
        /// the host stores a usable size rather than the maximized or minimized one; null when no
        /// editor was started.
        /// </summary>
        public Rectangle? GetWindowRect()
        {
            if (myProductDefinitionEditor != null)
            {
                if (myProductDefinitionEditor.WindowState != FormWindowState.Normal)
                {
                    return myProductDefinitionEditor.RestoreBounds;
                }
                else
                {
                    return myProductDefinitionEditor.Bounds;
                }
            }
            return null;
        }

        /////////////////////////////////////////////////////////////////
        /// GUI Event Handler
        /////////////////////////////////////////////////////////////////
        void onFormErrorEvent(object sender, int errorCode, string errorMessage)
        {
            // The form's error code and message pass to the host unchanged.
            if (myCallBackObject != null)
                myCallBackObject.Error(errorCode, errorMessage);
        }

        void onFormClosedEvent(object sender, FormClosedEventArgs e)
        {
            // Closing the form by any route notifies the host through Close.
            if (myCallBackObject != null)
                myCallBackObject.Close();
        }


        void onFormSaveEvent(object sender, byte[] pByteArray, string usedFormsList, 
            string usedTextBlocksList, string usedViewsList, string usedFieldsList, string errorMessage)
        {
            if (myCallBackObject != null)
                myCallBackObject.Save2(pByteArray, usedFieldsList, usedViewsList, usedTextBlocksList, usedFormsList, errorMessage);
        }

        /// <summary>
        /// Each of the collection providers builds a fresh converter for the language the form asks
        /// for, disposes it after one read, and returns null without a callback object.
        /// </summary>
        TreeNodeCollection onGetTextblocksCollection(string language)
        {
            if (myCallBackObject != null)
            {
                Byte[] tbselObj = myCallBackObject.getTextblocksXML();
                using (PdConverter.XMLConverter xmlconverter = new PdConverter.XMLConverter(language, line => Log(line), myCallBackObject))
                {
                    return xmlconverter.ReadTextblockSelection(tbselObj);
                }
            }
            return null;
        }

        TreeNodeCollection onGetQFormsCollection(string language)
        {
            if (myCallBackObject != null)
            {
                Byte[] tbselObj = myCallBackObject.getQFormsXML();
                using (PdConverter.XMLConverter xmlconverter = new PdConverter.XMLConverter(language, line => Log(line), myCallBackObject))
                {
                    return xmlconverter.ReadQFormSelection(tbselObj);
                }
            }
            return null;
        }

        TreeNodeCollection onGetViewCollection(string language)
        {
            if (myCallBackObject != null)
            {
                Byte[] viewselObj = myCallBackObject.getViewsXML();
                using (PdConverter.XMLConverter xmlconverter = new PdConverter.XMLConverter(language, line => Log(line), myCallBackObject))
                {
                    return xmlconverter.ReadViewSelection(viewselObj);
                }
            }
            return null;
        }

        TreeNodeCollection onGetFieldsCollection(string language)
        {
            if (myCallBackObject != null)
            {
                Byte[] fieldObj = myCallBackObject.getFieldsXML();
                using (PdConverter.XMLConverter xmlconverter = new PdConverter.XMLConverter(language, line => Log(line), myCallBackObject))
                {
                    return xmlconverter.ReadFieldSelection(fieldObj);
                }
            }
            return null;
        }

        List<string> onGetViewFilterCollection()
        {
            if (myCallBackObject != null)
            {
                string viewfilters = myCallBackObject.getAvailableViewFilters();
                // Splits on commas and drops empty pieces without trimming, so "a,,b," gives [a,
                // b] and "a, b" gives [a, " b"].
                return new List<string>( viewfilters.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries) );
            }
            return null;
        }

        void onFormLogEvent(object sender, string message)
        {
            Log(message);
        }

        // inspect the TextBlock.mem, create html struct out of it and return file name of startup html

        void onGetTextBlockPreview(string language, string pResourcesFolder, uint textblock, ref string htmlFile, string htmlDir)
        {            
            // Chooses a preview format from the content. Zip data is extracted into htmlDir and
            // htmlFile points to its preview.html. XML is transformed, and other content is
            // written as HTML to the caller's htmlFile path. Null or content shorter than two
            // bytes clears htmlFile; without a callback htmlFile stays unchanged.
            if (myCallBackObject != null)
            {
                Byte[] tbPreview = myCallBackObject.getTextblockPreview(textblock);
                if (tbPreview != null && tbPreview.Length >= 2)
                {
                    // "PK" is the signature that begins a zip archive, so these two bytes are
                    // enough to pick the zip path.
                    if (tbPreview[0] == 'P' && tbPreview[1] == 'K')  // new: html zip type TB
                    {
                        if (Directory.Exists(htmlDir))
                        {
                            try
                            {
                                // Existing subdirectories and files are removed so an earlier
                                // preview cannot mix with the new one; deletion errors are
                                // swallowed and extraction still runs.
                                string[] directories = Directory.GetDirectories(htmlDir);
                                for (int i = 0; i < directories.GetLength(0); i++)                                
                                    Directory.Delete(directories[i], true);
                                
                                string[] files = Directory.GetFiles(htmlDir);
                                for (int i = 0; i < files.GetLength(0); i++)
                                    File.Delete(files[i]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(htmlDir);
                        }
                        
                        // The bool result is not checked; only the existence test below decides
                        // what htmlFile becomes.
                        DotNetZip.ExtractAll(htmlDir,tbPreview);
                        htmlFile = Path.Combine(htmlDir, "preview.html");
                        // An archive without preview.html at its root yields "", unless an old
                        // preview.html survived the clean-up.
                        if (!File.Exists(htmlFile))
                            htmlFile = "";
                    }
                    else  // old style xml converted
                    {
                        XmlReader textReader = XmlReader.Create(new MemoryStream(tbPreview));
                        // Read moves to the first node; an XML declaration or a root element named
                        // tbk selects the XSL transform path.
                        textReader.Read();
                        if (textReader.NodeType == XmlNodeType.XmlDeclaration || textReader.LocalName == "tbk")
                        {
                            using (PdConverter.XMLConverter xmlconverter = new PdConverter.XMLConverter(language, line => Log(line), myCallBackObject))
                            {
                                MemoryStream htmlStream = new MemoryStream();
                                xmlconverter.TransformXMLtoHTML(tbPreview, pResourcesFolder, htmlStream);                            
                                // htmlFile is not changed in this branch, so the caller must
                                // already supply the output path.
                                File.WriteAllBytes(htmlFile, htmlStream.ToArray());
                            }
                        }
                        else  // already html content
                        {
                            // Content that is neither zip nor that XML is assumed to be HTML and
                            // written byte for byte.
                            File.WriteAllBytes(htmlFile, tbPreview);
                        }
                    }
                }
                else
                {
                    htmlFile = "";
                }
            }
        }
        

        //called from CW plugin when user wants to save
        public void setNotDirty()
        {
        }
    }
}
