/*
 * Drives the editor's main window through its Do methods over a small form that is built fresh for
 * each test. It checks both the form's element tree and the TreeView nodes that mirror it. Editor
 * commands open modal dialogs that block the calling test, so a test first arms answer. Its timer
 * finds the next modal form while ShowDialog pumps messages, then fills it in or closes it with a
 * given result. Nodes map back to elements through their Tag, and dialogsSeen lets tests count
 * prompts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FormEditorGUI;
using FormEditorGUI.Dialogs;
using FormObjectClass;
using Xunit;

namespace MainEditorFormTesting
{
    /// <summary>
    /// The form editor's main window over a small form: a text question, a yes/no question, a
    /// group holding a date question, and a text. Modal dialogs are answered from the test's side
    /// by a timer that finds them in Application.OpenForms.
    /// </summary>
    public class MainEditorFormTests : IDisposable
    {
        private readonly FormObject fo;
        private readonly ElementForm form;
        private readonly ElementQuestion name, married, birth;
        private readonly ElementGroup partner;
        private readonly ElementText thanks;
        private readonly Field nameField;
        /// <summary>
        /// Not readonly, because open assigns it.
        /// </summary>
        private MainEditorForm window;
        /// <summary>
        /// One entry per dialog a timer found, as type name and caption; tests count the entries to
        /// prove which commands prompted.
        /// </summary>
        private readonly List<string> dialogsSeen = new List<string>();
        /// <summary>
        /// Every timer that answer armed, kept so Dispose can stop those still ticking because
        /// their dialog never opened.
        /// </summary>
        private readonly List<Timer> timers = new List<Timer>();

        /// <summary>
        /// xUnit builds a new instance per test, so each test starts from the same form: name,
        /// married, partner (holding birth) and thanks, in that order. Name and married are
        /// answered by fields 11 and 12, the ids the save test expects in its field list.
        /// </summary>
        public MainEditorFormTests()
        {
            FieldSet person = new FieldSet(10, "Person", "Person data", "P");
            person.addField(11, "Name", "Name", false);
            person.addField(12, "Married", "Married", false);
            nameField = person.getField("Name");
            fo = new FormObject(1, "Demo", "", "1");
            fo.setFieldSets(new Dictionary<string, FieldSet>(StringComparer.OrdinalIgnoreCase) { { person.AsKey, person } });
            form = new ElementForm(1, new StringWithFields("Customer"));
            fo.formObject = form;
            name = question("Your name", "name", ElementQuestion.QuestionTypes.RmOpen, form);
            name.Answer = nameField;
            married = question("Married?", "married", ElementQuestion.QuestionTypes.YesNoQuestion, form);
            married.Answer = person.getField("Married");
            partner = new ElementGroup(new StringWithFields("Partner"));
            form.appendChild(partner);
            birth = question("Birth date", "birth", ElementQuestion.QuestionTypes.Date, partner);
            thanks = new ElementText(new StringWithFields("Thank you."));
            form.appendChild(thanks);
        }

        public void Dispose()
        {
            // Disposing stops any timer whose dialog never appeared, for example in the read-only
            // test, where later commands open none.
            foreach (Timer timer in timers)
                timer.Dispose();
            // ForceClose skips the save prompt that Close shows for a dirty window; no timer is
            // left to answer such a prompt here.
            if (window != null && !window.IsDisposed)
                window.ForceClose();
        }

        /// <summary>
        /// Appends the new question to parent, so the order of calls sets the order of children.
        /// </summary>
        private static ElementQuestion question(string text, string id, ElementQuestion.QuestionTypes type, ElementBase parent)
        {
            ElementQuestion q = new ElementQuestion(new StringWithFields(text));
            q.QuestionID = id;
            q.QuestionType = type;
            parent.appendChild(q);
            return q;
        }

        private MainEditorForm open(bool readOnly = false)
        {
            window = new MainEditorForm(fo, "", "en", readOnly, "", "", null, new Rectangle[0]);
            window.Show();
            // Lets the freshly shown window handle its pending messages before the test reads the
            // tree.
            Application.DoEvents();
            return window;
        }

        private TreeView Tree
        {
            // Find with true also searches nested controls; indexing [0] throws if no control has
            // that name.
            get { return (TreeView)window.Controls.Find("treeView", true)[0]; }
        }

        private TreeNode nodeOf(ElementBase element)
        {
            TreeNode found = null;
            // Fails the test when the element has no node, instead of handing back null.
            Assert.True(TreeViewHelperMethods.FindTreeNode(element, ref found, Tree, null));
            return found;
        }

        private void select(ElementBase element)
        {
            // Sets the selection that the Do methods act on.
            Tree.SelectedNode = nodeOf(element);
        }

        /// <summary>
        /// Answers the next modal window other than the editor: runs act on it, or, for a message
        /// box, closes it with the given result. Each window met is recorded in dialogsSeen.
        /// </summary>
        private void answer(Action<Form> act, DialogResult result = DialogResult.OK)
        {
            // This is the Windows Forms timer, which ticks on the UI thread's message loop. A
            // modal dialog's loop keeps it ticking while the test's call is blocked in ShowDialog,
            // so answer must be called before the command that opens the dialog.
            Timer timer = new Timer();
            timers.Add(timer);
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                // The last visible modal form other than the editor is the newest dialog. Until
                // one appears, the tick does nothing and the timer tries again 100 ms later.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != window && f.Visible && f.Modal);
                if (dialog == null)
                    return;
                // Stopping here makes each answer call handle exactly one dialog, so a command
                // that opens two dialogs needs two calls.
                timer.Stop();
                dialogsSeen.Add(dialog.GetType().Name + ": " + dialog.Text);
                if (act != null)
                    act(dialog);
                else
                    dialog.DialogResult = result;
            };
            timer.Start();
        }

        /// <summary>
        /// Gives the group a toggle condition on the "married" question, which then counts as referenced.
        /// </summary>
        private Condition toggleOnMarried()
        {
            Condition toggle = new Condition();
            toggle.QuestionValue = married;
            toggle.ToggleId = "married";
            // setGroup takes its argument by ref, and a readonly field cannot be passed by ref
            // outside the constructor, hence the local copy.
            ElementGroup group = partner;
            toggle.setGroup(ref group);
            toggle.addQuestionReference();
            partner.ToggleConditions.Add(toggle);
            return toggle;
        }

        private static T find<T>(Form dialog, string name) where T : Control
        {
            // Same lookup as Tree, scoped to the dialog.
            return (T)dialog.Controls.Find(name, true)[0];
        }

        [Fact]
        public void Window_over_a_form_shows_its_tree()
        {
            open();
            TreeNode root = Tree.Nodes[0];
            Assert.Same(form, root.Tag);
            // Children appear in the order the constructor appended them; birth hangs under the
            // group's node, not the root.
            Assert.Equal(new object[] { name, married, partner, thanks }, root.Nodes.Cast<TreeNode>().Select(n => n.Tag).ToArray());
            Assert.Same(birth, nodeOf(partner).Nodes[0].Tag);
            Assert.Equal(new[] { 0, 6, 7, 2, 3 }, new[] { root, nodeOf(name), nodeOf(married), nodeOf(partner), nodeOf(thanks) }.Select(n => n.ImageIndex).ToArray());
            Assert.Equal(13, Tree.ImageList.Images.Count);
        }

        [Fact]
        public void Adding_a_text_question_through_its_dialog_shows_its_defaults_and_puts_it_after_the_selection()
        {
            open();
            select(married);
            string shownLength = null;
            // Armed before DoAddQuestion, which does not return until the dialog closes.
            answer(d =>
            {
                shownLength = find<MaskedTextBox>(d, "maskedTextBoxLength").Text;
                find<TextWithFieldsBox>(d, "textWithFieldsBox_QuestionText").Text = "Your age";
                find<TextBox>(d, "textBoxQuestionID").Text = "age";
                // The dialog refuses OK until an answer field is chosen, as
                // DialogRuleTests.AnswerFieldIsRequired shows.
                find<ComboBox>(d, "comboBoxAnswerField").SelectedIndex = 0;
                find<Button>(d, "buttonOK").PerformClick();
            });
            window.DoAddQuestion(ElementQuestion.QuestionTypes.RmOpen);
            // Married sits at index 1 and is selected, so the new question lands at index 2 and
            // pushes partner and thanks down one place.
            ElementQuestion added = (ElementQuestion)form.Children[2];
            Assert.Equal("Your age", added.QuestionText.ToString());
            Assert.Equal("age", added.QuestionID);
            // Read before anything is typed, so this is the length the dialog offers for a new
            // text question.
            Assert.Equal("50", shownLength);
            Assert.Same(added, Tree.SelectedNode.Tag);
            Assert.True(window.Dirty);
        }

        [Fact]
        public void Editing_a_question_and_a_group_changes_them_and_their_nodes()
        {
            open();
            select(name);
            answer(d =>
            {
                find<TextWithFieldsBox>(d, "textWithFieldsBox_QuestionText").Text = "Full name";
                find<Button>(d, "buttonOK").PerformClick();
            });
            window.DoEdit();
            Assert.Equal("Full name", name.QuestionText.ToString());
            // The dialog keeps the answer field it was not told to change.
            Assert.Same(nameField, name.Answer);
            Assert.Contains("Full name", nodeOf(name).Text);

            select(partner);
            answer(d =>
            {
                find<TextWithFieldsBox>(d, "textWithFieldsBox_Title").Text = "Spouse";
                find<CheckBox>(d, "checkBoxExpandable").Checked = true;
                find<Button>(d, "buttonOK").PerformClick();
            });
            window.DoEdit();
            Assert.Equal("Spouse", partner.GroupTitle.ToString());
            Assert.True(partner.GroupExpandable);
            Assert.Contains("Spouse", nodeOf(partner).Text);
        }

        [Fact]
        public void Cancelled_and_read_only_dialogs_change_nothing()
        {
            open(readOnly: true);
            select(partner);
            // Armed to press OK on whatever opens; in read-only mode only DoEdit opens a dialog.
            answer(d => d.DialogResult = DialogResult.OK);
            window.DoEdit();
            window.DoAddQuestion(ElementQuestion.QuestionTypes.RmOpen);
            window.DoDelete();
            window.DoMove(Keys.Up);
            // Saving a read-only window reports failure without prompting.
            Assert.False(window.DoSave());
            Assert.Equal("Partner", partner.GroupTitle.ToString());
            Assert.Equal(4, form.Children.Length);
            // One dialog in all shows that add, delete, move and save opened none. A second dialog
            // would find no armed timer to answer it.
            Assert.Single(dialogsSeen);
            Assert.False(window.Dirty);
        }

        [Fact]
        public void Delete_refuses_a_referenced_question_and_asks_before_deleting()
        {
            toggleOnMarried();
            open();

            select(married);
            // Married is named by the group's toggle condition, so delete only shows a message
            // box, closed with OK, and keeps the question.
            answer(null, DialogResult.OK);
            window.DoDelete();
            Assert.Contains(married, form.Children);
            Assert.Contains("MessageBox", dialogsSeen.Single());

            select(thanks);
            // Answering No to the confirmation keeps the text.
            answer(null, DialogResult.No);
            window.DoDelete();
            Assert.Contains(thanks, form.Children);

            // Deleting the group releases the question its condition named.
            select(partner);
            answer(null, DialogResult.Yes);
            window.DoDelete();
            Assert.DoesNotContain(partner, form.Children);
            // Removing the group also drops its condition's hold on married.
            Assert.False(married.IsReferenced());
            // The root keeps name, married and thanks.
            Assert.Equal(3, Tree.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void Paste_gives_new_ids_and_joins_toggle_conditions_to_the_forms_questions()
        {
            Condition toggle = toggleOnMarried();
            toggle.GroupToggleOperator = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, "");
            toggle.ListValue = new[] { new StringWithFields(EditorConstants.TRUE) };
            partner.GroupDynamicShow = true;
            open();
            select(partner);
            window.DoCopy();
            select(thanks);
            window.DoPaste();

            // The paste lands after the selected thanks, the last child, so the copy sits at index
            // 4.
            ElementGroup copy = (ElementGroup)form.Children[4];
            Assert.NotSame(partner, copy);
            // The copied date question inside gets a fresh ID instead of birth.
            Assert.NotEqual("birth", copy.Children[0].ID);
            // The copy's condition points at the original married question, not a copy, and
            // married lists the copy among those that reference it.
            Assert.Same(married, copy.ToggleConditions.Single().QuestionValue);
            Assert.Contains(copy, married.ReferencedByArray);
            Assert.Same(copy, Tree.SelectedNode.Tag);
            // Copy and paste prompt for nothing.
            Assert.Empty(dialogsSeen);
        }

        [Fact]
        public void Moves_keep_tree_and_form_in_step()
        {
            // Start: name 0, married 1, partner 2 holding birth, thanks 3.
            open();
            select(married);
            window.DoMove(Keys.Right);   // into the next earlier group: none before it
            Assert.Same(form, married.Parent);
            select(thanks);
            window.DoMove(Keys.Right);   // into the group before it, as its last child
            Assert.Same(partner, thanks.Parent);
            Assert.Equal(1, thanks.Index);
            window.DoMove(Keys.Up);      // swap within the group
            Assert.Equal(0, thanks.Index);
            window.DoMove(Keys.Up);      // at the top of the group: out, before the group
            Assert.Same(form, thanks.Parent);
            // Thanks lands at 2, directly before partner at 3.
            Assert.Equal(partner.Index - 1, thanks.Index);
            select(birth);
            window.DoMove(Keys.Left);    // out of the group, after it
            Assert.Same(form, birth.Parent);
            // Birth lands at 4, directly after partner at 3.
            Assert.Equal(partner.Index + 1, birth.Index);
            select(form);
            window.DoMove(Keys.Down);    // the form itself never moves
            Assert.Equal(new object[] { name, married, thanks, partner, birth },
                form.Children.Cast<object>().ToArray());
            // Tree nodes and form children must end in the same order.
            Assert.Equal(form.Children.Cast<object>().ToArray(), Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Tag).ToArray());
        }

        [Fact]
        public void Moving_a_named_question_below_its_group_marks_the_group_and_blocks_saving()
        {
            toggleOnMarried();
            open();
            bool saved = false;
            window.FormSaveEvent += (s, xml, fields, views, tbs, forms, err) => saved = true;

            select(married);
            answer(null);                // the invalid-group warning
            // Married moves to index 2, after partner, whose condition names it. The group is
            // flagged, and a warning dialog opens.
            window.DoMove(Keys.Down);
            Assert.True(partner.HasWarning);
            // The group's node changes its image together with the flag.
            Assert.Equal(12, nodeOf(partner).ImageIndex);
            answer(null);                // the invalid-form message
            // The form is now invalid, so DoSave returns false after a message and FormSaveEvent
            // is not raised.
            Assert.False(window.DoSave());
            Assert.False(saved);
            Assert.Equal(2, dialogsSeen.Count);
        }

        [Fact]
        public void Save_raises_FormSaveEvent_with_the_xml_and_the_used_lists()
        {
            ElementQuestion reference = question("Conditions", "cond", ElementQuestion.QuestionTypes.TextBlock, form);
            // The selection id 77 is what fills the third list passed to FormSaveEvent.
            reference.SelObj = new SelectionObject(SelectionObject.SelectionTypes.FolderTBObjectNormal, "77", "Terms", "Legal");
            open();
            // Marked dirty so the last check shows that DoSave clears the flag.
            window.Dirty = true;
            byte[] savedXml = null;
            string[] lists = null;
            window.FormSaveEvent += (s, xml, fields, views, tbs, forms, err) => { savedXml = xml; lists = new[] { fields, views, tbs, forms, err }; };

            Assert.True(window.DoSave());
            Assert.Contains("Customer", Encoding.UTF8.GetString(savedXml));
            // 11 and 12 are the answer fields of name and married, joined with ';'. Only the text
            // block id fills another list.
            Assert.Equal(new[] { "11;12", "", "77", "", "" }, lists);
            Assert.False(window.Dirty);
        }

        [Fact]
        public void Closing_asks_to_save_unless_forced()
        {
            open();
            window.Dirty = true;
            // Cancel at the save prompt keeps the dirty window open.
            answer(null, DialogResult.Cancel);
            window.Close();
            Assert.False(window.IsDisposed);
            Assert.Single(dialogsSeen);

            bool closed = false;
            window.FormClosed += (s, e) => closed = true;
            // ForceClose raises FormClosed without a further prompt, as the unchanged dialog count
            // shows.
            window.ForceClose();
            Assert.True(closed);
            Assert.Single(dialogsSeen);
        }
    }
}
