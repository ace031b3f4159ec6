/*
 * Runs the form editor's jobs end to end over a fresh copy of the sample data folder. Each test
 * gets its own temporary folder, which the constructor fills and Dispose deletes. Editors start
 * through EditorControl with loadForm and then startEditor, and both calls must succeed. Private
 * members such as the tree view, the main editor form, its save menu item and its textblock event
 * are reached by reflection through Field. Results are checked in the files the host writes into
 * the data folder and in the callback it raises.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FormEditorControl;
using FormEditorGUI;
using FormEditorHost;
using Xunit;

namespace FormEditorHost.Tests
{
    /// <summary>
    /// The form editor's jobs as its hosts drive them: EditorFormFactory (MainPage's way) and
    /// EditorControl (a host program's way), over a copy of the stand-in host's sample data.
    /// </summary>
    public class FormEditorJobsTests : IDisposable
    {
        /// <summary>
        /// The GUID in the folder name keeps test instances from sharing or deleting each other's
        /// data.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "FormEditorHostTests-" + Guid.NewGuid().ToString("N"));
        private readonly DataFolderHost _host;
        private readonly HostData _hostData;

        public FormEditorJobsTests()
        {
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Substring(sample.Length + 1) drops the sample folder and its separator, so
                // sample\sub\a.xml is copied to <temp folder>\sub\a.xml.
                string target = Path.Combine(_data, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            _host = new DataFolderHost(_data);
            _hostData = HostData.Read(_data);
        }

        public void Dispose()
        {
            // The recursive delete also removes what a test wrote, such as form.xml,
            // used-lists.txt and preview-out.
            Directory.Delete(_data, true);
        }

        /// <summary>
        /// Reads a non-public instance field by name. An unknown name makes GetField return null,
        /// and the call then fails with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private EditorControl StartEditorControl(params Rectangle[] rects)
        {
            var editor = new EditorControl(_host);
            Assert.True(editor.loadForm(_hostData.Id, _hostData.Name, _hostData.Revision, "", _host.ReadForm(),
                Program.ToFieldSets(_hostData.FieldSets), Program.ToViews(_hostData.Views), "en", "", _host.getTextblocksXML()));
            // The optional rectangles go to startEditor, and
            // CloseEditorClosesWithoutPromptAndTellsTheHost reads one back with GetWindowRect.
            Assert.True(editor.startEditor(_hostData.Id, "", "en", false, "", "", rects));
            return editor;
        }

        /// <summary>Application.xaml starts at "MainPage.xaml": the built resources hold the page at their root.</summary>
        [Fact]
        public void StartPageIsAtTheResourcesRoot()
        {
            Assembly app = typeof(FormEditor.EditorFormFactory).Assembly;
            var keys = new System.Collections.Generic.List<string>();
            // Collects every key in the assembly's compiled WPF resources so the start page can be
            // looked up among them.
            using (var reader = new System.Resources.ResourceReader(app.GetManifestResourceStream("FormEditor.g.resources")))
            {
                var entries = reader.GetEnumerator();
                while (entries.MoveNext()) keys.Add((string)entries.Key);
            }
            Assert.Contains("mainpage.baml", keys);
        }

        [Fact]
        public void FactoryOpensTheSampleFormsTree()
        {
            using (Form form = Program.CreateForm(_host, _hostData))
            {
                Assert.NotNull(form);
                TreeView tree = Field<TreeView>(form, "treeView");
                Assert.Equal("Form Customer survey", tree.Nodes[0].Text);
                // The text, the eight questions and the group.
                Assert.Equal(10, tree.Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void SaveHandsTheXmlAndUsedListsToTheHost()
        {
            EditorControl editor = StartEditorControl();
            // Deleting form.xml first ensures the check below reads a file written by this save.
            File.Delete(Path.Combine(_data, "form.xml"));
            MainEditorForm form = Field<MainEditorForm>(editor, "myFormEditor");
            // The form is marked dirty so the assertion after the click shows that saving clears
            // the flag.
            form.Dirty = true;
            Field<ToolStripMenuItem>(form, "saveMenuItem").PerformClick();

            Assert.False(form.Dirty);
            Assert.Contains("Customer survey", File.ReadAllText(Path.Combine(_data, "form.xml")));
            string lists = File.ReadAllText(Path.Combine(_data, "used-lists.txt"));
            Assert.Contains("fields=101;", lists);
            Assert.Contains("textblocks=502", lists);
            editor.closeEditor();
        }

        [Fact]
        public void TextblockPreviewIsUnpackedFromTheHostsZip()
        {
            EditorControl editor = StartEditorControl();
            MainEditorForm form = Field<MainEditorForm>(editor, "myFormEditor");
            var handler = Field<MainEditorForm.GetTextblockContentsHandler>(form, "GetTextblockContentsEvent");
            string htmlDir = Path.Combine(_data, "preview-out");
            string htmlFile = Path.Combine(_data, "unused.html");

            // htmlFile is passed by ref and must come back pointing at preview.html inside htmlDir
            // instead of unused.html.
            handler("en", "", 502, ref htmlFile, htmlDir);

            Assert.Equal(Path.Combine(htmlDir, "preview.html"), htmlFile);
            Assert.Contains("Terms and conditions", File.ReadAllText(htmlFile));
            editor.closeEditor();
        }

        [Fact]
        public void CloseEditorClosesWithoutPromptAndTellsTheHost()
        {
            bool closed = false;
            _host.Closed = () => closed = true;
            var rect = new Rectangle(40, 30, 700, 500);
            EditorControl editor = StartEditorControl(rect);
            MainEditorForm form = Field<MainEditorForm>(editor, "myFormEditor");
            Assert.Equal(rect, editor.GetWindowRect());
            // Dirty is set so the test shows that closeEditor returns true and reports to the host
            // without a prompt, even with unsaved changes.
            form.Dirty = true;

            Assert.True(editor.closeEditor());
            Assert.True(closed);
        }

        [Fact]
        public void SetNotDirtyBeforeStartEditorIsHarmless()
        {
            // Passes as long as setNotDirty throws nothing when no editor has been started.
            new EditorControl(_host).setNotDirty();
        }
    }
}
