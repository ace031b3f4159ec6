/*
 * Implements a dialogue that lets the user pick a text block from a tree and set how a text-block
 * reference element behaves: optional or mandatory, default selection, editable, question text,
 * include conditions and an answer field. The constructor configures buttons and tabs and fills
 * the condition field lists. The caller then calls loadTBReference to edit an existing element, or
 * populateTree for a new one, and may call SetActiveTab. Tree selection feeds selectTB, which
 * copies the chosen node's data into the tb* fields and can render an HTML preview. getResults
 * writes the tb* fields and control states back into an element and reports whether anything
 * changed. The Add button repeats that write for each new element and counts each add per node, so
 * the tree can paint an "added" note beside it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui.Dialogues
{
    public partial class DialogueTextBlockReference : Form
    {
        #region Fields

        /// <summary>
        /// Owning editor form; supplies the text-block tree, field lists, converter, preview
        /// rendering and help, and receives added elements.
        /// </summary>
        private MainProductDefinitionEditorForm mainForm;
        /// <summary>
        /// True when the selected text block is a TEXTBLOCK_RICH node; copied to the element's Rich
        /// flag and used to decide whether Editable may stay checked.
        /// </summary>
        private bool tbrich;
        /// <summary>
        /// Name of the selected text block, or empty when the selected node is not a text block;
        /// ValidateTB keeps OK and Add disabled while it is empty.
        /// </summary>
        private string tbreference = "";
        /// <summary>
        /// Gid, Id and Path of the selected text block, set together in selectTB or loadTBReference
        /// and written back together in getResults.
        /// </summary>
        private string tbrefgid;
        private string tbrefid;
        private string tbrefpath;
        /// <summary>
        /// Temporary HTML file that receives the text-block preview; derived from a temp file name
        /// in the constructor and deleted when the form closes.
        /// </summary>
        private string myHtmlFile;
        /// <summary>
        /// Folder passed to the preview renderer next to myHtmlFile; removed recursively when the
        /// form closes.
        /// </summary>
        private string myHtmlDir;
        /// <summary>
        /// User's own choice for Editable, kept apart from the check box so that forcing the box
        /// off for rich text blocks does not lose it.
        /// </summary>
        private bool editable;
        /// <summary>
        /// TBID given to the element on the next getResults; empty means a new ID is generated, and
        /// buttonAdd_Click clears it after each add so every added element gets its own ID.
        /// </summary>
        private string tbID = "";
        /// <summary>
        /// Constructor's parentgroup flag, kept so later handlers can keep the display group
        /// disabled inside a parent group.
        /// </summary>
        private bool parent_group;

        /// <summary>
        /// Index of the last text-block node picked, within its parent's node list.
        /// </summary>
        private int tbTreeViewSelectIdx;

        // Indicates number of elements that this node has been added. (more than one)
        private Dictionary<TreeNode, int> addCount = new Dictionary<TreeNode, int>();
        /// <summary>
        /// Pixel gap between a node's label and the "added" note painted after it, also counted in
        /// the extended bounds.
        /// </summary>
        private const int ADDED_NODE_SPACER = 1;

        /// <summary>
        /// Element being edited, set by loadTBReference; populateTree uses it to reselect that
        /// element's text block and stays with no match while it is null.
        /// </summary>
        private ElementTBReference myElement;

        #endregion

        /// <summary>
        /// editOnly hides Add and turns the buttons into OK/Cancel; readOnly disables the editing
        /// panels; parentgroup forces Optional on; isNewTB disables the Condition and Advanced
        /// tabs. OK and Add start disabled until a valid text block is selected.
        /// </summary>
        public DialogueTextBlockReference(bool editOnly, bool readOnly, MainProductDefinitionEditorForm _mainForm, bool parentgroup,
            bool isNewTB)
        {
            mainForm = _mainForm;
            InitializeComponent();

            // Must manually set it because the Designer doesn't like the constant in the Resource file.  
            // Also keep the filter with the condition.  
            this.includeConditionTextBlock.ConditionText = global::ProductDefinitionEditorGui.Properties.Resources.Condition_Dialog_TextBlock;
            // The control's own defaults are replaced by resource strings because the designer
            // cannot use the resource constant here.
            this.includeConditionTextBlock.CheckBoxConditionText = global::ProductDefinitionEditorGui.Properties.Resources.ConditionCB_Dialog_TextBlock;
            // Fixed starting size for the preview panel; later resizes follow
            // SplitContainerTextblock_Panel2_SizeChanged.
            panelPreview.Size = new System.Drawing.Size(234, 204);

            panelTBReference.Enabled = !readOnly;
            panelConditions.Enabled = !readOnly;
            buttonOk.Enabled = false;
            buttonAdd.Enabled = false;

            // Edit-only mode has no Add button, so OK and Cancel keep their plain captions;
            // otherwise OK means add and close, and Cancel only closes.
            if (editOnly)
            {
                buttonAdd.Visible = false;
                buttonOk.Text = global::ProductDefinitionEditorGui.Properties.Resources.Button_Ok;
                buttonCancel.Text = global::ProductDefinitionEditorGui.Properties.Resources.Button_Cancel;
            }
            else
            {
                buttonAdd.Visible = true;
                buttonOk.Text = global::ProductDefinitionEditorGui.Properties.Resources.Button_Addclose;
                buttonCancel.Text = global::ProductDefinitionEditorGui.Properties.Resources.Button_Close;
            }

            // Inside a parent group the element is forced optional and the box is locked. Example:
            // parentgroup true gives Optional checked and disabled, Selected left as the designer
            // set it, and the display group disabled; parentgroup false gives Optional unchecked,
            // Selected disabled, and the display group disabled.
            checkBoxOptional.Checked = parentgroup;
            checkBoxOptional.Enabled = !parentgroup;
            if (checkBoxOptional.Enabled)
            {
                checkBoxSelected.Enabled = checkBoxOptional.Checked;
            }
            groupBoxDisplay.Enabled = checkBoxOptional.Checked && !parentgroup;

            buttonCancel.Enabled = true;

            chooseFieldVariableTB.Enabled = !readOnly;

            // The HTML file and the folder share the temp file's path and differ only in
            // extension: the folder takes the path without its extension text, and the file takes
            // the same base with ".html".
            myHtmlFile = Path.GetTempFileName();
            myHtmlDir = myHtmlFile;
            myHtmlDir = Path.ChangeExtension(myHtmlDir, "");
            myHtmlFile = Path.ChangeExtension(myHtmlFile, "html");

            // Restores the stored preview choice. Setting Checked to false here fires
            // checkBoxTBPreview_CheckedChanged, which collapses the preview pane and writes the
            // value back.
            checkBoxTBPreview.Checked = RegistrySettings.Read("ContentWizardTextBlockSelectionPreview", true);

            parent_group = parentgroup;

            // Whatever the main form reports as the parent of its selected tree node; its Tag
            // supplies the field lists used below.
            TreeNode mynode = mainForm.findParent(mainForm.mySelectedTreeNode);

            // Tab index 2 is the Advanced tab, holding the answer-field chooser; it is disabled
            // when the main form reports no DBB.
            if (!mainForm.HasDBB())
            {
                tabControlTB.TabPages[2].Enabled = false;
            }

            // A new text block gets no Condition (index 1) or Advanced (index 2) tab. Existing
            // ones fill the condition field lists and the answer-field list from the parent
            // element, which assumes mynode and its Tag are present.
            if (isNewTB)
            {
                if (tabControlTB.TabPages[1] != null && tabControlTB.TabPages[2] != null)
                {
                    tabControlTB.TabPages[1].Enabled = false;
                    tabControlTB.TabPages[2].Enabled = false;
                }
            }
            else
            {
                if (mainForm.MyIsNewProject())
                {
                    FillFieldListsForConditionsNew(mynode);
                }
                else
                {
                    FillFieldListsForConditions();
                }
                chooseFieldVariableTB.FillFieldList((mynode.Tag as ElementBase).availableFieldsSF);
            }
        }

        /// <summary>
        /// Selects the tab only when the index exists, so an out-of-range value leaves the current
        /// tab; it always revalidates the buttons afterwards.
        /// </summary>
        public void SetActiveTab(int tabnr)
        {
            if (tabControlTB.TabCount > tabnr)
            {
                tabControlTB.SelectedIndex = tabnr;
            }
            ValidateTB();
        }

        /// <summary>
        /// OK and Add are enabled together, and only when the selected node sits under the tree
        /// root whose text matches the target fragment and a text block name is held. It reads
        /// Nodes[0], so the tree must already be populated.
        /// </summary>
        private void ValidateTB()
        {
            buttonAdd.Enabled = buttonOk.Enabled = false;
            if (isTBInContext(treeViewSelect.SelectedNode, treeViewSelect.Nodes[0].Text, false) && !tbreference.Equals(string.Empty))
            {
                buttonOk.Enabled = true;
                buttonAdd.Enabled = true;
            }
        }

        /// <summary>
        /// Older projects take the main form's whole refreshed field collection for the condition
        /// editor.
        /// </summary>
        private void FillFieldListsForConditions()
        {
            mainForm.RefreshFieldCollection();
            includeConditionTextBlock.fillfields(mainForm.myFieldCollection);
        }

        /// <summary>
        /// New projects take the parent element's availableFieldsForCond; with no usable parent or
        /// no such list the condition field list is left unfilled.
        /// </summary>
        private void FillFieldListsForConditionsNew(TreeNode parentNode)
        {
            mainForm.RefreshFieldCollection();
            if (parentNode != null && parentNode.Tag is ElementBase && (parentNode.Tag as ElementBase).availableFieldsForCond != null)
            {
                includeConditionTextBlock.fillfieldsNew((parentNode.Tag as ElementBase).availableFieldsForCond);
            }
        }

        /// <summary>
        /// Rebuilds the selection tree from clones of the main form's text-block collection. Top
        /// folders in context for the target fragment are expanded and the rest are greyed. The
        /// first non-grey folder is selected, and then the edited element's own text block takes
        /// the selection if it is found.
        /// </summary>
        public void populateTree()
        {
            SelectionObject mymatch_tofind = null;

            if (myElement != null)
            {
                // Match key built from the element being edited; it stays null for a new element,
                // so no node is reselected.
                mymatch_tofind = new SelectionObject(SelectionObject.SelectionTypes.TEXTBLOCK, myElement.TextblockReferenceGid, myElement.TextblockReferenceId,
                    myElement.TextblockReference, myElement.TextblockReferencePath);
            }

            mainForm.RefreshTextblockCollection();

            TreeNodeCollection returntree = mainForm.myTBCollection;
            if (returntree != null)
            {
                foreach (TreeNode mynode in returntree)
                {
                    TreeNode newNode = mynode.Clone() as TreeNode;
                    // Each top folder is tested with isTopFolder true, so the folder itself is
                    // compared with the name of the first top-level node or the repeating group's
                    // import name.
                    if (isTBInContext(mynode, returntree[0].Text, true))
                    {
                        newNode.Expand();
                    }
                    else
                    {     
                        // Grey marks a folder outside the current context; other handlers compare
                        // against Color.Gray to skip such nodes.
                        newNode.ForeColor = Color.Gray;
                    }
                    treeViewSelect.Nodes.Add(newNode);
                }
              
                if (treeViewSelect.Nodes != null)
                {
                    // Node 0 is selected first so the later loop and setNodeFont always have a
                    // SelectedNode; each assignment raises AfterSelect, which runs selectTB and
                    // the preview.
                    treeViewSelect.Select();
                    treeViewSelect.SelectedNode = treeViewSelect.Nodes[0];
                    foreach (TreeNode mynode in treeViewSelect.Nodes)
                    {
                        if (mynode.ForeColor != Color.Gray)
                        {
                            treeViewSelect.SelectedNode = mynode;
                            break;
                        }
                    }
                    
                    setTreeNodeSelectable(mymatch_tofind);
                }

            }
        }

        /// <summary>
        /// Based on what is currently set, set the font to bold or regular for the nodes.
        /// If a TB currently exists - only allow the one selected TB to be selected.
        /// </summary>
        /// <param name="matchtofind">SelectionObject to find in the tree.</param>
        private void setTreeNodeSelectable(SelectionObject matchtofind)
        {
            // Walks the whole tree from the top-level nodes, both setting fonts and moving the
            // selection onto the matching text block.
            setNodeFont(treeViewSelect.Nodes, matchtofind);
        }

        /// <summary>
        /// Set the node's font to be boldable or regular, based on if we want text blocks in editable mode or not.
        /// </summary>
        /// <param name="pNodeCollection">TreeNodeCollection</param>
        /// <param name="matchtofind">SelectionObject to find in the tree.</param>
        private void setNodeFont(TreeNodeCollection pNodeCollection, SelectionObject matchtofind)
        {
            // New bold and regular fonts are built from the tree's font on every call, including
            // each recursive call.
            System.Drawing.Font bold = new Font(treeViewSelect.Font, FontStyle.Bold);
            System.Drawing.Font regular = new Font(treeViewSelect.Font, FontStyle.Regular);
            foreach (TreeNode tn in pNodeCollection)
            {
                // Every node's Tag is read as a SelectionObject; the selection is reread for each
                // node because an earlier match in this walk may already have moved it.
                SelectionObject so = tn.Tag as SelectionObject;
                SelectionObject selectedSo = treeViewSelect.SelectedNode.Tag as SelectionObject;

                // Text block nodes, plain or rich, are bold so they stand out from folders, which
                // stay regular.
                if (so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK || so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH)
                    tn.NodeFont = bold;
                else
                    tn.NodeFont = regular;

                if (matchtofind != null && so.Name.Equals(matchtofind.Name) && so.Path.Equals(matchtofind.Path))
                {
                    // A node must already match by Name and Path. It then becomes the selection
                    // when the sought Id is empty, when its Id equals the sought Id, or when the
                    // node selected at that moment does not have the sought Id.
                    if (matchtofind.Id.Equals("") || so.Id.Equals(matchtofind.Id) || !selectedSo.Id.Equals(matchtofind.Id))
                    { 
                        treeViewSelect.SelectedNode = tn;
                    }
                }

                // Descends depth-first, so a later matching node overrides an earlier one when it
                // passes the Id test.
                if (tn.Nodes.Count > 0)
                {
                    setNodeFont(tn.Nodes, matchtofind);
                }
            }
        }

        /// <summary>
        /// Check to determine if the tb being chosen is in the context of the content.
        /// </summary>
        /// <param name="node">TreeNode - tb being tested</param>
        /// <param name="fragmentName">The .docx name (tree root)</param>
        /// <returns></returns>
        private Boolean isTBInContext(TreeNode node, String fragmentName, Boolean isTopFolder)
        {
            // In projects that are not new, every text block counts as in context, so no folder is
            // greyed and any text block selection can be confirmed.
            if (!(mainForm.MyIsNewProject()))
            {
                return true;
            }

            TreeNode parent;

            // With isTopFolder true the node itself is compared; otherwise the walk climbs to the
            // root. A node with no parent, such as a top folder, is out of context at once.
            if (isTopFolder)
            {
                // The current folder being checked (Attestation Clauses, Surplus, Plans, Tables, Variable, Modellg, Risks).
                parent = node;
            }
            else
            {
                // The .docx folder for this content text blocks.
                parent = node.Parent;
                if (parent == null)
                {
                    return false;
                }
                while (parent != null && parent.Parent != null)
                {
                    parent = parent.Parent;
                }
            }

            // Find what docx we are currently adding the content to.
            TreeNode rgParent = mainForm.findParent(mainForm.mySelectedTreeNode);

            // Check if it's in a repeating group or not.  If it's not in a repeating group then we don't need 
            // to filter it.
            if (rgParent != null && rgParent.Tag != null && rgParent.Tag is ElementRepeatingGrp)
            {
                // For an ARRAY_FIELDSET data input, row 1 is passed to GetIdDsFromRoot; every
                // other input type uses row 0.
                ElementRepeatingGrp myNode = rgParent.Tag as ElementRepeatingGrp;
                int optRow = 0;
                if (myNode.DataInputMemberType == ElementRepeatingGrp.ditype.ARRAY_FIELDSET)
                {
                    optRow = 1;
                }  

                // When the target is a repeating group, the allowed fragment becomes the import
                // name of its data input structure; with no data input id nothing is in context.
                string theDataInputId = mainForm.myConverter.GetIdDsFromRoot(myNode.DataInputFullName, optRow, false);

                if (theDataInputId != null)
                {
                    StructureHashtableValue shv = mainForm.myConverter.findDataInputStructureWithID(theDataInputId);
                    if (shv != null && shv.MyImport != string.Empty)
                    {
                        fragmentName = shv.MyImport;

                        // Some .docx fragments contain "." from an import.  Strip that out because it won't match 
                        // The name that's coming in.
                        if (fragmentName.Contains("."))
                        {
                            // Only the first character is removed, wherever the dot sits: ".Abc"
                            // becomes "Abc".
                            fragmentName = shv.MyImport.Substring(1);
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            // Plain text comparison of the fragment name with the root folder's text, so case and
            // whitespace must match exactly.
            return fragmentName == parent.Text;
        }

        /// <summary>
        /// Adds one new reference element built from the current settings, then records the add
        /// against the selected node and repaints just that node's extended area so the "added"
        /// note appears.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            bool dirty = false;

            TreeNode selectedNode = treeViewSelect.SelectedNode;
            SelectionObject so = treeViewSelect.SelectedNode.Tag as SelectionObject;
            if (so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK || so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH)
            {
                // The first add for a node stores 0 and then increments, so the count reads 1
                // after one add and 2 after a second add of the same node.
                if (!addCount.ContainsKey(selectedNode))
                {
                    addCount.Add(selectedNode, 0);
                }
                addCount[selectedNode]++;
                treeViewSelect.Invalidate(GetExtendedNodeBounds(selectedNode));
            }

            // A fresh element starts from empty values, so getResults fills every field; the dirty
            // flag it sets is not used here.
            ElementTBReference element = new ElementTBReference(String.Empty);

            getResults(element, ref dirty);
            // Clearing tbID makes the next add generate a new ID instead of reusing this one.
            tbID = "";
            mainForm.addTBReferenceToTreeView(element);
            // The question text is cleared so it is not carried over to the next added element.
            textBoxQuestion.Text = string.Empty;
        }

        /// <summary>
        /// Conditions switched on with no condition rows are rejected with a message box; the
        /// dialogue then stays open.
        /// </summary>
        private bool ValidateConditions()
        {
            if (((includeConditionTextBlock.UseCondition) && (includeConditionTextBlock.NumberOfConditions() == 0)))
            {
                MessageBox.Show(global::ProductDefinitionEditorGui.Properties.Resources.ConditionError, global::ProductDefinitionEditorGui.Properties.Resources.CONTENT_WIZARD);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close this window if the conditions exist.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs e</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // A changed answer-field choice clears the main form's answer-field error flag on the
            // selected element, even if the condition check below then fails.
            if (chooseFieldVariableTB.AmDirty)
            {
                mainForm.mySelectedElement.HasAnswerFieldErrors = false;
            }

            if (ValidateConditions())
            {
                // Setting DialogResult closes a modal dialogue in WinForms; a modeless one has to
                // be closed explicitly.
                DialogResult = DialogResult.OK;

                if (!Modal)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Cancel closes the same way: through DialogResult when modal, by Close otherwise.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            if (!Modal)
            {
                Close();
            }
        }

        /// <summary>
        /// Copies the dialogue state into pElement and sets dirty to true when any compared value
        /// differs; dirty is never reset to false, so callers pass in their starting value. Any
        /// exception ends the copy at the point reached and is ignored.
        /// </summary>
        public void getResults(ElementTBReference pElement, ref bool dirty)
        {
            try
            {
                // A changed text block name, like a changed path below, resets ErrorState to 0.
                if (!pElement.TextblockReference.Equals(tbreference))
                {
                    pElement.ErrorState = 0;
                    dirty = true;
                }

                pElement.TextblockReference = tbreference;

                // Mandatory is the inverse of Optional, so equal values mean a change. Example:
                // Mandatory true with Optional checked differs, since the new Mandatory will be
                // false.
                if (pElement.Mandatory == checkBoxOptional.Checked)
                {
                    dirty = true;
                }

                pElement.Mandatory = !checkBoxOptional.Checked;

                if (pElement.DefaultSelect != checkBoxSelected.Checked)
                {
                    dirty = true;
                }

                pElement.DefaultSelect = checkBoxSelected.Checked;

                if (pElement.Editable != checkBoxEditable.Checked)
                {
                    dirty = true;
                }

                pElement.Editable = checkBoxEditable.Checked;

                // Only a changed Gid marks the element dirty; the Id is copied without comparison.
                if (!pElement.TextblockReferenceGid.Equals(tbrefgid))
                {
                    dirty = true;
                }

                pElement.TextblockReferenceGid = tbrefgid;
                pElement.TextblockReferenceId = tbrefid;

                if (!pElement.TextblockReferencePath.Equals(tbrefpath))
                {
                    dirty = true;
                    pElement.ErrorState = 0;
                }

                pElement.TextblockReferencePath = tbrefpath;

                // An empty tbID, from a new element or right after an add, gets a newly generated
                // ID; otherwise the element keeps the loaded ID.
                if (tbID.Equals(""))
                {
                    tbID = pElement.generateNewID();
                }
                pElement.TBID = tbID;

                if (pElement.Rich != tbrich)
                {
                    dirty = true;
                }

                // This tests tbrich, the Rich value about to be assigned to the element.
                if (tbrich && !mainForm.canRichTextBlocksBeEditable())
                {
                    pElement.Editable = false;
                }

                pElement.Rich = tbrich;

                if (!pElement.QuestionText.Equals(textBoxQuestion.Text))
                {
                    dirty = true;
                }

                pElement.QuestionText = textBoxQuestion.Text;

                if (pElement.UseCondition != includeConditionTextBlock.UseCondition)
                {
                    dirty = true;
                }

                if (pElement.ConditionAnd != includeConditionTextBlock.ConditionAnd)
                {
                    dirty = true;
                }

                // The condition control's own dirty flag covers edits to the condition rows that
                // the field comparisons here do not see.
                if (includeConditionTextBlock.AmDirty)
                {
                    dirty = true;
                }

                // The answer field is written only when the chooser reports a change, so an
                // untouched chooser leaves the element's value as it is.
                if (chooseFieldVariableTB.AmDirty)
                {
                    dirty = true;
                    pElement.AnswerField = chooseFieldVariableTB.SelectedField;
                }

                pElement.UseCondition = includeConditionTextBlock.UseCondition;
                // ShowHide 0 means include and 1 means the opposite. Example: ShowHide 1 with
                // ConditionInclude true compares true != true as false, wait: (1 == 0) is false,
                // false != true, so dirty is set.
                if ((pElement.ShowHide == 0) != includeConditionTextBlock.ConditionInclude)
                {
                    dirty = true;
                }
                pElement.ShowHide = includeConditionTextBlock.ConditionInclude ? 0 : 1;
                pElement.ConditionAnd = includeConditionTextBlock.ConditionAnd;
                includeConditionTextBlock.getConditionList(ref pElement.ConditionList);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads an existing element into the dialogue: the tb* fields, check boxes and question
        /// text first, then the tree through populateTree so the element's text block is
        /// reselected, then conditions and the answer field. Any exception is ignored and stops the
        /// load where it occurred.
        /// </summary>
        public void loadTBReference(ElementTBReference pElement)
        {
            try
            {
                tbreference = pElement.TextblockReference;

                // Selected is enabled only while Optional is checked, matching
                // checkBoxOptional_CheckedChanged.
                checkBoxOptional.Checked = !pElement.Mandatory;
                checkBoxSelected.Enabled = checkBoxOptional.Checked;
                checkBoxSelected.Checked = pElement.DefaultSelect;
                checkBoxEditable.Checked = pElement.Editable;
                editable = checkBoxEditable.Checked;
                tbrefid = pElement.TextblockReferenceId;
                tbrefgid = pElement.TextblockReferenceGid;
                tbrefpath = pElement.TextblockReferencePath;
                tbrich = pElement.Rich;
                textBoxQuestion.Text = pElement.QuestionText;
                groupBoxDisplay.Enabled = checkBoxOptional.Checked && !parent_group;
                // Unchecking the box fires checkBoxEditable_CheckedChanged, which would overwrite
                // editable, so the user's value is saved and restored around it before the box is
                // locked.
                if (tbrich && !mainForm.canRichTextBlocksBeEditable())
                {
                    bool tmpEd = editable;
                    checkBoxEditable.Checked = false;
                    editable = tmpEd;
                    checkBoxEditable.Enabled = false;
                }

                // myElement and tbID must be set before populateTree, which uses myElement to find
                // and select this element's node.
                myElement = pElement;
                tbID = pElement.TBID;
                populateTree();

                includeConditionTextBlock.UseCondition = pElement.UseCondition;
                includeConditionTextBlock.ConditionInclude = pElement.ShowHide == 0;
                includeConditionTextBlock.ConditionAnd = pElement.ConditionAnd;
                includeConditionTextBlock.setConditionList(ref pElement.ConditionList);

                /* Current text block can have a sf status and we need to check if it exists */
                chooseFieldVariableTB.SelectedField = pElement.AnswerField;
                // The error text is shown on the Advanced tab when the main form has flagged the
                // selected element's answer field.
                if (mainForm.mySelectedElement.HasAnswerFieldErrors)
                {
                    labelError.ForeColor = Color.Red;
                    labelError.Text = "Status field " + pElement.AnswerField + " is no longer available. Please choose another field.";
                }
                else
                {
                    labelError.Text = String.Empty;
                }
            }
            catch (Exception)
            {
            }
        }

        #region event implementations

        /// <summary>
        /// Tab index 1 is the Condition tab and gets its own help topic; all other tabs share one
        /// topic.
        /// </summary>
        private void DialogueTextBlockReference_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (tabControlTB.SelectedIndex == 1)
            {
                mainForm.DoShowHelp("22141");
            }
            else
            {
                mainForm.DoShowHelp("14293");
            }
        }

        /// <summary>
        /// The tb is selected in the tree view, figure out what's selected and set it in the
        /// variable "tbreference"
        /// </summary>
        private void selectTB()
        {
            // Folder nodes clear tbreference, which keeps OK and Add disabled; text block nodes
            // copy their name, Id, Path, Gid and rich flag. Every node's Tag is read as a
            // SelectionObject.
            if (treeViewSelect.SelectedNode != null)
            {
                SelectionObject so = treeViewSelect.SelectedNode.Tag as SelectionObject;
                if (so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK ||
                           so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH)
                {
                    tbTreeViewSelectIdx = treeViewSelect.SelectedNode.Index;
                    tbreference = so.Name as string;
                    tbrefid = so.Id;
                    tbrefpath = so.Path;
                    tbrefgid = so.Gid;
                    tbrich = so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH;
                    // Editable is locked for rich blocks when the main form disallows editing
                    // them. In an editable panel the box is then unchecked while the saved
                    // editable value is kept; otherwise it shows that saved value again.
                    checkBoxEditable.Enabled = !tbrich || mainForm.canRichTextBlocksBeEditable();
                    if (panelTBReference.Enabled && !checkBoxEditable.Enabled)
                    {
                        bool tmpEd = editable;
                        checkBoxEditable.Checked = false;
                        editable = tmpEd;
                    }
                    else
                    {
                        checkBoxEditable.Checked = editable;
                    }
                }
                else
                {
                    tbreference = "";
                }
            }
            ValidateTB();
        }

        /// <summary>
        /// After the selection fields are updated, a read-only dialogue paints the selected node's
        /// highlight itself, and a text block node is previewed when preview is on.
        /// </summary>
        private void treeViewSelect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            selectTB();

            if (e.Node != null)
            {
                if (!panelTBReference.Enabled)
                {
                    treeViewSelect.SelectedNode.BackColor = System.Drawing.SystemColors.ControlDark;
                    treeViewSelect.SelectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;
                }

                SelectionObject so = e.Node.Tag as SelectionObject;
                if (so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK ||
                    so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH)
                {
                    if (checkBoxTBPreview.Checked)
                    {
                        // The node Id must parse as a non-zero unsigned integer; an Id that is not
                        // a number, or is out of range, hides the browser and skips the preview.
                        uint tbId = 0U;
                        try
                        {
                            tbId = Convert.ToUInt32(so.Id);
                        }
                        catch (FormatException)
                        {
                            webBrowserTB.Visible = false;
                            tbId = 0U;
                        }
                        catch (OverflowException)
                        {
                            webBrowserTB.Visible = false;
                            tbId = 0U;
                        }

                        if (tbId != 0U)
                        {
                            // The renderer receives the preview path by ref and may replace it, so
                            // the browser navigates to whatever path comes back; a failure while
                            // rendering or navigating only hides the browser.
                            string asCurFile = myHtmlFile;
                            webBrowserTB.Visible = true;
                            try
                            {
                                mainForm.showTBPreview(tbId, ref asCurFile, myHtmlDir);
                                webBrowserTB.Navigate(asCurFile);
                            }
                            catch (Exception)
                            {
                                webBrowserTB.Visible = false;
                            }
                        }
                    }
                }
                else
                {
                    // A folder selection hides the preview.
                    webBrowserTB.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows or collapses the preview pane and, when shown, renders the current text block the
        /// same way AfterSelect does. The choice is written to the registry on every change.
        /// </summary>
        private void checkBoxTBPreview_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxTBPreview.Checked)
            {
                SplitContainerTextblock.Panel2Collapsed = false;

                if (treeViewSelect.SelectedNode != null)
                {
                    SelectionObject so = treeViewSelect.SelectedNode.Tag as SelectionObject;
                    if (so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK ||
                        so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH)
                    {
                        uint tbId = 0U;
                        try
                        {
                            tbId = Convert.ToUInt32(so.Id);
                        }
                        catch (FormatException)
                        {
                            tbId = 0U;
                        }
                        catch (OverflowException)
                        {
                            tbId = 0U;
                        }

                        if (tbId != 0U)
                        {
                            string asCurFile = myHtmlFile;
                            webBrowserTB.Visible = true;
                            try
                            {
                                mainForm.showTBPreview(tbId, ref asCurFile, myHtmlDir);
                                webBrowserTB.Navigate(asCurFile);
                            }
                            catch (Exception)
                            {
                                webBrowserTB.Visible = false;
                            }
                        }
                    }
                }
            }
            else
            {
                SplitContainerTextblock.Panel2Collapsed = true;
            }

            RegistrySettings.Write("ContentWizardTextBlockSelectionPreview", checkBoxTBPreview.Checked);
        }

        /// <summary>
        /// Tree help goes through the dialogue's tab-based help choice, with null event arguments.
        /// </summary>
        private void treeViewSelect_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            DialogueTextBlockReference_HelpRequested(sender, null);
        }

        /// <summary>
        /// Clean up the preview html file and its folder if they exist.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">FormClosedEventArgs e</param>
        private void DialogueTextBlockReference_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the preview HTML file and the preview folder with all its contents, each
            // only if it exists.
            if (File.Exists(myHtmlFile))
            {
                File.Delete(myHtmlFile);
            }
            if (Directory.Exists(myHtmlDir))
            {
                Directory.Delete(myHtmlDir, true);
            }
        }

        /// <summary>
        /// Handle the selected nodes from all the other focus lost events.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">MouseEventArgs e</param>
        private void treeViewSelect_MouseDown(object sender, MouseEventArgs e)
        {
            // Restores normal colours on the selected node, undoing the look Leave applied; grey
            // nodes keep their colours.
            if (treeViewSelect.SelectedNode != null && treeViewSelect.SelectedNode.ForeColor != Color.Gray)
            {
                treeViewSelect.SelectedNode.BackColor = treeViewSelect.BackColor;
                treeViewSelect.SelectedNode.ForeColor = treeViewSelect.ForeColor;
            }
        }

        private void treeViewSelect_Enter(object sender, EventArgs e)
        {
            if (treeViewSelect.SelectedNode != null && treeViewSelect.SelectedNode.ForeColor != Color.Gray)
            {
                treeViewSelect.SelectedNode.BackColor = treeViewSelect.BackColor;
                treeViewSelect.SelectedNode.ForeColor = treeViewSelect.ForeColor;
            }
        }
        /// <summary>
        /// The tree does not show its selection without focus, so the selected node is painted like
        /// a highlight while focus is elsewhere; grey nodes are skipped so they keep their colour.
        /// </summary>
        private void treeViewSelect_Leave(object sender, EventArgs e)
        {
            if (treeViewSelect.SelectedNode != null && treeViewSelect.SelectedNode.ForeColor != Color.Gray)
            {
                treeViewSelect.SelectedNode.BackColor = System.Drawing.SystemColors.ControlDark;
                treeViewSelect.SelectedNode.ForeColor = System.Drawing.SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// While Optional can be changed, unchecking it also disables and clears Selected, so a
        /// mandatory element is never selected by default. The display group follows Optional
        /// except inside a parent group.
        /// </summary>
        private void checkBoxOptional_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxOptional.Enabled)
            {
                checkBoxSelected.Enabled = checkBoxOptional.Checked;
                if (!checkBoxSelected.Enabled)
                {
                    checkBoxSelected.Checked = false;
                }
            }
            groupBoxDisplay.Enabled = checkBoxOptional.Checked && !parent_group;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            DialogueTextBlockReference_HelpRequested(sender, null);
        }

        private void panelConditions_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mainForm.DoShowHelp("22141");
        }

        /// <summary>
        /// Alwasy keep the "editable" value around in it's own field to make sure it's the real
        /// value.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs e</param>
        private void checkBoxEditable_CheckedChanged(object sender, EventArgs e)
        {
            // The field tracks every user change; code that forces the box off saves and restores
            // this value around it.
            editable = checkBoxEditable.Checked;
        }

        /// <summary>
        /// Paint the feedbacke message for elements that have been added.
        /// </summary>
        /// <param name="sender">TreeView that has been asked to paint.</param>
        /// <param name="e">PaintEventArgs</param>
        private void treeViewSelect_Paint(object sender, PaintEventArgs e)
        {
            // Runs after the tree paints and draws the add notes over it, starting from each
            // top-level node.
            foreach (TreeNode node in treeViewSelect.Nodes)
            {
                PaintFeedBackMessage(node, e);
            }
        }

        /// <summary>
        /// Paints the feedback message based on the number in nodeAddCount
        /// </summary>
        /// <param name="node">TreeNode that instructs this draw</param>
        /// <param name="e">PaintEventArgs with up to date drawing information</param>
        private void PaintFeedBackMessage(TreeNode node, PaintEventArgs e)
        {
            // Only visible nodes with a recorded add are drawn, and only when their extended
            // bounds overlap the area being repainted.
            if ((node != null) && (node.IsVisible) && (addCount.ContainsKey(node)))
            {
                int amount = addCount[node];
                Rectangle bounds = GetExtendedNodeBounds(node);
                bounds.Intersect(e.ClipRectangle);

                if (!bounds.IsEmpty)
                {
                    // The note starts ADDED_NODE_SPACER pixels right of the node label. A count of
                    // 1 uses the single-add text; larger counts fill the count into the
                    // multiple-add format, for example 3 gives that format with 3.
                    Point startPoint = new Point(node.Bounds.Right + ADDED_NODE_SPACER, node.Bounds.Y);
                    if (amount == 1)
                    {
                        TextRenderer.DrawText(e.Graphics,
                            global::ProductDefinitionEditorGui.Properties.Resources.ADDEDTEXTBLOCK,
                            new Font(treeViewSelect.Font, FontStyle.Italic),
                            startPoint,
                            treeViewSelect.ForeColor,
                            treeViewSelect.BackColor);
                    }
                    else if (amount > 1)
                    {
                        TextRenderer.DrawText(e.Graphics,
                            String.Format(global::ProductDefinitionEditorGui.Properties.Resources.ADDEDTEXTBLOCK_MULTIPLE, amount),
                            new Font(treeViewSelect.Font, FontStyle.Italic),
                            startPoint,
                            treeViewSelect.ForeColor,
                            treeViewSelect.BackColor);
                    }
                }
            }

            // Recurses through every child, hidden ones included, since a child can have its own
            // count.
            foreach (TreeNode childNode in node.Nodes)
            {
                PaintFeedBackMessage(childNode, e);
            }
        }

        /// <summary>
        /// Gets the node's bounds extended to the right by the width off the feedback message.
        /// </summary>
        /// <param name="node">TreeNode to get the bounds for and extend.</param>
        /// <returns>Bounds of the TreeNode</returns>
        private Rectangle GetExtendedNodeBounds(TreeNode node)
        {
            // Starts from the node's label bounds and widens them by the note width plus the
            // spacer. Example: a 80-pixel label with a 60-pixel note gives 80 + 60 + 1 = 141.
            Rectangle bounds = node.Bounds;
            if (node.Tag != null)
            {
                // A temporary Graphics from the tree is used for measuring and disposed in
                // finally, even when measuring throws.
                Graphics treeViewGraphics = treeViewSelect.CreateGraphics();
                try
                {
                    if (addCount.ContainsKey(node))
                    {
                        int amount = addCount[node];
                        Size measure;
                        if (amount == 1)
                        {
                            measure = TextRenderer.MeasureText(treeViewGraphics,
                                global::ProductDefinitionEditorGui.Properties.Resources.ADDEDTEXTBLOCK,
                                new Font(treeViewSelect.Font, FontStyle.Italic));
                        }
                        else
                        {
                            measure = TextRenderer.MeasureText(treeViewGraphics,
                                String.Format(global::ProductDefinitionEditorGui.Properties.Resources.ADDEDTEXTBLOCK_MULTIPLE, amount),
                                new Font(treeViewSelect.Font, FontStyle.Italic));
                        }

                        bounds.Width += measure.Width + ADDED_NODE_SPACER;
                    }
                }
                finally
                {
                    if (treeViewGraphics != null)
                    {
                        treeViewGraphics.Dispose();
                    }
                }
            }
            return bounds;
        }

        /// <summary>
        /// Double-clicking selects the node and then acts like the default button: OK in edit-only
        /// mode, Add otherwise, and only when that button is enabled.
        /// </summary>
        private void treeViewSelect_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.treeViewSelect.SelectedNode = e.Node;

            if (!this.buttonAdd.Visible)
            {
                if (this.buttonOk.Enabled)
                {
                    this.buttonOk.PerformClick();
                }
                return;
            }

            if (this.buttonAdd.Enabled)
            {
                this.buttonAdd.PerformClick();
            }
        }

        /// <summary>
        /// Just expand Gray nodes (can't do anything with these) to have a potential node
        /// 1 level further down, a bright node
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TreeViewCancelEventArgs e</param>
        private void treeViewSelect_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Greying spreads one level at each expansion, so children of an out-of-context folder
            // show grey too.
            if (e.Node.ForeColor == Color.Gray)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.ForeColor = Color.Gray;
                }
            }
        }

        /// <summary>
        /// Keeps the preview panel filling Panel2 under the preview label whenever the splitter
        /// pane is resized.
        /// </summary>
        private void SplitContainerTextblock_Panel2_SizeChanged(object sender, EventArgs e)
        {
            panelPreview.Height = SplitContainerTextblock.Panel2.Height - panelPreviewLabel.Height;
            panelPreview.Width = SplitContainerTextblock.Panel2.Width;
        }

        #endregion

    }
}
