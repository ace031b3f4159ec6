/*
 * Opens the product definition editor for a browser-hosted page and reports success as a bool. It
 * reads three flags and four XML blobs from the connector, builds an EditorControl in the class's
 * editor member, lets CollectDataStructure produce the data input tree and the field nodes, and
 * then loads the definition with them. The main form is built from the editor's inner objects,
 * reached through PokingInsideEditorControl, and each of its events is routed to a handler on that
 * same wrapper before the data input is handed to the form. Every step throws on failure, so a
 * single catch block covers them all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ProductDefinitionEditorControl;
using ProductDefinitionEditorGui;
using RepClientCB;

namespace ContentWizardEditorXBAP
{
    public partial class EditorFormFactory
    {
        /// <summary>
        /// Loads the definition into a new EditorControl and opens its window for the browser
        /// page. On any failure the reason is logged, the connector is closed and false is
        /// returned. hasDBB, isDBBProj and isNewProj come from the host through getInfo, under
        /// keys of the same names ("true" or "false").
        /// </summary>
        private bool ProductDefinitionEditorInterface_editEx(uint id, Interface connector, byte[] xml, string objectName,
                                                             string revisionNr, string language, string resourcesDirectory,
                                                             bool readOnly, string cmpvers, string helpPath)
        {
            try
            {
                // Throwing here sends a null connector down the same catch path as every other
                // failure.
                if (connector == null)
                {
                    throw new Exception("Callback object is null");
                }
                // A null objectName is logged as empty quotes.
                connector.Log("ProductDefinitionEditor: Edit called for object '" + (objectName ?? string.Empty) + "'");

                bool hasDBB = GetInfoFlag(connector, "hasDBB");
                bool isDBBProj = GetInfoFlag(connector, "isDBBProj");
                bool isNewProj = GetInfoFlag(connector, "isNewProj");

                // The textblock, QForm and view XML go to loadProductDefinitions, while the field
                // XML goes to CollectDataStructure.
                byte[] tbXml = connector.getTextblocksXML();
                byte[] qformXml = connector.getQFormsXML();
                byte[] viewXml = connector.getViewsXML();
                byte[] fieldXml = connector.getFieldsXML();

                // editor is a member of the class, not a local, so the control stays reachable
                // after this method returns.
                editor = new EditorControl(connector);

                // CollectDataStructure creates the converter the later calls use, so it runs first.
                string dataInputName;
                string dataInputId;
                byte[] dataInputXml = null;
                TreeNodeCollection fields = null;
                // dataInputXml and fields start null and are passed by ref. Whatever they hold
                // afterwards is used later: fields goes to loadProductDefinitions and dataInputXml
                // to the form constructor.
                TreeNodeCollection dataInput = editor.CollectDataStructure(out dataInputName, ref dataInputXml, out dataInputId,
                                                                          language, hasDBB, ref fields, fieldXml);

                // An empty definition is loaded as a new one.
                if (!editor.loadProductDefinitions(id, objectName, revisionNr, string.Empty,
                                                   xml != null && xml.Length > 0 ? xml : null, language,
                                                   tbXml, qformXml, viewXml, ref fields, isDBBProj, hasDBB))
                {
                    throw new Exception("Could not load the product definition.");
                }

                // The wrapper exposes the editor's inner objects. A null definition object, even
                // after a successful load, is treated as a start failure.
                var p = new PokingInsideEditorControl(editor);
                if (p.myProductDefinitionObject == null)
                {
                    throw new Exception("Could not start the Product Definition Editor.");
                }
                // The form is stored back through the wrapper. Its constructor gets the wrapper's
                // callback object, collections and converter, so it works on the same instances as
                // the editor.
                p.myProductDefinitionEditor = new MainProductDefinitionEditorForm(
                    MainProductDefinitionEditorForm.CallingContext.XBAP, p.myCallBackObject, p.myProductDefinitionObject,
                    resourcesDirectory, language, readOnly, helpPath, p.myTBCollection, p.myQFormCollection,
                    p.myViewCollection, p.myFieldCollection, cmpvers, p.myConverter, new Rectangle[0], isNewProj, hasDBB,
                    dataInputXml);
                MainProductDefinitionEditorForm form = p.myProductDefinitionEditor;
                // Every handler belongs to the wrapper, and all of them are attached before
                // initializeDataInput, so any event that call raises already has a handler.
                form.FormClosed += p.onFormClosedEvent;
                form.FormSaveEvent += p.onFormSaveEvent;
                form.FormErrorEvent += p.onFormErrorEvent;
                form.GetTextblockCollectionEvent += p.onGetTextblocksCollection;
                form.GetQFormCollectionEvent += p.onGetQFormsCollection;
                form.GetViewCollectionEvent += p.onGetViewCollection;
                form.GetFieldCollectionEvent += p.onGetFieldsCollection;
                form.FormLogEvent += p.onFormLogEvent;
                form.GetTextblockPreviewEvent += p.onGetTextBlockPreview;
                form.GetViewFilterCollectionEvent += p.onGetViewFilterCollection;
                form.initializeDataInput(dataInputName, dataInputId, ref dataInput);
                return true;
            }
            catch (Exception e)
            {
                // Logging and closing may fail too (a null connector); false is returned anyway.
                try
                {
                    connector.Log("ProductDefinitionEditor: " + e.Message);
                    connector.Close();
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// Only the text "true", in any letter case, yields true. For example, "TRUE" gives true,
        /// while null, "yes" or "1" give false.
        /// </summary>
        private static bool GetInfoFlag(Interface connector, string key)
        {
            return string.Equals(connector.getInfo(key), "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
