/*
 * Opens the product definition editor for one definition and hands back its main form, and a
 * nested helper reaches into the editor control's private state. CreateForm builds resource and
 * help paths under the application base directory. It passes them, with the definition's id, XML,
 * name and revision, to the editor entry call. Only when that call reports that the form opened
 * does it pull the form out of the control's private field by reflection. The nested class binds
 * delegates to the control's private handlers and exposes its private fields as properties, all
 * through name lookups.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ProductDefinitionEditorControl;
using ProductDefinitionEditorGui;
using ProductDefinitionObjectClass;
using ProductDefinitionObjectConverter;
using RepClientCB;

namespace ContentWizardEditorXBAP
{
    public partial class EditorFormFactory
    {
        /// <summary>
        /// Control whose private field CreateForm reads; it must be non-null by the time the editor
        /// entry call returns true, or the GetType call throws a NullReferenceException.
        /// </summary>
        private EditorControl editor;

        public MainProductDefinitionEditorForm CreateForm(Interface comInterface, XMLConverter xmlConverter,
                                                          ProductDefinitionInfo productDefinitionInfo, string cmpvers,
                                                          string language, bool readOnly)
        {
            // Both paths are built with Path.Combine from the AppDomain base directory, so with a
            // base directory D they become D\Resources and D\Help whatever the current working
            // directory is.
            var resourceFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
            var helpFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");

            // For help from CW always supply correct path to help files
            var queryFormOpened =
                ProductDefinitionEditorInterface_editEx(productDefinitionInfo.ProductDefinitionId,
                                                        comInterface,
                                                        productDefinitionInfo.ProductDefinitionXml,
                                                        productDefinitionInfo.ObjectName,
                                                        productDefinitionInfo.RevisionNr,
                                                        language,
                                                        resourceFolder,
                                                        readOnly,
                                                        cmpvers,
                                                        helpFilePath);
            // A false result means there is no form to extract, so reflection is skipped and the
            // caller gets null.
            if (queryFormOpened)
            {
                // The form lives in a private instance field of the control, so it is read by
                // reflection and the lookup depends on the exact field name; if that field is
                // renamed, GetField returns null and the next line throws.
                var fieldInfo = editor.GetType().GetField("myProductDefinitionEditor",
                                                          BindingFlags.NonPublic | BindingFlags.Instance);

                // The cast is explicit: a field holding another type raises InvalidCastException,
                // while a null field value just yields a null form.
                var form = (MainProductDefinitionEditorForm) fieldInfo.GetValue(editor);
                return form;
            }
            return null;
        }

        /// <summary>
        /// Wraps one EditorControl to reach its private handlers and fields through reflection.
        /// Methods are looked up once in the constructor, and fields on each property access. The
        /// names and signatures here must therefore stay in step with the control's private
        /// members.
        /// </summary>
        private class PokingInsideEditorControl
        {
            /// <summary>
            /// Each private delegate type mirrors the signature of one private handler on the
            /// control; Delegate.CreateDelegate requires the parameter and return types to match
            /// exactly, or it throws ArgumentException.
            /// </summary>
            private delegate void OnFormClosedEvent(object sender, FormClosedEventArgs e);

            private delegate void OnFormErrorEvent(object sender, int errorcode, string errormessage);

            private delegate void OnFormSaveEvent(object sender, byte[] pbytearray, string usedformslist,
                                                  string usedtextblockslist, string usedviewslist, string usedfieldslist,
                                                  string errormessage);

            private delegate TreeNodeCollection OnGetFieldsCollection(string language);

            private delegate TreeNodeCollection OnGetQFormsCollection(string language);

            private delegate void OnFormLogEvent(object sender, string message);

            /// <summary>
            /// The ref parameter must stay ref in this delegate so the bound handler can hand a
            /// value back through myhtmlfile.
            /// </summary>
            private delegate void OnGetTextBlockPreview(string language, string presourcesfolder, uint textblock,
                                                        ref string myhtmlfile, string myhtmldir);

            private delegate TreeNodeCollection OnGetTextblocksCollection(string language);

            private delegate TreeNodeCollection OnGetViewCollection(string language);

            private delegate System.Collections.Generic.List<string> OnGetViewFilterCollection();

            #region Hooks

            /// <summary>
            /// Each hook is bound once to the wrapped instance, so later calls reach that control's
            /// handler without any further reflection.
            /// </summary>
            private readonly OnGetTextBlockPreview _onGetTextBlockPreview;
            private readonly OnFormClosedEvent _onFormClosedEvent;
            private readonly OnFormErrorEvent _onFormErrorEvent;
            private readonly OnFormSaveEvent _onFormSaveEvent;
            private readonly OnGetTextblocksCollection _onGetTextblocksCollection;
            private readonly OnGetQFormsCollection _onGetQFormsCollection;
            private readonly OnGetViewCollection _onGetViewCollection;
            private readonly OnGetFieldsCollection _onGetFieldsCollection;
            private readonly OnFormLogEvent _onFormLogEvent;
            private readonly OnGetViewFilterCollection _onGetViewFilterCollection;

            #endregion Hooks

            private readonly EditorControl _editorControl;

            /// <summary>
            /// Each hook is created by finding a non-public instance method by name and binding it
            /// to the control. If a name is missing, GetMethod returns null and CreateDelegate
            /// throws, so construction fails before any hook can be used.
            /// </summary>
            public PokingInsideEditorControl(EditorControl editorControl)
            {
                _editorControl = editorControl;

                _onGetTextBlockPreview =
                    (OnGetTextBlockPreview)
                    Delegate.CreateDelegate(typeof (OnGetTextBlockPreview), _editorControl,
                                            _editorControl.GetType().GetMethod("onGetTextBlockPreview",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onFormClosedEvent =
                    (OnFormClosedEvent)
                    Delegate.CreateDelegate(typeof (OnFormClosedEvent), _editorControl,
                                            _editorControl.GetType().GetMethod("onFormClosedEvent",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onFormErrorEvent =
                    (OnFormErrorEvent)
                    Delegate.CreateDelegate(typeof (OnFormErrorEvent), _editorControl,
                                            _editorControl.GetType().GetMethod("onFormErrorEvent",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onFormSaveEvent =
                    (OnFormSaveEvent)
                    Delegate.CreateDelegate(typeof (OnFormSaveEvent), _editorControl,
                                            _editorControl.GetType().GetMethod("onFormSaveEvent",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onGetTextblocksCollection =
                    (OnGetTextblocksCollection)
                    Delegate.CreateDelegate(typeof (OnGetTextblocksCollection), _editorControl,
                                            _editorControl.GetType().GetMethod("onGetTextblocksCollection",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onGetQFormsCollection =
                    (OnGetQFormsCollection)
                    Delegate.CreateDelegate(typeof (OnGetQFormsCollection), _editorControl,
                                            _editorControl.GetType().GetMethod("onGetQFormsCollection",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));
                _onGetViewCollection =
                    (OnGetViewCollection)
                    Delegate.CreateDelegate(typeof (OnGetViewCollection), _editorControl,
                                            _editorControl.GetType().GetMethod("onGetViewCollection",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onGetFieldsCollection =
                    (OnGetFieldsCollection)
                    Delegate.CreateDelegate(typeof (OnGetFieldsCollection), _editorControl,
                                            _editorControl.GetType().GetMethod("onGetFieldsCollection",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onFormLogEvent =
                    (OnFormLogEvent)
                    Delegate.CreateDelegate(typeof (OnFormLogEvent), _editorControl,
                                            _editorControl.GetType().GetMethod("onFormLogEvent",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));

                _onGetViewFilterCollection =
                    (OnGetViewFilterCollection)
                    Delegate.CreateDelegate(typeof (OnGetViewFilterCollection), _editorControl,
                                            _editorControl.GetType().GetMethod("onGetViewFilterCollection",
                                                            BindingFlags.Instance | BindingFlags.NonPublic));
            }

            /// <summary>
            /// Looks up the non-public instance field by name on every call and casts its current
            /// value to T, so callers see the control's live value rather than a snapshot; an
            /// unknown name makes GetField return null and the call throw.
            /// </summary>
            private T FieldGet<T>(string name)
            {
                return (T) _editorControl.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).
                                          GetValue(_editorControl);
            }

            /// <summary>
            /// Writes straight into the control's private field; no code of the control runs when
            /// the value changes this way.
            /// </summary>
            private void FieldSet(string name, object value)
            {
                _editorControl.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).
                               SetValue(_editorControl, value);
            }

            /// <summary>
            /// Each property reads the control's private field of the same name; only
            /// myProductDefinitionEditor can also be written.
            /// </summary>
            public ProductDefinitionObject myProductDefinitionObject
            {
                get { return FieldGet<ProductDefinitionObject>("myProductDefinitionObject"); }
            }

            public MainProductDefinitionEditorForm myProductDefinitionEditor
            {
                get { return FieldGet<MainProductDefinitionEditorForm>("myProductDefinitionEditor"); }
                // Setting this replaces the form held in the same field that CreateForm reads.
                set { FieldSet("myProductDefinitionEditor", value); }
            }

            public Interface myCallBackObject
            {
                get { return FieldGet<Interface>("myCallBackObject"); }
            }

            public TreeNodeCollection myTBCollection
            {
                get { return FieldGet<TreeNodeCollection>("myTBCollection"); }
            }

            public TreeNodeCollection myQFormCollection
            {
                get { return FieldGet<TreeNodeCollection>("myQFormCollection"); }
            }

            public TreeNodeCollection myViewCollection
            {
                get { return FieldGet<TreeNodeCollection>("myViewCollection"); }
            }

            public XMLConverter myConverter
            {
                get { return FieldGet<XMLConverter>("myConverter"); }
            }

            public TreeNodeCollection myFieldCollection
            {
                get { return FieldGet<TreeNodeCollection>("myFieldCollection"); }
            }

            #region Simplifications for calling hooked methods

            /// <summary>
            /// These wrappers forward their arguments unchanged to the bound delegates and return
            /// whatever the private handler returns.
            /// </summary>
            public void onFormClosedEvent(object sender, FormClosedEventArgs e)
            {
                _onFormClosedEvent.Invoke(sender, e);
            }

            public void onFormErrorEvent(object sender, int errorcode, string errormessage)
            {
                _onFormErrorEvent.Invoke(sender, errorcode, errormessage);
            }

            public void onFormSaveEvent(object sender, byte[] pbytearray, string usedformslist, string usedtextblockslist,
                                        string usedviewslist, string usedfieldslist, string errormessage)
            {
                _onFormSaveEvent.Invoke(sender, pbytearray, usedformslist, usedtextblockslist, usedviewslist, usedfieldslist,
                                        errormessage);
            }

            public TreeNodeCollection onGetTextblocksCollection(string language)
            {
                return _onGetTextblocksCollection.Invoke(language);
            }

            public TreeNodeCollection onGetQFormsCollection(string language)
            {
                return _onGetQFormsCollection.Invoke(language);
            }

            public TreeNodeCollection onGetViewCollection(string language)
            {
                return _onGetViewCollection.Invoke(language);
            }

            public TreeNodeCollection onGetFieldsCollection(string language)
            {
                return _onGetFieldsCollection.Invoke(language);
            }

            public void onFormLogEvent(object sender, string message)
            {
                _onFormLogEvent.Invoke(sender, message);
            }

            public void onGetTextBlockPreview(string language, string presourcesfolder, uint textblock, ref string myhtmlfile,
                                              string myhtmldir)
            {
                // ref is passed through, so a value the handler assigns to myhtmlfile reaches this
                // method's caller.
                _onGetTextBlockPreview.Invoke(language, presourcesfolder, textblock, ref myhtmlfile, myhtmldir);
            }

            public System.Collections.Generic.List<string> onGetViewFilterCollection()
            {
                return _onGetViewFilterCollection.Invoke();
            }

            #endregion Simplifications for calling hooked methods
        }
    }
}
