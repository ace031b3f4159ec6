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
        private readonly XMLConverter converter = new XMLConverter("en", null, null);
        private MainProductDefinitionEditorForm form;

        private static byte[] Bytes(string xml) { return Encoding.UTF8.GetBytes(xml); }

        private MainProductDefinitionEditorForm Open(ElementProductDefinition root, bool newProject = false, bool hasDBB = false, TreeNodeCollection tbs = null)
        {
            var pdo = new ProductDefinitionObject(1, "pd", "", "1") { prodDefObject = root };
            var empty = new TreeNode().Nodes;
            form = new MainProductDefinitionEditorForm(MainProductDefinitionEditorForm.CallingContext.Plugin, null, pdo, "", "en", false, "",
                tbs ?? empty, new TreeNode().Nodes, new TreeNode().Nodes, new TreeNode().Nodes, "", converter, null, newProject, hasDBB, null);
            form.Show();
            return form;
        }

        private TreeView Tree { get { return form.mySelectedTreeNode.TreeView; } }

        private TreeNode Node(string text)
        {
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
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToArray())
                    {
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
            ElementProductDefinition root = Root(Section("A", new ElementTBReference("t1"), Section("A1")), Section("B"));
            Open(root);
            ElementBase a = root.Children[0];

            Select("A1");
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
            Call("toolStripMenuItemMoveLeft_Click", null, EventArgs.Empty);
            Assert.Equal("A,A1,B", Names(root));

            // A subtree five sections deep cannot move under a level-1 section.
            form.ForceClose();
            root = Root(Section("S1"), Section("X", Section("X1", Section("X2", Section("X3", Section("X4"))))));
            Open(root);
            Select("X");
            Assert.False(((ToolStripButton)Field("toolStripMenuItemMoveRight")).Enabled);
            Call("DoMoveRight");
            Assert.Equal("S1,X", Names(root));
        }
    }
}
