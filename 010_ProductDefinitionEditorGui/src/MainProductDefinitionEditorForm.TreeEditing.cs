/*
 * Edits the product definition tree in treeView1. It adds section and textblock groups, copies,
 * cuts and pastes through the Windows clipboard, and moves or copies nodes by drag and drop. The
 * group handlers and DoActualPaste first change the element model with appendChild or insertChild,
 * then add the matching TreeNode at the same position with its Tag set to the element, so the tree
 * and the model stay aligned. Drag and drop is spread over the events: ItemDrag starts it,
 * DragEnter picks copy or move, DragOver validates the spot under the cursor and stores
 * myLastValidTargetNode and myLastValidTargetIndex, and DragDrop acts on those two fields and then
 * clears them. Paste and copy-drops both end in DoActualPaste, which reparents the element,
 * assigns it a new ID, builds the subtree nodes and refreshes the tree's state indexes.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ProductDefinitionEditorGui.Dialogues;
using ProductDefinitionObjectClass;

#endregion

namespace ProductDefinitionEditorGui {
    public partial class MainProductDefinitionEditorForm : Form {

        // *******************************************************************************
        //                        New Group creation
        // *******************************************************************************
        #region new group creator

        private void toolStripMenuItemAddGroupSections_Click(object sender, EventArgs e) {
            // The handler does nothing unless a tree node is selected.
            if (mySelectedTreeNode != null) {
                TreeNode pTargetNode = mySelectedTreeNode;
                // A positionIndex of -1 means the new group is appended as the last child of
                // pTargetNode; any other value is an insertion index among that node's children.
                int positionIndex = -1;
                // The code starts by assuming the selection cannot hold the group, so the group
                // would go right after it as a sibling; the checks below switch that off for
                // selections that can take it as a child.
                Boolean targetIsSpecialContainer = true;
                if (mySelectedElement is ElementProductDefinition) {
                    targetIsSpecialContainer = false;
                }
                // Repeating groups and sections take a new section group as a child only while
                // their section level is below 5. Example: at level 3 the group becomes a child;
                // at level 5 it becomes the next sibling instead.
                if (mySelectedElement is ElementRepeatingGrp || mySelectedElement is ElementSection) {
                    if (TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5) {
                        targetIsSpecialContainer = false;
                    }
                }
                // For a sibling insert the index is the selection's Index + 1 under the tree
                // parent. Example: a selection at index 2 gives a new group at index 3. The same
                // index is later used for both the model and the tree nodes.
                if ((mySelectedElement != null) && targetIsSpecialContainer) {
                    positionIndex = mySelectedElement.Index + 1;
                    pTargetNode = mySelectedTreeNode.Parent;
                }
                // For a new project, the available fields are collected from the selected node
                // before the dialogue is created.
                if (myIsNewProject) {
                    collectAvailableFields(mySelectedTreeNode, true);
                }
                // The dialogue runs in SECTIONS mode. All changes to the tree happen inside the
                // callback passed to DialogOrchestrator under the "group" key, and only when the
                // result is OK.
                DialogueGroup myGroupDialogue = new DialogueGroup(amReadOnly, ElementGroup.GroupType.SECTIONS, this);
                myGroupDialogue.Text = Properties.Resources.TITLE_SECTION + " " + myGroupDialogue.Text;
                DialogOrchestrator.ShowDialog("group", myGroupDialogue, delegate(MainProductDefinitionEditorForm mainform, DialogResult dialogresult) {
                                                                       if (dialogresult == DialogResult.OK) {
                                                                           // A blank group element is filled from the dialogue.
                                                                           // AmDirty is then set to true whatever getResults
                                                                           // writes into setdirty.
                                                                           var field = new ElementGroup(string.Empty);
                                                                           Boolean setdirty = AmDirty;
                                                                           myGroupDialogue.getResults(field, ref setdirty);
                                                                           enableButtonsMove = true;
                                                                           AmDirty = true;
                                                                           // The type is set after getResults, so the new group
                                                                           // is always a SECTIONS group.
                                                                           field.grpType = ElementGroup.GroupType.SECTIONS;
                                                                           TreeNode newnode = TreeViewHelperMethods.createGroupItem(field.GroupTitle, field.grpType);
                                                                           newnode.Tag = field;
                                                                           // The model is changed first and the tree node is
                                                                           // then placed at the matching position, so each
                                                                           // node's index keeps matching its element's place
                                                                           // among the parent's children.
                                                                           if (positionIndex == -1) {
                                                                               // The target node's Tag holds the model element that
                                                                               // receives the new group as its last child.
                                                                               var targetElement = pTargetNode.Tag as ElementBase;
                                                                               targetElement.appendChild(field);
                                                                               Int32 nodepos = pTargetNode.Nodes.Add(newnode);
                                                                               TreeNode t = pTargetNode.Nodes[nodepos];
                                                                               // EnsureVisible expands the ancestors and scrolls so
                                                                               // the new node is on screen.
                                                                               t.EnsureVisible();
                                                                           } else {
                                                                               var targetElement = pTargetNode.Tag as ElementBase;
                                                                               targetElement.insertChild(field, positionIndex);
                                                                               pTargetNode.Nodes.Insert(positionIndex, newnode);
                                                                               TreeNode t = pTargetNode.Nodes[positionIndex];
                                                                               t.EnsureVisible();
                                                                           }
                                                                           // Move-button state is computed from
                                                                           // mySelectedTreeNode, which at this point is still
                                                                           // the node selected before the new one.
                                                                           enableButtonsMove = TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode);
                                                                           // State indexes are recomputed over the whole tree
                                                                           // after each structural change.
                                                                           TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                                                                           // select the newly added node and populate view
                                                                           treeView1.SelectedNode = newnode;
                                                                       }
                                                                       return null;
                                                                   });
            }
        }

        #endregion

        // *******************************************************************************
        //                        New TB Group creation
        // *******************************************************************************
        #region new tb group creator

        private void toolStripMenuItemAddGroupTextblocks_Click(object sender, EventArgs e) {
            if (mySelectedTreeNode != null) {
                TreeNode pTargetNode = mySelectedTreeNode;
                int positionIndex = -1;
                // Unlike the section handler, there is no depth limit here. A product definition,
                // repeating group, section or any group takes the new TEXTBLOCKS group as a child;
                // other selections, such as a TB reference or a view, get it as the next sibling.
                Boolean targetIsSpecialContainer = true;
                //decide where to add data based on selected node
                if (mySelectedElement is ElementProductDefinition ||
                    mySelectedElement is ElementRepeatingGrp ||
                    mySelectedElement is ElementSection ||
                    mySelectedElement is ElementGroup) {
                    targetIsSpecialContainer = false;
                }
                if ((mySelectedElement != null) && targetIsSpecialContainer) {
                    positionIndex = mySelectedElement.Index + 1;
                    pTargetNode = mySelectedTreeNode.Parent;
                }
                if (myIsNewProject) {
                    collectAvailableFields(mySelectedTreeNode, true);
                }
                // Same flow as the section handler, but the dialogue runs in TEXTBLOCKS mode.
                var myGroupDialogue = new DialogueGroup(amReadOnly, ElementGroup.GroupType.TEXTBLOCKS, this);
                myGroupDialogue.Text = Properties.Resources.TITLE_TEXTBLOCK + " " + myGroupDialogue.Text;
                DialogOrchestrator.ShowDialog("group", myGroupDialogue, delegate(MainProductDefinitionEditorForm mainform, DialogResult dialogresult) {
                                                                       if (dialogresult == DialogResult.OK) {
                                                                           var field = new ElementGroup(string.Empty);
                                                                           Boolean setdirty = AmDirty;
                                                                           myGroupDialogue.getResults(field, ref setdirty);
                                                                           enableButtonsMove = true;
                                                                           AmDirty = true;
                                                                           // The type is forced after getResults, so the group
                                                                           // is always TEXTBLOCKS.
                                                                           field.grpType = ElementGroup.GroupType.TEXTBLOCKS;
                                                                           TreeNode newnode = TreeViewHelperMethods.createGroupItem(field.GroupTitle, field.grpType);
                                                                           newnode.Tag = field;
                                                                           if (positionIndex == -1) {
                                                                               var targetElement = pTargetNode.Tag as ElementBase;
                                                                               targetElement.appendChild(field);
                                                                               Int32 nodepos = pTargetNode.Nodes.Add(newnode);
                                                                               TreeNode t = pTargetNode.Nodes[nodepos];
                                                                               t.EnsureVisible();
                                                                           } else {
                                                                               var targetElement = pTargetNode.Tag as ElementBase;
                                                                               targetElement.insertChild(field, positionIndex);
                                                                               pTargetNode.Nodes.Insert(positionIndex, newnode);
                                                                               TreeNode t = pTargetNode.Nodes[positionIndex];
                                                                               t.EnsureVisible();
                                                                           }
                                                                           // Unlike the section handler, the selection is not
                                                                           // moved to the new node here.
                                                                           enableButtonsMove = TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode);
                                                                           TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                                                                       }
                                                                       return null;
                                                                   });
            }
        }

        #endregion

        // *******************************************************************************
        //                        Move by DragDrop
        // *******************************************************************************
        #region drag/drop methods

        /// <summary>
        /// check for valid move operation, when user drags
        /// </summary>
        private bool isValidMoveTarget(TreeNode psourceNode, TreeNode ptargetNode) {
            // avoid moving node to ancestor
            if (psourceNode == ptargetNode) {
                return false;
            }
            // check if target is A TB or a view
            if (TreeViewHelperMethods.itemIsViewElement(ptargetNode)) {
                return false;
            }
            // Neither views nor TB references can receive children, so a drop onto either is
            // refused.
            if (TreeViewHelperMethods.itemIsTBReferenceElement(ptargetNode)) {
                return false;
            }
            // check for valid repeating group 
            if (!TreeViewHelperMethods.checkRepeatingGrpNode(ptargetNode, psourceNode)) {
                return false;
            }

            //the target is a group element .. disallow some moves
            ElementGroup targetGroup = ptargetNode.Tag as ElementGroup;
            // A TEXTBLOCKS group takes a TB reference only if it holds no view, and a view only if
            // it is empty; any other source is refused. So a group that holds a view takes nothing
            // else, and a group with TB references never gets a view. This branch returns its
            // answer directly, so the checks further down do not apply to drops into such a group.
            if (targetGroup != null && TreeViewHelperMethods.itemIsGroupElement(ptargetNode)) {
                if (targetGroup.grpType == ElementGroup.GroupType.TEXTBLOCKS) {
                    if (TreeViewHelperMethods.itemIsTBReferenceElement(psourceNode)) {
                        return !targetGroup.ContainsView();
                    }
                    return TreeViewHelperMethods.itemIsViewElement(psourceNode) && ((targetGroup.Children == null) || (targetGroup.Children.Length == 0));
                }
                // A SECTIONS group refuses anything but sections. A section that passes here still
                // goes through the remaining checks.
                if ((targetGroup.grpType == ElementGroup.GroupType.SECTIONS) && !TreeViewHelperMethods.itemIsSectionElement(psourceNode)) {
                    // lets target be a section group
                    return false;
                }
            }
            // dont let the following constructs become parents themselves
            if (psourceNode.Tag is ElementBase) {
                //check if tb reference ... TB will be copied so check of TB entries
                if (TreeViewHelperMethods.itemIsTBReferenceElement(psourceNode)) {
                    // A TB reference must pass both the TB check and the field check against the
                    // target node; either one failing rejects the drop.
                    if (!CheckTB(psourceNode, true, ptargetNode, myIsNewProject, false)) {
                        return false;
                    }
                    if (!CheckFieldsOnMove(ptargetNode, ((ElementBase)(psourceNode.Tag)).AnswerField, false)) {
                        return false;
                    }
                }
                //check if section or group ... section will be copied so check of sections with this
                //id on new parent
                if (TreeViewHelperMethods.itemIsSectionElement(psourceNode)) {
                    // Sections also go through the field check against the new parent, using their
                    // AnswerField.
                    if (!CheckFieldsOnMove(ptargetNode, ((ElementBase)(psourceNode.Tag)).AnswerField, false)) {
                        return false;
                    }
                }
                ElementBase sourceElement = psourceNode.Tag as ElementBase;

                // The condition check runs for every source whose Tag is an ElementBase, after the
                // type-specific checks above.
                if (!CheckConditions(sourceElement, ptargetNode)) {
                    return false;
                }
            }
            //not for new sources .. no need to check since specific element colection deletion is 
            //not allowed anymore no matter what the target 


            // not for view elements
            if (TreeViewHelperMethods.itemIsViewElement(psourceNode)) {
                // Views are refused as sources here, so the only move a view can make is into an
                // empty TEXTBLOCKS group, which returns earlier.
                return false;
            }
            // not for product/definition elements
            if (TreeViewHelperMethods.itemIsProductDefinitionElement(psourceNode)) {
                // The product definition root can never be dragged.
                return false;
            }
            // check target is not a descendant of the source node
            TreeNode p = ptargetNode;
            // This walks from the target up to the root. If the source is any ancestor of the
            // target, the drop would put a node inside its own subtree, so it is refused. A target
            // equal to the source is caught at the top.
            while (p.Parent != null) {
                if (p.Parent == psourceNode) {
                    return false;
                }
                p = p.Parent;
            }
            // dealing with depth of section
            ElementGroup sourceGroup = psourceNode.Tag as ElementGroup;
            // Sections and SECTIONS groups must fit the depth limit: the target's section level
            // plus the source's SectionDepth may be at most 5. Example: level 3 + depth 2 = 5 is
            // allowed; level 4 + depth 2 = 6 is refused. sourceGroup is only read when the node is
            // a group.
            if (TreeViewHelperMethods.itemIsSectionElement(psourceNode) || (TreeViewHelperMethods.itemIsGroupElement(psourceNode) && (sourceGroup.grpType == ElementGroup.GroupType.SECTIONS))) {
                Int32 sectionLevel = TreeViewHelperMethods.getcurrentsectionlevel(ptargetNode);
                var sourceElement = psourceNode.Tag as ElementBase;
                if ((sourceElement == null) || ((sectionLevel + sourceElement.SectionDepth) > 5)) {
                    return false;
                }
            }

            // check dataInput validity
            if (TreeViewHelperMethods.itemIsRepeatingGrpElement(psourceNode)) {
                // For a repeating group the answer comes from checkDataInputValidMove with the
                // source's DataInputPath. A repeating group node without a Tag is refused.
                if (psourceNode.Tag != null) {
                    var srcRepEl = psourceNode.Tag as ElementRepeatingGrp;
                    return TreeViewHelperMethods.checkDataInputValidMove(ptargetNode, srcRepEl.DataInputPath);
                }
                return false;
            }
            // Every other source that passed all checks is accepted.
            return true;
        }

        #endregion
        //Toolbar button handler

        //**************************************************************************************
        //      Clipboard actions: Toolbar Button handlers
        //**************************************************************************************
        #region toolbar button handlers

        private void saveToolStripButton_Click(object sender, EventArgs e) {
            // Each toolbar button passes its sender and args to the matching menu handler, so the
            // toolbar and the menu share one implementation.
            mainMenuItemSave_Click(sender, e);
        }

        private void cutToolStripButton_Click(object sender, EventArgs e) {
            // copy node into clipboard with some mark to distinguish from ordinary clipboard copy
            mainMenuItemCutItem_Click(sender, e);
        }

        private void copyToolStripButton_Click(object sender, EventArgs e) {
            // copy node into clipboard with some mark to distinguish from ordinary clipboard copy
            mainMenuItemCopyItem_Click(sender, e);
        }

        private void pasteToolStripButton_Click(object sender, EventArgs e) {
            // paste node from clipboard with some mark to distinguish from ordinary clipboard paste
            mainMenuItemPasteItem_Click(sender, e);
        }

        #endregion

        //**************************************************************************************
        //      Clipboard actions via Menu handlers
        //**************************************************************************************
        #region clipboard actions
        // cut / paste nodes
        private void mainMenuItemCutItem_Click(object sender, EventArgs e) {
            //copy the cut data to the clipboard
            mainMenuItemCopyItem_Click(sender, e);
            // delete the selected node 
            toolStripMenuItemDeleteItem_Click(sender, e);
        }

        private void mainMenuItemCopyItem_Click(object sender, EventArgs e) {
            if (mySelectedTreeNode != null) {
                // Only these five element kinds can be copied; for any other selection, including
                // the product definition root, the handler does nothing.
                if (mySelectedElement is ElementTBReference
                    || mySelectedElement is ElementSection
                    || mySelectedElement is ElementRepeatingGrp
                    || mySelectedElement is ElementGroup
                    || mySelectedElement is ElementView
                    ) {
                    Cursor = Cursors.WaitCursor;
                    // The clipboard format name is the element's runtime type name, which is the
                    // same name the paste handler probes for.
                    Clipboard.SetData(mySelectedElement.GetType().ToString(), mySelectedElement);
                    // The paste button state is updated from the element just copied.
                    UpdateButtonPaste(mySelectedElement);
                    Cursor = Cursors.Default;
                }
            }
        }
        
        private void mainMenuItemPasteItem_Click(object sender, EventArgs e) {
            if (mySelectedTreeNode != null) {
                // These throwaway instances exist only to get the type names used as clipboard
                // format names.
                ElementBase pCopiedElement = null;
                var tbr = new ElementTBReference(string.Empty);
                var er = new ElementSection(string.Empty);
                var rpe = new ElementRepeatingGrp("", "", "", ElementRepeatingGrp.ditype.fieldset);
                var ege = new ElementGroup(string.Empty);
                var ev = new ElementView(string.Empty);
                // Formats are probed in a fixed order (TB reference, section, group, view,
                // repeating group), and the first one present is used.
                if (Clipboard.ContainsData(tbr.GetType().ToString())) {
                    pCopiedElement = Clipboard.GetData(tbr.GetType().ToString()) as ElementTBReference;
                } else if (Clipboard.ContainsData(er.GetType().ToString())) {
                    pCopiedElement = Clipboard.GetData(er.GetType().ToString()) as ElementSection;
                } else if (Clipboard.ContainsData(ege.GetType().ToString())) {
                    pCopiedElement = Clipboard.GetData(ege.GetType().ToString()) as ElementGroup;
                } else if (Clipboard.ContainsData(ev.GetType().ToString())) {
                    pCopiedElement = Clipboard.GetData(ev.GetType().ToString()) as ElementView;
                } else if (Clipboard.ContainsData(rpe.GetType().ToString())) {
                    pCopiedElement = Clipboard.GetData(rpe.GetType().ToString()) as ElementRepeatingGrp;
                }
                // If no known format is present, or the data does not cast to the expected type, a
                // warning is shown and nothing changes.
                if (pCopiedElement == null) {
                    MessageBox.Show(Properties.Resources.CopyMsg_UnsupportedClipboardFormat,
                                                    Properties.Resources.CONTENT_WIZARD,
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Exclamation);
                    return;
                }
                // The copied element's cached field lists are emptied before it is inserted, as is
                // also done when a drag starts.
                pCopiedElement.availableFieldsForCond.Clear();
                pCopiedElement.availableFieldsSF.Clear();

                Cursor = Cursors.WaitCursor;
                TreeNode pTargetNode = mySelectedTreeNode;

                int positionIndex = -1;
                // For a paste, a selected product definition, section, repeating group, group or
                // view takes the pasted element as its last child. Only other selections, such as
                // a TB reference, get it as the next sibling.
                Boolean targetIsSpecialContainer = true;
                //decide where to add data based on selected node
                if (mySelectedElement is ElementProductDefinition ||
                    mySelectedElement is ElementSection ||
                    mySelectedElement is ElementRepeatingGrp ||
                    mySelectedElement is ElementGroup ||
                    mySelectedElement is ElementView) {
                    targetIsSpecialContainer = false;
                }
                if ((mySelectedElement != null) && targetIsSpecialContainer) {
                    positionIndex = mySelectedElement.Index + 1;
                    pTargetNode = mySelectedTreeNode.Parent;
                }
                // The model parent passed here matches pTargetNode: the selection's parent for a
                // sibling insert, otherwise the selection itself.
                DoActualPaste(pCopiedElement, targetIsSpecialContainer ? mySelectedElement.Parent : mySelectedElement, pTargetNode, positionIndex);
                Cursor = Cursors.Default;
            }

        }

        #endregion


        //---------------------------------------------------------------------------------------
        private void DoActualPaste(ElementBase pCopiedElement, ElementBase newParentElem, TreeNode pTargetNode, Int32 positionIndex) {
            // new parent for copied data element must be set
            pCopiedElement.AssignParent(newParentElem);
            // The copy is reparented and given a new ID before it enters the model. Its tree node
            // is then built from the copy's own title and type data.
            pCopiedElement.AssignNewID();
            AmDirty = true;
            //create a new tree node with proper type
            TreeNode newNode = null;
            // The runtime type of the copy decides which kind of tree node is created and which
            // properties label it.
            if (pCopiedElement is ElementTBReference) {
                newNode = TreeViewHelperMethods.createTBReferenceItem(
                    ((ElementTBReference)pCopiedElement).TextblockReference,
                    ((ElementTBReference)pCopiedElement).Rich);
            } else if (pCopiedElement is ElementSection) {
                newNode = TreeViewHelperMethods.createSectionItem(
                    ((ElementSection)pCopiedElement).SectionTitle);
            } else if (pCopiedElement is ElementGroup) {
                newNode = TreeViewHelperMethods.createGroupItem(
                    ((ElementGroup)pCopiedElement).GroupTitle, ((ElementGroup)pCopiedElement).grpType);
            } else if (pCopiedElement is ElementView) {
                newNode = TreeViewHelperMethods.createViewItem(
                    ((ElementView)pCopiedElement).ViewTitle);
            } else if (pCopiedElement is ElementRepeatingGrp) {
                newNode = TreeViewHelperMethods.createRepeatingGrpItem(
                    ((ElementRepeatingGrp)pCopiedElement).DataInputName,
                    ((ElementRepeatingGrp)pCopiedElement).DataInputMemberType);
            }
            // The Tag links the node to its element, as everywhere else in the tree.
            newNode.Tag = pCopiedElement;
            // add element into the tree at position index
            if (positionIndex == -1) {
                var targetElement = pTargetNode.Tag as ElementBase;
                targetElement.appendChild(pCopiedElement);
                Int32 nodepos = pTargetNode.Nodes.Add(newNode);
                TreeNode t = pTargetNode.Nodes[nodepos];
                t.EnsureVisible();
            } else {
                var targetElement = pTargetNode.Tag as ElementBase;
                targetElement.insertChild(pCopiedElement, positionIndex);
                pTargetNode.Nodes.Insert(positionIndex, newNode);
                TreeNode t = pTargetNode.Nodes[positionIndex];
                t.EnsureVisible();

            }
            // Child nodes are built from the copied element's children only after its own node is
            // in the tree.
            TreeViewHelperMethods.createChildrenTree(pCopiedElement, newNode);
            // This walks the whole copied subtree to run the default-selection checks on every TB
            // reference and section in it.
            updateElementStates(pCopiedElement);
            updateButtons();
            // select the newly added node and populate view
            treeView1.SelectedNode = newNode;

            // State indexes are recomputed last, after the selection has moved to the new node.
            TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
        }

        //---------------------------------------------------------------------------------------
        private void updateElementStates(ElementBase element) {
            // The walk is recursive and depth first. Each element gets at most one check, for a TB
            // reference or a section, and an element whose Children is null ends the recursion.
            if (element is ElementTBReference) {
                CheckDefaultSelectTB((ElementTBReference)element);
            } else if (element is ElementSection) {
                CheckDefaultSelectSection((ElementSection)element);
            }
            if (element.Children != null) {
                foreach (ElementBase elem in element.Children) {
                    updateElementStates(elem);
                }
            }
        }

        #region drag/drop methods
        // *******************************************************************************
        //                        Move by DragDrop
        // *******************************************************************************

        private void treeView1_DragDrop(object sender, DragEventArgs e) {
            // do nothing with tb's if in readonly mode
            if (amReadOnly) {
                return;
            }

            // if no target node selcted, abort
            if (myLastValidTargetNode == null) {
                // The drop only acts on a target that DragOver recorded as valid; without one it
                // is ignored.
                return;
            }
            // The repaint clears any placeholder line, and the call after it clears the drop
            // highlight before the tree changes.
            treeView1.Refresh();
            highlightNode(null);
            TreeNode draggedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            // The effect was set during DragEnter and DragOver, based on the data type and the
            // modifier keys.
            if (e.Effect == DragDropEffects.Copy) {
                // A repeating group offered as data is rebuilt as a fresh ElementRepeatingGrp from
                // its data input name, path, member id and type, plus DataInputDefinedAs; nothing
                // else from the source is carried over.
                if (e.Data.GetDataPresent(typeof(ElementRepeatingGrp))) {
                    ElementRepeatingGrp sourceElement = (ElementRepeatingGrp)e.Data.GetData(("ProductDefinitionObjectClass.ElementRepeatingGrp"));
                    ElementRepeatingGrp copiedElement = new ElementRepeatingGrp(sourceElement.DataInputName,
                                                                            sourceElement.DataInputPath,
                                                                            sourceElement.DataInputMemberId,
                                                                            sourceElement.DataInputMemberType);
                    copiedElement.DataInputDefinedAs = sourceElement.DataInputDefinedAs;
                    // The old selection's colours are reset. They are reset again after the paste
                    // if the paste moved the selection to the new node.
                    mySelectedTreeNode.BackColor = treeView1.BackColor;
                    mySelectedTreeNode.ForeColor = treeView1.ForeColor;
                    TreeNode oldNode = mySelectedTreeNode;
                    DoActualPaste(copiedElement, (ElementBase)(myLastValidTargetNode.Tag), myLastValidTargetNode, myLastValidTargetIndex);
                    // remove active showing on the original node
                    if (oldNode != mySelectedTreeNode) {
                        oldNode.BackColor = treeView1.BackColor;
                        oldNode.ForeColor = treeView1.ForeColor;
                    }
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);

                } else {
                    // Other copies are deep-cloned by serializing the dragged element and
                    // deserializing it from the same memory stream, so the pasted subtree shares
                    // no objects with the original.
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    MemoryStream stream = new MemoryStream();
                    bFormatter.Serialize(stream, draggedNode.Tag);
                    stream.Flush();
                    stream.Position = 0;
                    ElementBase copiedElement = (ElementBase)bFormatter.Deserialize(stream);
                    Cursor = Cursors.WaitCursor;
                    DoActualPaste(copiedElement, (ElementBase)(myLastValidTargetNode.Tag), myLastValidTargetNode, myLastValidTargetIndex);
                    Cursor = Cursors.Default;
                }
            } else {
                // Move path: dropping a node onto itself changes nothing.
                if (draggedNode == myLastValidTargetNode)
                    return;

                if (draggedNode != null && myLastValidTargetNode != null) {
                    // After the move, the checks below look at whichever node is now selected and
                    // rerun the default-selection check for a section or a TB reference.
                    DoMoveNode(draggedNode, myLastValidTargetNode, myLastValidTargetIndex);
                    if (TreeViewHelperMethods.itemIsSectionElement(mySelectedTreeNode)) {
                        var sec = mySelectedTreeNode.Tag as ElementSection;
                        CheckDefaultSelectSection(sec);
                        TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                    }
                    if (TreeViewHelperMethods.itemIsTBReferenceElement(mySelectedTreeNode)) {
                        var sec = mySelectedTreeNode.Tag as ElementTBReference;
                        CheckDefaultSelectTB(sec);
                        TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                    }
                }
            }
            // The target is cleared so that the next drag starts with no stored target.
            myLastValidTargetNode = null;
        }

        /// <summary>
        /// Allow only valid target modes .. we only allow non tb content to be dropped
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e) {
            if (amReadOnly) {
                // In read-only mode nothing may be dropped.
                e.Effect = DragDropEffects.None;
                return;
            }
            // Repeating group data is always copied, never moved.
            if (e.Data.GetDataPresent(typeof(ElementRepeatingGrp))) {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            // KeyState bits 4, 8 and 32 are Shift, Ctrl and Alt. Holding any of them makes the
            // drag a copy; otherwise it is a move.
            e.Effect = (e.KeyState & (4 + 8 + 32)) > 0 ? DragDropEffects.Copy : DragDropEffects.Move;
        }

        /// <summary>
        /// used to disable showing possible target during drag
        /// disable the highlighting of a possible target
        /// </summary>
        private void treeView1_DragLeave(object sender, EventArgs e) {
            // The repaint erases placeholder lines drawn straight onto the control, and the call
            // after it restores the colours of any highlighted node.
            treeView1.Refresh();
            highlightNode(null);
        }

        private void treeView1_DragOver(object sender, DragEventArgs e) {
            if (amReadOnly) {
                return;
            }
            // The node under the mouse pointer, in tree coordinates.
            TreeNode hotTargetNode = treeView1.GetNodeAt(treeView1.PointToClient(Cursor.Position));
            // if target node is null, abort (must be some empty space below the tree)
            if (hotTargetNode == null) {
                // Over empty space the placeholder and highlight are cleared and the drop is
                // refused.
                highlightNode(null);
                treeView1.Refresh();
                e.Effect = DragDropEffects.None;
                return;
            }
            // Scrolls the tree when the cursor is near its edge.
            TreeViewHelperMethods.DoDragScroll(sender, e, treeView1);

            TreeNode draggedNode;
            // A repeating group offered as data gets a temporary node with the element as its Tag,
            // so the same checks can run on it as on a real node.
            if (e.Data.GetDataPresent(typeof(ElementRepeatingGrp))) {
                ElementRepeatingGrp sourceElement = (ElementRepeatingGrp)e.Data.GetData(("ProductDefinitionObjectClass.ElementRepeatingGrp"));
                draggedNode = TreeViewHelperMethods.createRepeatingGrpItem(sourceElement.DataInputName, sourceElement.DataInputMemberType);
                draggedNode.Tag = sourceElement;
            } else {
                draggedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            }

            // deltaY is the cursor's offset from the top of the hovered node, and it decides where
            // the drop lands.
            Int32 targetPoint = treeView1.PointToClient(Cursor.Position).Y;
            Int32 deltaY = targetPoint - hotTargetNode.Bounds.Top;

            // cases where target can have sibling on drag and drop
            // 1. if target is repeating group
            // 2. if target is a group
            // 3. if  target is a section 
            // 4. if target is a dpd element and source is a repeating group.

            if (TreeViewHelperMethods.itemIsRepeatingGrpElement(hotTargetNode) || TreeViewHelperMethods.itemIsGroupElement(hotTargetNode) || TreeViewHelperMethods.itemIsSectionElement(hotTargetNode)
             || ((TreeViewHelperMethods.itemIsProductDefinitionElement(hotTargetNode) && TreeViewHelperMethods.itemIsRepeatingGrpElement(draggedNode)))) // if target is dpd but source is RepeatingGroup
            {
                // target is a repeating group. The new node can be sibling above or below or child to this repeating grp.
                if (deltaY < (hotTargetNode.Bounds.Height / 3)) {
                    // possible target in the upper third of the node, make hot target sibling of current
                    if ((hotTargetNode.Parent == null) || (isValidMoveTarget(draggedNode, hotTargetNode.Parent) == false)) {
                        // At the root, or when the parent cannot take the source, a drop above the
                        // node is refused.
                        e.Effect = DragDropEffects.None;
                        updatePlaceHolders(treeView1, null, PlaceholderPosition.None, e);
                        return;
                    }
                    // A false return means the same placeholder as the last event, so nothing is
                    // redrawn and the stored target is kept.
                    if (!updatePlaceHolders(treeView1, hotTargetNode, PlaceholderPosition.Above, e)) {
                        return;
                    }
                    // For a drop above, the parent is the target and the hovered node's index is
                    // the slot, which pushes the hovered node down by one.
                    myLastValidTargetNode = hotTargetNode.Parent;
                    myLastValidTargetIndex = hotTargetNode.Index;
                    return;
                }

                // Lower third: the drop lands below the node as a sibling if the node is collapsed
                // or empty, or as its first child if it is expanded.
                if (deltaY > (hotTargetNode.Bounds.Height - (hotTargetNode.Bounds.Height / 3))) {
                    // target node shall be in lower third
                    // if there are no children or children not shwon
                    if ((hotTargetNode.Nodes.Count == 0) || !hotTargetNode.IsExpanded) {
                        // make the last valid target node the parent, but position it below target
                        if ((hotTargetNode.Parent == null) || (isValidMoveTarget(draggedNode, hotTargetNode.Parent) == false)) {
                            // A drop below a collapsed or empty node needs a parent that accepts
                            // the source.
                            e.Effect = DragDropEffects.None;
                            updatePlaceHolders(treeView1, null, PlaceholderPosition.None, e);
                            return;
                        }
                        if (!updatePlaceHolders(treeView1, hotTargetNode, PlaceholderPosition.Below, e)) {
                            return;
                        }
                        myLastValidTargetNode = hotTargetNode.Parent;
                        // Index + 1 puts the dragged item right after the hovered node.
                        myLastValidTargetIndex = hotTargetNode.Index + 1;
                    } else {
                        // need to the insert after the parent node ( at the top position) , 
                        if (isValidMoveTarget(draggedNode, hotTargetNode) == false) {
                            // An expanded node must itself accept the source, because the item
                            // becomes its first child.
                            e.Effect = DragDropEffects.None;
                            updatePlaceHolders(treeView1, null, PlaceholderPosition.None, e);
                            return;
                        }
                        // The placeholder is drawn above the first visible child, and the stored
                        // slot is index 0 of the hovered node.
                        if (!updatePlaceHolders(treeView1, hotTargetNode.FirstNode, PlaceholderPosition.Above, e)) {
                            return;
                        }
                        myLastValidTargetNode = hotTargetNode;
                        myLastValidTargetIndex = 0;
                    }
                    return;
                }
                // if the hot target is in the middle, set hot target to be the parent
                if (isValidMoveTarget(draggedNode, hotTargetNode) == false) {
                    // In the middle third the hovered node itself must accept the source as a
                    // child.
                    e.Effect = DragDropEffects.None;
                    updatePlaceHolders(treeView1, null, PlaceholderPosition.None, e);
                    return;
                }
                // Into highlights the whole node instead of drawing a line, and the item is later
                // inserted at index 0.
                if (!updatePlaceHolders(treeView1, hotTargetNode, PlaceholderPosition.Into, e)) {
                    return;
                }
                myLastValidTargetNode = hotTargetNode;
                myLastValidTargetIndex = 0;

                return;
            }

            // TB references and views cannot hold children, so they are split into halves.
            // Example: for Height 18, deltaY below 9 places the item before the node and 9 or more
            // places it after.
            if (TreeViewHelperMethods.itemIsTBReferenceElement(hotTargetNode) || TreeViewHelperMethods.itemIsViewElement(hotTargetNode)) {
                // make hotTarget the sibling below if lower 1/2 or sibling above if upper 1/2
                if (isValidMoveTarget(draggedNode, hotTargetNode.Parent) == false) {
                    e.Effect = DragDropEffects.None;
                    updatePlaceHolders(treeView1, null, PlaceholderPosition.None, e);
                    return;
                }
                if (deltaY < (hotTargetNode.Bounds.Height / 2)) {
                    if (!updatePlaceHolders(treeView1, hotTargetNode, PlaceholderPosition.Above, e)) {
                        return;
                    }
                    // Upper half: the item takes the hovered node's index, so it goes before that
                    // node.
                    myLastValidTargetNode = hotTargetNode.Parent;
                    myLastValidTargetIndex = hotTargetNode.Index;
                    return;
                }
                if (!updatePlaceHolders(treeView1, hotTargetNode, PlaceholderPosition.Below, e)) {
                    return;
                }
                // Lower half: the item goes right after the hovered node.
                myLastValidTargetNode = hotTargetNode.Parent;
                myLastValidTargetIndex = hotTargetNode.Index + 1;
                return;
            }
            // Over any other kind of node the placeholder is cleared and the drop refused.
            if (!updatePlaceHolders(treeView1, null, PlaceholderPosition.None, e)) {
                return;
            }
            // The stored target is cleared so that a drop here does nothing.
            myLastValidTargetNode = null;
            e.Effect = DragDropEffects.None;
            return;
        }

        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e) {
            // Any target left from an earlier drag is cleared before a new one starts.
            myLastValidTargetNode = null;
            // DoDragDrop does not return until the drag ends, so the lines after it run only once
            // the drop or cancel is done.
            if (!amReadOnly) {
                // move only on move, on CTRL copy
                DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move);
            }
            // The dragged element's cached field lists are emptied after the drag has finished.
            if (e.Item is TreeNode) {
                ((e.Item as TreeNode).Tag as ElementBase).availableFieldsForCond.Clear();
                ((e.Item as TreeNode).Tag as ElementBase).availableFieldsSF.Clear();
            }
        }

        private bool updatePlaceHolders(TreeView treeView, TreeNode targetNode, PlaceholderPosition position, DragEventArgs e) {
            // Same rule as DragEnter: repeating group data is always copied; otherwise Shift, Ctrl
            // or Alt makes a copy and no modifier makes a move.
            DragDropEffects getEffect = (e.Data.GetDataPresent(typeof(ElementRepeatingGrp))) ? DragDropEffects.Copy : (e.KeyState & (4 + 8 + 32)) > 0 ? DragDropEffects.Copy : DragDropEffects.Move;
            // When the node and position match the last call, nothing is repainted. Only the
            // effect is refreshed, unless it is None, so a drop refused earlier stays refused. The
            // false return tells DragOver that the stored target is already set.
            if ((targetNode == myLastTreeNode) && (position == myLastPosition)) {
                if (e.Effect != DragDropEffects.None) {
                    e.Effect = getEffect;
                }
                return false;
            }
            // Remembers the node and position so later DragOver events over the same spot can skip
            // drawing.
            myLastTreeNode = targetNode;
            myLastPosition = position;
            // Above and Below clear the highlight, repaint, then draw a line. Into repaints and
            // then highlights the node. None clears everything and refuses the drop.
            switch (position) {
                case PlaceholderPosition.Above:
                    highlightNode(null);
                    treeView.Refresh();
                    // Lines drawn through CreateGraphics are not kept by the control; the next
                    // Refresh erases them.
                    TreeViewHelperMethods.DrawPlaceHolderAbove(treeView, treeView.CreateGraphics(), targetNode);
                    e.Effect = getEffect;
                    break;

                case PlaceholderPosition.Below:
                    highlightNode(null);
                    treeView.Refresh();
                    TreeViewHelperMethods.DrawPlaceHolderBelow(treeView, treeView.CreateGraphics(), targetNode);
                    e.Effect = getEffect;
                    break;

                case PlaceholderPosition.Into:
                    treeView.Refresh();
                    highlightNode(targetNode);
                    e.Effect = getEffect;
                    break;

                case PlaceholderPosition.None:
                    highlightNode(null);
                    treeView.Refresh();
                    e.Effect = DragDropEffects.None;
                    break;

                default:
                    break;
            }
            // True means the placeholder changed, so the caller should store the new target.
            return true;
        }

        #endregion

        #region easy helpers
        private void highlightNode(TreeNode node) {
            // At most one node is highlighted at a time. Its saved colours are restored before
            // anything else, so calling this with null only clears the highlight.
            if (myLastHighLightNode != null) {
                // remove active showing on a node
                myLastHighLightNode.BackColor = myLastBackGroundColor;
                myLastHighLightNode.ForeColor = myLastForeGroundColor;
                myLastHighLightNode = null;
            }
            if (node != null) {
                // mark the node when dragging over it, copy old colors first
                myLastHighLightNode = node;
                // The node's own colours are saved before the system highlight colours are
                // applied, so they can be restored exactly.
                myLastBackGroundColor = node.BackColor;
                myLastForeGroundColor = node.ForeColor;
                node.BackColor = SystemColors.Highlight;
                node.ForeColor = SystemColors.HighlightText;
            }
        }

        #endregion



    }
}
