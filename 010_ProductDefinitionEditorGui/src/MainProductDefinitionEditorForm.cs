/*
 * Manages the product definition editor's tree: adding sections, text block references and views,
 * closing with a save prompt, and enabling menu items for the current selection. Every add path
 * picks a target node and an insert position from mySelectedTreeNode and mySelectedElement. It
 * then adds the new element to the parent element (appendChild or insertChild) and the new
 * TreeNode to the parent node's Nodes at the same position, so element child order and node order
 * stay in step. The enableButtons setters each drive a context-menu item, a main-menu item and a
 * toolstrip item together, and most are forced off by amReadOnly. Move availability combines
 * field, condition and text block checks with a section nesting limit of 5.
 */
using System;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using ProductDefinitionEditorGui.Dialogues;
using ProductDefinitionEditorGui.Properties;

namespace ProductDefinitionEditorGui
{
	public partial class MainProductDefinitionEditorForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Adds a section as a child of the selected container, or as the next sibling of any other
        /// element. For example, with a text block reference at Index 2 selected, the section goes
        /// to position 3 under that reference's parent. A section, group or repeating group at
        /// level 5 or deeper also takes the section as a sibling, so section nesting does not grow
        /// past that level.
        /// </summary>
        private void toolStripMenuItemAddSection_Click(object sender, EventArgs e)
        {
            // With no selected node, the click does nothing.
            if (mySelectedTreeNode != null)
            {
                TreeNode pTargetNode = mySelectedTreeNode;           
                int positionIndex = -1;
                bool addSibling = true;
                // The product definition root always takes the new section as a child.
                if (mySelectedElement is ElementProductDefinition)
                {
                    addSibling = false;
                }
                // Containers above level 5 nest the new section. At level 5 or deeper addSibling
                // stays true and the section is placed beside the container.
                if ((mySelectedElement is ElementRepeatingGrp || mySelectedElement is ElementSection || mySelectedElement is ElementGroup)
                    && TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5)
                {
                    addSibling = false;
                }
                // Sibling case: the position is one past the selected element's Index, and the
                // target becomes the selected node's parent. The same index is later used for both
                // insertChild and Nodes.Insert.
                if (mySelectedElement != null && addSibling)
                {
                    positionIndex = mySelectedElement.Index + 1;
                    pTargetNode = mySelectedTreeNode.Parent;
                }
                bool isRepeatGroupChild = false;
                // pTargetNode can be null only when the sibling case moved to a parent that does
                // not exist. The flag is true when the target node holds an ElementGroup, and it
                // is passed to the dialogue.
                if (pTargetNode != null)
                {
                    isRepeatGroupChild = (pTargetNode.Tag is ElementGroup);
                }

                
                // These two calls differ only in the second argument. When both hasDBB and
                // myIsNewProject are set, both calls run, in this order.
                if (hasDBB)
                {
                    collectAvailableFields(mySelectedTreeNode, false);
                }
                if (myIsNewProject)
                {
                    collectAvailableFields(mySelectedTreeNode, true);
                }

                // The dialogue is shown through DialogOrchestrator under the key "section". The
                // delegate runs when a result is available and uses pTargetNode and positionIndex
                // as captured at click time, not the selection at that later moment.
                DialogueSection mySectionDialogue = new DialogueSection(amReadOnly, this, isRepeatGroupChild);
                DialogOrchestrator.ShowDialog("section", mySectionDialogue, delegate(MainProductDefinitionEditorForm mainform, DialogResult dialogResult)
                {
                    if (dialogResult == DialogResult.OK)
                    {
                        ElementSection newSection = new ElementSection(string.Empty);
                        bool dirty = AmDirty;
                        // The dialogue fills the new, empty section. AnswerFieldId is then
                        // resolved from the AnswerField the dialogue set, so this order is
                        // required.
                        mySectionDialogue.getResults(newSection, ref dirty);
                        newSection.AnswerFieldId = myConverter.getFieldId(newSection.AnswerField);
                        // Setting this property recomputes all four move items for the current
                        // selection.
                        enableButtonsMove = true;

                        AmDirty = true;
                        TreeNode treeNode = TreeViewHelperMethods.createSectionItem(newSection.SectionTitle);
                        treeNode.Tag = newSection;

                        // -1 means no sibling position was chosen, so the section is appended as
                        // the last child of both the element and the node.
                        if (positionIndex == -1)
                        {
                            (pTargetNode.Tag as ElementBase).appendChild(newSection);
                            int ni = pTargetNode.Nodes.Add(treeNode);
                            pTargetNode.Nodes[ni].EnsureVisible();
                        }
                        else
                        {
                            (pTargetNode.Tag as ElementBase).insertChild(newSection, positionIndex);
                            pTargetNode.Nodes.Insert(positionIndex, treeNode);
                            pTargetNode.Nodes[positionIndex].EnsureVisible();
                        }
                        // Refreshes the state indexes across the whole tree after the insert, then
                        // updates the buttons. Selecting the new node comes last, after the tree
                        // is consistent.
                        CheckDefaultSelectSection(newSection);
                        TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                        updateButtons();

                        treeView1.SelectedNode = treeNode;
                    }
                    // The callback returns null in every case; nothing is passed back to the
                    // orchestrator.
                    return null;
                });
            }
        }
        /// <summary>
        /// Returns whether the form may close. When there are unsaved changes, a Yes/No/Cancel
        /// prompt decides. Yes closes only if DoSave succeeds. No discards and closes. Cancel
        /// leaves close false. The preview and data input registry settings are written on every
        /// call, including when close is false.
        /// </summary>
        private bool DoClose()
        {
            bool close = false;
            if (AmDirty)
            {
                // The resource message has its "#ObjectName#" placeholder replaced by the product
                // definition's name.
                DialogResult res = MessageBox.Show(Resources.MSG_Save_Changes.Replace("#ObjectName#", myProductDefinitionElement.Name), Resources.CONTENT_WIZARD,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (res == DialogResult.Yes)
                {
                    // A failed save returns false, so the form stays open and AmDirty remains set.
                    close = DoSave(false, true);
                    if (close)
                    {
                        AmDirty = false;
                    }
                }

                if (res == DialogResult.No)
                {
                    close = true;
                    AmDirty = false; // otherwise the later added question would appear again.
                }
            }
            else
            {
                close = true;
            }
            RegistrySettings.Write("ContentWizardEditorTextBlockPreview", mainMenuItemShowTBPreview.Checked);
            // The data input setting is stored only for product definitions whose DataInputName is
            // non-empty. The preview setting above is stored unconditionally.
            if (!string.IsNullOrEmpty(myProductDefinitionElement.DataInputName))
            {
                RegistrySettings.Write("ContentWizardEditorDataInput", mainMenuItemShowDataInput.Checked);
            }

            return close;
        }
       
		/// <summary>
		/// Closes the form only when DoClose allows it. A cancelled prompt or a failed save keeps
		/// the form open.
		/// </summary>
		private void exitButton_Click(object sender, System.EventArgs e)
		{		
            if (DoClose())
            {
                Close();
            }
		}

        /// <summary>
        /// Inserts an already built text block reference without showing a dialogue. Any product
        /// definition, repeating group, section or group takes it as a child, with no level limit.
        /// Any other selected element takes it as the next sibling. Nothing happens when no node is
        /// selected.
        /// </summary>
        public void addTBReferenceToTreeView(ElementTBReference newElement)
        {

            if (mySelectedTreeNode != null)
            {
                TreeNode pTargetNode = mySelectedTreeNode;

                int positionIndex = -1;
                bool addSibling = true;
                if (mySelectedElement is ElementProductDefinition
                    || mySelectedElement is ElementRepeatingGrp
                    || mySelectedElement is ElementSection
                    || mySelectedElement is ElementGroup)
                {
                    addSibling = false;
                }
                if (mySelectedElement != null && addSibling)
                {
                    positionIndex = mySelectedElement.Index + 1;
                    pTargetNode = mySelectedTreeNode.Parent;
                }

                AmDirty = true;
                TreeNode treeNode = TreeViewHelperMethods.createTBReferenceItem(newElement.TextblockReference, newElement.Rich);
                treeNode.Tag = newElement;

                // As with sections, -1 appends, and a sibling index is applied to both the element
                // children and the node collection so they stay aligned.
                if (positionIndex == -1)
                {
                    (pTargetNode.Tag as ElementBase).appendChild(newElement);
                    int ni = pTargetNode.Nodes.Add(treeNode);
                    pTargetNode.Nodes[ni].EnsureVisible();
                }
                else
                {
                    (pTargetNode.Tag as ElementBase).insertChild(newElement, positionIndex);
                    pTargetNode.Nodes.Insert(positionIndex, treeNode);
                    pTargetNode.Nodes[positionIndex].EnsureVisible();
                }
                CheckDefaultSelectTB(newElement);
                // Before selection moves to the new node, the previously selected node's colors
                // are reset to the tree's own colors.
                mySelectedTreeNode.BackColor = treeView1.BackColor;
                mySelectedTreeNode.ForeColor = treeView1.ForeColor;
                treeView1.SelectedNode = treeNode;
				TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
            }
        }
		
		/// <summary>
		/// Asks for a text block reference through a dialogue and inserts it using the same
		/// position rules as addTBReferenceToTreeView. The wait cursor covers the dialogue's
		/// construction and populateTree, and is restored before the dialogue is shown.
		/// </summary>
		private void toolStripMenuItemAddTBReference_Click(object sender, EventArgs e)
		{
			if (mySelectedTreeNode != null)
			{
                this.Cursor = Cursors.WaitCursor;
				TreeNode pTargetNode = mySelectedTreeNode;
                int positionIndex = -1;
                bool addSibling = true;
                if (mySelectedElement is ElementProductDefinition
                    || mySelectedElement is ElementRepeatingGrp
                    || mySelectedElement is ElementSection
                    || mySelectedElement is ElementGroup)
                {
                    addSibling = false;
                }
                if (mySelectedElement != null && addSibling)
                {
                    positionIndex = mySelectedElement.Index + 1;
                    pTargetNode = mySelectedTreeNode.Parent;
                }

                // True when the node that will receive the reference holds an ElementGroup. The
                // flag is passed to the dialogue's constructor.
                bool isRepeatGroupChild = false;
                if (pTargetNode != null)
                {
                    isRepeatGroupChild = (pTargetNode.Tag is ElementGroup);
                }

                DialogueTextBlockReference myTBReferenceDialogue = new DialogueTextBlockReference(false, amReadOnly, this, isRepeatGroupChild, true);
				myTBReferenceDialogue.populateTree();
                this.Cursor = Cursors.Default;
                DialogOrchestrator.ShowDialog("tbreference", myTBReferenceDialogue, delegate(MainProductDefinitionEditorForm mainform, DialogResult dialogresult)
                {
                    if (dialogresult == DialogResult.OK)
                    {
                        // The new element starts with an empty name and is filled by getResults.
                        // AnswerFieldId is resolved from the AnswerField set by the dialogue.
                        ElementTBReference newElement = new ElementTBReference(string.Empty);
                        bool dirty = AmDirty;
                        myTBReferenceDialogue.getResults(newElement, ref dirty);
                        newElement.AnswerFieldId = myConverter.getFieldId(newElement.AnswerField);
                        enableButtonsMove = true;

                        AmDirty = true;
                        TreeNode newTreeNode = TreeViewHelperMethods.createTBReferenceItem(newElement.TextblockReference, newElement.Rich);
                        newTreeNode.Tag = newElement;

                        // Same append-or-insert step as for sections, keeping element and node
                        // positions matched.
                        if (positionIndex == -1)
                        {
                            (pTargetNode.Tag as ElementBase).appendChild(newElement);
                            int ni = pTargetNode.Nodes.Add(newTreeNode);
                            pTargetNode.Nodes[ni].EnsureVisible();
                        }
                        else
                        {
                            (pTargetNode.Tag as ElementBase).insertChild(newElement, positionIndex);
                            pTargetNode.Nodes.Insert(positionIndex, newTreeNode);
                            pTargetNode.Nodes[positionIndex].EnsureVisible();
                        }
                        CheckDefaultSelectTB(newElement);
                        treeView1.SelectedNode = newTreeNode;
                        TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                    }
                    // The dialogue is disposed inside the callback on every result, OK or not,
                    // because the callback still needs it for getResults.
                    myTBReferenceDialogue.Dispose();
                    return null;
                });
			}
		}
       
        /// <summary>
        /// Adds a view by the same target and position rules as text block references. When the
        /// receiving node holds an ElementGroup, that group's MaxItems is passed to the dialogue;
        /// otherwise 0 is passed. Unlike sections and references, no AnswerFieldId is resolved and
        /// no default-selection check runs for the new view.
        /// </summary>
        private void toolStripMenuItemAddView_Click(object sender, EventArgs e)
        {
            if (mySelectedTreeNode != null)
            {
                this.Cursor = Cursors.WaitCursor;
                TreeNode pTargetNode = mySelectedTreeNode;
                int positionIndex = -1;
                bool addSibling = true;
                if (mySelectedElement is ElementProductDefinition
                    || mySelectedElement is ElementRepeatingGrp
                    || mySelectedElement is ElementSection
                    || mySelectedElement is ElementGroup)
                {
                    addSibling = false;
                }
                if (mySelectedElement != null && addSibling)
                {
                    positionIndex = mySelectedElement.Index + 1;
                    pTargetNode = mySelectedTreeNode.Parent;
                }
                bool isRepeatGroupChild = false;
                int maxItems = 0;
                if (pTargetNode != null)
                {
                    isRepeatGroupChild = pTargetNode.Tag is ElementGroup;
                    if (isRepeatGroupChild)
                    {
                        maxItems = (pTargetNode.Tag as ElementGroup).MaxItems;
                    }
                }

                // Available fields are collected only for new projects; there is no hasDBB branch
                // here.
                if (myIsNewProject)
                {
                    collectAvailableFields(mySelectedTreeNode, true);
                }

                DialogueView myViewDialogue = new DialogueView(amReadOnly, this, isRepeatGroupChild, maxItems);
                myViewDialogue.populateTree();
                this.Cursor = Cursors.Default;
                DialogOrchestrator.ShowDialog("view", myViewDialogue, delegate(MainProductDefinitionEditorForm mainform, DialogResult dialogresult)
                {
                    if (dialogresult == DialogResult.OK)
                    {
                        ElementView newElement = new ElementView(string.Empty);
                        bool dirty = AmDirty;
                        myViewDialogue.getResults(newElement, ref dirty);
                        enableButtonsMove = true;

                        AmDirty = true;
                        TreeNode newTreeNode = TreeViewHelperMethods.createViewItem(newElement.ViewTitle);
                        newTreeNode.Tag = newElement;

                        // Same append-or-insert step as for the other element kinds.
                        if (positionIndex == -1)
                        {
                            (pTargetNode.Tag as ElementBase).appendChild(newElement);
                            int ni = pTargetNode.Nodes.Add(newTreeNode);
                            pTargetNode.Nodes[ni].EnsureVisible();
                        }
                        else
                        {
                            (pTargetNode.Tag as ElementBase).insertChild(newElement, positionIndex);
                            pTargetNode.Nodes.Insert(positionIndex, newTreeNode);
                            pTargetNode.Nodes[positionIndex].EnsureVisible();
                        }
                        treeView1.SelectedNode = newTreeNode;
                        TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                    }
                    // Disposed after the result is handled, whatever the result.
                    myViewDialogue.Dispose();
                    return null;
                });
            }
        }
        
        /// <summary>
        /// Saves without a prompt. When nothing changed it closes directly. Otherwise it closes
        /// only if DoSave returns true; the short-circuit skips the save when AmDirty is false.
        /// </summary>
        private void save_exitButton_Click(object sender, EventArgs e)
        {
            if (!AmDirty || DoSave(false, true))          
            {
                Close();
            }
        }
        /// <summary>
        /// Sets the UI culture of the current thread only. The CultureInfo constructor throws for a
        /// null or unknown culture name, and any such failure falls back to "en".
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
        /// The enableButtons properties are write-only. Each setter applies one value to the
        /// parallel context-menu, main-menu and toolstrip items, and read-only mode forces the add
        /// items off whatever value is passed.
        /// </summary>
        private bool enableButtonsNewSection
        {
            set
            {
                contextMenuItemAddSection.Enabled = value && !amReadOnly;
                mainMenuItemAddSection.Enabled = value && !amReadOnly;
                toolStripMenuItemAddSection.Enabled = value && !amReadOnly;
            }
        }
        private bool enableButtonsNewGroup
        {
            set
            {
                contextMenuItemAddGroup.Enabled = value && !amReadOnly;
                mainMenuItemAddGroup.Enabled = value && !amReadOnly;
                toolStripMenuItemAddGroup.Enabled = value && !amReadOnly;
            }
        }
        private bool enableButtonsNewGroupSection
        {
            set
            {
                contextMenuItemAddGroupSections.Enabled = value && !amReadOnly;
                mainMenuItemAddGroupSections.Enabled = value && !amReadOnly;
                toolStripMenuItemAddGroupSections.Enabled = value && !amReadOnly;
            }
        }
        private bool enableButtonsNewGroupTextblock
        {
            set
            {
                contextMenuItemAddGroupTextblocks.Enabled = value && !amReadOnly;
                mainMenuItemAddGroupTextblocks.Enabled = value && !amReadOnly;
                toolStripMenuItemAddGroupTextblocks.Enabled = value && !amReadOnly;
            }
        }
       
        private bool enableButtonsNewTBReference
        {
            set
            {
                contextMenuItemAddTBReference.Enabled = value && !amReadOnly;
                mainMenuItemAddTBReference.Enabled = value && !amReadOnly;
                toolStripMenuItemAddTBReference.Enabled = value && !amReadOnly;
            }
        }
        private bool enableButtonsNewView
        {
            set
            {
                contextMenuItemAddView.Enabled = value && !amReadOnly;
                mainMenuItemAddView.Enabled = value && !amReadOnly;
                toolStripMenuItemAddView.Enabled = value && !amReadOnly;
            }
        }
        private bool enableButtonsPaste
        {
            set
            {
                mainMenuItemPasteItem.Enabled = value && !amReadOnly;
                contextMenuItemPaste.Enabled = value && !amReadOnly;
                pasteToolStripButton.Enabled = value && !amReadOnly;
            }
        }
        /// <summary>
        /// Delete and cut are disabled in read-only mode. Copy follows value alone, so it stays
        /// available when the document cannot be changed.
        /// </summary>
        private bool enableButtonsDelete
        {
            set
            {
                toolStripMenuItemDeleteItem.Enabled = value && !amReadOnly;
                mainMenuItemDeleteItem.Enabled = value && !amReadOnly;
                contextMenuItemDeleteItem.Enabled = value && !amReadOnly;
                mainMenuItemCutItem.Enabled = value && !amReadOnly;
                contextMenuItemCut.Enabled = value && !amReadOnly;
                cutToolStripButton.Enabled = value && !amReadOnly;
                mainMenuItemCopyItem.Enabled = value;
                contextMenuItemCopy.Enabled = value;
                copyToolStripButton.Enabled = value;              
            }
        }
        /// <summary>
        /// Edit items are not gated by read-only mode. In that mode enableButtonsNew relabels them
        /// to the view text instead.
        /// </summary>
        private bool enableButtonsProperties
        {
            set
            {
                toolStripMenuItemEditItem.Enabled = value;
                mainMenuItemEditItem.Enabled = value;
                contextMenuItemEditItem.Enabled = value;
            }
        }
        /// <summary>
        /// In read-only mode this setter relabels the edit items to their view text; it never sets
        /// them back to the edit text. It disables the main Edit menu in read-only mode and passes
        /// value, combined with read-only mode, to all six add setters.
        /// </summary>
        private bool enableButtonsNew
        {
            set
            {
                if (amReadOnly)
                {
                    mainMenuItemEditItem.Text = Resources.MENU_VIEW;
                    mainMenuItemEditItem.ToolTipText = Resources.MENU_VIEW_ITEM;
                    contextMenuItemEditItem.Text = Resources.MENU_VIEW;
                    contextMenuItemEditItem.ToolTipText = Resources.MENU_VIEW_ITEM;
                    toolStripMenuItemEditItem.ToolTipText = Resources.MENU_VIEW_ITEM;
                }
                mainMenuItemEdit.Enabled = !amReadOnly;
                enableButtonsNewSection = value && !amReadOnly;
                enableButtonsNewGroup = value && !amReadOnly;
                enableButtonsNewGroupSection = value && !amReadOnly;
                enableButtonsNewGroupTextblock = value && !amReadOnly;
                enableButtonsNewView = value && !amReadOnly;
                enableButtonsNewTBReference = value && !amReadOnly;
            }
        }
        /// <summary>
        /// Not gated by read-only mode, so navigating errors works in a read-only document.
        /// </summary>
        private bool enableButtonsNextError
        {
            set
            {
                toolStripMenuItemNextError.Enabled = value;
                mainMenuToolsNextError.Enabled = value;
                contextMenuItemNextError.Enabled = value;
            }
        }
        /// <summary>
        /// Starts from value combined with read-only mode, then narrows by selected node type using
        /// &amp;=, so a type check can only switch repair off, never on. A repeating group always
        /// switches it off. A group needs condition errors. The product definition needs a non-OK
        /// ErrorState together with a RepairSuggestion.
        /// </summary>
        private bool enableButtonsRepair
        {
            set
            {
                bool fix = value && !amReadOnly;
                if (TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode))
                {
                    fix = false;
                }
                if (TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode))
                {
                    ElementGroup myElementGroup = mySelectedElement as ElementGroup;
                    fix &= myElementGroup.HasConditionErrors();
                }
                if (TreeViewHelperMethods.itemIsProductDefinitionElement(mySelectedTreeNode))
                {
                    ElementProductDefinition myElementProductDefinition = mySelectedElement as ElementProductDefinition;
                    fix &= (myElementProductDefinition.ErrorState != ElementBase.ErrorStates.OK && myElementProductDefinition.RepairSuggestion != null);
                }
                if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode))
                {
                    ElementSection myElementSection = mySelectedElement as ElementSection;
                    // && binds tighter than ||, so this reads (error with a suggestion) or
                    // condition errors. For example, a section whose ErrorState is OK but which
                    // has condition errors still leaves fix true.
                    fix &= (myElementSection.ErrorState != ElementBase.ErrorStates.OK && myElementSection.RepairSuggestion != null || myElementSection.HasConditionErrors());
                }
                if (TreeViewHelperMethods.itemIsViewElement(mySelectedTreeNode))
                {
                    ElementView myElementView = mySelectedElement as ElementView;
                    fix &= (myElementView.ErrorState != ElementBase.ErrorStates.OK && myElementView.RepairSuggestion != null || myElementView.HasConditionErrors());
                }
                if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
                {
                    ElementTBReference myElementTBReference = mySelectedElement as ElementTBReference;
                    fix &= (myElementTBReference.ErrorState != ElementBase.ErrorStates.OK && myElementTBReference.RepairSuggestion != null || myElementTBReference.HasConditionErrors());
                }
                toolStripMenuItemRepair.Enabled = fix;
                mainMenuToolsRepair.Enabled = fix;
                contextMenuItemRepair.Enabled = fix;
            }
        }
        /// <summary>
        /// Tests whether an element's conditions still resolve when the element sits under
        /// targetNode. Outside a new project it always passes. A null target or a null element
        /// fails. An element without UseCondition passes. Otherwise every operand present is
        /// checked, and the first failure returns false; an empty condition list passes.
        /// </summary>
        private bool CheckConditions(ElementBase eb, TreeNode targetNode)
        {
            if (!myIsNewProject)
            {
                return true;
            }
            if (targetNode == null)
            {
                return false;
            }
            if (eb != null)
            {
                if (eb.UseCondition)
                {
                    foreach(Condition con in eb.ConditionList)
                    {
                        // Each operand is checked as Path plus "." plus Name. For example, Path
                        // "A.B" and Name "C" give "A.B.C".
                        if (con.Operand1 != null && !CheckFieldsOnMove(targetNode, con.Operand1.Path + "." + con.Operand1.Name, true))
                        {
                            return false;
                        }
                        if (con.Operand2 != null && !CheckFieldsOnMove(targetNode, con.Operand2.Path + "." + con.Operand2.Name, true))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Recomputes the four move items. Left moves the node up to its grandparent, and Right
        /// moves it under a node found from its previous sibling. Up and Down at the edges of the
        /// parent reuse Left's result. Only section, repeating group, group and text block
        /// reference nodes are evaluated; for other node types Left and Right are switched off and
        /// Up and Down keep their previous state.
        /// </summary>
        private bool enableButtonsMove
        {
            set
            {

                // Read-only mode, a false value, no selection, or a selected root all switch off
                // every move item. The later steps rely on Parent being non-null.
                if (amReadOnly || !value || mySelectedTreeNode == null || mySelectedTreeNode.Parent == null)
                {
                    toolStripMenuItemMoveDown.Enabled = false;
                    toolStripMenuItemMoveUp.Enabled = false;
                    toolStripMenuItemMoveLeft.Enabled = false;
                    toolStripMenuItemMoveRight.Enabled = false;
                    return;
                }
                string answerField = null;
                ElementBase eb = null;
                if (mySelectedTreeNode.Tag is ElementBase)
                {
                    eb = mySelectedTreeNode.Tag as ElementBase;
                    answerField = (mySelectedTreeNode.Tag as ElementBase).AnswerField;
                }

                if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode) || TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode) || TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode) || TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
                {
                    // Under a repeating group, Left is off when repeatingGrpPresent reports true
                    // for the selected node.
                    if (mySelectedTreeNode.Parent != null && TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode.Parent) && TreeViewHelperMethods.repeatingGrpPresent(mySelectedTreeNode))
                    {
                        toolStripMenuItemMoveLeft.Enabled = false;
                    }
                    else if (TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode.Parent) || TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode.Parent) || TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode.Parent))
                    {
                        bool hasDataInput = TreeViewHelperMethods.repeatingGrpPresent(mySelectedTreeNode);
                        toolStripMenuItemMoveLeft.Enabled = true;
                        int currentsectionlevel = 0;
                        if (mySelectedTreeNode.Parent != null)
                        {
                            if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
                            {
                                // A text block reference leaving its parent must pass CheckTB and
                                // the answer field check against the grandparent, the node it
                                // would move under.
                                if (!CheckTB(mySelectedTreeNode, true, mySelectedTreeNode.Parent.Parent, myIsNewProject) ||
                                    !CheckFieldsOnMove(mySelectedTreeNode.Parent.Parent, answerField))
                                {
                                    toolStripMenuItemMoveLeft.Enabled = false;
                                }
                            }
                            if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode))
                            {
                                if (!CheckFieldsOnMove(mySelectedTreeNode.Parent.Parent, answerField))
                                {
                                    toolStripMenuItemMoveLeft.Enabled = false;
                                }
                            }
                        }
                        if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode) || TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode))
                        {
                            // Each node type needs a previous section of the right kind, found
                            // from the parent, for Left to stay enabled. A repeating group always
                            // searches with true as the data input flag.
                            if (TreeViewHelperMethods.getPreviousSection_SectionGroup(mySelectedTreeNode.Parent, out currentsectionlevel, hasDataInput) == null)
                            {
                                toolStripMenuItemMoveLeft.Enabled = false;
                            }
                        }
                        if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
                        {
                            if (TreeViewHelperMethods.getPreviousSection(mySelectedTreeNode.Parent, out currentsectionlevel, hasDataInput) == null)
                            {
                                toolStripMenuItemMoveLeft.Enabled = false;
                            }
                        }
                        if (TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode))
                        {
                            if (TreeViewHelperMethods.getPreviousSection(mySelectedTreeNode.Parent, out currentsectionlevel, true) == null)
                            {
                                toolStripMenuItemMoveLeft.Enabled = false;
                            }
                        }
                        // As the final Left check, the element's conditions must also resolve
                        // under the grandparent.
                        if (!CheckConditions(eb, mySelectedTreeNode.Parent.Parent))
                        {
                            toolStripMenuItemMoveLeft.Enabled = false;
                        }
                    }
                    else
                    {
                        toolStripMenuItemMoveLeft.Enabled = false;
                    }
                    // Right starts off and needs a previous sibling. Each node type then chooses a
                    // new parent with its own helper and its own field, condition or text block
                    // checks, and a null result keeps Right off.
                    toolStripMenuItemMoveRight.Enabled = false;
                    if (mySelectedTreeNode.PrevNode != null)
                    {
                        bool hasDataInput = TreeViewHelperMethods.repeatingGrpPresent(mySelectedTreeNode);
                        TreeNode newParent = null;
                        if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode) && eb != null
                            && CheckFieldsOnMove(mySelectedTreeNode.PrevNode, answerField) && CheckConditions(eb, mySelectedTreeNode.PrevNode))
                        {
                            // A section may not be placed under a new parent at level 5 or deeper.
                            newParent = TreeViewHelperMethods.getPrevSection_SectionGroup(mySelectedTreeNode.PrevNode, hasDataInput);
                            if (newParent != null && TreeViewHelperMethods.getcurrentsectionlevel(newParent) >= 5)
                            {
                                newParent = null;
                            }
                        }
                        if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode) && eb != null
                            && CheckTB(mySelectedTreeNode, true, mySelectedTreeNode.PrevNode, myIsNewProject)
                            && CheckFieldsOnMove(mySelectedTreeNode.PrevNode, answerField) && CheckConditions(eb, mySelectedTreeNode.PrevNode))
                        {

                            newParent = TreeViewHelperMethods.getPrevSection_TBGroup(mySelectedTreeNode.PrevNode, hasDataInput);
                        }
                        if (TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode) && eb != null && CheckConditions(eb, mySelectedTreeNode.PrevNode))
                        {
                            ElementGroup myElementGroup = mySelectedTreeNode.Tag as ElementGroup;
                            newParent = TreeViewHelperMethods.getPrevSection(mySelectedTreeNode.PrevNode, hasDataInput);
                            // The level limit applies only to groups of the SECTIONS type; other
                            // groups can go under any level.
                            if (newParent != null && myElementGroup.grpType == ElementGroup.GroupType.SECTIONS && TreeViewHelperMethods.getcurrentsectionlevel(newParent) >= 5)
                            {
                                newParent = null;
                            }
                        }
                        if (TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode))
                        {
                            newParent = TreeViewHelperMethods.getPrevSection(mySelectedTreeNode.PrevNode, true);
                        }

                        if (newParent != null)
                        {
                            toolStripMenuItemMoveRight.Enabled = true;

                            // Even with a new parent, Right is switched off when
                            // checkMaxResultLevel, given the new parent's level, returns more than
                            // 5. For example, a new parent at level 4 with a returned value of 6
                            // disables Right.
                            if (TreeViewHelperMethods.checkMaxResultLevel(mySelectedTreeNode, TreeViewHelperMethods.getcurrentsectionlevel(newParent)) > 5)
                            {
                                toolStripMenuItemMoveRight.Enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    toolStripMenuItemMoveLeft.Enabled = false;
                    toolStripMenuItemMoveRight.Enabled = false;
                }
                if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode) || TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode) || TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode) || TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
                {
                    // At the last child, Down takes Left's state, and at the first child, Up does
                    // the same. At any other position both are always on.
                    if (mySelectedTreeNode == mySelectedTreeNode.Parent.LastNode)
                    {
                        toolStripMenuItemMoveDown.Enabled = toolStripMenuItemMoveLeft.Enabled;
                    }
                    else
                    {
                        toolStripMenuItemMoveDown.Enabled = true;
                    }
                    if (mySelectedTreeNode == mySelectedTreeNode.Parent.FirstNode)
                    {
                        toolStripMenuItemMoveUp.Enabled = toolStripMenuItemMoveLeft.Enabled;
                    }
                    else
                    {
                        toolStripMenuItemMoveUp.Enabled = true;
                    }
                }


            }
        }
        /// <summary>
        /// Forwards the request to GetTextblockPreviewEvent together with the editor's language and
        /// resources folder. htmlFile is passed by ref so a handler can set it; with no subscriber
        /// it is returned unchanged.
        /// </summary>
        public void showTBPreview(UInt32 textblock, ref string htmlFile, string htmlDir)
        {
            if (GetTextblockPreviewEvent != null)
            {
                GetTextblockPreviewEvent(myLanguageId, myResourcesFolder, textblock, ref htmlFile, htmlDir);
            }
        }
        /// <summary>
        /// In read-only mode only paste and cut are switched off. Otherwise only copy is switched
        /// on, and the paste and cut items keep whatever state they had.
        /// </summary>
        private void UpdateButtonsCutCopyPaste()
        {
            if (amReadOnly)
            {
                mainMenuItemPasteItem.Enabled = false;
                contextMenuItemPaste.Enabled = false;
                pasteToolStripButton.Enabled = false;
                mainMenuItemCutItem.Enabled = false;
                contextMenuItemCut.Enabled = false;
                cutToolStripButton.Enabled = false;
            }
            else
            {
                mainMenuItemCopyItem.Enabled = true;
                contextMenuItemCopy.Enabled = true;
                copyToolStripButton.Enabled = true;
            }
        }
        /// <summary>
        /// Depth-first, pre-order search of the element tree. It returns the element itself if it
        /// is a repeating group, otherwise the first match found among the children in order. For
        /// example, for a root with children [section without one, group containing repeating group
        /// X], the result is X. The result is null for null input or when no repeating group is
        /// found.
        /// </summary>
        private ElementRepeatingGrp getFirstRepeatingGrp(ElementBase pElement)
        {
            if (pElement != null)
            {
                if (pElement is ElementRepeatingGrp)
                {
                     return pElement as ElementRepeatingGrp;
                }
                if (pElement.Children != null)
                {             
                    foreach (ElementBase myEb in pElement.Children)
                    {
                        ElementRepeatingGrp temp = getFirstRepeatingGrp(myEb);
                        if (temp != null)
                        {
                            return temp;
                        }
                    }
                }
            }
            else
            {
                return null;
            }
            return null;
        }
        /// <summary>
        /// Only the first repeating group found in the subtree is checked. Its DataInputPath must
        /// be valid at destNode. A subtree without a repeating group always passes.
        /// </summary>
        private bool checkRepeatingGrp(TreeNode destNode, ElementBase pElement)
        {
            ElementRepeatingGrp myEb = getFirstRepeatingGrp(pElement);
            if (myEb != null)
            {
                if (!TreeViewHelperMethods.checkDataInputValidMove(destNode, myEb.DataInputPath))
                {
                    return false;
                }
            }
            return true;
        }      
	}
}
