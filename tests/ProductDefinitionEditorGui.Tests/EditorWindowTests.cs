/*
 * Drives the main editor window through reflection, checking each editing command against both the
 * tree view and the element model. Open builds and shows a window over a given root, with empty
 * host lists unless text blocks are passed. Helpers read private fields, invoke private methods
 * and find tree nodes by text. Names and Texts join model children and node texts into comma
 * lists, so one string comparison checks order in either view. Answering closes the modal boxes
 * that a command opens by using a timer. Dispose force-closes only the window that Open built
 * last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ProductDefinitionEditorGui;
using ProductDefinitionObjectClass;
using ProductDefinitionObjectConverter;
using Xunit;

namespace ProductDefinitionEditorGui.Tests
{
    public class EditorWindowTests : IDisposable
    {
        /// <summary>
        /// The window receives this converter, and the save tests also use it to read the saved
        /// bytes back.
        /// </summary>
        private readonly XMLConverter converter = new XMLConverter("en", null, null);
        /// <summary>
        /// Open replaces this on each call; Dispose skips it when a test has set it to null after
        /// closing the window itself.
        /// </summary>
        private MainProductDefinitionEditorForm form;

        private static byte[] Bytes(string xml) { return Encoding.UTF8.GetBytes(xml); }

        private MainProductDefinitionEditorForm Open(ElementProductDefinition root, bool newProject = false, bool hasDBB = false, TreeNodeCollection tbs = null, byte[] dataInput = null)
        {
            var pdo = new ProductDefinitionObject(1, "pd", "", "1") { prodDefObject = root };
            // Each host list is the node collection of a fresh, unparented TreeNode, so the lists
            // share no nodes.
            var empty = new TreeNode().Nodes;
            form = new MainProductDefinitionEditorForm(MainProductDefinitionEditorForm.CallingContext.Plugin, null, pdo, "", "en", false, "",
                tbs ?? empty, new TreeNode().Nodes, new TreeNode().Nodes, new TreeNode().Nodes, "", converter, null, newProject, hasDBB, dataInput);
            form.Show();
            return form;
        }

        private TreeView Tree { get { return (TreeView)Field("treeView1"); } }

        private TreeNode Node(string text)
        {
            // The search goes depth-first with parents before children, and First throws when no
            // node has this text, so a misspelt name fails the test.
            return All(Tree.Nodes).First(n => n.Text == text);
        }

        private static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes)) yield return c;
            }
        }

        private void Select(string text) { Tree.SelectedNode = Node(text); }

        private object Call(string method, params object[] args)
        {
            // Public and private instance methods are both found. GetMethod throws
            // AmbiguousMatchException if the name is overloaded, and Invoke wraps any exception
            // from the method in a TargetInvocationException.
            MethodInfo m = typeof(MainProductDefinitionEditorForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(form, args);
        }

        private object Field(string name)
        {
            return typeof(MainProductDefinitionEditorForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static string Names(ElementBase parent)
        {
            return string.Join(",", parent.Children.Select(c => c.Name));
        }

        private static string Texts(TreeNode parent)
        {
            return string.Join(",", parent.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        /// <summary>Runs the action and answers every message box it opens; returns their texts.</summary>
        private List<string> Answering(DialogResult answer, Action action)
        {
            var texts = new List<string>();
            // A WinForms timer ticks on the UI thread, including inside the message loop of a
            // modal box, so it can answer boxes that action opens synchronously. It ticks until it
            // is disposed after action returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The modal forms are copied to an array first, because setting DialogResult
                    // on a modal form closes it, and that changes Application.OpenForms while it
                    // is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToArray())
                    {
                        // Each box is recorded by the texts of its top-level controls joined with
                        // spaces; callers count these entries to see how many boxes appeared.
                        texts.Add(string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.ForceClose();
                form.Dispose();
            }
        }

        private static ElementSection Section(string title, params ElementBase[] children)
        {
            var s = new ElementSection(title);
            foreach (ElementBase c in children) s.appendChild(c);
            return s;
        }

        private static ElementProductDefinition Root(params ElementBase[] children)
        {
            var root = new ElementProductDefinition(1, "pd");
            foreach (ElementBase c in children) root.appendChild(c);
            return root;
        }

        [Fact]
        public void Moves_KeepTreeAndModelInStep_AndStopBeyondLevelFive()
        {
            // Section A holds t1 and then A1, followed by section B, so A1 starts as A's second
            // child.
            ElementProductDefinition root = Root(Section("A", new ElementTBReference("t1"), Section("A1")), Section("B"));
            Open(root);
            ElementBase a = root.Children[0];

            Select("A1");
            // Moving A1 up swaps it with t1 inside A, in both the tree and the model.
            Call("DoMoveUp");
            Assert.Equal("A1,t1", Texts(Node("A")));
            Assert.Equal("A1,t1", Names(a));
            // Up from the first place leaves the parent, before it.
            Call("DoMoveUp");
            Assert.Equal("A1,A,B", Texts(Tree.Nodes[0]));
            Assert.Equal("A1,A,B", Names(root));
            // Down swaps with the next sibling.
            Call("DoMoveDown");
            Assert.Equal("A,A1,B", Names(root));
            // Right nests under the section above, as its last child; left lifts it out after its parent.
            Call("DoMoveRight");
            Assert.Equal("t1,A1", Texts(Node("A")));
            Assert.Equal("t1,A1", Names(a));
            Select("A1");
            // The Move left click handler is called directly with a null sender.
            Call("toolStripMenuItemMoveLeft_Click", null, EventArgs.Empty);
            Assert.Equal("A,A1,B", Names(root));

            // A subtree five sections deep cannot move under a level-1 section.
            form.ForceClose();
            // X, X1, X2, X3 and X4 nest five sections deep. Nesting X under S1 would put X4 at
            // level six, so the Move right button is disabled, and a direct DoMoveRight call
            // leaves the root unchanged.
            root = Root(Section("S1"), Section("X", Section("X1", Section("X2", Section("X3", Section("X4"))))));
            Open(root);
            Select("X");
            Assert.False(((ToolStripButton)Field("toolStripMenuItemMoveRight")).Enabled);
            Call("DoMoveRight");
            Assert.Equal("S1,X", Names(root));
        }

        /// <summary>
        /// Two status fieldsets, State and ItemState, each with one field named Code.
        /// </summary>
        private const string Fields = "<fields><folder name='Main'><status-fieldset name='State'><object name='Code' id='f1' path='State'/></status-fieldset>"
            + "<status-fieldset name='ItemState'><object name='Code' id='f2' path='ItemState'/></status-fieldset></folder></fields>";

        /// <summary>
        /// Contract, the root structure s1, has a State fieldset and an Items array of Item records
        /// (s2). Item has an ItemState fieldset, so Items.ItemState.Code can be reached only while
        /// repeating over Items, and State.Code can be reached from the root.
        /// </summary>
        private const string DataInput = "<ds:backbone xmlns:ds='urn:RecordInterface' version='1.1'>"
            + "<ds:structure name='Contract' id='s1'><ds:member name='State' type='FIELDSET' fieldset-type='State'/>"
            + "<ds:member name='Items' type='ARRAY'><ds:element type='RECORD' record-id='s2'/></ds:member></ds:structure>"
            + "<ds:structure name='Item' id='s2'><ds:member name='ItemState' type='FIELDSET' fieldset-type='ItemState'/></ds:structure>"
            + "<ds:root-node structure-id='s1'/></ds:backbone>";

        [Fact]
        public void Checks_AnswerFieldsFollowTheRepeatingGroup_TextBlocksTheirDocument_OneDefaultInASingleChoiceGroup()
        {
            // The field list is read first. The data input then returns its member tree and passes
            // the root structure id out through rootId.
            converter.ReadFieldSelection(Bytes(Fields));
            string rootId;
            TreeNodeCollection data = converter.ReadDataInput(Bytes(DataInput), "", "", out rootId);
            var inItems = new ElementSection("InItems") { AnswerField = "Items.ItemState.Code" };
            // This group repeats over structure s2, the Item records, so InItems inside it may use
            // Items.ItemState.Code.
            var items = new ElementRepeatingGrp("Items", "", "s2", ElementRepeatingGrp.ditype.ARRAY_RECORD);
            items.appendChild(inItems);
            // MaxItems is 1, but both references below start as default selections, which sets up
            // the conflict that CheckDefaultSelectTB resolves.
            var choice = new ElementGroup("Choice") { grpType = ElementGroup.GroupType.TEXTBLOCKS, MaxItems = 1 };
            var first = new ElementTBReference("First") { Mandatory = false, DefaultSelect = true };
            var second = new ElementTBReference("Second") { Mandatory = false, DefaultSelect = true };
            choice.appendChild(first);
            choice.appendChild(second);
            var tbs = new TreeNode().Nodes;
            // Two folders, Own and Other, hold one text block each: t1 in Own and t2 in Other.
            tbs.Add(new TreeNode("Own") { Tag = new SelectionObject(SelectionObject.SelectionTypes.SECTIONTB_FOLDER, "", "", "Own", "") });
            tbs[0].Nodes.Add(new TreeNode("Mine") { Tag = new SelectionObject(SelectionObject.SelectionTypes.TEXTBLOCK, "", "t1", "Mine", "Own") });
            tbs.Add(new TreeNode("Other") { Tag = new SelectionObject(SelectionObject.SelectionTypes.SECTIONTB_FOLDER, "", "", "Other", "") });
            tbs[1].Nodes.Add(new TreeNode("Theirs") { Tag = new SelectionObject(SelectionObject.SelectionTypes.TEXTBLOCK, "", "t2", "Theirs", "Other") });
            ElementProductDefinition root = Root(items, new ElementSection("Top"), choice);
            Open(root, newProject: true, hasDBB: true, tbs: tbs);
            // The data input tree is attached after the window is open, and the move and field
            // checks below rely on it.
            form.initializeDataInput("Contract", rootId, ref data);

            // Its answer field exists only inside the repeating group, so the section cannot move out.
            Select("InItems");
            var moveLeft = (ToolStripButton)Field("toolStripMenuItemMoveLeft");
            Assert.False(moveLeft.Enabled);
            // Inside the repeating group the item field resolves. At the root only State.Code
            // does, so the same field is rejected there.
            Assert.True(form.CheckFieldsOnMove(Node("InItems").Parent, inItems.AnswerField));
            Assert.False(form.CheckFieldsOnMove(Tree.Nodes[0], inItems.AnswerField));
            Assert.True(form.CheckFieldsOnMove(Tree.Nodes[0], "State.Code"));
            inItems.AnswerField = "";
            // Selecting another node first makes the return to InItems a real change of selection,
            // so the move buttons are evaluated again with the cleared field.
            Select("Top");
            Select("InItems");
            Assert.True(moveLeft.Enabled);
            // The whole tree: an answer field that the place does not offer is marked.
            ((ElementSection)root.Children[1]).AnswerField = "Items.ItemState.Code";
            // Section Top now uses an item field outside any repeating group, so the full-tree
            // check fails and flags that element.
            Assert.False(form.CheckFields(Tree.Nodes, true));
            Assert.True(root.Children[1].HasAnswerFieldErrors);

            // In a new project a text block only stands where its document is in context.
            var mine = new TreeNode("Mine") { Tag = new ElementTBReference("Mine") { TextblockReferenceId = "t1" } };
            var theirs = new TreeNode("Theirs") { Tag = new ElementTBReference("Theirs") { TextblockReferenceId = "t2" } };
            // t1 passes and t2 fails at the same place; with the fourth argument false, t2 passes
            // too.
            Assert.True(form.CheckTB(mine, true, Tree.Nodes[0], true, false));
            Assert.False(form.CheckTB(theirs, true, Tree.Nodes[0], true, false));
            Assert.True(form.CheckTB(theirs, true, Tree.Nodes[0], false, false));

            // A group that allows one item keeps one default selection: the element just placed.
            form.CheckDefaultSelectTB(second);
            Assert.False(first.DefaultSelect);
            Assert.True(second.DefaultSelect);
        }

        [Fact]
        public void NextError_GoesRoundTheErrors_AndRepairTakesTheSuggestion()
        {
            // ErrorState 4 with a RepairSuggestion marks this reference as broken but repairable;
            // the suggestion is a rich text block.
            var broken = new ElementTBReference("Old") { TextblockReferenceId = "t0", TextblockReferencePath = "P", ErrorState = 4,
                RepairSuggestion = new SelectionObject(SelectionObject.SelectionTypes.TEXTBLOCK_RICH, "g9", "t9", "New", "Q") };
            // UseCondition is set, but no condition is given, which counts as an error with no
            // suggestion.
            var badCondition = new ElementSection("Cond") { UseCondition = true };
            ElementProductDefinition root = Root(Section("A", broken), new ElementSection("Fine"), badCondition);
            Open(root);

            // The errors are visited in tree order, Fine is skipped, and after the last error the
            // search starts again from the first.
            form.LocateNextError();
            Assert.Same(broken, form.mySelectedElement);
            form.LocateNextError();
            Assert.Same(badCondition, form.mySelectedElement);
            form.LocateNextError();
            Assert.Same(broken, form.mySelectedElement);

            string log = "";
            // The repair copies the suggestion's name, id, gid and path, sets Rich from the
            // TEXTBLOCK_RICH type, clears ErrorState, writes to the log and marks the window
            // dirty.
            Assert.True(form.DoRepair(Node("Old"), true, ref log));
            Assert.Equal(new object[] { "New", "t9", "g9", "Q", true, 0 },
                new object[] { broken.TextblockReference, broken.TextblockReferenceId, broken.TextblockReferenceGid, broken.TextblockReferencePath, broken.Rich, broken.ErrorState });
            Assert.NotEmpty(log);
            Assert.True(form.AmDirty);
            // A condition error without suggestions cannot be repaired; next error stays on it.
            Assert.False(form.DoRepair(Node("Cond"), true, ref log));
            // With the reference repaired, Cond is the only error left, so two searches in a row
            // both land on it.
            form.LocateNextError();
            form.LocateNextError();
            Assert.Same(badCondition, form.mySelectedElement);
        }

        [Fact]
        public void Close_WithAnErrorNodeSelectedInTheFocusedTree_RaisesNoError()
        {
            // A reference with ErrorState 4 is the only element, so the selected node is an error
            // node.
            Open(Root(new ElementTBReference("Old") { ErrorState = 4 }));
            Select("Old");
            Tree.Focus();
            Exception thrown = null;
            // Application.ThreadException receives exceptions left unhandled in UI event handlers,
            // so an error raised while the window closes is captured here rather than being lost.
            System.Threading.ThreadExceptionEventHandler handler = (s, e) => thrown = e.Exception;
            Application.ThreadException += handler;
            try { form.ForceClose(); }
            finally { Application.ThreadException -= handler; }
            // The window is already closed, so Dispose must not close it again.
            form = null;
            Assert.Null(thrown);
        }

        [Fact]
        public void Delete_AsksFirst_ThenRemovesNodeAndElement()
        {
            ElementProductDefinition root = Root(new ElementSection("A"), new ElementSection("B"));
            Open(root);
            Select("B");
            // Each call opens exactly one confirmation box. Answering No leaves both sections in
            // place.
            Assert.Single(Answering(DialogResult.No, () => Call("DoDelete")));
            Assert.Equal("A,B", Names(root));
            Assert.Single(Answering(DialogResult.Yes, () => Call("DoDelete")));
            Assert.Equal("A", Names(root));
            Assert.Equal("A", Texts(Tree.Nodes[0]));
            Assert.True(form.AmDirty);
            // The selection moves on, so the next command does not act on the removed element.
            Assert.Same(form.mySelectedTreeNode.Tag, form.mySelectedElement);
            Assert.NotNull(form.mySelectedTreeNode.TreeView);
        }

        [Fact]
        public void MakeSelection_AnswersTheNodeChosenBeforeItClosed()
        {
            Open(Root());
            var forms = new TreeNode().Nodes;
            forms.Add(new TreeNode("A") { Tag = new SelectionObject(SelectionObject.SelectionTypes.QFORM, "", "1", "A", "") });
            forms.Add(new TreeNode("B") { Tag = new SelectionObject(SelectionObject.SelectionTypes.QFORM, "", "2", "B", "") });
            // The handler returns the same two forms for any language.
            form.GetQFormCollectionEvent += language => forms;
            using (var dialog = new Dialogues.MakeSelection(SelectionObject.SelectionTypes.QFORM, null, form))
            using (var timer = new Timer { Interval = 50 })
            {
                var tree = (TreeView)dialog.Controls.Find("treeViewSelect", true)[0];
                // The timer stops on its first tick, selects B (the second node) and presses
                // Select while ShowDialog is running.
                timer.Tick += (s, e) => { timer.Stop(); tree.SelectedNode = tree.Nodes[1]; ((Button)dialog.Controls.Find("ButtonSelect", true)[0]).PerformClick(); };
                timer.Start();
                // ShowDialog blocks until the Select click closes the dialogue with OK.
                Assert.Equal(DialogResult.OK, dialog.ShowDialog(form));
                Assert.Equal("2", dialog.getSelectionId());
            }
        }

        [Fact]
        public void SelectionDialogs_OpenWithNothingToChoose()
        {
            // Open passes empty host lists, so both dialogues get nothing to show.
            Open(Root());
            // The host's lists are empty, as for a project without question forms or text blocks.
            using (var dialog = new Dialogues.MakeSelection(SelectionObject.SelectionTypes.QFORM, null, form))
                Assert.Empty(((TreeView)dialog.Controls.Find("treeViewSelect", true)[0]).Nodes);
            using (var dialog = new Dialogues.EditTB(form))
                Assert.Empty(((TreeView)dialog.Controls.Find("treeViewTB", true)[0]).Nodes);
        }

        [Fact]
        public void Save_RaisesFormSaveEventWithTheDefinitionAndTheUsedLists()
        {
            var section = new ElementSection("Intro") { QForm = "F1", QFormId = "q1" };
            section.appendChild(new ElementTBReference("Greeting") { TextblockReferenceId = "t1" });
            var group = new ElementGroup("G") { grpType = ElementGroup.GroupType.TEXTBLOCKS };
            group.appendChild(new ElementView("Summary") { ViewId = "v1" });
            ElementProductDefinition root = Root(section, group);
            Open(root);
            // The window is marked dirty so that a successful save can be seen to clear the flag.
            form.AmDirty = true;
            byte[] saved = null;
            string[] lists = null;
            // The handler keeps the saved bytes and the question form, text block and view lists;
            // with one use of each, every list is a single id.
            form.FormSaveEvent += (sender, bytes, forms, textBlocks, views, fields, error) => { saved = bytes; lists = new[] { forms, textBlocks, views }; };

            // The two flags passed to DoSave are true and false; the returned true reports
            // success.
            Assert.True((bool)Call("DoSave", true, false));
            Assert.Equal(new[] { "q1", "t1", "v1" }, lists);
            Assert.False(form.AmDirty);
            // Reading the saved bytes back through the converter shows that the definition's
            // structure survived the save.
            ElementProductDefinition back = converter.XMLByteArray2ProductDefinitionObject(saved, "pd", false);
            Assert.Equal("Intro,G", Names(back));
            Assert.Equal("Greeting", Names(back.Children[0]));
        }

        [Fact]
        public void Save_WritesTheDataInputMembersTheDefinitionUses()
        {
            converter.ReadFieldSelection(Bytes(Fields));
            string rootId;
            TreeNodeCollection data = converter.ReadDataInput(Bytes(DataInput), "", "", out rootId);
            var items = new ElementRepeatingGrp("Items", "", "s2", ElementRepeatingGrp.ditype.ARRAY_RECORD);
            items.appendChild(new ElementSection("InItems") { AnswerField = "Items.ItemState.Code" });
            // The data input bytes are passed to the window so that the save can write the members
            // from them.
            Open(Root(items), hasDBB: true, dataInput: Bytes(DataInput));
            form.initializeDataInput("Contract", rootId, ref data);
            string xml = null;
            form.FormSaveEvent += (sender, bytes, forms, textBlocks, views, fields, error) => { xml = Encoding.UTF8.GetString(bytes); };

            Assert.True((bool)Call("DoSave", true, false));
            // Only the members the definition uses are written: the array it repeats over and the answer field's fieldset.
            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            // Contract's State member is not used by the definition, so it is left out.
            Assert.Equal(new[] { "Items", "ItemState" },
                doc.SelectNodes("/ContentWizard/backbone/structure/member/@name").Cast<System.Xml.XmlNode>().Select(n => n.Value));
        }
    }
}
