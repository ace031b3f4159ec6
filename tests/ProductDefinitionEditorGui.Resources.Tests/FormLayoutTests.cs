/*
 * Builds one main editor window in a plugin context and checks the layout of that window and of
 * each dialogue built against it. The window edits a definition holding one section, and each of
 * its four host lists is a single folder. The constructor shows the window and selects the section
 * node through the private treeView1 field before any test runs. AssertLaidOut shows a form,
 * requires a title, walks its controls with Check and disposes the form even when an assertion
 * fails. Dispose force-closes the main window; xUnit makes a new class instance for each test, so
 * each test gets its own window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ProductDefinitionEditorGui.Dialogues;
using ProductDefinitionObjectClass;
using ProductDefinitionObjectConverter;
using Xunit;

namespace ProductDefinitionEditorGui.Resources.Tests
{
    /// <summary>Each window is built by its own constructor from its .resx and shown laid out.</summary>
    public class FormLayoutTests : IDisposable
    {
        /// <summary>
        /// Not readonly: DataInputDetailsDialogue passes it by ref, and C# allows that for a
        /// readonly field only inside a constructor.
        /// </summary>
        private XMLConverter converter = new XMLConverter("en", null, null);
        private readonly MainProductDefinitionEditorForm main;

        public FormLayoutTests()
        {
            var root = new ElementProductDefinition(1, "pd");
            root.appendChild(new ElementSection("A"));
            main = new MainProductDefinitionEditorForm(MainProductDefinitionEditorForm.CallingContext.Plugin, null,
                new ProductDefinitionObject(1, "pd", "", "1") { prodDefObject = root }, "", "en", false, "",
                Folder(SelectionObject.SelectionTypes.SECTIONTB_FOLDER), Folder(SelectionObject.SelectionTypes.QFORM_FOLDER),
                Folder(SelectionObject.SelectionTypes.VIEW_FOLDER), Folder(SelectionObject.SelectionTypes.FIELD_FOLDER), "1", converter, null, true, false, null);
            main.Show();
            TreeView tree = (TreeView)typeof(MainProductDefinitionEditorForm).GetField("treeView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            // Nodes[0] is the definition's root node, and its first child is section A, so the
            // window has a selected element when the dialogues are built.
            tree.SelectedNode = tree.Nodes[0].Nodes[0];
        }

        /// <summary>A host's selection list: one top folder.</summary>
        private static TreeNodeCollection Folder(SelectionObject.SelectionTypes type)
        {
            var top = new TreeNode();
            // The folder's SelectionObject carries the list's selection type, so each host list is
            // typed by its single folder.
            top.Nodes.Add(new TreeNode("folder") { Tag = new SelectionObject(type, "g", "f", "folder", "/") });
            // Only the collection is returned; its unparented owner node belongs to no TreeView.
            return top.Nodes;
        }

        public void Dispose()
        {
            main.ForceClose();
            main.Dispose();
        }

        /// <summary>Every shown control has a size, lies inside its parent, and no two undocked siblings share a place.</summary>
        private static void AssertLaidOut(Form form)
        {
            // Showing is needed because a WinForms control reports Visible as false while its form
            // is hidden, and Check skips controls that are not visible.
            form.Show();
            try
            {
                Assert.False(string.IsNullOrEmpty(form.Text));
                Check(form);
            }
            finally { form.Dispose(); }
        }

        private static void Check(Control parent)
        {
            // Hidden and unnamed controls are skipped, so they are checked neither for size nor
            // for overlap.
            Control[] shown = parent.Controls.Cast<Control>().Where(c => c.Visible && c.Name != "").ToArray();
            foreach (Control c in shown)
            {
                string name = parent.Name + "/" + c.Name;
                Assert.True(c.Width > 0 && c.Height > 0, name + " has no size");
                // Small tolerances are allowed: Left may be -1, and Right or Bottom may reach 2
                // pixels past the client area. For example, with a client width of 300, a control
                // ending at 302 passes and one ending at 303 fails.
                Assert.True(c.Left >= -1 && c.Top >= 0 && c.Right <= parent.ClientSize.Width + 2 && c.Bottom <= parent.ClientSize.Height + 2, name + " lies outside its parent: " + c.Bounds);
                if (c is ButtonBase || c is GroupBox || c is TabPage)
                    Assert.False(string.IsNullOrEmpty(c.Text), name + " has no text");
                // Only pairs where both controls are undocked are compared, and tab pages are
                // skipped because the pages of one TabControl share one area. Each pair is tested
                // twice, once from each side.
                foreach (Control o in shown.Where(o => o != c && o.Dock == DockStyle.None && c.Dock == DockStyle.None && !(c is TabPage)))
                    Assert.False(o.Bounds.IntersectsWith(c.Bounds), name + " overlaps " + o.Name);
                // Recursion names each control only by its direct parent, so a failure message
                // shows two levels of the path.
                Check(c);
            }
        }

        [Fact]
        public void MainWindow()
        {
            Check(main);
            // The toolbar's images come from Properties/Resources.resx.
            var moveUp = (ToolStripItem)typeof(MainProductDefinitionEditorForm).GetField("toolStripMenuItemMoveUp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
            // A loaded toolbar image 16 pixels wide shows that the resource was found.
            Assert.Equal(16, moveUp.Image.Width);
        }

        [Fact]
        public void SectionDialogue() { AssertLaidOut(new DialogueSection(false, main, false)); }

        [Fact]
        public void GroupDialogue() { AssertLaidOut(new DialogueGroup(false, ElementGroup.GroupType.SECTIONS, main)); }

        [Fact]
        public void TextBlockReferenceDialogue() { AssertLaidOut(new DialogueTextBlockReference(false, false, main, false, true)); }

        [Fact]
        public void ViewDialogue() { AssertLaidOut(new DialogueView(false, main, false, 1)); }

        [Fact]
        public void ConditionDialogue() { AssertLaidOut(new DialogueIncludeCondition()); }

        [Fact]
        public void SelectionDialogue() { AssertLaidOut(new MakeSelection(SelectionObject.SelectionTypes.QFORM, null, main)); }

        [Fact]
        public void TextBlockListDialogue() { AssertLaidOut(new EditTB(main)); }

        [Fact]
        public void DataInputDetailsDialogue()
        {
            var node = new TreeNode("Clients") { Tag = new ElementRepeatingGrp("Clients", "/Clients", "c1", ElementRepeatingGrp.ditype.RECORD) };
            // The dialogue takes the converter by ref, which is why the field is not readonly.
            AssertLaidOut(new DialogueDetailsDI(node, ref converter));
        }
    }
}
