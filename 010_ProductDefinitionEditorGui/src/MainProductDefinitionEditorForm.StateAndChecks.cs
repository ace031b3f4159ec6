/*
 * Holds the main editor window's state and the logic that checks, repairs and displays the
 * product-definition tree. The constructor fills that state once from the host's arguments. The
 * host's text-block, form, view, field and view-filter collections arrive in the constructor.
 * Afterwards they are replaced only through the host's collection events, which the refresh
 * command and the text-block context check call on demand. The validity checks walk treeView1
 * recursively and set error flags on the elements; next error and repair flatten the same tree in
 * display order and read those flags, and read-only mode blocks repairs. The data-input pane takes
 * its nodes over from the host, loads members when they are first expanded and greys what the
 * selected scope cannot use. The temporary preview files named in the constructor are removed when
 * the window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using ProductDefinitionObjectConverter;
using ProductDefinitionEditorGui.Dialogues;
using ProductDefinitionEditorGui.Properties;
using RepClientCB;

namespace ProductDefinitionEditorGui
{
    /// <summary>
    /// The state of the main window, its constructor and host events, the collection refresh,
    /// the move and save checks, next error and repair, the data-input pane and the handlers the
    /// designer wires.
    /// </summary>
    public partial class MainProductDefinitionEditorForm : Form
    {
        #region State

        /// <summary>
        /// Hold the host's context, the root element of the definition and the converter that reads
        /// the data structure and validates the tree against the host collections.
        /// </summary>
        internal CallingContext callingContext;
        internal ElementProductDefinition myProductDefinitionElement;
        internal XMLConverter myConverter;

        /// <summary>
        /// The selected node and its element. LocateNextError starts after this node and
        /// RepairSelected repairs it. The help topic, the paste state and the section menu item
        /// depend on the element.
        /// </summary>
        internal TreeNode mySelectedTreeNode;
        internal ElementBase mySelectedElement;
        /// <summary>
        /// When true, repairs, drags from the data-input pane, F3/F4 outside the tree and EditTB
        /// results are all ignored.
        /// </summary>
        internal bool amReadOnly;

        /// <summary>
        /// Start as the constructor's arguments; a Refresh method replaces one only when its host
        /// event is subscribed and returns a non-null collection.
        /// </summary>
        internal TreeNodeCollection myTBCollection;
        internal TreeNodeCollection myQFormCollection;
        internal TreeNodeCollection myViewCollection;
        internal TreeNodeCollection myFieldCollection;
        /// <summary>
        /// Starts as an empty list; RefreshViewFilterCollection keeps the current list when the
        /// host returns null.
        /// </summary>
        internal List<string> myViewFilterCollection = new List<string>();

        private byte[] myDataInputXml;
        /// <summary>
        /// Together with a non-empty root id in the converter, decides whether the data-input
        /// checks run (see hasDataInput).
        /// </summary>
        private bool hasDBB;
        private bool myIsNewProject;
        private string myLanguageId;
        private string myResourcesFolder;
        private string myHelpPath;
        /// <summary>
        /// A non-empty value switches on default-selected views and editable rich text blocks.
        /// </summary>
        private string myCmpVers;
        /// <summary>
        /// The preview page and its unpack folder, both derived from one temp name in the
        /// constructor and deleted in FormClosed.
        /// </summary>
        private string myHtmlFile;
        private string myHtmlDir;
        /// <summary>
        /// The scope last passed to showDataInputAvailability, applied again when the data-input
        /// nodes are loaded or a member is expanded.
        /// </summary>
        private string myDataInputScope = "";

        // drag state
        private TreeNode myLastValidTargetNode;
        private int myLastValidTargetIndex;
        private TreeNode myLastTreeNode;
        private PlaceholderPosition myLastPosition;
        private TreeNode myLastHighLightNode;
        private Color myLastBackGroundColor;
        private Color myLastForeGroundColor;

        /// <summary>
        /// The collection events take the language id (the view-filter event takes none); each is
        /// raised only after a null check, so an unsubscribed host leaves the current values in
        /// place.
        /// </summary>
        public event FormSaveEventHandler FormSaveEvent;
        public event FormLogEventHandler FormLogEvent;
        public event FormErrorEventHandler FormErrorEvent;
        public event GetTextblockCollectionHandler GetTextblockCollectionEvent;
        public event GetQFormCollectionHandler GetQFormCollectionEvent;
        public event GetViewCollectionHandler GetViewCollectionEvent;
        public event GetFieldCollectionHandler GetFieldCollectionEvent;
        public event GetTextblockPreviewHandler GetTextblockPreviewEvent;
        public event GetViewFilterCollectionHandler GetViewFilterCollectionEvent;

        /// <summary>
        /// Unsaved changes: closing asks to save them.
        /// </summary>
        public bool AmDirty { get; set; }

        public bool HasDBB()
        {
            return hasDBB;
        }

        public bool MyIsNewProject()
        {
            return myIsNewProject;
        }

        /// <summary>
        /// A host that names its component version supports default-selected views; an older
        /// host passes none.
        /// </summary>
        public bool support_view_defaultselect()
        {
            return !string.IsNullOrEmpty(myCmpVers);
        }

        /// <summary>
        /// Rich text blocks can be marked editable only for a host that names its component
        /// version, like default-selected views.
        /// </summary>
        public bool canRichTextBlocksBeEditable()
        {
            return !string.IsNullOrEmpty(myCmpVers);
        }

        #endregion

        #region Construction

        /// <summary>
        /// Takes every collection and setting from the host, then builds the window. The tree is
        /// built only after the registry settings and the window placement are applied, and
        /// updatePanels runs last.
        /// </summary>
        public MainProductDefinitionEditorForm(CallingContext context, Interface callBackObject, ProductDefinitionObject productDefinitionObject,
            string resourcesFolder, string language, bool readOnly, string helppath,
            TreeNodeCollection tbCollection, TreeNodeCollection qFormCollection, TreeNodeCollection viewCollection, TreeNodeCollection fieldCollection,
            string cmpvers, XMLConverter converter, Rectangle[] editorRects, bool isNewProject, bool hasDBB, byte[] dataInputXml)
        {
            // The language is set first, so the designer's resources load in it.
            SetLanguage(language);
            InitializeComponent();
            // F3, F4 and Ctrl+S reach the window whichever control has the focus.
            KeyPreview = true;
            callingContext = context;
            // Only the prodDefObject of the passed wrapper is kept, and the tree is built from it.
            myProductDefinitionElement = productDefinitionObject.prodDefObject;
            myResourcesFolder = resourcesFolder;
            myLanguageId = language;
            myHelpPath = helppath;
            myTBCollection = tbCollection;
            myQFormCollection = qFormCollection;
            myViewCollection = viewCollection;
            myFieldCollection = fieldCollection;
            myCmpVers = cmpvers;
            myConverter = converter;
            myIsNewProject = isNewProject;
            this.hasDBB = hasDBB;
            myDataInputXml = dataInputXml;

            // One temp name gives the preview page and the folder a zipped preview unpacks into.
            myHtmlFile = Path.GetTempFileName();
            myHtmlDir = Path.ChangeExtension(myHtmlFile, "");
            // GetTempFileName creates an empty file; it is deleted at once and only its name is
            // reused. For example, tmp1A.tmp gives tmp1A.html for the page, while the folder name
            // keeps nothing after the last dot.
            File.Delete(myHtmlFile);
            myHtmlFile = Path.ChangeExtension(myHtmlFile, "html");

            // Both pane switches are read from the registry and default to shown; the check box
            // mirrors the preview menu item.
            mainMenuItemShowTBPreview.Checked = RegistrySettings.Read("ContentWizardEditorTextBlockPreview", true);
            checkBoxTBPreview.Checked = mainMenuItemShowTBPreview.Checked;
            mainMenuItemShowDataInput.Checked = RegistrySettings.Read("ContentWizardEditorDataInput", true);
            // Runs after InitializeComponent, so a usable stored rectangle overrides the
            // designer's start position and size.
            placeWindow(editorRects);

            // The section's bulk text-block editor sits in the tree's context menu.
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { toolStripSeparator6, toolStripMenuItem1 });
            toolStripMenuItem1.Click += toolStripMenuItem1_Click;
            // The bulk editor and its separator show only while a section is selected.
            contextMenuStrip1.Opening += (s, e) => toolStripSeparator6.Visible = toolStripMenuItem1.Visible = mySelectedElement is ElementSection;
            // Registers this window with DialogOrchestrator, through which the details and EditTB
            // dialogues below are shown.
            DialogOrchestrator.RegisterMainForm(this);
            TreeViewHelperMethods.initializeTreeView(treeView1, myProductDefinitionElement);
            ReadOnly = readOnly;
            // Changes the element already carries when the editor opens count as unsaved.
            AmDirty = myProductDefinitionElement.AmChanged;
            // An empty tree leaves nothing selected; otherwise the first top node is selected.
            if (treeView1.Nodes.Count > 0)
            {
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
            // Runs last so the pane layout uses the menu checks read above.
            updatePanels();
        }

        /// <summary>
        /// Places the window where the host last saw it; a rectangle no screen shows is ignored.
        /// </summary>
        private void placeWindow(Rectangle[] editorRects)
        {
            // Without stored rectangles the designer's placement stays.
            if (editorRects == null)
            {
                return;
            }
            foreach (Rectangle rect in editorRects)
            {
                // The first rectangle with positive size that overlaps any screen's working area
                // wins, even if the overlap is partial. For example, an 800-wide rectangle at x
                // -3000 on a single screen starting at 0 is skipped and the next one is tried.
                if (rect.Width > 0 && rect.Height > 0 && Array.Exists(Screen.AllScreens, s => s.WorkingArea.IntersectsWith(rect)))
                {
                    // Without Manual the form would pick its own position when shown and ignore
                    // these bounds.
                    StartPosition = FormStartPosition.Manual;
                    Bounds = rect;
                    return;
                }
            }
        }

        /// <summary>
        /// Closes without asking to save, as the host requests.
        /// </summary>
        public void ForceClose()
        {
            // Cleared before Close, which raises FormClosing before it returns.
            AmDirty = false;
            Close();
        }

        public void enable()
        {
            Enabled = true;
            Activate();
        }

        public void disable()
        {
            Enabled = false;
        }

        #endregion

        #region Collections from the host

        public void RefreshTextblockCollection()
        {
            if (GetTextblockCollectionEvent != null)
            {
                // The host gets the current language id; no handler or a null answer keeps the
                // collection already held, and the other refreshes follow the same rule.
                myTBCollection = GetTextblockCollectionEvent(myLanguageId) ?? myTBCollection;
            }
        }

        public void RefreshQFormCollection()
        {
            if (GetQFormCollectionEvent != null)
            {
                myQFormCollection = GetQFormCollectionEvent(myLanguageId) ?? myQFormCollection;
            }
        }

        public void RefreshViewCollection()
        {
            if (GetViewCollectionEvent != null)
            {
                myViewCollection = GetViewCollectionEvent(myLanguageId) ?? myViewCollection;
            }
        }

        public void RefreshFieldCollection()
        {
            if (GetFieldCollectionEvent != null)
            {
                myFieldCollection = GetFieldCollectionEvent(myLanguageId) ?? myFieldCollection;
            }
        }

        public void RefreshViewFilterCollection()
        {
            if (GetViewFilterCollectionEvent != null)
            {
                myViewFilterCollection = GetViewFilterCollectionEvent() ?? myViewFilterCollection;
            }
        }

        private void Log(string message)
        {
            if (FormLogEvent != null)
            {
                // Messages go nowhere when the host has not subscribed.
                FormLogEvent(this, message);
            }
        }

        #endregion

        #region Checks

        /// <summary>
        /// In a new project a text block may only stand where its document is in context: the
        /// top folder of the text-block tree that holds it must be the document of the nearest
        /// repeating group at the target (its import), or the project's own document (the first
        /// top folder). A move inside the same repeating group keeps the context; a copy (paste,
        /// drag with a modifier) has no place yet and is always looked up. Older projects and
        /// text blocks the tree does not hold pass.
        /// </summary>
        internal bool CheckTB(TreeNode tbNode, bool checkContext, TreeNode targetNode, bool isNewProject, bool isMove = true)
        {
            ElementTBReference tbref = tbNode == null ? null : tbNode.Tag as ElementTBReference;
            // Passes at once when the context check is off, the project is old, the node is not a
            // text-block reference or there is no target.
            if (!checkContext || !isNewProject || tbref == null || targetNode == null)
            {
                return true;
            }
            // targetScope is what findParent gives for the target; a null result or one whose tag
            // is not a repeating group keeps the project's document as the expected one below.
            TreeNode targetScope = findParent(targetNode);
            // A move whose source still sits in a tree, and whose old parent has the same scope as
            // the target, keeps its context. A copy or a detached node is looked up.
            if (isMove && tbNode.TreeView != null && findParent(tbNode.Parent) == targetScope)
            {
                return true;
            }
            // The host's text-block list is refreshed first, so a block added there since the
            // editor opened can be found.
            RefreshTextblockCollection();
            TreeNode found = myTBCollection == null ? null : findSelection(myTBCollection, tbref.TextblockReferenceId);
            if (found == null)
            {
                // A block the list does not hold, or no list at all, is not checked.
                return true;
            }
            // The top folders hang under the converter's unnamed holder node.
            while (found.Parent != null && !myTBCollection.Contains(found))
            {
                found = found.Parent;
            }
            // After the climb, found is a top folder, and the expected name starts as the first
            // top folder's text. For example, with top folders "Project" and "Address", a block in
            // Address/Letters climbs to "Address" and fails outside a repeating group that imports
            // it.
            string fragmentName = myTBCollection[0].Text;
            ElementRepeatingGrp rpg = targetScope == null ? null : targetScope.Tag as ElementRepeatingGrp;
            if (rpg != null)
            {
                // The second argument is 1 for ARRAY_FIELDSET members and 0 otherwise, the same
                // choice dataInputMemberExists makes.
                string id = myConverter.GetIdDsFromRoot(rpg.DataInputFullName, rpg.DataInputMemberType == ElementRepeatingGrp.ditype.ARRAY_FIELDSET ? 1 : 0, false);
                StructureHashtableValue structure = myConverter.findDataInputStructureWithID(id);
                if (structure == null)
                {
                    // A repeating group whose structure the converter cannot find rejects the
                    // block.
                    return false;
                }
                if (!string.IsNullOrEmpty(structure.MyImport))
                {
                    // Leading dots are dropped from the import, so ".Address" compares as
                    // "Address"; with no import the project's document stays expected.
                    fragmentName = structure.MyImport.TrimStart('.');
                }
            }
            // An exact, case-sensitive comparison of folder names.
            return fragmentName == found.Text;
        }

        private static TreeNode findSelection(TreeNodeCollection nodes, string id)
        {
            // Searches depth-first in tree order; the first node whose tag is a plain or rich
            // text-block selection with this id wins. An empty id matches nothing, so the whole
            // tree is walked and null is returned.
            foreach (TreeNode node in nodes)
            {
                SelectionObject so = node.Tag as SelectionObject;
                if (so != null && !string.IsNullOrEmpty(id) && so.Id == id
                    && (so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK || so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH))
                {
                    return node;
                }
                TreeNode found = findSelection(node.Nodes, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Whether a field ("path.fieldset.field" for answer fields, "Path.Name" for condition
        /// operands) is available below targetNode: from its nearest repeating group or the root
        /// of the data input. An empty field always is. Answer fields are checked only against a
        /// data structure, and condition fields only this way in new projects.
        /// </summary>
        internal bool CheckFieldsOnMove(TreeNode targetNode, string field, bool isCond = false)
        {
            if (string.IsNullOrEmpty(field))
            {
                return true;
            }
            // Condition fields are checked only in new projects and answer fields only when a data
            // structure is loaded; otherwise any field passes.
            if ((isCond && !myIsNewProject) || (!isCond && !hasDataInput()))
            {
                return true;
            }
            TreeNode scope = findParent(targetNode);
            // A target for which findParent gives no scope offers no field at all.
            if (scope == null)
            {
                return false;
            }
            // collectAvailableFields runs for this target first; the lookup then reads the scope
            // element's condition or answer-field dictionary by exact key, such as
            // "Customer.Address.Street".
            collectAvailableFields(targetNode, isCond);
            ElementBase scopeElement = scope.Tag as ElementBase;
            Dictionary<string, string> fields = isCond ? scopeElement.availableFieldsForCond : scopeElement.availableFieldsSF;
            return fields.ContainsKey(field);
        }

        /// <summary>
        /// Marks answer fields (and, in new projects, condition fields) that are not available
        /// where their element stands. Returns false when any is marked.
        /// </summary>
        internal bool CheckFields(TreeNodeCollection nodes, bool isNewProject)
        {
            bool ok = true;
            foreach (TreeNode node in nodes)
            {
                ElementBase element = node.Tag as ElementBase;
                // The root and repeating groups are not checked themselves, but their children
                // are, through the recursion below.
                if (element != null && !(element is ElementProductDefinition) && !(element is ElementRepeatingGrp))
                {
                    // HasAnswerFieldErrors is recomputed either way, so a field that is available
                    // again clears its mark.
                    element.HasAnswerFieldErrors = !CheckFieldsOnMove(node, element.AnswerField);
                    ok &= !element.HasAnswerFieldErrors;
                    if (isNewProject && element.UseCondition)
                    {
                        foreach (Condition condition in element.ConditionList)
                        {
                            // A missing operand sets its flag here, while an available one leaves
                            // the flag as it was; operand two is checked only when ValueField is
                            // 1.
                            if (condition.Operand1 != null && !CheckFieldsOnMove(node, condition.Operand1.Path + "." + condition.Operand1.Name, true))
                            {
                                condition.ErrorField1 = true;
                            }
                            if (condition.ValueField == 1 && condition.Operand2 != null && !CheckFieldsOnMove(node, condition.Operand2.Path + "." + condition.Operand2.Name, true))
                            {
                                condition.ErrorField2 = true;
                            }
                        }
                        // The element's HasConditionErrors decides its condition result.
                        ok &= !element.HasConditionErrors();
                    }
                }
                // &= still evaluates the recursion after a failure, so the whole tree gets marked
                // rather than stopping at the first error.
                ok &= CheckFields(node.Nodes, isNewProject);
            }
            return ok;
        }

        /// <summary>
        /// Marks each repeating group whose data-input member is no longer in the data structure
        /// (ErrorState 1). Without a data structure nothing can be checked.
        /// </summary>
        internal bool CheckDataInputNode(TreeNode node)
        {
            bool ok = true;
            ElementRepeatingGrp rpg = node.Tag as ElementRepeatingGrp;
            // Without a data structure no group is touched and the walk returns true.
            if (rpg != null && hasDataInput())
            {
                // A missing member sets ErrorState to 1; a present one resets it to OK.
                rpg.ErrorState = dataInputMemberExists(rpg) ? ElementBase.ErrorStates.OK : 1;
                ok = rpg.ErrorState == ElementBase.ErrorStates.OK;
            }
            foreach (TreeNode child in node.Nodes)
            {
                // As in CheckFields, every child is checked even after a failure.
                ok &= CheckDataInputNode(child);
            }
            return ok;
        }

        /// <summary>
        /// Whether the host has a data structure and the converter has read it.
        /// </summary>
        private bool hasDataInput()
        {
            // An empty root id means the converter has not read a structure, even when the host
            // has one.
            return hasDBB && !string.IsNullOrEmpty(myConverter.GetRootId);
        }

        private bool dataInputMemberExists(ElementRepeatingGrp rpg)
        {
            // An array-of-fieldset member is found through its owner structure (second argument
            // 1), whose fieldset table must contain its name. Any other member must resolve to a
            // structure itself (argument 0).
            if (rpg.DataInputMemberType == ElementRepeatingGrp.ditype.ARRAY_FIELDSET)
            {
                StructureHashtableValue owner = myConverter.findDataInputStructureWithID(myConverter.GetIdDsFromRoot(rpg.DataInputFullName, 1, false));
                return owner != null && owner.myFieldsetTable != null && owner.myFieldsetTable.ContainsKey(rpg.DataInputName);
            }
            return myConverter.findDataInputStructureWithID(myConverter.GetIdDsFromRoot(rpg.DataInputFullName, 0, false)) != null;
        }

        /// <summary>
        /// A section inside a group is always optional, and a group that allows one item keeps
        /// one default selection: this one.
        /// </summary>
        internal void CheckDefaultSelectSection(ElementSection section)
        {
            ElementGroup group = section.Parent as ElementGroup;
            if (group != null)
            {
                // Made optional whatever the group's item limit.
                section.Mandatory = false;
                // For example, with MaxItems 1 and this plus one other child default-selected, all
                // defaults are reset and only this section keeps one. With MaxItems above 1, or a
                // single default, nothing else changes.
                if (section.DefaultSelect && group.MaxItems == 1 && group.getNrDefaultSelectedChildren() > 1)
                {
                    group.resetDefaultSelect();
                    section.DefaultSelect = true;
                }
            }
        }

        /// <summary>
        /// Applies the CheckDefaultSelectSection rule to a text-block reference: it is optional
        /// inside a group and the only default when the group allows one item.
        /// </summary>
        internal void CheckDefaultSelectTB(ElementTBReference tbref)
        {
            ElementGroup group = tbref.Parent as ElementGroup;
            if (group != null)
            {
                tbref.Mandatory = false;
                if (tbref.DefaultSelect && group.MaxItems == 1 && group.getNrDefaultSelectedChildren() > 1)
                {
                    group.resetDefaultSelect();
                    tbref.DefaultSelect = true;
                }
            }
        }

        #endregion

        #region Next error and repair

        /// <summary>
        /// ErrorState is declared per element type, so each is read through its own cast; any other
        /// type, groups included, counts as OK.
        /// </summary>
        private static int errorStateOf(ElementBase element)
        {
            if (element is ElementProductDefinition) return (element as ElementProductDefinition).ErrorState;
            if (element is ElementSection) return (element as ElementSection).ErrorState;
            if (element is ElementTBReference) return (element as ElementTBReference).ErrorState;
            if (element is ElementView) return (element as ElementView).ErrorState;
            if (element is ElementRepeatingGrp) return (element as ElementRepeatingGrp).ErrorState;
            return ElementBase.ErrorStates.OK;
        }

        private static bool hasError(TreeNode node)
        {
            ElementBase element = node.Tag as ElementBase;
            // A node is in error because of its state, a condition error or an unavailable answer
            // field; untagged nodes count as fine.
            return element != null && (errorStateOf(element) != ElementBase.ErrorStates.OK || element.HasConditionErrors() || element.HasAnswerFieldErrors);
        }

        private static void collectNodes(TreeNodeCollection nodes, List<TreeNode> list)
        {
            // Pre-order and including collapsed children, so the list follows the tree's
            // top-to-bottom order as if fully expanded.
            foreach (TreeNode node in nodes)
            {
                list.Add(node);
                collectNodes(node.Nodes, list);
            }
        }

        /// <summary>
        /// Selects the next node in tree order after the selected one that has an error, going
        /// round to the top. With none left the next-error commands are switched off.
        /// </summary>
        internal void LocateNextError()
        {
            List<TreeNode> nodes = new List<TreeNode>();
            collectNodes(treeView1.Nodes, nodes);
            // A selected node missing from the list gives -1, the same as no selection, so the
            // search starts at the first node.
            int start = mySelectedTreeNode == null ? -1 : nodes.IndexOf(mySelectedTreeNode);
            for (int i = 1; i <= nodes.Count; i++)
            {
                // Wraps round: with 5 nodes and the selection at 3, the order is 4, 0, 1, 2, 3, so
                // the selected node itself is checked last. An empty tree skips the loop.
                TreeNode node = nodes[(start + i + nodes.Count) % nodes.Count];
                if (hasError(node))
                {
                    // EnsureVisible expands the parents and scrolls before the node is selected.
                    node.EnsureVisible();
                    treeView1.SelectedNode = node;
                    enableButtonsNextError = true;
                    return;
                }
            }
            enableButtonsNextError = false;
        }

        /// <summary>
        /// Replaces the element's missing form, text block or view by the suggestion validation
        /// found, and wrong condition fields by theirs, appending one line per replacement to
        /// log ($1/$2 old name and path, $3/$4 new ones). Unless silent the user confirms first
        /// and sees the log afterwards. Returns whether anything was replaced.
        /// </summary>
        internal bool DoRepair(TreeNode node, bool silent, ref string log)
        {
            ElementBase element = node == null ? null : node.Tag as ElementBase;
            // Read-only mode, untagged nodes and repeating groups are refused without a prompt.
            if (amReadOnly || element == null || element is ElementRepeatingGrp)
            {
                return false;
            }
            SelectionObject suggestion = null;
            // The field question stays when only conditions need repair.
            string question = Resources.VALIDATE_QUESTION_Field;
            string oldName = "", oldPath = "";
            // A suggestion is used only while the element has an error state; other elements come
            // this far only for their conditions.
            if (errorStateOf(element) != ElementBase.ErrorStates.OK)
            {
                if (element is ElementProductDefinition)
                {
                    suggestion = (element as ElementProductDefinition).RepairSuggestion;
                    oldName = (element as ElementProductDefinition).QForm;
                    oldPath = (element as ElementProductDefinition).QFormPath;
                    question = Resources.VALIDATE_QUESTION_QForm;
                }
                else if (element is ElementSection)
                {
                    suggestion = (element as ElementSection).RepairSuggestion;
                    oldName = (element as ElementSection).QForm;
                    oldPath = (element as ElementSection).QFormPath;
                    question = Resources.VALIDATE_QUESTION_QForm;
                }
                else if (element is ElementTBReference)
                {
                    suggestion = (element as ElementTBReference).RepairSuggestion;
                    oldName = (element as ElementTBReference).TextblockReference;
                    oldPath = (element as ElementTBReference).TextblockReferencePath;
                    question = Resources.VALIDATE_QUESTION_Textblock;
                }
                else if (element is ElementView)
                {
                    suggestion = (element as ElementView).RepairSuggestion;
                    oldName = (element as ElementView).ViewTitle;
                    oldPath = (element as ElementView).ViewPath;
                    question = Resources.VALIDATE_QUESTION_View;
                }
            }
            bool conditions = element.HasConditionErrors();
            if (suggestion == null && !conditions)
            {
                return false;
            }
            if (!silent)
            {
                // With a suggestion the question names the old and the new item ($1 "Offer A", $2
                // "Offer B"); otherwise $1 is the element's name.
                string text = suggestion != null ? question.Replace("$1", oldName).Replace("$2", suggestion.Name) : question.Replace("$1", element.Name);
                if (MessageBox.Show(text, Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }
            string repaired = "";
            if (suggestion != null)
            {
                applySuggestion(element, suggestion);
                // Sections and the root share the form message.
                string message = element is ElementTBReference ? Resources.REPAIR_Textblock : element is ElementView ? Resources.REPAIR_View : Resources.REPAIR_QForm;
                // For example, old "Offer A" in "Forms" and new "Offer B" in "Forms/New" fill $1
                // to $4 in that order, giving one line per replacement.
                repaired += message.Replace("$1", oldName).Replace("$2", oldPath).Replace("$3", suggestion.Name).Replace("$4", suggestion.Path) + Environment.NewLine;
            }
            if (conditions)
            {
                // RepairConditions appends to the same text using the field message.
                element.RepairConditions(ref repaired, Resources.REPAIR_Field + Environment.NewLine);
            }
            // The log collects across calls, so RepairAll gathers every node's lines into one
            // summary.
            log += repaired;
            // Set whenever the repair goes ahead, whatever it wrote.
            AmDirty = true;
            if (!silent)
            {
                // Silent callers report themselves; RepairAll calls afterRepair once at the end.
                afterRepair(repaired);
            }
            // True only when some line was appended.
            return repaired.Length > 0;
        }

        /// <summary>
        /// Copies name, id, gid and path into the fields each type uses, then resets the error
        /// state and clears the suggestion; a text block also takes its Rich flag from the
        /// suggestion's type.
        /// </summary>
        private static void applySuggestion(ElementBase element, SelectionObject suggestion)
        {
            if (element is ElementProductDefinition)
            {
                ElementProductDefinition pd = element as ElementProductDefinition;
                pd.QForm = suggestion.Name; pd.QFormId = suggestion.Id; pd.QFormGid = suggestion.Gid; pd.QFormPath = suggestion.Path;
                pd.ErrorState = ElementBase.ErrorStates.OK; pd.RepairSuggestion = null;
            }
            else if (element is ElementSection)
            {
                ElementSection section = element as ElementSection;
                section.QForm = suggestion.Name; section.QFormId = suggestion.Id; section.QFormGid = suggestion.Gid; section.QFormPath = suggestion.Path;
                section.ErrorState = ElementBase.ErrorStates.OK; section.RepairSuggestion = null;
            }
            else if (element is ElementTBReference)
            {
                ElementTBReference tbref = element as ElementTBReference;
                tbref.TextblockReference = suggestion.Name; tbref.TextblockReferenceId = suggestion.Id;
                tbref.TextblockReferenceGid = suggestion.Gid; tbref.TextblockReferencePath = suggestion.Path;
                tbref.Rich = suggestion.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH;
                tbref.ErrorState = ElementBase.ErrorStates.OK; tbref.RepairSuggestion = null;
            }
            else if (element is ElementView)
            {
                ElementView view = element as ElementView;
                view.ViewTitle = suggestion.Name; view.ViewId = suggestion.Id; view.ViewGid = suggestion.Gid; view.ViewPath = suggestion.Path;
                view.ErrorState = ElementBase.ErrorStates.OK; view.RepairSuggestion = null;
            }
        }

        /// <summary>
        /// Shows and logs what was repaired, names what is left, and refreshes the tree.
        /// </summary>
        private void afterRepair(string log)
        {
            // The tree is scanned again after the repairs, so the note about remaining errors
            // reflects the repaired state.
            List<TreeNode> nodes = new List<TreeNode>();
            collectNodes(treeView1.Nodes, nodes);
            string message = Resources.REPAIR_finished;
            if (log.Length > 0)
            {
                message += Environment.NewLine + Resources.REPAIR_SeeList + Environment.NewLine + log;
                // The log goes to the host only when something was repaired.
                Log(log);
            }
            if (nodes.Exists(hasError))
            {
                message += Environment.NewLine + Resources.REPAIR_NotRepaired;
            }
            // State icons, buttons and properties are refreshed before the modal box opens, so the
            // tree behind it already shows the result.
            TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
            updateButtons();
            updatePropertiesDialog();
            MessageBox.Show(message, Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void RepairSelected()
        {
            // The local log serves only afterRepair, which DoRepair calls itself when not silent.
            string log = "";
            DoRepair(mySelectedTreeNode, false, ref log);
        }

        private void RepairAll()
        {
            // One confirmation covers every node; read-only mode or No stops before anything
            // changes.
            if (amReadOnly || MessageBox.Show(Resources.Question_Repair, Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            List<TreeNode> nodes = new List<TreeNode>();
            collectNodes(treeView1.Nodes, nodes);
            string log = "";
            foreach (TreeNode node in nodes)
            {
                // Repairs each node in tree order without prompts; afterRepair then reports once
                // for all of them.
                DoRepair(node, true, ref log);
            }
            afterRepair(log);
        }

        #endregion

        #region Data input

        /// <summary>
        /// Fills the data-input pane from the host's data structure; without one the pane and its
        /// menu item are switched off.
        /// </summary>
        public void initializeDataInput(string dataInputName, string dataInputId, ref TreeNodeCollection dataInputCollection)
        {
            // The old nodes go first, so a second call replaces them rather than appending.
            treeViewDataInput.Nodes.Clear();
            bool available = dataInputCollection != null && dataInputCollection.Count > 0;
            if (available)
            {
                TreeNode[] nodes = new TreeNode[dataInputCollection.Count];
                dataInputCollection.CopyTo(nodes, 0);
                // The host's collection is emptied before the nodes are added here, because a
                // TreeNode belongs to one collection at a time; the host's ref collection
                // therefore ends up empty.
                dataInputCollection.Clear();
                treeViewDataInput.Nodes.AddRange(nodes);
                // The host's data-input name and id are stored only when the definition names none
                // yet.
                if (!string.IsNullOrEmpty(dataInputName) && string.IsNullOrEmpty(myProductDefinitionElement.DataInputName))
                {
                    myProductDefinitionElement.DataInputName = dataInputName;
                    myProductDefinitionElement.DataInputId = dataInputId;
                }
                TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
            }
            // Set before updatePanels, which counts the data-input pane only while this item is
            // enabled.
            mainMenuItemShowDataInput.Enabled = available;
            updatePanels();
            // Applies the current scope to the new nodes.
            showDataInputAvailability(myDataInputScope);
        }

        /// <summary>
        /// Greys the data-input members that cannot be used at the selection: only the direct
        /// members of its repeating group (rootId, its full name) or, with none, of the root can
        /// be dropped there.
        /// </summary>
        private void showDataInputAvailability(string rootId)
        {
            myDataInputScope = rootId ?? "";
            // A scope "Customer.Orders" becomes "Customer.Orders.", and only members whose
            // DataInputPath equals it stay black; an empty scope keeps the root's members black.
            string path = myDataInputScope.Length == 0 ? "" : myDataInputScope + ".";
            List<TreeNode> nodes = new List<TreeNode>();
            collectNodes(treeViewDataInput.Nodes, nodes);
            foreach (TreeNode node in nodes)
            {
                // Untagged nodes, such as the placeholders for unread members, keep their colour.
                ElementRepeatingGrp rpg = node.Tag as ElementRepeatingGrp;
                if (rpg != null)
                {
                    node.ForeColor = rpg.DataInputPath == path ? SystemColors.WindowText : SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// Marks in the converter every data-input member the definition uses (repeating groups,
        /// answer fields, condition fields), so the saved definition writes them.
        /// </summary>
        private void CollectUsedDBBNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                ElementBase element = node.Tag as ElementBase;
                ElementRepeatingGrp rpg = element as ElementRepeatingGrp;
                if (rpg != null)
                {
                    // A repeating group is marked by its full name and whether it is an array of
                    // fieldsets, with last argument 1; the fields below pass true and 2.
                    myConverter.UpdateStructureDictionary(rpg.DataInputFullName, rpg.DataInputMemberType == ElementRepeatingGrp.ditype.ARRAY_FIELDSET, 1);
                }
                else if (element != null)
                {
                    if (!string.IsNullOrEmpty(element.AnswerField))
                    {
                        myConverter.UpdateStructureDictionary(element.AnswerField, true, 2);
                    }
                    if (element.UseCondition)
                    {
                        foreach (Condition condition in element.ConditionList)
                        {
                            if (condition.Operand1 != null)
                                myConverter.UpdateStructureDictionary(condition.Operand1.Path + "." + condition.Operand1.Name, true, 2);
                            if (condition.ValueField == 1 && condition.Operand2 != null)
                                myConverter.UpdateStructureDictionary(condition.Operand2.Path + "." + condition.Operand2.Name, true, 2);
                        }
                    }
                }
                // The children of every node are walked, repeating groups included.
                CollectUsedDBBNodes(node.Nodes);
            }
        }

        private void treeViewDataInput_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            ElementRepeatingGrp rpg = e.Node.Tag as ElementRepeatingGrp;
            // A single untagged child is the converter's placeholder for members not read yet.
            if (rpg != null && e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                // The placeholder is removed first. readDataInputStructure then fills the node
                // with names prefixed by the group's full name and a dot, and the group keeps the
                // fieldset list it returns. Later expansions find tagged children and load
                // nothing.
                e.Node.Nodes.Clear();
                rpg.AvailableFieldsetList = myConverter.readDataInputStructure(rpg.DataInputMemberId, e.Node.Nodes, rpg.DataInputFullName + ".");
                // Newly added members get the current scope's colours.
                showDataInputAvailability(myDataInputScope);
            }
        }

        private void treeViewDataInput_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ElementRepeatingGrp rpg = (e.Item as TreeNode).Tag as ElementRepeatingGrp;
            if (rpg != null && !amReadOnly)
            {
                // The ElementRepeatingGrp itself is the drag data, offered for copying only; nodes
                // with other tags cannot be dragged.
                DoDragDrop(rpg, DragDropEffects.Copy);
            }
        }

        private void treeViewDataInput_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = treeViewDataInput.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                // A TreeView does not select on a right click by itself; selecting here makes the
                // context menu's details act on the clicked member.
                treeViewDataInput.SelectedNode = node;
            }
        }

        private void treeViewDataInput_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            showDataInputDetails();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            showDataInputDetails();
        }

        private void showDataInputDetails()
        {
            TreeNode node = treeViewDataInput.SelectedNode;
            // Only repeating-group members have details.
            if (node == null || !(node.Tag is ElementRepeatingGrp))
            {
                return;
            }
            // The dialogue gets the converter by reference and is disposed in the orchestrator's
            // callback, which returns null.
            DialogueDetailsDI details = new DialogueDetailsDI(node, ref myConverter);
            DialogOrchestrator.ShowDialog("details", details, (mainform, result) =>
            {
                details.Dispose();
                return null;
            });
        }

        #endregion

        #region Panes and help

        /// <summary>
        /// Shows the data-input, properties and preview panes the View menu has ticked, and hides
        /// the right side when none is.
        /// </summary>
        private void updatePanels()
        {
            // The data-input pane counts only when its menu item is both ticked and enabled.
            bool dataInput = mainMenuItemShowDataInput.Checked && mainMenuItemShowDataInput.Enabled;
            bool properties = mainMenuItemShowProperties.Checked;
            bool preview = mainMenuItemShowTBPreview.Checked;
            // For example, with all three unticked the whole right side collapses.
            splitContainer1.Panel2Collapsed = !(dataInput || properties || preview);
            if (dataInput || properties)
            {
                // With properties alone, the data-input half and the preview collapse.
                splitContainerDataInputProperties.Panel1Collapsed = !dataInput;
                splitContainerDataInputProperties.Panel2Collapsed = !properties;
                splitContainerOptions.Panel1Collapsed = false;
                splitContainerOptions.Panel2Collapsed = !preview;
            }
            else if (preview)
            {
                // With the preview alone, the first options panel holding data input and
                // properties collapses.
                splitContainerOptions.Panel1Collapsed = true;
            }
        }

        /// <summary>
        /// Opens the help file at a topic, or at its start with no topic.
        /// </summary>
        public void DoShowHelp(string topicId)
        {
            if (string.IsNullOrEmpty(myHelpPath))
            {
                MessageBox.Show(Resources.HelpMsg_NoHelpPath, Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!File.Exists(myHelpPath))
            {
                MessageBox.Show(Resources.HelpMsg_HelpFileNotFound.Replace("$1", myHelpPath), Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                if (string.IsNullOrEmpty(topicId))
                    Help.ShowHelp(helpDummyForm, myHelpPath);
                else
                    Help.ShowHelp(helpDummyForm, myHelpPath, HelpNavigator.TopicId, topicId);
            }
            catch (Exception ex)
            {
                // Any error opening help is shown as a warning with its message instead of being
                // thrown.
                MessageBox.Show(Resources.HelpMsg_HelpException.Replace("$1", ex.Message), Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The help topic of the selected element's dialogue, or the start page.
        /// </summary>
        private string selectedHelpTopic()
        {
            if (mySelectedElement is ElementSection) return "14292";
            if (mySelectedElement is ElementGroup) return "15031";
            if (mySelectedElement is ElementTBReference) return "14293";
            if (mySelectedElement is ElementView) return "20494";
            // Other elements, or none, give null, which DoShowHelp opens at the start.
            return null;
        }

        #endregion

        #region Designer-wired handlers

        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Keyboard selection leaves the colours an unfocused tree gave the old node.
            if (mySelectedTreeNode != null)
            {
                // Resets the outgoing node to the tree's colours, undoing the manual highlight
                // treeView1_Leave sets.
                mySelectedTreeNode.BackColor = treeView1.BackColor;
                mySelectedTreeNode.ForeColor = treeView1.ForeColor;
            }
        }

        private void treeView1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DoShowHelp(selectedHelpTopic());
            hlpevent.Handled = true;
        }

        private void treeView1_Enter(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // With focus back the tree shows its own highlight, so the manual colours are
                // removed.
                treeView1.SelectedNode.BackColor = treeView1.BackColor;
                treeView1.SelectedNode.ForeColor = treeView1.ForeColor;
            }
        }

        /// <summary>
        /// An unfocused tree hides its selection, so the selected node is coloured by hand.
        /// </summary>
        private void treeView1_Leave(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                treeView1.SelectedNode.BackColor = SystemColors.ControlDark;
                treeView1.SelectedNode.ForeColor = SystemColors.HighlightText;
            }
        }

        private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (treeView1.GetNodeAt(e.X, e.Y) != null)
            {
                // Only a double click on a node opens the editor; a click on empty space does
                // nothing.
                DoEdit(0);
            }
        }

        private void contextMenuItemNextError_Click(object sender, EventArgs e)
        {
            LocateNextError();
        }

        private void toolStripMenuItemNextError_Click(object sender, EventArgs e)
        {
            LocateNextError();
        }

        private void mainMenuToolsNextError_Click(object sender, EventArgs e)
        {
            LocateNextError();
        }

        private void contextMenuItemRepair_Click(object sender, EventArgs e)
        {
            RepairSelected();
        }

        private void toolStripMenuItemRepair_Click(object sender, EventArgs e)
        {
            RepairSelected();
        }

        private void mainMenuToolsRepair_Click(object sender, EventArgs e)
        {
            RepairSelected();
        }

        private void mainMenuToolsRepairAll_Click(object sender, EventArgs e)
        {
            RepairAll();
        }

        private void checkBoxTBPreview_CheckedChanged(object sender, EventArgs e)
        {
            // The check box leads: the menu item follows it and the panes are laid out again.
            mainMenuItemShowTBPreview.Checked = checkBoxTBPreview.Checked;
            updatePanels();
            if (checkBoxTBPreview.Checked && mySelectedElement != null)
            {
                // Buttons are refreshed only when the preview is turned on with something
                // selected.
                updateButtons();
            }
        }

        private void mainMenuItemShowTBPreview_Click(object sender, EventArgs e)
        {
            // The check box follows and refreshes the panes.
            checkBoxTBPreview.Checked = !mainMenuItemShowTBPreview.Checked;
        }

        private void mainMenuItemShowProperties_Click(object sender, EventArgs e)
        {
            mainMenuItemShowProperties.Checked = !mainMenuItemShowProperties.Checked;
            updatePanels();
        }

        private void showDataInputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only toggles the tick; mainMenuItemShowDataInput_CheckedChanged does the layout.
            mainMenuItemShowDataInput.Checked = !mainMenuItemShowDataInput.Checked;
        }

        private void mainMenuItemShowDataInput_CheckedChanged(object sender, EventArgs e)
        {
            updatePanels();
            if (mySelectedElement != null)
            {
                updateButtons();
            }
        }

        /// <summary>
        /// Reads the collections again from the host and revalidates the whole definition.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The collections are refreshed before the converter validates against them. The
            // data-input and field checks follow, so every flag is current before the state icons
            // are rebuilt.
            Cursor = Cursors.WaitCursor;
            RefreshTextblockCollection();
            RefreshQFormCollection();
            RefreshViewCollection();
            RefreshFieldCollection();
            bool changed = false;
            myConverter.ValidateProductDefinitionChildren(myProductDefinitionElement, myQFormCollection, myTBCollection,
                myViewCollection, myFieldCollection, myIsNewProject, ref changed);
            CheckDataInputNode(treeView1.Nodes[0]);
            CheckFields(treeView1.Nodes, myIsNewProject);
            if (changed)
            {
                // changed can only raise AmDirty; a refresh that changes nothing leaves earlier
                // unsaved changes marked.
                AmDirty = true;
            }
            TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
            if (mySelectedElement != null)
            {
                updateButtons();
                updatePropertiesDialog();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Edits the selected section's text-block references in one list (EditTB).
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!(mySelectedElement is ElementSection))
            {
                return;
            }
            EditTB editTB = new EditTB(this);
            DialogOrchestrator.ShowDialog("edittb", editTB, (mainform, result) =>
            {
                // Changes are written only on OK outside read-only mode; the dialogue is disposed
                // either way.
                if (result == DialogResult.OK && !amReadOnly)
                {
                    editTB.updateTBs();
                    AmDirty = true;
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                    updateButtons();
                }
                editTB.Dispose();
                return null;
            });
        }

        private void mainMenuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mainMenuItemViewHelp_Click(object sender, EventArgs e)
        {
            DoShowHelp(null);
        }

        /// <summary>
        /// The clipboard may have changed while the window was inactive.
        /// </summary>
        private void MainProductDefinitionEditorForm_Activated(object sender, EventArgs e)
        {
            if (mySelectedElement != null)
            {
                UpdateButtonPaste(mySelectedElement);
            }
        }

        private void MainProductDefinitionEditorForm_Deactivate(object sender, EventArgs e)
        {
            // Deactivation uses the same manual highlight as leaving the tree, so the selection
            // stays visible while another window is active.
            treeView1_Leave(sender, e);
        }

        private void MainProductDefinitionEditorForm_Enter(object sender, EventArgs e)
        {
            treeView1.Focus();
        }

        /// <summary>
        /// Closing asks to save unsaved changes; Cancel keeps the window open.
        /// </summary>
        private void MainProductDefinitionEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!DoClose())
            {
                e.Cancel = true;
            }
        }

        private void MainProductDefinitionEditorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Removes the preview page and the unpack folder with all its contents;
                // IOException is swallowed, so the window closes anyway.
                if (File.Exists(myHtmlFile))
                    File.Delete(myHtmlFile);
                if (Directory.Exists(myHtmlDir))
                    Directory.Delete(myHtmlDir, true);
            }
            catch (IOException)
            {
            }
        }

        private void MainProductDefinitionEditorForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DoShowHelp(null);
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Ctrl+S saves; F3 and F4 work outside the tree too (the tree handles them itself).
        /// </summary>
        private void MainProductDefinitionEditorForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.S)
            {
                // SuppressKeyPress keeps the keystroke from reaching the focused control after the
                // save.
                e.SuppressKeyPress = true;
                mainMenuItemSave_Click(sender, e);
            }
            else if (!treeView1.Focused && !amReadOnly && e.KeyCode == Keys.F3)
            {
                // Read-only mode leaves F3 and F4 without effect here.
                LocateNextError();
            }
            else if (!treeView1.Focused && !amReadOnly && e.KeyCode == Keys.F4)
            {
                RepairSelected();
            }
        }

        #endregion
    }
}
