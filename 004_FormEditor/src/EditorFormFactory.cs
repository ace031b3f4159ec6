/*
 * Opens a form in the form editor and returns the editor window. CreateForm builds resource and
 * help paths under the application base directory and passes the form data, field sets and views
 * to FormEditorInterface_editEx. That method puts the field sets and views into case-insensitive
 * dictionaries, creates an EditorControl, loads the form into it and calls
 * EditorControl_startEditor. EditorControl_startEditor reaches the control's private members
 * through EditorControlInternals, creates the MainEditorForm, stores it back in the control and
 * connects its events to the control's private handlers. The editor field is shared state: editEx
 * must set it before startEditor and CreateForm read it. Any failure is logged through the
 * callback, the callback is closed and null is returned.
 */
using System;
using System.Windows.Forms;
using Common.Logging;
using Common.Logging.Simple;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Collections.Generic;
using FormEditorControl;
using FormEditorGUI;
using System.Diagnostics.CodeAnalysis;
using FormObjectClass;
using Convert = System.Convert;

namespace FormEditor
{
    public class EditorFormFactory
    {
        /// <summary>
        /// Replaced by FormEditorInterface_editEx on each call, so it always refers to the control
        /// of the most recent CreateForm call.
        /// </summary>
        private EditorControl editor;

        /// <summary>
        /// Create a Form Editor.
        /// </summary>
        /// <param name="comInterface">Callback object. Passed when created.</param>
        /// <param name="formInfo">Form information returned from Open</param>
        /// <param name="language">CorrespondenceLanguage of the user that is editing a form.</param>
        /// <param name="readOnly">True if the form was opened read only. False if the form is editable.</param>
        /// <param name="isQForm">Whether the form is a QForm</param>
        /// <param name="fieldSets">FieldSet array</param>
        /// <param name="views">View array</param>
        /// <returns>The Form Editor GUI. Null if form could not be opened.</returns>
        public MainEditorForm CreateForm(ControlCallBackClass comInterface, FormInfo formInfo, string language, bool readOnly, bool isQForm, FieldSet[] fieldSets, View[] views)
        {
            // With a base directory of C:\App\ this gives C:\App\Resources, which editEx later
            // extends to C:\App\Resources/formeditor/.
            var resourcesDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
            var helpPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help");
            // A QForm is passed on as the type "smart" and any other form as the empty string;
            // both loadForm and MainEditorForm receive this value as theType.
            var formType = isQForm ? "smart" : "";

            // True only after both loading and starting succeeded, so the editor field has been
            // set and its myFormEditor field filled.
            if (FormEditorInterface_editEx(
                formInfo.Id,
                comInterface,
                formInfo.Xml,
                formInfo.Name,
                formInfo.Revision,
                language,
                resourcesDirectory,
                readOnly,
                formType,
                helpPath,
                fieldSets,
                views))
            {
                // Get myFormEditor
                FieldInfo field = editor.GetType().GetField("myFormEditor", BindingFlags.NonPublic | BindingFlags.Instance);
                // Reads the window that EditorControl_startEditor stored in the control's private
                // myFormEditor field through the EditorControlInternals setter.
                var mainEditor = (MainEditorForm)field.GetValue(editor);
                return mainEditor;
            }
            // On this path the callback has already been closed inside editEx.
            return null;
        }

        /// <summary>
        /// Runs the whole load-and-start sequence inside one try block, so any exception becomes a
        /// false return after logging and closing the connector.
        /// </summary>
        private bool FormEditorInterface_editEx(
            uint id,
            ControlCallBackClass connector,
            byte[] formXml,
            string objectName,
            string revisionNr,
            string language,
            string resourcesDirectory,
            bool readOnly,
            string theType,
            string helpPath,
            FieldSet[] fieldsetArray,
            View[] viewArray) {
            try {
                // The log call is skipped for a null connector; the exception thrown just below
                // then goes to the catch, where Log on null throws again and is swallowed, so the
                // result is false.
                if (connector != null) {
                    connector.Log("FormEditor: Edit called for object '" + ( objectName == null ? string.Empty : objectName ) + "'");
                }

                byte[] pbytearray = formXml;

                if (connector == null) {
                    throw new Exception("Callback object is null");
                }

                // The textblocks XML is fetched once from the callback and passed to loadForm
                // unchanged as plistarray.
                byte[] plistarray = connector.getTextblocksXML();

                // Authorization counts as enabled only when more than one field set is given; zero
                // or one set gives false, and that flag is passed to every addField call.
                bool isAuthorizationEnabled = fieldsetArray != null && fieldsetArray.Length > 1;

                var counts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                foreach (FieldSet fsi in fieldsetArray) {
                    foreach (var f in fsi.Fields) {
                        if (counts.ContainsKey(f.Name)) {
                            counts[f.Name] += 1;
                        }
                        else {
                            counts.Add(f.Name, 1);
                        }
                    }
                }

                // Keyed by AsKey and ignoring case, so the first field set with a given key wins
                // and every later one is dropped along with its fields.
                var myFieldSets = new Dictionary<string, FormObjectClass.FieldSet>(StringComparer.OrdinalIgnoreCase);

                foreach (var fsi in fieldsetArray) {
                    var fs = new FormObjectClass.FieldSet(fsi.Id, fsi.Name, fsi.Description, fsi.Project);

                    if (!myFieldSets.ContainsKey(fs.AsKey)) {
                        foreach (var f in fsi.Fields) {
                            // Duplicate field names inside one set are skipped, so a set with
                            // fields A, B, A keeps only the first A and B.
                            if (fs.hasField(f.Name)) {
                                if (connector != null) {
                                    connector.Log("FormEditor: Ignoring duplicate field '" + f.Name + "'.");
                                }
                                continue;
                            }
                            fs.addField(f.Id, f.Name, f.Description, isAuthorizationEnabled);
                        }
                        myFieldSets.Add(fs.AsKey, fs);
                    }
                    else {
                        // Both branches only log: whether the ids match or differ, the second
                        // field set is not added.
                        if (myFieldSets[fs.AsKey].Id == fs.Id) {
                            if (connector != null) {
                                connector.Log("FormEditor: Ignoring duplicate FieldSet with id '" + fs.Id + "' and name '" + fs.AsKey + "'.");
                            }
                        }
                        else {
                            if (connector != null) {
                                connector.Log("FormEditor: Ignoring duplicate View with name '" + fs.AsKey + "'. Views have different ids: '" + fs.Id + "' and '" + myFieldSets[fs.AsKey].Id + "'.");
                                connector.Log("FormEditor: Textblocks of duplicate View with name '" + fs.AsKey + "' and id '" + fs.Id + "' will not be loaded.");
                            }
                        }
                    }
                }

                // Views use the same first-wins rule as field sets, also ignoring case.
                var myViews = new Dictionary<string, FormObjectClass.View>(StringComparer.OrdinalIgnoreCase);
                foreach (var vi in viewArray) {
                    string vname = vi.Name;

                    // A path is joined to the name with a backslash, so Path "Letters" and Name
                    // "Intro" give "Letters\Intro"; a null or empty path keeps the bare name.
                    if (!string.IsNullOrEmpty(vi.Path)) {
                        vname = vi.Path + "\\" + vi.Name;
                    }

                    var v = new FormObjectClass.View(vi.Id, vname, vi.Description, vi.Project);
                    if (!myViews.ContainsKey(v.AsKey)) {

                        // A view with no textblock array is still added, with no textblocks.
                        var tbArray = vi.TextBlocks;
                        if (tbArray != null) {
                            foreach (var tb in tbArray) {
                                v.addTextblock(
                                    new Textblock(
                                        tb.Id,
                                        tb.Name,
                                        tb.Description,
                                        tb.Project));
                            }
                        }
                        myViews.Add(v.AsKey, v);
                    }
                    else {
                        // As with field sets, a later view with the same key is dropped whether or
                        // not its id matches; only the log text differs.
                        if (myViews[v.AsKey].Id == v.Id) {
                            if (connector != null) {
                                connector.Log("FormEditor: Ignoring duplicate View with id '" + v.Id + "' and name '" + v.AsKey + "'.");
                            }
                        }
                        else {
                            if (connector != null) {
                                connector.Log("FormEditor: Ignoring duplicate View with name '" + v.AsKey + "'. Views have different ids: '" + v.Id + "' and '" + myViews[v.AsKey].Id + "'.");
                                connector.Log("FormEditor: Textblocks of duplicate View with name '" + v.AsKey + "' and id '" + v.Id + "' will not be loaded.");
                            }
                        }
                    }
                }

                string logdir = string.Empty;
                try {
                    // The help path is what reaches startEditor as logdir and then MainEditorForm
                    // as its help path.
                    logdir = helpPath;
                }
                catch {
                }
                // The connector cannot be null here because a null connector already threw above;
                // an empty path is logged and passed on as the empty string.
                if (string.IsNullOrEmpty(logdir)) {
                    connector.Log("FormEditor: Could not retrieve log path");
                    logdir = string.Empty;
                }

                ControlCallBackClass localConnector = connector;
                editor = new EditorControl(localConnector);

                // An empty or missing form XML is loaded as a new form with a null byte array;
                // either load failure throws into the catch.
                if (pbytearray != null && pbytearray.Length > 0) {
                    // If there is a file then read it in
                    if (!editor.loadForm(id, objectName, revisionNr, string.Empty, pbytearray, myFieldSets, myViews, language, theType, plistarray)) {
                        throw new Exception("Could not edit existing form.");
                    }
                }
                else {
                    // Else leave the byte array null
                    if (!editor.loadForm(id, objectName, revisionNr, string.Empty, null, myFieldSets, myViews, language, theType, plistarray)) {
                        throw new Exception("Could not edit new form.");
                    }
                }

                // Start Form Editor
                if (!resourcesDirectory.EndsWith("/") && !resourcesDirectory.EndsWith("\\")) {
                    // A trailing separator is added only when neither slash is present:
                    // C:\App\Resources becomes C:\App\Resources/formeditor/, while
                    // C:\App\Resources\ becomes C:\App\Resources\formeditor/.
                    resourcesDirectory = resourcesDirectory + "/";
                }

                resourcesDirectory = resourcesDirectory + "formeditor/";
                // This must run after loadForm, because startEditor fails when the control has no
                // form object.
                if (!this.EditorControl_startEditor(id, resourcesDirectory, language, readOnly, logdir, theType, new Rectangle[0])) {
                    throw new Exception("Could not start Form Editor.");
                }

                return true;
            }
            catch (Exception e) {
                // Logging and closing are both attempted, and an exception from either is
                // swallowed so the method still returns false.
                try {
                    connector.Log("FormEditor: " + e.Message);
                    connector.Close();
                }
                catch (Exception ) {
                    // We are just trying to log, so it doesn't matter
                    // that this catch block exists
                }
                return false;
            }
        }

        /// <summary>
        /// Returns false when the control has no form object; otherwise creates the editor window
        /// from the control's form object and textblock collection, stores it in the control, and
        /// subscribes six events to forwarders that call the control's private handlers.
        /// </summary>
        public bool EditorControl_startEditor(uint pFormId, string pResourcesFolder, string pLanguage, bool readOnly, string helppath, string theType, Rectangle[] editorRects) {

            // A new wrapper is created on each call and its delegates are bound to the current
            // editor; the event subscriptions keep it reachable for as long as the window lives.
            var p = new EditorControlInternals(editor);

            if (p.myFormObject == null) {
                return false;
            }
                
            // The setter writes through reflection into the control's private field, and each
            // later p.myFormEditor access reads that field back.
            p.myFormEditor = new MainEditorForm(p.myFormObject, pResourcesFolder, pLanguage, readOnly, helppath, theType, p.myTBCollection, editorRects);
            p.myFormEditor.FormClosed += p.onFormClosedEvent;
            p.myFormEditor.FormErrorEvent += p.onFormErrorEvent;
            p.myFormEditor.FormSaveEvent += p.onFormSaveEvent;
            p.myFormEditor.GetTextblockCollectionEvent += p.onGetTextblocksCollection;
            p.myFormEditor.FormLogEvent += p.onFormLogEvent;
            p.myFormEditor.GetTextblockContentsEvent += p.onGetTextblockContents;
            return true;
        }

        // Work around EditorControl not exposing useful internals
        // Uses reflection and delegates
        private class EditorControlInternals
        {
            /// <summary>
            /// Every delegate and field access in this wrapper goes to this one control instance.
            /// </summary>
            private readonly EditorControl _editorControl;
            /// <summary>
            /// These delegate types must match the signatures of the control's private handler
            /// methods, because Delegate.CreateDelegate throws when the signatures do not match.
            /// </summary>
            private delegate void OnFormClosedEvent(object sender, FormClosedEventArgs e);
            private delegate void OnFormErrorEvent(object sender, int errorcode, string errormessage);
            private delegate void OnFormSaveEvent(object sender, byte[] pbytearray, string usedfieldslist, string usedviewslist, string usedtextblockslist, string usedformslist, string errormessage);
            private delegate TreeNodeCollection OnGetTextblocksCollection(string language);
            private delegate void OnFormLogEvent(object sender, string message);
            private delegate void OnGetTextblockContents(string language, string presourcesfolder, uint textblock, ref string htmlfile, string htmldir);
            private readonly OnFormClosedEvent _onFormClosedEvent;
            private readonly OnFormErrorEvent _onFormErrorEvent;
            private readonly OnFormSaveEvent _onFormSaveEvent;
            private readonly OnGetTextblocksCollection _onGetTextblocksCollection;
            private readonly OnFormLogEvent _onFormLogEvent;
            private readonly OnGetTextblockContents _onGetTextblockContents;

            /// <summary>
            /// All six handlers are bound once here, so a missing or renamed handler makes the
            /// constructor throw before any window is created.
            /// </summary>
            public EditorControlInternals(EditorControl editorControl) {
                _editorControl = editorControl;
                _onFormClosedEvent = CreateDelegate<OnFormClosedEvent>(_editorControl, "onFormClosedEvent");
                _onFormErrorEvent = CreateDelegate<OnFormErrorEvent>(_editorControl, "onFormErrorEvent");
                _onFormSaveEvent = CreateDelegate<OnFormSaveEvent>(_editorControl, "onFormSaveEvent");
                _onGetTextblocksCollection = CreateDelegate<OnGetTextblocksCollection>(_editorControl, "onGetTextblocksCollection");
                _onFormLogEvent = CreateDelegate<OnFormLogEvent>(_editorControl, "onFormLogEvent");
                _onGetTextblockContents = CreateDelegate<OnGetTextblockContents>(_editorControl, "onGetTextblockContents");
            }

            /// <summary>
            /// Looks up a non-public instance method by name on the runtime type and binds it to
            /// that instance.
            /// </summary>
            private T CreateDelegate<T>(object value, string methodName) where T : class {
                return Delegate.CreateDelegate(typeof(T), value, value.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)) as T;
            }

            /// <summary>
            /// Reads a non-public instance field by name on each call; nothing is cached, so values
            /// always reflect the control's current state.
            /// </summary>
            private T FieldGet<T>(string name) {
                return (T)_editorControl.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_editorControl);
            }

            /// <summary>
            /// Writes the field on the control directly, so the control's own code sees the new
            /// value.
            /// </summary>
            private void FieldSet(string name, object value) {
                _editorControl.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_editorControl, value);
            }

            public FormObject myFormObject {
                get {  return FieldGet<FormObject>("myFormObject"); }
            }

            public MainEditorForm myFormEditor {
                get {  return FieldGet<MainEditorForm>("myFormEditor"); }
                set { FieldSet("myFormEditor", value); }
            }

            /// <summary>
            /// The same collection is handed to the MainEditorForm constructor.
            /// </summary>
            public TreeNodeCollection myTBCollection {
                get {  return FieldGet<TreeNodeCollection>("myTBCollection"); }
            }
            
            /// <summary>
            /// Each forwarder passes its arguments unchanged to the bound private handler of the
            /// control.
            /// </summary>
            public void onFormClosedEvent(object sender, FormClosedEventArgs e) {
                _onFormClosedEvent(sender, e);
            }

            public void onFormErrorEvent(object sender, int errorcode, string errormessage) {
                _onFormErrorEvent(sender, errorcode, errormessage);
            }

            public void onFormSaveEvent(
                object sender,
                byte[] pbytearray,
                string usedfieldslist,
                string usedviewslist,
                string usedtextblockslist,
                string usedformslist,
                string errormessage) {

                _onFormSaveEvent(sender, pbytearray, usedfieldslist, usedviewslist, usedtextblockslist, usedformslist, errormessage);
            }

            public TreeNodeCollection onGetTextblocksCollection(string language) {
                return _onGetTextblocksCollection(language);
            }

            public void onFormLogEvent(object sender, string message) {
                _onFormLogEvent(sender, message);
            }

            /// <summary>
            /// The ref parameter is passed through, so a value the control's handler assigns to
            /// htmlfile reaches the editor that raised the event.
            /// </summary>
            public void onGetTextblockContents(
                string language,
                string presourcesfolder,
                uint textblock,
                ref string htmlfile,
                string htmldir) {
                _onGetTextblockContents(language, presourcesfolder, textblock, ref htmlfile, htmldir);
            }
        }
    }
}
