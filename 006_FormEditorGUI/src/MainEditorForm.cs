/*
 * Edits a FormObject through a TreeView whose nodes hold the form's elements in their Tag. Every
 * command that changes the form (add, edit, delete, move, drag, paste) changes the element model
 * and the matching node together, then sets Dirty and refreshes the command states through
 * updateButtons or a new selection. The constructor builds the tree from myFormObject.formObject,
 * records each group's validity and selects the root. Element dialogs are modal, owned by
 * DialogOwner, and their results are taken only when the window is editable. Saving validates the
 * groups, converts the form to XML, works out the used fields, views and text blocks, and hands
 * them to FormSaveEvent; closing with unsaved changes asks first unless ForceClose was called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using FormObjectClass;
using FormObjectConverter;
using FormEditorGUI.Dialogs;
using FormEditorGUI.Properties;

[assembly: InternalsVisibleTo("FormEditorGUI.MainEditorForm.Tests")]

namespace FormEditorGUI
{
    /// <summary>
    /// The form editor's main window: a tree of the form (form, groups, questions, texts) with
    /// add, edit, delete, move, drag, copy/paste, preview and save. EditorControl shows it as a
    /// window; the browser host embeds it borderless and not top level. Results go out through the
    /// events only.
    /// </summary>
    public partial class MainEditorForm : Form
    {
        #region Delegates and events

        /// <summary>
        /// Raised only by DoSave, and only when the form cannot be turned into XML; the handler
        /// gets a code and a message.
        /// </summary>
        public delegate void FormErrorEventHandler(object sender, int errorCode, string errorMessage);

        /// <summary>
        /// The hosts bind by position, so the order of the lists must stay as it is.
        /// </summary>
        public delegate void FormSaveEventHandler(object sender, byte[] pByteArray, string usedFieldsList, string usedViewsList, string usedTextblocksList, string usedFormsList, string errorMessage);

        /// <summary>
        /// Asked for again, with the window's language, each time an advanced-text question dialog
        /// is built. A null result keeps the collection held until then.
        /// </summary>
        public delegate TreeNodeCollection GetTextblockCollectionHandler(string language);

        /// <summary>
        /// Fed by log(); without a subscriber the messages are dropped.
        /// </summary>
        public delegate void FormLogEventHandler(object sender, string message);

        /// <summary>
        /// The handler writes the path of the generated preview back through htmlFile.
        /// </summary>
        public delegate void GetTextblockContentsHandler(string language, string pResourcesFolder, uint textblock, ref string htmlFile, string htmlDir);

        /// <summary>
        /// Each event is raised through a null check, so a host may leave any of them unsubscribed.
        /// </summary>
        public event FormErrorEventHandler FormErrorEvent;
        /// <summary>
        /// Raised only after the group check, the XML conversion and the field analysis in DoSave
        /// have all succeeded; the forms list and the error message are passed as empty strings.
        /// </summary>
        public event FormSaveEventHandler FormSaveEvent;
        public event GetTextblockCollectionHandler GetTextblockCollectionEvent;
        public event FormLogEventHandler FormLogEvent;
        /// <summary>
        /// Advanced-text dialogs raise their own event, which onGetTextblockContents forwards to
        /// this one unchanged, including the ref path.
        /// </summary>
        public event GetTextblockContentsHandler GetTextblockContentsEvent;

        #endregion

        /// <summary>
        /// Clipboard format for copied elements; the data is the element's XML as a string.
        /// </summary>
        private const string ClipboardFormat = "FormEditorElement";

        /// <summary>
        /// None refuses the drop. Above and Below make the dragged node a sibling of the target,
        /// and Into makes it the target's last child.
        /// </summary>
        private enum DropPosition { None, Above, Below, Into }

        /// <summary>
        /// Shared with every dialog and with the converter; its formObject is the root element that
        /// the tree mirrors.
        /// </summary>
        private readonly FormObject myFormObject;
        private readonly string myResourcesFolder;
        private readonly string myLanguage;
        private readonly string myHelpPath;
        /// <summary>
        /// When set, add, delete, paste, move, drag and save are off, and dialogs open but their
        /// results are thrown away.
        /// </summary>
        private readonly bool amReadOnly;
        /// <summary>
        /// True only for the type "smart" in any letter case. It hides the view and advanced-text
        /// add items, goes to the converter and the dialogs, and makes delete and paste release or
        /// claim answer fields.
        /// </summary>
        private readonly bool amSmart;
        /// <summary>
        /// Starts as the host's collection and is replaced whenever GetTextblockCollectionEvent
        /// returns a non-null one.
        /// </summary>
        private TreeNodeCollection myTBCollection;
        private bool amDirty;
        /// <summary>
        /// Set only by ForceClose, so that OnFormClosing skips the save prompt.
        /// </summary>
        private bool amForceClosing;
        /// <summary>
        /// Remembers the last target and position found by DragOver. DragDrop uses these instead of
        /// working them out again, and DragLeave resets both.
        /// </summary>
        private TreeNode dropTarget;
        private DropPosition dropPosition = DropPosition.None;
        /// <summary>
        /// Holds the add items of all three menus, so updateButtons can switch them together.
        /// </summary>
        private readonly List<ToolStripItem> addItems = new List<ToolStripItem>();

        public MainEditorForm(FormObject pFormObject, string pResourcesFolder, string pLanguage, bool readOnly, string pHelpPath,
            string theType, TreeNodeCollection tbCollection, Rectangle[] editorRects)
        {
            // The UI culture is set before InitializeComponent and any resource lookups, so the
            // window's texts come in the chosen language.
            SetLanguage(pLanguage);
            InitializeComponent();

            myFormObject = pFormObject;
            // A null folder becomes an empty string, because it is handed on to the advanced-text
            // dialog and to the preview transformer.
            myResourcesFolder = pResourcesFolder ?? "";
            myLanguage = pLanguage;
            myHelpPath = pHelpPath;
            amReadOnly = readOnly;
            // The null check keeps Equals from being called on a missing type; any other value
            // means a normal form.
            amSmart = theType != null && theType.Equals("smart", StringComparison.OrdinalIgnoreCase);
            myTBCollection = tbCollection;
            // The text-block dialog needs a view list even when the host gave none.
            if (myFormObject.Views == null)
                myFormObject.setViews(new Dictionary<string, FormObjectClass.View>(StringComparer.OrdinalIgnoreCase));

            Icon = Resources.App;
            treeView.ImageList = createImageList();
            fillAddItems(insertMenuItem.DropDownItems);
            fillAddItems(addToolStripButton.DropDownItems);
            fillAddItems(contextMenuItemAdd.DropDownItems);
            // Drag and drop is off for read-only windows; treeView_ItemDrag checks the same flag
            // again.
            treeView.AllowDrop = !amReadOnly;

            // The tree is built first, so that checkGroups and updateIndexes see every node.
            TreeViewHelperMethods.initializeTreeView(treeView, myFormObject.formObject);
            // The names list is thrown away, so nothing is shown at startup. The call still
            // records WasValid for each group, so later checks report only groups that were valid
            // at the check before.
            checkGroups(myFormObject.formObject, new List<string>());
            TreeViewHelperMethods.updateIndexes(treeView, false);
            treeView.ExpandAll();
            if (treeView.Nodes.Count > 0)
                treeView.SelectedNode = treeView.Nodes[0];

            // The window comes back where it was last closed.
            if (editorRects != null && editorRects.Length > 0 && !editorRects[0].IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = editorRects[0];
            }
            // A form repaired during loading (a replaced field or view) counts as changed.
            Dirty = myFormObject.formObject.AmChanged;
            updateButtons();
        }

        #region Public members

        /// <summary>
        /// True while there are unsaved changes; the caption shows a star then.
        /// </summary>
        public bool Dirty
        {
            // Setting the value always rewrites the caption, even when the value does not change.
            get { return amDirty; }
            set
            {
                amDirty = value;
                updateCaption();
            }
        }

        /// <summary>
        /// Closes the window without asking to save; the host calls it when it closes the editor.
        /// </summary>
        public void ForceClose()
        {
            amForceClosing = true;
            Close();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// A null or unknown id makes the CultureInfo constructor throw; the catch then falls back
        /// to English.
        /// </summary>
        private static void SetLanguage(string pLanguageId)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(pLanguageId);
            }
            catch
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            }
        }

        /// <summary>
        /// Hosted in a browser page the window is not top level, so dialogs are owned by the
        /// window that holds it.
        /// </summary>
        private IWin32Window DialogOwner
        {
            // When the window is embedded, TopLevelControl is the window that contains it, so
            // message boxes and dialogs stay above the page.
            get { return TopLevel ? this : TopLevelControl; }
        }

        /// <summary>
        /// Every log line goes through here, including the converter's messages during paste.
        /// </summary>
        private void log(string message)
        {
            if (FormLogEvent != null)
                FormLogEvent(this, message);
        }

        /// <summary>
        /// Wired to each dialog's ShowHelpEvent. Without a help path the request is ignored.
        /// </summary>
        private void showHelp(string topicId)
        {
            if (!string.IsNullOrEmpty(myHelpPath))
                Help.ShowHelp(this, myHelpPath, HelpNavigator.TopicId, topicId);
        }

        /// <summary>
        /// With title "Order", a smart form and unsaved changes, the caption reads MessageBoxTitle,
        /// " - Order", the smart label and " *". A null title leaves only the separator.
        /// </summary>
        private void updateCaption()
        {
            string title = myFormObject.formObject.FormTitle == null ? "" : myFormObject.formObject.FormTitle.ToString();
            Text = Resources.MessageBoxTitle + " - " + title
                + (amSmart ? " " + Resources.LabelQFormView : "")
                + (amReadOnly ? " " + Resources.READONLY : "")
                + (amDirty ? " *" : "");
        }

        /// <summary>
        /// Images in the order TreeViewHelperMethods uses: 0 form, 1 question, 2 group, 3 text,
        /// 4 date, 5 number, 6 text question, 7 boolean, 8 view question, 9 advanced text,
        /// 10 choice, 11 time, 12 group with warning (the group image with a red mark).
        /// </summary>
        private static ImageList createImageList()
        {
            // AddRange puts twelve images at indices 0 to 11, so the warning image added last is
            // index 12.
            ImageList list = new ImageList();
            list.ColorDepth = ColorDepth.Depth32Bit;
            list.ImageSize = new Size(16, 16);
            list.Images.AddRange(new Image[] { Resources.Form, Resources.Question, Resources.Group, Resources.Text,
                Resources.QuestionDate, Resources.QuestionNumber, Resources.QuestionNormal, Resources.QuestionBoolean,
                Resources.QuestionTextblock, Resources.QuestionAdvancedText, Resources.QuestionChoice, Resources.question_time });
            // This is a 16x16 copy of the group image. The 7-pixel dot covers pixels 9 to 15 in
            // both directions, which is the lower right corner.
            Bitmap warning = new Bitmap(Resources.Group, 16, 16);
            using (Graphics g = Graphics.FromImage(warning))
                g.FillEllipse(Brushes.Red, 9, 9, 7, 7);
            list.Images.Add(warning);
            return list;
        }

        /// <summary>
        /// Adds one item per question type, then group and text. Smart forms offer no view and no
        /// advanced-text questions, which they cannot hold.
        /// </summary>
        private void fillAddItems(ToolStripItemCollection items)
        {
            // Each row holds the menu text, the Tag that addItem_Click dispatches on (a question
            // type, or a Type for group and text) and the icon.
            object[][] entries = {
                new object[] { "&Text question", ElementQuestion.QuestionTypes.RmOpen, Resources.QuestionNormal },
                new object[] { "&Number question", ElementQuestion.QuestionTypes.Number, Resources.QuestionNumber },
                new object[] { "&Date question", ElementQuestion.QuestionTypes.Date, Resources.QuestionDate },
                new object[] { "T&ime question", ElementQuestion.QuestionTypes.Time, Resources.question_time },
                new object[] { "&Yes/no question", ElementQuestion.QuestionTypes.YesNoQuestion, Resources.QuestionBoolean },
                new object[] { "&Choice question", ElementQuestion.QuestionTypes.MULTIPLECHOICE, Resources.QuestionChoice },
                new object[] { "&View question", ElementQuestion.QuestionTypes.View, Resources.QuestionTextblock },
                new object[] { "&Advanced text question", ElementQuestion.QuestionTypes.TextBlock, Resources.QuestionAdvancedText },
                new object[] { "&Group", typeof(ElementGroup), Resources.Group },
                new object[] { "Te&xt", typeof(ElementText), Resources.Text } };
            foreach (object[] entry in entries)
            {
                // Equals on the enum value compares against the boxed Tag, so the Type rows never
                // match and are always kept.
                if (amSmart && (ElementQuestion.QuestionTypes.View.Equals(entry[1])
                    || ElementQuestion.QuestionTypes.TextBlock.Equals(entry[1])))
                    continue;
                // A new item is made for every collection, because a ToolStripItem can belong to
                // only one owner at a time; adding it to another menu would take it out of the
                // first.
                ToolStripMenuItem item = new ToolStripMenuItem((string)entry[0], (Image)entry[2], addItem_Click);
                item.Tag = entry[1];
                items.Add(item);
                addItems.Add(item);
            }
        }

        /// <summary>
        /// Null when nothing is selected or when the node's Tag is not an ElementBase.
        /// </summary>
        private ElementBase SelectedElement
        {
            get { return treeView.SelectedNode == null ? null : treeView.SelectedNode.Tag as ElementBase; }
        }

        private static void setEnabled(bool enabled, params ToolStripItem[] items)
        {
            foreach (ToolStripItem item in items)
                item.Enabled = enabled;
        }

        /// <summary>
        /// The root node (the form) has no parent, so isItem is false for it. Delete and copy stay
        /// off on the root, while add, edit and paste stay on.
        /// </summary>
        private void updateButtons()
        {
            TreeNode node = treeView.SelectedNode;
            bool isItem = node != null && node.Parent != null;
            TreeNode p;
            int i;
            // The add items are switched one by one, since their parent buttons alone would not
            // disable the copies held in addItems.
            foreach (ToolStripItem item in addItems)
                item.Enabled = !amReadOnly && node != null;
            setEnabled(!amReadOnly && node != null, addToolStripButton, insertMenuItem, contextMenuItemAdd);
            setEnabled(node != null, editMenuItem, editToolStripButton, contextMenuItemEdit);
            setEnabled(!amReadOnly && isItem, deleteMenuItem, deleteToolStripButton, contextMenuItemDelete);
            // Copy depends only on the selection, not on read-only, because it leaves the form
            // unchanged.
            setEnabled(isItem, copyMenuItem, copyToolStripButton, contextMenuItemCopy);
            setEnabled(!amReadOnly && node != null, pasteMenuItem, pasteToolStripButton, contextMenuItemPaste);
            // The target parent and index are discarded here; only the yes/no answer matters.
            // getMoveTarget already returns false in read-only windows.
            setEnabled(getMoveTarget(node, Keys.Up, out p, out i), moveUpMenuItem, moveUpToolStripButton);
            setEnabled(getMoveTarget(node, Keys.Down, out p, out i), moveDownMenuItem, moveDownToolStripButton);
            setEnabled(getMoveTarget(node, Keys.Left, out p, out i), moveLeftMenuItem, moveLeftToolStripButton);
            setEnabled(getMoveTarget(node, Keys.Right, out p, out i), moveRightMenuItem, moveRightToolStripButton);
            setEnabled(!amReadOnly, saveMenuItem, saveToolStripButton);
        }

        /// <summary>
        /// Refreshes label and image of a node after its element was edited.
        /// </summary>
        private void updateNode(TreeNode node)
        {
            // The root only gets a new label and caption, because the caption shows the form
            // title.
            ElementBase element = node.Tag as ElementBase;
            TreeNode fresh;
            if (element is ElementForm)
            {
                node.Text = TreeViewHelperMethods.createFormName(element.Name.ToString());
                updateCaption();
                return;
            }
            // A throwaway node gives the current label and image. Copying just those onto the
            // existing node keeps its children, expansion and place in the tree.
            if (element is ElementQuestion)
                fresh = TreeViewHelperMethods.createQuestionNode(treeView, element.Name.ToString(), (element as ElementQuestion).QuestionType);
            else if (element is ElementGroup)
                fresh = TreeViewHelperMethods.createGroupNode(treeView, element.Name.ToString());
            else
                fresh = TreeViewHelperMethods.createTextNode(treeView, element.Name.ToString());
            node.Text = fresh.Text;
            node.ImageIndex = fresh.ImageIndex;
            node.SelectedImageIndex = fresh.SelectedImageIndex;
            TreeViewHelperMethods.updateIndexForTreeNode(node, false, false);
        }

        /// <summary>
        /// Any element that is neither a question nor a group is shown as text. Setting Tag links
        /// the node back to its element for SelectedElement, moves and deletes.
        /// </summary>
        private TreeNode createNode(ElementBase element)
        {
            TreeNode node;
            if (element is ElementQuestion)
                node = TreeViewHelperMethods.createQuestionNode(treeView, element.Name.ToString(), (element as ElementQuestion).QuestionType);
            else if (element is ElementGroup)
                node = TreeViewHelperMethods.createGroupNode(treeView, element.Name.ToString());
            else
                node = TreeViewHelperMethods.createTextNode(treeView, element.Name.ToString());
            node.Tag = element;
            return node;
        }

        /// <summary>
        /// New elements go into a selected form or group as its last child, or after a selected
        /// question or text.
        /// </summary>
        private bool getInsertPosition(out TreeNode parentNode, out int index)
        {
            TreeNode node = treeView.SelectedNode;
            parentNode = null;
            index = 0;
            if (node == null)
                return false;
            if (TreeViewHelperMethods.nodeIsFormElement(node) || TreeViewHelperMethods.nodeIsGroupElement(node))
            {
                parentNode = node;
                index = node.Nodes.Count;
            }
            else
            {
                parentNode = node.Parent;
                index = node.Index + 1;
            }
            return parentNode != null;
        }

        /// <summary>
        /// The element goes into the model before its node is built, so both sit at the same index.
        /// </summary>
        private void insertElement(ElementBase element, TreeNode parentNode, int index)
        {
            (parentNode.Tag as ElementBase).insertChild(element, index);
            TreeNode node = createNode(element);
            parentNode.Nodes.Insert(index, node);
            // The subtree is built for elements that already have children, such as a pasted
            // group.
            TreeViewHelperMethods.createChildrenTree(treeView, element, node);
            TreeViewHelperMethods.updateIndexForTreeNode(node, false, true);
            node.Expand();
            // Selecting the new node raises AfterSelect, which refreshes the command states.
            treeView.SelectedNode = node;
            Dirty = true;
        }

        /// <summary>
        /// A group is valid while every toggle condition names a question that comes before it.
        /// Groups that turn invalid get the warning image; their titles are collected in names.
        /// </summary>
        private static void checkGroups(ElementBase element, List<string> names)
        {
            // A null element or one without children ends this branch of the walk.
            if (element == null || element.Children == null)
                return;
            foreach (ElementBase child in element.Children)
            {
                ElementGroup group = child as ElementGroup;
                if (group != null)
                {
                    bool valid = group.IsValid;
                    if (!valid)
                    {
                        group.HasWarning = true;
                        if (group.WasValid)
                            names.Add(group.Name.ToString());
                    }
                    group.WasValid = valid;
                }
                checkGroups(child, names);
            }
        }

        /// <summary>
        /// With groups "A" and "B" newly invalid, "$1" in the message becomes "A, B".
        /// </summary>
        private void checkGroups()
        {
            List<string> names = new List<string>();
            checkGroups(myFormObject.formObject, names);
            TreeViewHelperMethods.updateIndexes(treeView, false);
            // The tree indexes are updated before the message, so the warning marks are already
            // refreshed when it appears.
            if (names.Count > 0)
            {
                MessageBox.Show(DialogOwner, Resources.MSG_MAINDIALOG_invalid_group_message.Replace("$1", string.Join(", ", names.ToArray())),
                    Resources.MSG_MAINDIALOG_invalid_group_title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                treeView.Focus(); // see treeView_KeyDown
            }
        }

        /// <summary>
        /// The element itself counts if it is a question, and its children follow in tree order.
        /// </summary>
        private static void collectQuestions(ElementBase element, List<ElementQuestion> questions)
        {
            if (element is ElementQuestion)
                questions.Add(element as ElementQuestion);
            if (element.Children != null)
                foreach (ElementBase child in element.Children)
                    collectQuestions(child, questions);
        }

        /// <summary>
        /// An element counts as inside itself, so a reference from the deleted element does not
        /// block the delete.
        /// </summary>
        private static bool isInside(ElementBase element, ElementBase ancestor)
        {
            for (ElementBase e = element; e != null; e = e.Parent)
                if (e == ancestor)
                    return true;
            return false;
        }

        #endregion

        #region Add and edit

        /// <summary>
        /// The Tag set in fillAddItems decides which element is made. Anything that is neither a
        /// question type nor the group Type becomes text.
        /// </summary>
        private void addItem_Click(object sender, EventArgs e)
        {
            object kind = (sender as ToolStripItem).Tag;
            if (kind is ElementQuestion.QuestionTypes)
                DoAddQuestion((ElementQuestion.QuestionTypes)kind);
            else if (typeof(ElementGroup).Equals(kind))
                DoAddGroup();
            else
                DoAddText();
        }

        /// <summary>
        /// The insert position is taken before the dialog opens. A cancelled dialog leaves the
        /// model untouched, because the new question is inserted only after OK.
        /// </summary>
        internal void DoAddQuestion(ElementQuestion.QuestionTypes type)
        {
            TreeNode parentNode;
            int index;
            if (amReadOnly || !getInsertPosition(out parentNode, out index))
                return;
            ElementQuestion question = new ElementQuestion(new StringWithFields());
            question.QuestionType = type;
            if (showQuestionDialog(question))
                insertElement(question, parentNode, index);
        }

        /// <summary>
        /// A group's validity depends on where it sits relative to the questions it names, so the
        /// check runs only after insertion.
        /// </summary>
        internal void DoAddGroup()
        {
            TreeNode parentNode;
            int index;
            if (amReadOnly || !getInsertPosition(out parentNode, out index))
                return;
            ElementGroup group = new ElementGroup(new StringWithFields());
            if (showGroupDialog(group))
            {
                insertElement(group, parentNode, index);
                checkGroups();
            }
        }

        /// <summary>
        /// askText returns null on cancel or when read-only, and then no text element is added.
        /// </summary>
        internal void DoAddText()
        {
            TreeNode parentNode;
            int index;
            if (amReadOnly || !getInsertPosition(out parentNode, out index))
                return;
            ElementText text = new ElementText(new StringWithFields());
            StringWithFields result = askText(Resources.Property_TextText_DisplayName, Resources.Property_TextText_Description, text.Text);
            if (result != null)
            {
                text.Text = result;
                insertElement(text, parentNode, index);
            }
        }

        /// <summary>
        /// Opens the element's dialog; read-only windows show it without taking its results.
        /// </summary>
        internal void DoEdit()
        {
            TreeNode node = treeView.SelectedNode;
            ElementBase element = SelectedElement;
            bool changed = false;
            // The root form has only its title to edit. updateNode then refreshes both the root
            // label and the window caption.
            if (element is ElementForm)
            {
                ElementForm form = element as ElementForm;
                StringWithFields result = askText(Resources.Property_FormTitle_DisplayName, Resources.Property_FormTitle_Description, form.FormTitle);
                if (result != null)
                {
                    form.FormTitle = result;
                    changed = true;
                }
            }
            else if (element is ElementText)
            {
                ElementText text = element as ElementText;
                StringWithFields result = askText(Resources.Property_TextText_DisplayName, Resources.Property_TextText_Description, text.Text);
                if (result != null)
                {
                    text.Text = result;
                    changed = true;
                }
            }
            else if (element is ElementGroup)
                changed = showGroupDialog(element as ElementGroup);
            else if (element is ElementQuestion)
                changed = showQuestionDialog(element as ElementQuestion);
            if (changed)
            {
                updateNode(node);
                Dirty = true;
                // Only group edits can change toggle conditions, so only they call for a new group
                // check.
                if (element is ElementGroup)
                    checkGroups();
            }
        }

        /// <summary>
        /// A null value is replaced with an empty one so the dialog always gets something to show.
        /// A null result means "no change" to every caller.
        /// </summary>
        private StringWithFields askText(string caption, string text, StringWithFields value)
        {
            using (DialogAskText dialog = new DialogAskText(caption, text, value ?? new StringWithFields(), myFormObject.FieldSets))
            {
                if (dialog.ShowDialog(DialogOwner) != DialogResult.OK || amReadOnly)
                    return null;
                return dialog.getResult();
            }
        }

        /// <summary>
        /// Read-only dialogs still load and show the group, but getResults is never called, so the
        /// group stays as it was.
        /// </summary>
        private bool showGroupDialog(ElementGroup group)
        {
            using (DialogGroup dialog = new DialogGroup(amReadOnly, amSmart, myFormObject.FieldSets))
            {
                dialog.ShowHelpEvent += showHelp;
                // Toggle conditions may name the questions outside this group.
                Dictionary<string, ElementQuestion> questions = new Dictionary<string, ElementQuestion>();
                myFormObject.formObject.RetrieveSelectNamedQuestions(ref questions, group);
                dialog.loadQuestionReferences(ref questions);
                dialog.loadElementGroup(group);
                if (dialog.ShowDialog(DialogOwner) != DialogResult.OK || amReadOnly)
                    return false;
                dialog.getResults(group);
                return true;
            }
        }

        /// <summary>
        /// Initialize must come before LoadQuestion, and GetResults after the dialog has closed. New
        /// questions are loaded too, so that each dialog shows its defaults.
        /// </summary>
        private bool showQuestionDialog(ElementQuestion question)
        {
            // Every form built by createQuestionDialog is used as an IQuestionDialog, and the
            // using block disposes it whatever the outcome.
            Form form = createQuestionDialog(question.QuestionType);
            using (form)
            {
                IQuestionDialog dialog = form as IQuestionDialog;
                dialog.Initialize(myFormObject.FieldSets, myFormObject.Views);
                dialog.LoadQuestion(question);
                if (dialog.ShowDialog(DialogOwner) != DialogResult.OK || amReadOnly)
                    return false;
                dialog.GetResults(question);
                return true;
            }
        }

        /// <summary>
        /// RmOpen, and any type not listed, falls to the plain text-question dialog. The view
        /// dialog is the only one built without the smart flag and the FormObject.
        /// </summary>
        private Form createQuestionDialog(ElementQuestion.QuestionTypes type)
        {
            ElementForm form = myFormObject.formObject;
            switch (type)
            {
                case ElementQuestion.QuestionTypes.Number:
                    DialogQuestionTypeNumber number = new DialogQuestionTypeNumber(amReadOnly, form, amSmart, myFormObject);
                    number.ShowHelpEvent += showHelp;
                    return number;
                case ElementQuestion.QuestionTypes.Date:
                    DialogQuestionTypeDate date = new DialogQuestionTypeDate(amReadOnly, form, amSmart, myFormObject);
                    date.ShowHelpEvent += showHelp;
                    return date;
                case ElementQuestion.QuestionTypes.Time:
                    DialogQuestionTypeTime time = new DialogQuestionTypeTime(amReadOnly, form, amSmart, myFormObject);
                    time.ShowHelpEvent += showHelp;
                    return time;
                case ElementQuestion.QuestionTypes.YesNoQuestion:
                    DialogQuestionTypeBoolean boolean = new DialogQuestionTypeBoolean(amReadOnly, form, amSmart, myFormObject);
                    boolean.ShowHelpEvent += showHelp;
                    return boolean;
                case ElementQuestion.QuestionTypes.MULTIPLECHOICE:
                    DialogQuestionTypeChoice choice = new DialogQuestionTypeChoice(amReadOnly, form, amSmart, myFormObject);
                    choice.ShowHelpEvent += showHelp;
                    return choice;
                case ElementQuestion.QuestionTypes.View:
                    DialogQuestionTypeTextblock view = new DialogQuestionTypeTextblock(amReadOnly, form);
                    view.ShowHelpEvent += showHelp;
                    return view;
                case ElementQuestion.QuestionTypes.TextBlock:
                    // The host's text-block list may have changed since the window opened.
                    if (GetTextblockCollectionEvent != null)
                    {
                        // Asking the host here means a text block added since the window opened is
                        // already offered in this dialog.
                        TreeNodeCollection collection = GetTextblockCollectionEvent(myLanguage);
                        if (collection != null)
                            myTBCollection = collection;
                    }
                    DialogQuestionTypeAdvancedText advanced = new DialogQuestionTypeAdvancedText(amReadOnly, form, amSmart, myFormObject,
                        myTBCollection, myResourcesFolder, myLanguage);
                    advanced.ShowHelpEvent += showHelp;
                    advanced.GetTextblockContentsEvent += onGetTextblockContents;
                    return advanced;
                default:
                    DialogQuestionTypeText text = new DialogQuestionTypeText(amReadOnly, form, amSmart, myFormObject);
                    text.ShowHelpEvent += showHelp;
                    return text;
            }
        }

        /// <summary>
        /// The ref path passes the host's answer back to the dialog. Without a subscriber htmlFile
        /// keeps the value the dialog gave.
        /// </summary>
        private void onGetTextblockContents(string language, string pResourcesFolder, uint textblock, ref string htmlFile, string htmlDir)
        {
            if (GetTextblockContentsEvent != null)
                GetTextblockContentsEvent(language, pResourcesFolder, textblock, ref htmlFile, htmlDir);
        }

        #endregion

        #region Delete

        /// <summary>
        /// A question that a toggle condition outside the deleted part refers to cannot go. In
        /// smart forms the answer fields of the deleted questions are released.
        /// </summary>
        internal void DoDelete()
        {
            TreeNode node = treeView.SelectedNode;
            ElementBase element = SelectedElement;
            if (amReadOnly || element == null || element is ElementForm)
                return;

            List<ElementQuestion> questions = new List<ElementQuestion>();
            collectQuestions(element, questions);
            // The check stops at the first blocking question and names only that one in the
            // message.
            foreach (ElementQuestion question in questions)
            {
                if (question.ReferencedByArray == null)
                    continue;
                foreach (ElementBase referencer in question.ReferencedByArray)
                {
                    if (!isInside(referencer, element))
                    {
                        MessageBox.Show(DialogOwner, Resources.MSG_MAINDIALOG_question_is_referenced.Replace("$1", question.Name.ToString()),
                            Resources.MSG_MAINDIALOG_cannot_delete_question, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            string text, caption;
            // The confirmation wording is picked by element type; any element that is not a group
            // or a question gets the text-element wording.
            if (element is ElementGroup)
            {
                text = Resources.MSG_MAINDIALOG_sure_to_delete_group;
                caption = Resources.MSG_MAINDIALOG_confirm_delete_group;
            }
            else if (element is ElementQuestion)
            {
                text = Resources.MSG_MAINDIALOG_sure_to_delete_question;
                caption = Resources.MSG_MAINDIALOG_confirm_delete_question;
            }
            else
            {
                text = Resources.MSG_MAINDIALOG_sure_to_delete_text;
                caption = Resources.MSG_MAINDIALOG_confirm_delete_text;
            }
            if (MessageBox.Show(DialogOwner, text.Replace("$1", element.Name.ToString()), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // References are released before the element leaves the model, so questions outside
            // the deleted part no longer count conditions that are gone.
            releaseReferences(element);
            // Answer fields are released only after the user confirmed, and only in smart forms.
            if (amSmart)
                foreach (ElementQuestion question in questions)
                    if (question.Answer != null)
                        myFormObject.removeUsedField(question.Answer);
            // The model and the tree are changed in the same order as insertElement uses in
            // reverse.
            element.remove();
            node.Remove();
            Dirty = true;
            updateButtons();
        }

        /// <summary>
        /// The toggle conditions of deleted groups stop marking their questions as referenced.
        /// </summary>
        private static void releaseReferences(ElementBase element)
        {
            ElementGroup group = element as ElementGroup;
            if (group != null)
                foreach (Condition condition in group.ToggleConditions)
                    condition.removeQuestionReference();
            if (element.Children != null)
                foreach (ElementBase child in element.Children)
                    releaseReferences(child);
        }

        #endregion

        #region Move and drag

        /// <summary>
        /// Where a move puts the node: up and down swap with a sibling and leave the group at its
        /// edge; left puts it after its group; right makes it the last child of the nearest earlier
        /// group on its level. The index counts before the node is taken out (see DoMoveNode).
        /// </summary>
        private bool getMoveTarget(TreeNode node, Keys direction, out TreeNode parent, out int index)
        {
            parent = null;
            index = 0;
            // The root and read-only windows never move.
            if (amReadOnly || node == null || node.Parent == null)
                return false;
            switch (direction)
            {
                case Keys.Up:
                    if (node.PrevNode != null)
                    {
                        parent = node.Parent;
                        index = node.Index - 1;
                    }
                    else if (node.Parent.Parent != null)
                    {
                        parent = node.Parent.Parent;
                        index = node.Parent.Index;
                    }
                    break;
                case Keys.Down:
                    if (node.NextNode != null)
                    {
                        parent = node.Parent;
                        // Plus two, not plus one, because DoMoveNode subtracts one when the source
                        // sits above the index under the same parent.
                        index = node.Index + 2;
                    }
                    else if (node.Parent.Parent != null)
                    {
                        parent = node.Parent.Parent;
                        index = node.Parent.Index + 1;
                    }
                    break;
                case Keys.Left:
                    if (node.Parent.Parent != null)
                    {
                        parent = node.Parent.Parent;
                        index = node.Parent.Index + 1;
                    }
                    break;
                case Keys.Right:
                    // The chosen group's child count puts the node at its end.
                    parent = TreeViewHelperMethods.getPrevGroupOnSameLevel(node);
                    if (parent != null)
                        index = parent.Nodes.Count;
                    break;
            }
            return parent != null;
        }

        internal void DoMove(Keys direction)
        {
            TreeNode parent;
            int index;
            if (getMoveTarget(treeView.SelectedNode, direction, out parent, out index))
                DoMoveNode(treeView.SelectedNode, parent, index);
        }

        /// <summary>
        /// Moves node and element together. The index means the position before the source is
        /// taken out, so it drops by one when the source sits above it under the same parent.
        /// </summary>
        private void DoMoveNode(TreeNode sourceNode, TreeNode targetNode, int targetIndex)
        {
            // isValidMoveTarget decides whether the source may go under the target at all; a
            // refusal means nothing moves.
            if (amReadOnly || sourceNode == null || targetNode == null || !TreeViewHelperMethods.isValidMoveTarget(sourceNode, targetNode))
                return;
            // For a source at index 1 and a target index of 4 under the same parent, the node goes
            // to index 3 once it has been taken out.
            if (sourceNode.Parent == targetNode && sourceNode.Index < targetIndex)
                targetIndex--;
            // BeginUpdate and EndUpdate keep the tree from painting between the removal and the
            // insert.
            treeView.BeginUpdate();
            sourceNode.Remove();
            targetNode.Nodes.Insert(targetIndex, sourceNode);
            treeView.EndUpdate();
            // The model is moved with the adjusted index, so the element ends up at the same
            // position as its node.
            ElementBase.moveElement(sourceNode.Tag as ElementBase, targetNode.Tag as ElementBase, targetIndex);
            treeView.SelectedNode = sourceNode;
            Dirty = true;
            // A move can put a group before or after the question its conditions name, so validity
            // is checked again.
            checkGroups();
            updateButtons();
        }

        /// <summary>
        /// For a target 16 pixels high with its top at 100, a container takes Into for y between
        /// 104 and 112, exclusive. Otherwise y below 108 gives Above and anything else Below. The
        /// root takes every drop as Into, if the move is valid.
        /// </summary>
        private DropPosition getDropPosition(TreeNode source, TreeNode target, int y)
        {
            if (source == null || target == null)
                return DropPosition.None;
            Rectangle bounds = target.Bounds;
            bool container = TreeViewHelperMethods.nodeIsFormElement(target) || TreeViewHelperMethods.nodeIsGroupElement(target);
            if (container && (target.Parent == null || (y > bounds.Top + bounds.Height / 4 && y < bounds.Bottom - bounds.Height / 4)))
                return TreeViewHelperMethods.isValidMoveTarget(source, target) ? DropPosition.Into : DropPosition.None;
            // Dropping beside a node means joining its parent, so validity is checked against the
            // parent.
            if (target.Parent == null || !TreeViewHelperMethods.isValidMoveTarget(source, target.Parent))
                return DropPosition.None;
            return y < bounds.Top + bounds.Height / 2 ? DropPosition.Above : DropPosition.Below;
        }

        /// <summary>
        /// The root can never be dragged. The dragged data is the TreeNode itself, which DragOver
        /// and DragDrop read back by type.
        /// </summary>
        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            if (amReadOnly || node == null || node.Parent == null)
                return;
            treeView.SelectedNode = node;
            DoDragDrop(node, DragDropEffects.Move);
        }

        private void treeView_DragOver(object sender, DragEventArgs e)
        {
            TreeViewHelperMethods.DoDragScroll(sender, e, treeView);
            // Data from outside this tree gives no TreeNode, so getDropPosition returns None and
            // the drop is refused.
            TreeNode source = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            Point point = treeView.PointToClient(new Point(e.X, e.Y));
            TreeNode target = treeView.GetNodeAt(point);
            DropPosition position = getDropPosition(source, target, point.Y);
            e.Effect = position == DropPosition.None ? DragDropEffects.None : DragDropEffects.Move;
            // The mark is redrawn only when the target or the position changes, which keeps the
            // tree from flickering on every mouse move.
            if (target == dropTarget && position == dropPosition)
                return;
            dropTarget = target;
            dropPosition = position;
            // Refresh wipes the old mark first. Since it is drawn on a CreateGraphics surface, the
            // next repaint removes it too.
            treeView.Refresh();
            using (Graphics graphics = treeView.CreateGraphics())
            {
                if (position == DropPosition.Above)
                    TreeViewHelperMethods.DrawPlaceHolderAbove(treeView, graphics, target);
                else if (position == DropPosition.Below)
                    TreeViewHelperMethods.DrawPlaceHolderBelow(treeView, graphics, target);
                else if (position == DropPosition.Into)
                    TreeViewHelperMethods.DrawPlaceHolderInto(treeView, graphics, target);
            }
        }

        private void treeView_DragDrop(object sender, DragEventArgs e)
        {
            // Target and position are copied before treeView_DragLeave clears the fields and the
            // mark.
            TreeNode source = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            TreeNode target = dropTarget;
            DropPosition position = dropPosition;
            treeView_DragLeave(sender, e);
            // Into appends at the end; Above and Below pass the target's own index or the one
            // after it, and DoMoveNode adjusts that when needed.
            if (position == DropPosition.Into)
                DoMoveNode(source, target, target.Nodes.Count);
            else if (position == DropPosition.Above)
                DoMoveNode(source, target.Parent, target.Index);
            else if (position == DropPosition.Below)
                DoMoveNode(source, target.Parent, target.Index + 1);
        }

        private void treeView_DragLeave(object sender, EventArgs e)
        {
            dropTarget = null;
            dropPosition = DropPosition.None;
            treeView.Refresh();
        }

        #endregion

        #region Copy and paste

        /// <summary>
        /// The root cannot be copied. A null conversion result leaves the clipboard as it was.
        /// </summary>
        internal void DoCopy()
        {
            ElementBase element = SelectedElement;
            if (element == null || element is ElementForm)
                return;
            byte[] xml = XMLConverter.FormObject2XMLByteArray(element, false, amSmart);
            if (xml == null)
                return;
            DataObject data = new DataObject();
            // The XML is stored as a UTF-8 string under the editor's own format. Passing true to
            // SetDataObject keeps it on the clipboard after the application exits.
            data.SetData(ClipboardFormat, Encoding.UTF8.GetString(xml));
            Clipboard.SetDataObject(data, true);
            updateButtons();
        }

        /// <summary>
        /// Pasted questions get new IDs; toggle conditions are joined to the pasted copies or to
        /// the form's questions, and dropped when neither holds the ID. What the converter could
        /// not take is listed in one message.
        /// </summary>
        internal void DoPaste()
        {
            TreeNode parentNode;
            int index;
            if (amReadOnly || !getInsertPosition(out parentNode, out index))
                return;
            if (!Clipboard.ContainsData(ClipboardFormat))
            {
                MessageBox.Show(DialogOwner, Resources.UnsupportedClipboardFormat, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A missing string becomes an empty byte array, and the converter then decides whether
            // it can read anything.
            byte[] xml = Encoding.UTF8.GetBytes(Clipboard.GetData(ClipboardFormat) as string ?? "");
            Dictionary<ElementBase, ErrorData> invalidElements = new Dictionary<ElementBase, ErrorData>();
            List<ElementBase> elements;
            using (XMLConverter converter = new XMLConverter(myLanguage, log))
                elements = converter.XMLByteArray2Object(xml, myFormObject.FieldSets, myFormObject.Views, amSmart, myFormObject.formObject, invalidElements);
            if (elements == null)
            {
                MessageBox.Show(DialogOwner, Resources.UnsupportedClipboardFormat, Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ElementBase parent = parentNode.Tag as ElementBase;
            foreach (ElementBase element in elements)
            {
                // The element is put into the model first so that its parent chain reaches the
                // form while IDs are made unique and questions are looked up.
                parent.insertChild(element, index);
                element.AssignParent(parent);
                Dictionary<string, ElementQuestion> changedIDs = new Dictionary<string, ElementQuestion>();
                try
                {
                    // If this throws ArgumentException, the paste goes on with whatever changedIDs
                    // holds at that point.
                    element.RestoreIDUniqueness(changedIDs);
                }
                catch (ArgumentException)
                {
                }
                Dictionary<string, ElementQuestion> formQuestions = new Dictionary<string, ElementQuestion>();
                // The form's questions are read while the pasted element is already inside the
                // form.
                myFormObject.formObject.RetrieveNamedQuestions(ref formQuestions, null);
                // At most one RemovedCondition entry is added per pasted top-level element, and
                // none when the converter has already listed that element.
                if (joinToggleConditions(element, changedIDs, formQuestions) && !invalidElements.ContainsKey(element))
                    invalidElements.Add(element, new ErrorData(ErrorData.ErrorCodeType.RemovedCondition, null));
                if (amSmart)
                {
                    List<ElementQuestion> questions = new List<ElementQuestion>();
                    collectQuestions(element, questions);
                    foreach (ElementQuestion question in questions)
                        if (question.Answer != null)
                            myFormObject.addUsedField(question.Answer);
                }
                // The temporary model entry is taken out again, because insertElement inserts the
                // element and its node together.
                parent.removeChild(element);
                // The index goes up by one each time, so two elements pasted after a question at
                // index 2 land at 3 and 4, in clipboard order.
                insertElement(element, parentNode, index++);
            }
            reportPasteErrors(invalidElements);
            checkGroups();
            updateButtons();
        }

        /// <summary>
        /// Returns true when a condition had to be dropped.
        /// </summary>
        private static bool joinToggleConditions(ElementBase element, Dictionary<string, ElementQuestion> changedIDs, Dictionary<string, ElementQuestion> formQuestions)
        {
            bool dropped = false;
            ElementGroup group = element as ElementGroup;
            if (group != null)
            {
                // Looping over a copy lets conditions be removed from the list during the loop.
                foreach (Condition condition in group.ToggleConditions.ToArray())
                {
                    ElementQuestion question = null;
                    if (condition.ToggleId != null && !changedIDs.TryGetValue(condition.ToggleId, out question))
                        formQuestions.TryGetValue(condition.ToggleId, out question);
                    if (question == null)
                    {
                        group.ToggleConditions.Remove(condition);
                        dropped = true;
                        continue;
                    }
                    condition.QuestionValue = question;
                    // The condition takes the question's current ID, so a renamed copy is named by
                    // its new ID.
                    condition.ToggleId = question.QuestionID;
                    condition.setGroup(ref group);
                    // This is the counterpart of removeQuestionReference in releaseReferences; it
                    // makes the question count as referenced, which later blocks deleting it from
                    // outside.
                    condition.addQuestionReference();
                }
                // A group left with no conditions has nothing to show or hide it by, so both
                // dynamic flags are switched off.
                if (group.ToggleConditions.Count == 0)
                {
                    group.GroupDynamicShow = false;
                    group.GroupDynamicHide = false;
                }
            }
            if (element.Children != null)
                foreach (ElementBase child in element.Children)
                    dropped |= joinToggleConditions(child, changedIDs, formQuestions);
            return dropped;
        }

        /// <summary>
        /// The report has one line per element: a severe error gets the not-copied heading, and
        /// anything else the not-all-data heading, followed by the reason.
        /// </summary>
        private void reportPasteErrors(Dictionary<ElementBase, ErrorData> invalidElements)
        {
            if (invalidElements.Count == 0)
                return;
            StringBuilder message = new StringBuilder();
            foreach (KeyValuePair<ElementBase, ErrorData> entry in invalidElements)
            {
                string reason;
                switch (entry.Value.ErrorCode)
                {
                    // Each error code maps to its own message; unknown codes get the general
                    // unsupported-item message.
                    case ErrorData.ErrorCodeType.UnsupportedVersion: reason = Resources.MSG_MAINDIALOG_Unsupported_item_version; break;
                    case ErrorData.ErrorCodeType.UnsupportedQFormData: reason = Resources.MSG_MAINDIALOG_Unsupported_QForm_Question; break;
                    case ErrorData.ErrorCodeType.RemovedCondition: reason = Resources.MSG_MAINDIALOG_RemovedGroupCondition; break;
                    case ErrorData.ErrorCodeType.RemovedReadOnly: reason = Resources.MSG_MAINDIALOG_QuestionRemovedReadOnly; break;
                    default: reason = Resources.MSG_MAINDIALOG_Unsupported_item; break;
                }
                string head = entry.Value.isSevereError() ? Resources.MSG_MAINDIALOG_ItemNotCopied : Resources.MSG_MAINDIALOG_NotAllDataCopied;
                message.AppendLine(head.Replace("$1", entry.Key.Name.ToString()) + " " + reason);
            }
            MessageBox.Show(DialogOwner, message.ToString(), Resources.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Save, preview and close

        /// <summary>
        /// Every group at any depth is checked, and the walk stops at the first invalid one. The
        /// root itself is not tested.
        /// </summary>
        private static bool isFormValid(ElementBase element)
        {
            if (element.Children != null)
                foreach (ElementBase child in element.Children)
                    if ((child is ElementGroup && !(child as ElementGroup).IsValid) || !isFormValid(child))
                        return false;
            return true;
        }

        private static void collectTextblocks(ElementBase element, List<string> ids)
        {
            ElementQuestion question = element as ElementQuestion;
            // Null objects and empty IDs are skipped, and each ID is listed once. IDs "12" and "7"
            // become "12;7" in DoSave.
            if (question != null && question.SelObj != null && question.SelObj.Id != "" && !ids.Contains(question.SelObj.Id))
                ids.Add(question.SelObj.Id);
            if (element.Children != null)
                foreach (ElementBase child in element.Children)
                    collectTextblocks(child, ids);
        }

        /// <summary>
        /// Hands the form's XML and the fields, views and text blocks it uses to FormSaveEvent.
        /// Forms with invalid groups are refused.
        /// </summary>
        internal bool DoSave()
        {
            // The checks run in order: read-only, group validity, XML conversion, field analysis.
            // Each one that fails stops the save with false, and OnFormClosing then keeps the
            // window open.
            if (amReadOnly)
                return false;
            if (!isFormValid(myFormObject.formObject))
            {
                MessageBox.Show(DialogOwner, Resources.MSG_MAINDIALOG_save_invalid_form_message, Resources.MSG_MAINDIALOG_save_invalid_form_title,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            byte[] xml = XMLConverter.FormObject2XMLByteArray(myFormObject.formObject, false, amSmart);
            if (xml == null)
            {
                if (FormErrorEvent != null)
                    FormErrorEvent(this, 1, "FormEditor: the form could not be converted to XML.");
                return false;
            }
            string usedFields = "";
            string usedViews = "";
            // The analysis fills the used fields and views lists through ref.
            if (!FormObjectAnalyser.GetFieldsListFromFormObject(xml, myFormObject, ref usedFields, ref usedViews))
            {
                MessageBox.Show(DialogOwner, Resources.MSG_MAINDIALOG_analyzing_failed_text, Resources.MSG_MAINDIALOG_analyzing_failed_caption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            List<string> textblocks = new List<string>();
            collectTextblocks(myFormObject.formObject, textblocks);
            if (FormSaveEvent != null)
                FormSaveEvent(this, xml, usedFields, usedViews, string.Join(";", textblocks.ToArray()), "", "");
            log("FormEditor: form saved.");
            // Dirty is cleared even when no host listens to FormSaveEvent, so the form then counts
            // as saved.
            Dirty = false;
            // The index update runs with true only here, after a successful save.
            TreeViewHelperMethods.updateIndexes(treeView, true);
            return true;
        }

        /// <summary>
        /// Renders the form as the end user will see it into an HTML file beside the tree.
        /// </summary>
        internal string DoPreview()
        {
            // The preview goes to one fixed file in a subfolder of the temp folder, overwritten
            // each time.
            byte[] xml = XMLConverter.FormObject2XMLByteArray(myFormObject.formObject, false, amSmart);
            XmlDocument metaInfo = MetaInfoCreator.createMetainfo(myFormObject);
            XSLTTransformerClass transformer = new XSLTTransformerClass(myResourcesFolder, metaInfo);
            string htmlFile = Path.Combine(Path.Combine(Path.GetTempPath(), "FormEditorPreview"), "preview.html");
            Directory.CreateDirectory(Path.GetDirectoryName(htmlFile));
            bool done;
            // The file is created before the transform. When xml is null the transform is skipped,
            // the file stays empty and null is returned.
            using (FileStream output = File.Create(htmlFile))
                done = xml != null && transformer.TransformXML2HTML(new MemoryStream(xml), output);
            if (!done)
            {
                log("FormEditor: the preview could not be created.");
                return null;
            }
            // The browser is created on first use and reused afterwards. The second panel is shown
            // once a preview exists.
            if (previewBrowser == null)
            {
                previewBrowser = new WebBrowser();
                previewBrowser.Dock = DockStyle.Fill;
                splitContainer.Panel2.Controls.Add(previewBrowser);
            }
            splitContainer.Panel2Collapsed = false;
            previewBrowser.Navigate(htmlFile);
            return htmlFile;
        }

        /// <summary>
        /// Yes saves, and a failed save cancels the close so the changes stay. No closes without
        /// saving, and Cancel keeps the window open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!amForceClosing && !amReadOnly && Dirty)
            {
                DialogResult result = MessageBox.Show(DialogOwner, Resources.MSG_MAINDIALOG_save_changes, Resources.MSG_MAINDIALOG_closing_form,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel || (result == DialogResult.Yes && !DoSave()))
                    e.Cancel = true;
            }
            // The base method runs even after a cancel, so FormClosing subscribers still see the
            // event.
            base.OnFormClosing(e);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Every selection change, including ones made in code, refreshes which commands are
        /// enabled.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            updateButtons();
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu acts on the node under the mouse.
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = treeView.GetNodeAt(e.X, e.Y);
                if (node != null)
                    treeView.SelectedNode = node;
            }
        }

        /// <summary>
        /// A double click on a node that was not already selected does not edit it.
        /// </summary>
        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node == treeView.SelectedNode)
                DoEdit();
        }

        private void treeView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Return act on the selected node, so they follow the same read-only rules
            // as the menu commands.
            if (e.KeyCode == Keys.Delete)
                DoDelete();
            else if (e.KeyCode == Keys.Return)
                DoEdit();
            // Under Mono the tree loses the keyboard after a message opened from its key events.
            treeView.Focus();
        }

        private void save_Click(object sender, EventArgs e)
        {
            DoSave();
        }

        private void preview_Click(object sender, EventArgs e)
        {
            DoPreview();
        }

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void edit_Click(object sender, EventArgs e)
        {
            DoEdit();
        }

        private void delete_Click(object sender, EventArgs e)
        {
            DoDelete();
        }

        private void copy_Click(object sender, EventArgs e)
        {
            DoCopy();
        }

        private void paste_Click(object sender, EventArgs e)
        {
            DoPaste();
        }

        private void moveUp_Click(object sender, EventArgs e)
        {
            DoMove(Keys.Up);
        }

        private void moveDown_Click(object sender, EventArgs e)
        {
            DoMove(Keys.Down);
        }

        private void moveLeft_Click(object sender, EventArgs e)
        {
            DoMove(Keys.Left);
        }

        private void moveRight_Click(object sender, EventArgs e)
        {
            DoMove(Keys.Right);
        }

        /// <summary>
        /// Without a help path the Help command does nothing; with one it opens the help file
        /// itself, not a topic.
        /// </summary>
        private void help_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(myHelpPath))
                Help.ShowHelp(this, myHelpPath);
        }

        #endregion
    }
}
