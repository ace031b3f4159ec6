/*
 * Implements the editing actions of the main product definition editor: property dialogs per
 * element type, moving tree nodes up, down, left and right, deleting, saving and keyboard
 * shortcuts. Each action works on the selected tree node (mySelectedTreeNode) and its element
 * (mySelectedElement), whose Tag links the TreeView node to its Element object. Every change is
 * applied twice, once to the TreeView and once to the element model (ElementBase.moveElement,
 * remove), and then sets AmDirty. Saving first refreshes the collections, then validates,
 * serializes through myConverter, and hands the bytes and the lists of used ids to the host
 * through FormSaveEvent.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ProductDefinitionObjectClass;
using ProductDefinitionObjectConverter;
using ProductDefinitionEditorGui.Dialogues;
using ProductDefinitionEditorGui.Properties;

namespace ProductDefinitionEditorGui
{
	public partial class MainProductDefinitionEditorForm : Form
	{
		#region Private non-interface members
		private void showSectionPropertyDialog(TreeNode pSelectedNode, bool readOnly, int tabnr)
		{
			// True when the section sits directly under an ElementGroup. The dialog receives this
			// flag so it can behave differently for sections inside a repeating group.
			bool aInRepGrp = false;
			if (pSelectedNode.Parent != null)
				aInRepGrp = (pSelectedNode.Parent.Tag is ElementGroup);

			// The two field collections are independent, so a DBB project that is also new runs
			// collectAvailableFields twice, once with each flag.
			if (hasDBB)
				collectAvailableFields(mySelectedTreeNode, false);
			if (myIsNewProject)
				collectAvailableFields(mySelectedTreeNode,true);

			// The dialog's read-only state comes from amReadOnly, the form's current state.
			DialogueSection oDialog = new DialogueSection(amReadOnly, this, aInRepGrp);
			oDialog.loadSection(pSelectedNode.Tag as ElementSection);
            oDialog.SetActiveTab(tabnr);
            // The callback gets the dialog result. Only on OK are the dialog values copied into
            // the element the node's Tag points to. The dialog is disposed whatever the result.
            DialogOrchestrator.ShowDialog("section", oDialog, (mainform, dialogresult) =>
            {
                if (dialogresult == DialogResult.OK)
                {
                    ElementSection oElement = pSelectedNode.Tag as ElementSection;
                    // AmDirty is passed into getResults through a local by ref, so the dialog can
                    // only raise or keep the flag, and the result is written back afterwards.
                    bool amDirty = AmDirty;
                    oDialog.getResults(oElement, ref amDirty);
                    // The id is derived again from the answer field name each time the dialog is
                    // accepted, so a changed AnswerField never keeps an id that no longer matches
                    // it.
                    oElement.AnswerFieldId = myConverter.getFieldId(oElement.AnswerField);

                    enableButtonsMove = true;
                    AmDirty = amDirty;
                    // The tree label follows the edited SectionTitle.
                    pSelectedNode.Text = (pSelectedNode.Tag as ElementSection).SectionTitle;
                    // After the tree label changes, the properties grid and the tree state indexes
                    // are refreshed to show the new values.
                    CheckDefaultSelectSection(oElement);
                    updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);

                }
                oDialog.Dispose();

                return null;
            });
		}
		private void showGroupPropertyDialog(TreeNode pSelectedNode, bool readOnly, int tabnr)
		{
			// The element is captured before the dialog is shown; the OK callback writes its
			// results into this same object.
			ElementGroup oElement = pSelectedNode.Tag as ElementGroup;

            // Unlike the section and textblock dialogs, groups only collect fields for new
            // projects, with no DBB branch.
            if (myIsNewProject)
                collectAvailableFields(pSelectedNode, true);

            DialogueGroup oDialog = new DialogueGroup(amReadOnly, oElement.grpType, this);
            // TEXTBLOCKS and SECTIONS groups get a resource prefix in front of the dialog's own
            // caption. For example, a SECTIONS group shows TITLE_SECTION, a space, and then the
            // default title. Any other group type keeps the caption unchanged.
            string extratext = "";
            if (oElement.grpType == ElementGroup.GroupType.TEXTBLOCKS)
                extratext = Resources.TITLE_TEXTBLOCK;
            if (oElement.grpType == ElementGroup.GroupType.SECTIONS)
                extratext = Resources.TITLE_SECTION;

            if (!String.IsNullOrEmpty(extratext))
                oDialog.Text = extratext + " " + oDialog.Text;
            oDialog.loadGroup(pSelectedNode.Tag as ElementGroup);
            oDialog.SetActiveTab(tabnr);
            DialogOrchestrator.ShowDialog("group", oDialog, (mainform, dialogresult) =>
            {
                if (dialogresult == DialogResult.OK)
                {
                    bool amDirty = AmDirty;
                    oDialog.getResults(oElement, ref amDirty);

                    enableButtonsMove = true;
                    AmDirty = amDirty;
                    // The tree label follows GroupTitle.
                    pSelectedNode.Text = (pSelectedNode.Tag as ElementGroup).GroupTitle;
                    updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
                oDialog.Dispose();
                return null;
            });
		}
		private void showViewPropertyDialog(TreeNode pSelectedNode, bool readOnly, int tabnr)
		{
			// The wait cursor covers only building and loading the dialog. It is reset before the
			// dialog is shown.
			this.Cursor = Cursors.WaitCursor;

			bool aInGrp = false;
			// maxitems stays 0 unless the parent is an ElementGroup, in which case the group's
			// MaxItems limit is passed to the view dialog.
			int maxitems = 0;
			if (pSelectedNode.Parent != null)
			{
				aInGrp = (pSelectedNode.Parent.Tag is ElementGroup);
				if (aInGrp)
					maxitems = (pSelectedNode.Parent.Tag as ElementGroup).MaxItems;
			}
            if (myIsNewProject)
                collectAvailableFields(pSelectedNode,true);
            
			DialogueView oDialog = new DialogueView(amReadOnly, this, aInGrp, maxitems);
			oDialog.loadView(pSelectedNode.Tag as ElementView);
			this.Cursor = Cursors.Default;

            oDialog.SetActiveTab(tabnr);
            DialogOrchestrator.ShowDialog("view", oDialog, (mainform, dialogresult) =>
            {
                if (dialogresult == DialogResult.OK)
                {
                    ElementView oElement = pSelectedNode.Tag as ElementView;
                    bool amDirty = AmDirty;
                    oDialog.getResults(oElement, ref amDirty);

                    enableButtonsMove = true;
                    AmDirty = amDirty;
                    // The tree label follows ViewTitle.
                    pSelectedNode.Text = (pSelectedNode.Tag as ElementView).ViewTitle;
                    updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
                oDialog.Dispose();
                return null;
            });
		}
		private void showTBReferencePropertyDialog(TreeNode pSelectedNode, bool readOnly, int tabnr)
		{
			this.Cursor = Cursors.WaitCursor;

			bool aInGrp = false;
			if (pSelectedNode.Parent != null)
				aInGrp = (pSelectedNode.Parent.Tag is ElementGroup);
			
			if (hasDBB)
				collectAvailableFields(mySelectedTreeNode, false);

            if (myIsNewProject)
                collectAvailableFields(mySelectedTreeNode,true);

			// Unlike the other dialogs, this constructor takes two fixed flags (true and false) in
			// addition to the read-only and in-group state.
			DialogueTextBlockReference oDialog = new DialogueTextBlockReference(true, amReadOnly, this, aInGrp, false);
			oDialog.loadTBReference(pSelectedNode.Tag as ElementTBReference);
			this.Cursor = Cursors.Default;
            oDialog.SetActiveTab(tabnr);
            DialogOrchestrator.ShowDialog("tbreference", oDialog, (mainform, dialogresult) =>
            {
                if (dialogresult == DialogResult.OK)
                {
                    ElementTBReference oElement = pSelectedNode.Tag as ElementTBReference;
                    bool amDirty = AmDirty;
                    oDialog.getResults(oElement, ref amDirty);
                    // As with sections, AnswerFieldId is derived again from AnswerField after
                    // every accepted edit.
                    oElement.AnswerFieldId = myConverter.getFieldId(oElement.AnswerField);

                    enableButtonsMove = true;
                    AmDirty = amDirty;
                    // A textblock reference node is labelled with the TextblockReference value,
                    // not with a title.
                    pSelectedNode.Text = (pSelectedNode.Tag as ElementTBReference).TextblockReference;
                    CheckDefaultSelectTB(oElement);
                    updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
                oDialog.Dispose();
                return null;
            });
		}

		/// <summary>
		/// Returns the next sibling. For the last child it returns the parent instead, and it
		/// returns null for a last root node or for null input.
		/// </summary>
		private TreeNode getNextNode(TreeNode node)
		{
			if (node == null)
				return null;
			TreeNode nNext = node.NextNode;
			if (nNext == null)
				if (node.Parent != null)
					nNext = node.Parent; // == last - return parent
			return nNext;
		}

		/// <summary>
		/// Walks backwards: it returns the previous sibling, or that sibling's last direct child if
		/// it has children. With no previous sibling it returns the parent. For example, with P
		/// holding X(children X1, X2) and Y, calling it on Y gives X2, and calling it on X gives P.
		/// </summary>
		private TreeNode getPreviousNode(TreeNode node)
		{
			if (node == null)
				return null;
			TreeNode nPrev = node.PrevNode;
			if (nPrev == null)
				return node.Parent;
			if (nPrev.Nodes.Count > 0)
				nPrev = getLastChild(nPrev, false);
			
			return nPrev;
		}

		/// <summary>
		/// Returns node.LastNode. With recursive set, it keeps descending into the last child until
		/// it reaches a node without children, so it yields the deepest last descendant.
		/// </summary>
		private TreeNode getLastChild(TreeNode node, bool recursive)
		{
			if (node == null)
				return null;
			TreeNode pLastChild = node.LastNode;
			if (pLastChild != null)
			{
				if ((pLastChild.Nodes.Count > 0) & recursive)
					pLastChild = getLastChild(pLastChild, recursive);
			}
			return pLastChild;
		}

		/// <summary>
		/// A first child cannot swap upward, so it leaves its parent and is placed in front of it.
		/// Any other node swaps with its previous sibling.
		/// </summary>
		private void DoMoveUp()
		{
			if (amReadOnly)
				return;
			if (mySelectedTreeNode == null)
				return;
			// Move up is only allowed for:
			// scheme   a (repeating group) and
			// scheme/a (elements)
			if (!(TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode) ||
				TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode) ||
                TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode) ||
				TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode)))
				return; 

			// if on first node
			if (mySelectedTreeNode.Index == 0)
			{
				// move 1 level left and put node before the parent
				DoMoveLeft(movingPosition.BeforeParent);
			}
			else
				// else a simple swap is just what we have to do
				DoMoveNode(mySelectedTreeNode, mySelectedTreeNode.Parent, mySelectedTreeNode.Index -1);	
		}

		/// <summary>
		/// A last child leaves its parent and is placed after it. Any other node swaps with its
		/// next sibling.
		/// </summary>
		private void DoMoveDown()
		{
			if (amReadOnly)
				return;
			if (mySelectedTreeNode == null)
				return;
			// Move Down is only allowed for:
			// scheme   a (repeating group) and
			// scheme/a (elements)
            if (!(TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode) ||
                TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode) ||
                TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode) ||
                TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode)))
                return; 

			// if this is the last node, move 1 level left and put node after the parent
			if (mySelectedTreeNode == mySelectedTreeNode.Parent.LastNode)
			{
				// The early return keeps the swap below from running after the node has already
				// been moved out of its parent.
				DoMoveLeft(movingPosition.AfterParent);
				return;
			}
			// else a simple swap is just what we have to do
			DoMoveNode(mySelectedTreeNode, mySelectedTreeNode.Parent, mySelectedTreeNode.Index + 2);
		}

		/// <summary>
		/// Moves the selected node out one level. A helper picks the target node and an insert
		/// index i from the parent, and the helper and its repeating-group flag depend on the
		/// element type. BeforeParent inserts at i and AfterParent at i + 1. A root node, or a type
		/// no branch handles, leaves node null, so nothing moves, but the buttons and properties
		/// are still refreshed.
		/// </summary>
		private void DoMoveLeft(movingPosition position)
		{
			if (amReadOnly)
				return;
			// Move left is only allowed inside groups...
			if (mySelectedTreeNode == null)
				return;
			else
				if (mySelectedTreeNode.Parent == null)
					return;

			TreeNode node = null;
            int i = 0;
            // Tells the helpers whether a repeating group appears around the node, which changes
            // which ancestor counts as a valid target.
            bool pRepeatinGrpPresent = TreeViewHelperMethods.repeatingGrpPresent(mySelectedTreeNode);

            if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode))
            {
                node = TreeViewHelperMethods.getPreviousSection_SectionGroup(mySelectedTreeNode.Parent, out i, pRepeatinGrpPresent);
            }
            if (TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode))
            {
                node = TreeViewHelperMethods.getPreviousSection(mySelectedTreeNode.Parent, out i, true);
            }
            if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode) ||
                TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode))
            {
                node = TreeViewHelperMethods.getPreviousSection(mySelectedTreeNode.Parent, out i, pRepeatinGrpPresent);
            }

			// Nothing is moved when no helper found a target.
			if (node != null)
			{
				if (position == movingPosition.AfterParent)
					i += 1;
				DoMoveNode(mySelectedTreeNode, node, i);
                // After a move the new position can change default selection rules, so sections
                // and textblock references are checked again and the state indexes are refreshed.
                if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode))
                {
                    ElementSection oElement = (mySelectedTreeNode.Tag as ElementSection);
                    CheckDefaultSelectSection(oElement);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
                if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
                {
                    ElementTBReference oElement = (mySelectedTreeNode.Tag as ElementTBReference);
                    CheckDefaultSelectTB(oElement);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
			}
            updateButtons();
            updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
		}
		
		/// <summary>
		/// Moves the selected node into a preceding section-like node as its last child. The target
		/// is searched from PrevNode, so a first child (PrevNode null) has nothing to move into,
		/// provided the helpers return null for null input.
		/// </summary>
		private void DoMoveRight()
		{
			if (amReadOnly)
				return;
			if (mySelectedTreeNode == null)
				return;

            bool pRepeatinGrpPresent = TreeViewHelperMethods.repeatingGrpPresent(mySelectedTreeNode);
            TreeNode node = null;
            if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode))
            {
                node = TreeViewHelperMethods.getPrevSection_SectionGroup(mySelectedTreeNode.PrevNode, pRepeatinGrpPresent);

                // Sections may not go under a target that is already at level 5 or deeper. Setting
                // node to null cancels the move.
                if ((node != null) && (TreeViewHelperMethods.getcurrentsectionlevel(node) >= 5))
                    node = null;
            }
            if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
            {
                node = TreeViewHelperMethods.getPrevSection_TBGroup(mySelectedTreeNode.PrevNode, pRepeatinGrpPresent);
            }
            if (TreeViewHelperMethods.itemIsGroupElement(mySelectedTreeNode))
            {
                ElementGroup agrp = (mySelectedTreeNode.Tag as ElementGroup);
                node = TreeViewHelperMethods.getPrevSection(mySelectedTreeNode.PrevNode, pRepeatinGrpPresent);
                // Check that group didn't move to section at level 6
                if ((node != null) && (agrp.grpType==ElementGroup.GroupType.SECTIONS) && (TreeViewHelperMethods.getcurrentsectionlevel(node) >= 5))
                    node = null;
            }
            if (TreeViewHelperMethods.itemIsRepeatingGrpElement(mySelectedTreeNode))
            {
                // Repeating groups always search with the repeating-group flag set to true,
                // whatever repeatingGrpPresent returned.
                node = TreeViewHelperMethods.getPrevSection(mySelectedTreeNode.PrevNode, true);
                
            }

            //if moving to a level > 5 node is automatically unmarked
            if (node != null && TreeViewHelperMethods.checkMaxResultLevel(mySelectedTreeNode, TreeViewHelperMethods.getcurrentsectionlevel(node)) > 5)
                node = null;


			if (node != null)
            {
                // The target is never the current parent here, so DoMoveNode does not adjust this
                // index.
                DoMoveNode(mySelectedTreeNode, node, node.Nodes.Count); //node.Nodes.Count means as the last child item of node
                if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode))
                {
                    ElementSection oElement = (mySelectedTreeNode.Tag as ElementSection);
                    CheckDefaultSelectSection(oElement);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
                if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode))
                {
                    ElementTBReference oElement = (mySelectedTreeNode.Tag as ElementTBReference);
                    CheckDefaultSelectTB(oElement);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
            }
			updateButtons();
            updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
		}

		/// <summary>
		/// Moves a tree node and its element to position ptargetindex under ptargetNode. The tree
		/// node is removed and a clone is inserted, and then ElementBase.moveElement repeats the
		/// same move in the model with the same (possibly adjusted) index. Null source or target
		/// does nothing.
		/// </summary>
		private void DoMoveNode(TreeNode psourceNode, TreeNode ptargetNode, int ptargetindex)
		{
			// returns if no source or no target node does exist
			if ((ptargetNode == null) || (psourceNode == null))
				return;
			// if node's parent is the target node and 
			// node is above the new position
			// decrement index to compensate for the offset taht occur when
			// we remove the node at a higher position so this later does not occur when we insert it
			if ((psourceNode.Parent == ptargetNode) && 
                (psourceNode.Index < ptargetindex))
				ptargetindex--;

			// BeginUpdate and EndUpdate bracket the remove and insert so the tree repaints once.
			ptargetNode.TreeView.BeginUpdate();
			psourceNode.Remove();
			/* If this IsRoot is really the root of the tree, there is no need to clone this one. The tree
			 * will from the programmer's prospective see it as a member of another tree.
			 --> IsRoot = false; This happens if you influence with <-- and --> */
			TreeNode node = (TreeNode) psourceNode.Clone();
			ptargetNode.Nodes.Insert(ptargetindex, node);
			try
			{
				// Selecting the inserted clone makes it the tree's current node after the move.
				node.TreeView.SelectedNode = node; // use TreeView to use focus...
			}
			catch (Exception)
			{}
            // Container nodes (repeating groups, sections, groups) are expanded so their children
            // stay visible after the move.
            if (TreeViewHelperMethods.itemIsRepeatingGrpElement(node) ||
                TreeViewHelperMethods.itemIsSectionElement(node) ||
                TreeViewHelperMethods.itemIsGroupElement(node))
            {
                node.Expand();
            }
            
			ptargetNode.TreeView.Refresh();
			ptargetNode.TreeView.EndUpdate();

			ElementBase psourceBase = psourceNode.Tag as ElementBase;
			ElementBase ptargetBase = ptargetNode.Tag as ElementBase;

			// The model move runs after the tree move and uses the same adjusted index, which
			// keeps the model order in step with the tree order.
			ElementBase.moveElement(psourceBase, ptargetBase, ptargetindex);
                
			AmDirty = true;
		}



		#endregion

		#region Event handlers
		/// <summary>
		/// Opens the property dialog that matches the selected element's type. The first matching
		/// type wins, and a selection of any other type opens nothing. tabnr picks the dialog's
		/// starting tab, except for the product definition dialog, which takes no tab.
		/// </summary>
		private void DoEdit(int tabnr)
		{
			if (mySelectedElement != null)
			{
				if (mySelectedElement is ElementProductDefinition)
					showProductDefinitionPropertyDialog(mySelectedTreeNode, amReadOnly);
				else
				if (mySelectedElement is ElementSection)
					showSectionPropertyDialog(mySelectedTreeNode, amReadOnly, tabnr);
				else
				if (mySelectedElement is ElementGroup)
					showGroupPropertyDialog(mySelectedTreeNode, amReadOnly, tabnr);
				else
				if (mySelectedElement is ElementView)
					showViewPropertyDialog(mySelectedTreeNode, amReadOnly, tabnr);
				else
				if (mySelectedElement is ElementTBReference)
					showTBReferencePropertyDialog(mySelectedTreeNode,amReadOnly, tabnr);
			}
		}

		/// <summary>
		/// Lets code outside the form open the editor for the current selection on a given tab.
		/// </summary>
		public void startElementEditor(int tabnr)
		{
			DoEdit(tabnr);
		}

		private void toolStripMenuItemEditItem_Click(object sender, EventArgs e)
		{
			DoEdit(0);
		}

		/// <summary>
		/// Deletes the selected element after a Yes/No confirmation, with "$1" in each message
		/// replaced by the element name. Confirmed deletes remove the element from the model first,
		/// then the node from the tree, then set AmDirty. An element of any unlisted type, such as
		/// the product definition root, is never deleted.
		/// </summary>
		private void DoDelete()
		{
			if (this.mySelectedElement is ElementRepeatingGrp)
			{
				if (MessageBox.Show(Resources.MSG_Delete_RPG.Replace("$1", this.mySelectedElement.Name), Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.mySelectedElement.remove();
					this.mySelectedTreeNode.Remove();
					AmDirty = true;
				}
			}
			else if (this.mySelectedElement is ElementSection)
			{
				if (MessageBox.Show(Resources.MSG_Delete_Section.Replace("$1", this.mySelectedElement.Name), Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.mySelectedElement.remove();
					this.mySelectedTreeNode.Remove();
					AmDirty = true;
				}
			}
            else if (this.mySelectedElement is ElementGroup)
            {
                if (MessageBox.Show(Resources.MSG_Delete_Group.Replace("$1", this.mySelectedElement.Name), Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.mySelectedElement.remove();
                    this.mySelectedTreeNode.Remove();
                    AmDirty = true;
                }
            }
            else if (this.mySelectedElement is ElementView)
            {
                if (MessageBox.Show(Resources.MSG_Delete_View.Replace("$1", this.mySelectedElement.Name), Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.mySelectedElement.remove();
                    this.mySelectedTreeNode.Remove();
                    AmDirty = true;
                }
            }
            else if (this.mySelectedElement is ElementTBReference)
            {
                if (MessageBox.Show(Resources.MSG_Delete_TBReference.Replace("$1", this.mySelectedElement.Name), Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.mySelectedElement.remove();
                    this.mySelectedTreeNode.Remove();
                    AmDirty = true;
                }
            }

            // This runs whether or not anything was deleted. It resets the highlight colours of
            // the node that was selected to the tree's defaults.
            if (mySelectedTreeNode != null)
            {
                mySelectedTreeNode.BackColor = treeView1.BackColor;
                mySelectedTreeNode.ForeColor = treeView1.ForeColor;
            }
            // Mono selects nothing, and raises no AfterSelect, when the removed node was the last.
            if (treeView1.SelectedNode == null && treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0];
		}

		private void toolStripMenuItemDeleteItem_Click(object sender, EventArgs e)
		{
			DoDelete();
		}

        private void toolStripMenuItemMoveUp_Click(object sender, EventArgs e)
        {
			DoMoveUp();
        }

        private void toolStripMenuItemMoveDown_Click(object sender, EventArgs e)
        {
			DoMoveDown();
        }

        private void toolStripMenuItemMoveLeft_Click(object sender, EventArgs e)
        {
			// The menu's move left always places the node after its former parent.
			DoMoveLeft(movingPosition.AfterParent);
        }

        private void toolStripMenuItemMoveRight_Click(object sender, EventArgs e)
        {
			DoMoveRight();
        }

        /// <summary>
        /// Write-only switch: true locks every editing entry point (property grid, drag and drop,
        /// delete, move, new, repair, save and refresh) and false unlocks them. The move and dialog
        /// methods also read amReadOnly themselves.
        /// </summary>
        private bool ReadOnly
		{
			set
			{
				amReadOnly = value;
				propertyPDGrid.Enabled = !value;
				treeView1.AllowDrop = !value;
				this.enableButtonsDelete  = !value;
                this.enableButtonsMove = !value;
                this.enableButtonsNew = !value;
                this.enableButtonsRepair = !value;
				mainMenuToolsRepairAll.Enabled = !value;
				mainMenuItemSave.Enabled = !value;
				mainMenuItemRefresh.Enabled = !value;
			}
		}



        /// <summary>
        /// Walks the element tree depth first and appends the ids of referenced QForms, textblocks
        /// and views to semicolon-separated lists, while the elements add their own status and
        /// condition fields to usedFields. For example, two sections with QForm ids "A" and "B"
        /// give "A;B". It returns false if any element names a reference that has no id, but the
        /// walk still continues so the lists stay complete.
        /// </summary>
        private bool getUsed_TB_QForm_Views_Fields(ElementBase element, 
            ref string usedQForms, ref string usedTBs, ref string usedViews, ref string usedFields)
		{
            bool returnvalue = true;
            // Only the product definition and sections contribute QForm ids.
            if (element is ElementProductDefinition)
            {
                var peElement = element as ElementProductDefinition;
                if (!String.IsNullOrEmpty(peElement.QForm))
                {
                    if (String.IsNullOrEmpty(peElement.QFormId))
                        returnvalue = false;
                    else
                        usedQForms += String.IsNullOrEmpty(usedQForms) ? peElement.QFormId : ";" + peElement.QFormId;
                }
            }
            if (element is ElementGroup)
            {
                var gElement = element as ElementGroup;
                gElement.UsedStatusAndConditionFields(ref usedFields);
            }
            if (element is ElementSection)
            {
                var sElement = element as ElementSection;
                if (!String.IsNullOrEmpty(sElement.QForm))
                {
                    if (String.IsNullOrEmpty(sElement.QFormId))
                        returnvalue = false;
                    else
                        usedQForms += String.IsNullOrEmpty(usedQForms) ? sElement.QFormId : ";" + sElement.QFormId;
                }
                sElement.UsedStatusAndConditionFields(ref usedFields);
            }
            if (element is ElementTBReference)
            {
                var tbElement = element as ElementTBReference;
                if (!String.IsNullOrEmpty(tbElement.TextblockReference))
                {
                    if (String.IsNullOrEmpty(tbElement.TextblockReferenceId))
                            returnvalue = false;
                    else
                                usedTBs += String.IsNullOrEmpty(usedTBs) ? tbElement.TextblockReferenceId : ";" + tbElement.TextblockReferenceId;
                }
                tbElement.UsedStatusAndConditionFields(ref usedFields);
            }
            if (element is ElementView)
            {
                var vElement = element as ElementView;
                // Views are checked by ViewTitle: a view with a title but no ViewId makes the
                // result false.
                if (!String.IsNullOrEmpty(vElement.ViewTitle))
                {
                    if (String.IsNullOrEmpty(vElement.ViewId))
                        returnvalue = false;
                    else
                        usedViews += String.IsNullOrEmpty(usedViews) ? vElement.ViewId : ";" + vElement.ViewId;
                }
                vElement.UsedStatusAndConditionFields(ref usedFields);
            }
			// The recursion combines results, so one failing child anywhere below makes the whole
			// call false.
			if (element.Children != null)
                foreach (ElementBase child in element.Children)
                    if (!getUsed_TB_QForm_Views_Fields(child, ref usedQForms, ref usedTBs, ref usedViews, ref usedFields))
                        returnvalue = false;
            return returnvalue;
		}



        /// <summary>
        /// Returns false only when the user cancels while closing or when serialization fails;
        /// otherwise it returns true, even when the user declines to save. A read-only form counts
        /// as saved without writing anything. When silent is set, validation errors never stop the
        /// save.
        /// </summary>
        private bool DoSave(bool silent, bool forclose)
        {

            bool returnvalue = true;
            string AReferenceName = string.Empty;
            bool PackageDirty = false;

            if (amReadOnly)
            {
                AmDirty = false;
                return true;
            }

            // The collections are refreshed first so that validation below checks against current
            // data.
            RefreshTextblockCollection();
            RefreshQFormCollection();
            RefreshViewCollection();
            RefreshFieldCollection();

            bool aValidationError = !myConverter.ValidateProductDefinitionChildren(
                myProductDefinitionElement, myQFormCollection, myTBCollection,
                myViewCollection, myFieldCollection, myIsNewProject, ref PackageDirty);
            // Nodes[0] is indexed directly, so the tree must have a root node when saving.
            bool aDataInputError = !CheckDataInputNode(treeView1.Nodes[0]);
              bool aFieldError=false;

            aFieldError = !CheckFields(treeView1.Nodes, myIsNewProject);

            if (!silent && (aValidationError || aDataInputError || aFieldError))
            {
                MessageBoxButtons abuttons = MessageBoxButtons.YesNo;
                // When closing, Cancel is offered as well so the user can abort the close.
                if (forclose)
                    abuttons = MessageBoxButtons.YesNoCancel;

                // The reference name is set to the error text before asking. It therefore reaches
                // FormSaveEvent only when errors existed and the user chose Yes; a clean save
                // passes an empty string.
                AReferenceName = Resources.ERROR_CW_Save;
                var result = MessageBox.Show(Resources.MSG_Error_Content_wizard.Replace("$1", myProductDefinitionElement.Name), Resources.CONTENT_WIZARD, abuttons, MessageBoxIcon.Warning);

                if (result == DialogResult.Cancel)
                    returnvalue = false;

                // No or Cancel ends here without saving. A No while closing clears AmDirty so the
                // close can go ahead without a second prompt; Cancel returns false.
                if (result != DialogResult.Yes)
                {
                    if (forclose && result == DialogResult.No)
                        AmDirty = false;
                    return returnvalue;
                }

            }
            // Without a subscriber nothing is serialized, AmDirty is left as it was, and the
            // method still returns true.
            if (this.FormSaveEvent != null)
            {
                // Only the converter's validation result is stored in InValid; data input and
                // field errors do not affect it.
                myProductDefinitionElement.InValid = aValidationError;
                // AmDirty is cleared before serialization and set back to true below if
                // serialization fails.
                AmDirty = false;
                byte[] aDatabyte;

                if (this.hasDBB)
                {   // in order to reflect the correct amounts of data and ilustrate to the user which nodes we use
                    //  and can be marked for deletion
                    myConverter.ClearUsedStructs();
                    
                    // if content, add list of all used nodes to converter, used by the next call
                    CollectUsedDBBNodes(treeView1.Nodes);
                }
                
                aDatabyte = this.myConverter.ProductDefinitionObject2XMLByteArray(myProductDefinitionElement, this.myDataInputXml);
                // Nothing could be written: the host is told through the error event and the
                // changes stay unsaved.
                if (aDatabyte == null)
                {
                    AmDirty = true;
                    if (FormErrorEvent != null)
                        FormErrorEvent(this, 1, Resources.ERROR_CW_Save);
                    return false;
                }

                // The used-id lists are gathered after serialization. A missing id only causes a
                // warning; the save event is raised anyway.
                string AUsedQForms=string.Empty;
                string AUsedTBs = string.Empty;
                string AUsedViews = string.Empty;
                string AUsedFields = string.Empty;
                if (!getUsed_TB_QForm_Views_Fields(myProductDefinitionElement, ref AUsedQForms, ref AUsedTBs, ref AUsedViews, 
                    ref AUsedFields))
                {
                    MessageBox.Show(Resources.WARNING_getUsed_TB_QF, 
                        Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                
                FormSaveEvent(this, aDatabyte, AUsedQForms, AUsedTBs,AUsedViews,AUsedFields, AReferenceName) ;
            }

            return returnvalue;
        }

		private void saveButton_Click(object sender, EventArgs e)
		{
			   // The result is ignored: an error prompt answered No simply leaves the changes
			   // unsaved.
			   DoSave(false, false);
		}

		private void mainMenuItemSave_Click(object sender, EventArgs e)
		{
			DoSave(false, false);
		}
		#endregion

		private void treeView1_KeyDown(object sender, KeyEventArgs e)
		{
			// Alt+arrow keys move the selected node. SuppressKeyPress stops the TreeView from also
			// moving the selection with the same key.
			if (e.KeyCode == Keys.Up && e.Alt)
			{
				e.SuppressKeyPress = true;
				DoMoveUp();
			}
			if (e.KeyCode == Keys.Down && e.Alt)
			{
				e.SuppressKeyPress = true;
				DoMoveDown();
			}
			if (e.KeyCode == Keys.Left && e.Alt)
			{
				e.SuppressKeyPress = true;
				DoMoveLeft(movingPosition.AfterParent);
			}
			if (e.KeyCode == Keys.Right && e.Alt)
			{
				e.SuppressKeyPress = true;
				DoMoveRight();
			}
			// F3, F4 and Delete are blocked in read-only mode; the move methods check amReadOnly
			// themselves.
			if (e.KeyCode == Keys.F3  && !amReadOnly)
			{
				LocateNextError();
			}
			if (e.KeyCode == Keys.F4 && !amReadOnly)
			{
				string strMsg = "";
				// F4 repairs the selected node without the flag DoRepair takes; the message it
				// returns is not used here.
				DoRepair(mySelectedTreeNode, false, ref strMsg);
			}
			if (e.KeyCode == Keys.Delete  && !amReadOnly)
			{
				DoDelete();
			}
			// Return uses the same type dispatch as DoEdit, always opening on tab 0.
			if (e.KeyCode == Keys.Return)
			{
				if (mySelectedElement != null)
				{
					if (mySelectedElement is ElementProductDefinition)
						showProductDefinitionPropertyDialog(mySelectedTreeNode, amReadOnly);
					else
						if (mySelectedElement is ElementSection)
							showSectionPropertyDialog(mySelectedTreeNode, amReadOnly, 0);
						else
							if (mySelectedElement is ElementGroup)
								showGroupPropertyDialog(mySelectedTreeNode, amReadOnly, 0);
							else
								if (mySelectedElement is ElementView)
									showViewPropertyDialog(mySelectedTreeNode, amReadOnly, 0);
								else
									if (mySelectedElement is ElementTBReference)
										showTBReferencePropertyDialog(mySelectedTreeNode, amReadOnly, 0);
				}
			}
		}

		/// <summary>
		/// An edit in the property grid changes the element directly, so the form is marked dirty
		/// and the tree state indexes are refreshed to reflect the new values.
		/// </summary>
		private void propertyPDGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			AmDirty = true;
            TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
		}

	}
}
