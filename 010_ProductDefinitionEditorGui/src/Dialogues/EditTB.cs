/*
 * Lets the user pick text blocks for the section that the main form has selected and arranges them
 * in order. The constructor copies the section's current text block references and subsection
 * names into the right-hand list, builds a folder tree from the main form's text block collection,
 * and lists the text blocks of the chosen folder on the left. Add, remove and move actions change
 * only the right-hand list. updateTBs then writes that list back into the main form's section
 * element and tree node. Both lists can show an HTML preview, written by the main form into
 * per-dialog temporary files that are deleted when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ProductDefinitionObjectClass;


namespace ProductDefinitionEditorGui.Dialogues
{
    public partial class EditTB : Form
    {
        /// <summary>
        /// Supplies the text block collection, the selected section node and element, preview
        /// generation and help; the dialog reads and writes this form's state directly.
        /// </summary>
        private MainProductDefinitionEditorForm mainForm;

        /// <summary>
        /// Path of the HTML file for the left-hand preview; it is passed by ref to showTBPreview,
        /// and the field itself is not reassigned after the constructor.
        /// </summary>
        private String mySFHtmlFile;
        private String mySelHtmlFile;

        /// <summary>
        /// Folder path given to showTBPreview next to each HTML file, deleted recursively on close.
        /// </summary>
        private String mySFHtmlDir;
        private String mySelHtmlDir;


        //Constructor
        public EditTB(MainProductDefinitionEditorForm _mainForm)
        {
            // mainForm must be set before the fill calls below, because they read its selected
            // node and collection.
            this.mainForm = _mainForm;
            InitializeComponent();
            this.FormClosed += EditTB_FormClosed;
            // Each preview pane gets its own temp name, so the file, the folder (the name with its
            // extension stripped) and the .html path share one base name. Keeping the two panes
            // apart stops one preview from overwriting the other.
            mySFHtmlFile = System.IO.Path.GetTempFileName();
            mySFHtmlDir = mySFHtmlFile;
            mySFHtmlDir = System.IO.Path.ChangeExtension(mySFHtmlDir, "");
            mySFHtmlFile = System.IO.Path.ChangeExtension(mySFHtmlFile, "html");

            mySelHtmlFile = System.IO.Path.GetTempFileName();
            mySelHtmlDir = mySelHtmlFile;
            mySelHtmlDir = System.IO.Path.ChangeExtension(mySelHtmlDir, "");
            mySelHtmlFile = System.IO.Path.ChangeExtension(mySelHtmlFile, "html");

            // Filled before the tree, because selecting the first tree node leads to
            // fillSelectFromListBox, which selects the first item in this list.
            fillMySelectedListBox();

            // Refreshes the collection before it is read, so the tree reflects the main form's
            // current text blocks; only element 0 is used as the root.
            mainForm.RefreshTextblockCollection();
            if (mainForm.myTBCollection.Count > 0)
            {
                fillTreeView(mainForm.myTBCollection[0], this.treeViewTB.Nodes);
            }

            if ((treeViewTB.Nodes != null) && (treeViewTB.Nodes.Count > 0))
            {
                // Focus and select the top folder so the left list starts with that folder's text
                // blocks instead of being empty.
                treeViewTB.Select();
                treeViewTB.SelectedNode = treeViewTB.Nodes[0];
            }


            fillSelectFromListBox();
        }


       /// <summary>
       /// Runs only when the main form's selected node is a section element; otherwise the list
       /// stays empty. Text block references in the OK error state are listed as copies, so edits
       /// here never touch the live elements until updateTBs. References in any other state are not
       /// listed, and because updateTBs removes every reference node, they are not re-created.
       /// Subsections appear as entries with a null Tag and image 1; these act as fixed dividers
       /// marking where references sit relative to the subsections.
       /// </summary>
       private void fillMySelectedListBox()
        {
            
            if (TreeViewHelperMethods.itemIsSectionElement(mainForm.mySelectedTreeNode))
            {
                foreach (TreeNode subNode in mainForm.mySelectedTreeNode.Nodes)
                {
                    if ((subNode.Tag != null) && TreeViewHelperMethods.itemIsTBReferenceElement(subNode))
                    {
                        ElementTBReference eltbr = subNode.Tag as ElementTBReference;

                        if (eltbr.ErrorState == ElementBase.ErrorStates.OK)
                        {
                            // A fresh ElementTBReference holding the id, path, Mandatory and
                            // DefaultSelect, so moving or removing list items does not affect the
                            // element in the main tree.
                            ElementTBReference eltbref = new ElementTBReference(eltbr.TextblockReference);
                            eltbref.TextblockReferenceId = eltbr.TextblockReferenceId;
                            eltbref.TextblockReferencePath = eltbr.TextblockReferencePath;
                            eltbref.Mandatory = eltbr.Mandatory;
                            eltbref.DefaultSelect = eltbr.DefaultSelect;

                            ListViewItem lvI = new ListViewItem(eltbr.TextblockReference);
                            lvI.Tag = eltbref;
                            lvI.ImageIndex = 0;
                            listViewTBSelected.Items.Add(lvI);
                        }
                    }
                    if ((subNode.Tag != null) && TreeViewHelperMethods.itemIsSectionElement(subNode))
                    {
                        ListViewItem lvI = new ListViewItem(subNode.Text);
                        lvI.Tag = null;
                        lvI.ImageIndex = 1;
                        listViewTBSelected.Items.Add(lvI);
                    }
                }
            }
        }


        //Methods

        private void fillTreeView(TreeNode fillNode, TreeNodeCollection addNodes)
        {
            // Copies only folder nodes (anything not TEXTBLOCK) into the tree. A folder becomes a
            // new node and its children are added under it; a text block node adds nothing, but
            // its children are still walked into the current collection. Example: source A with
            // children t1 (text block) and folder B gives A > B. Every visited node's Tag is
            // expected to be a SelectionObject.
            SelectionObject node = fillNode.Tag as SelectionObject;
            if (node.SelectionType != SelectionObject.SelectionTypes.TEXTBLOCK)
            {
                TreeNode newNode = new TreeNode(node.Name, 0, 0);
                newNode.Tag = node;
                addNodes.Add(newNode);
                addNodes = newNode.Nodes;
            }
            if (fillNode.Nodes != null)
            {
                foreach (TreeNode subNodes in fillNode.Nodes)
                {
                    fillTreeView(subNodes, addNodes);
                }
            }
        }


        /// <summary>
        /// Finds the node in the source collection that matches the picked tree node by both Name
        /// and Id. The search checks findNode, then its following siblings (through the NextNode
        /// recursion), and only if none match, the first child of findNode, which in turn covers
        /// that child's siblings. A node with a null Tag ends that branch and gives null.
        /// </summary>
        private TreeNode findSelectedTBFolderNode(TreeNode selectedNode, TreeNode findNode)
        {
            TreeNode tmpNode = null;
            if (findNode.Tag != null && selectedNode.Tag != null)
            {
                SelectionObject selObj = selectedNode.Tag as SelectionObject;
                SelectionObject currentObj = findNode.Tag as SelectionObject;
                if (selObj.Name.Equals(currentObj.Name) && selObj.Id.Equals(currentObj.Id))
                {
                    return findNode;
                }
                if (findNode.NextNode != null)
                {
                    tmpNode = findSelectedTBFolderNode(selectedNode, findNode.NextNode);
                    if (tmpNode != null)
                    {
                        return tmpNode;
                    }
                    if (findNode.Nodes != null && findNode.Nodes.Count > 0)
                    {
                        tmpNode = findSelectedTBFolderNode(selectedNode, findNode.Nodes[0]);
                        return tmpNode;
                    }
                }
                else
                {
                    if (findNode.Nodes != null && findNode.Nodes.Count > 0)
                    {
                        tmpNode = findSelectedTBFolderNode(selectedNode, findNode.Nodes[0]);
                        return tmpNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Maps the picked tree folder back to its source node and lists only that node's direct
        /// TEXTBLOCK children, with each SelectionObject kept as the item's Tag. The caller must
        /// clear listViewTB first, as treeViewTB_AfterSelect does, because items are only appended
        /// here.
        /// </summary>
        private void fillSelectFromListBox()
        {
            TreeNode tmpNode = null;
            if (treeViewTB.SelectedNode != null && mainForm.myTBCollection.Count > 0)
            {
                tmpNode = findSelectedTBFolderNode(treeViewTB.SelectedNode, mainForm.myTBCollection[0]);
            }
            if (tmpNode != null && tmpNode.Nodes != null)
            {
                foreach (TreeNode subNode in tmpNode.Nodes)
                {
                    if (subNode.Tag != null)
                    {
                        SelectionObject tmpElement = subNode.Tag as SelectionObject;
                        if (tmpElement.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK)
                        {
                            ListViewItem lvI = new ListViewItem(tmpElement.Name);
                            lvI.Tag = tmpElement;
                            lvI.ImageIndex = 0;
                            listViewTB.Items.Add(lvI);
                        }
                    }
                }
                // Selecting the first entry of the right-hand list triggers its
                // SelectedIndexChanged handler, which sets the toolbar buttons and the right-hand
                // preview.
                if (listViewTBSelected.Items.Count > 0)
                {
                    listViewTBSelected.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Runs when a tree folder is picked, refilling the left list for that folder.
        /// </summary>
        private void treeViewTB_AfterSelect(object sender, TreeViewEventArgs e)
        {
            listViewTB.Items.Clear();
            fillSelectFromListBox();
        }


        private void buttonOK_Click(object sender, EventArgs e)
        {
            // For a modal dialog, setting DialogResult closes it; Close is only needed when it was
            // shown modelessly. No changes are applied here.
            this.DialogResult = DialogResult.OK;
            if (!this.Modal)
            {
                this.Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            if (!this.Modal)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Appends one new reference per selected left-hand item to the end of the right-hand list,
        /// built from the SelectionObject's Name, Id and Path. There is no check for a text block
        /// already listed, so the same one can be added twice. Shared by the Add button,
        /// double-click and Return.
        /// </summary>
        private void addItems()
        {
            if (listViewTB.SelectedItems.Count > 0)
            {
                foreach (ListViewItem SelectedItem in listViewTB.SelectedItems)
                {
                    listViewTBSelected.BeginUpdate();
                    SelectionObject tmpTag = SelectedItem.Tag as SelectionObject;
                    ListViewItem lvI = new ListViewItem(tmpTag.Name);
                    ElementTBReference eltbr = new ElementTBReference(tmpTag.Name);
                    eltbr.TextblockReferenceId = tmpTag.Id;
                    eltbr.TextblockReferencePath = tmpTag.Path;

                    lvI.Tag = eltbr;
                    lvI.ImageIndex = 0;
                    listViewTBSelected.Items.Add(lvI);
                    listViewTBSelected.EndUpdate();
                }
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            addItems();
        }

        /// <summary>
        /// Hooked to Click, so each click toggles the preview pane to match the box. When the pane
        /// opens with exactly one item selected, the preview is rebuilt because it was not
        /// refreshed while hidden.
        /// </summary>
        private void checkBoxPreviewSF_CheckedChanged(object sender, EventArgs e)
        {
            splitContainerTextblocks.Panel2Collapsed = !checkBoxPreviewSF.Checked;
            if (listViewTB.SelectedItems.Count == 1)
            {
                if (!splitContainerTextblocks.Panel2Collapsed)
                {
                    SelectionObject tmpTag = listViewTB.SelectedItems[0].Tag as SelectionObject;
                    UInt32 tmpID = 0;
                    try
                    {
                        // Id must parse as an unsigned 32-bit number; a failure, like an Id of
                        // "0", leaves tmpID at 0 and no preview is built. Example: "42" gives 42
                        // and a preview; "abc" gives 0.
                        tmpID = Convert.ToUInt32(tmpTag.Id);
                    }
                    catch (Exception)
                    {
                        tmpID = 0;
                    }

                    if (tmpID != 0)
                    {
                        // A local copy is passed by ref because showTBPreview may hand back a
                        // different path, and the browser navigates to whatever comes back.
                        String htmlFile = mySFHtmlFile;
                        webBrowserSF.Visible = true;
                        mainForm.showTBPreview(tmpID, ref htmlFile, mySFHtmlDir);
                        webBrowserSF.Navigate(htmlFile);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the left-hand toggle, for the selected list; divider entries (null Tag) never
        /// get a preview.
        /// </summary>
        private void checkBoxPreviewSel_CheckedChanged(object sender, EventArgs e)
        {
            splitContainerSelectedTB.Panel2Collapsed = !checkBoxPreviewSel.Checked;
            if (listViewTBSelected.SelectedItems.Count == 1)
            {
                if (!splitContainerSelectedTB.Panel2Collapsed && listViewTBSelected.SelectedItems[0].Tag != null)
                {
                    ElementTBReference tmpTag = listViewTBSelected.SelectedItems[0].Tag as ElementTBReference;
                    UInt32 tmpID = 0;
                    try
                    {
                        tmpID = Convert.ToUInt32(tmpTag.TextblockReferenceId);
                    }
                    catch
                    {
                        tmpID = 0;
                    }

                    if (tmpID != 0)
                    {
                        String htmlFile = mySelHtmlFile;
                        webBrowserSel.Visible = true;
                        mainForm.showTBPreview(tmpID, ref htmlFile,mySelHtmlDir);
                        webBrowserSel.Navigate(htmlFile);
                    }
                }
            }
        }



        /// <summary>
        /// Removes only selected items with a Tag; subsection dividers cannot be removed here.
        /// Bound to the Remove button and the Delete key.
        /// </summary>
        private void removeItem()
        {
            if (listViewTBSelected.SelectedItems.Count > 0)
            {
                foreach (ListViewItem selectedItem in listViewTBSelected.SelectedItems)
                {
                    if (selectedItem.Tag != null)
                    {
                        listViewTBSelected.Items.Remove(selectedItem);
                    }
                }
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            removeItem();
        }

        /// <summary>
        /// Moves every selected reference one place up, but only when the first selected item is
        /// not already at index 0. Each item is cloned, removed and reinserted one index higher,
        /// then its new index is reselected. Example: [a, b, c] with c selected gives [a, c, b]
        /// with c still selected. Dividers do not move, but references can pass them, which changes
        /// which subsection they follow after updateTBs.
        /// </summary>
        private void moveUp()
        {
            if (listViewTBSelected.SelectedItems.Count > 0)
            {
                ListView.SelectedIndexCollection newSelection = new ListView.SelectedIndexCollection(listViewTBSelected);

                ListView.SelectedListViewItemCollection tmpSelected = this.listViewTBSelected.SelectedItems;
                ListViewItem firstSInList = listViewTBSelected.SelectedItems[0];

                int index = listViewTBSelected.Items.IndexOf(firstSInList);
                if (index > 0)
                {
                    foreach (ListViewItem selectedItem in tmpSelected)
                    {
                        if (selectedItem.Tag != null)
                        {
                            index = listViewTBSelected.Items.IndexOf(selectedItem);
                            ListViewItem item = (ListViewItem)selectedItem.Clone();
                            listViewTBSelected.BeginUpdate();
                            listViewTBSelected.Items.Remove(selectedItem);
                            listViewTBSelected.Items.Insert(index - 1, item);
                            newSelection.Add(index - 1);
                            listViewTBSelected.EndUpdate();
                        }
                    }
                    foreach (int i in newSelection)
                    {
                        listViewTBSelected.Items[i].Selected = true;
                    }
                }
            }
        }


        private void toolStripButtonUp_Click(object sender, EventArgs e)
        {
            moveUp();
        }

        /// <summary>
        /// Mirror of moveUp. It acts only when the last selected item is not already at the bottom,
        /// and walks the selection from last to first so lower items move before higher ones.
        /// Example: [a, b, c] with a selected gives [b, a, c].
        /// </summary>
        private void moveDown()
        {
            if (listViewTBSelected.SelectedItems.Count > 0)
            {
                ListView.SelectedIndexCollection newSelection = new ListView.SelectedIndexCollection(listViewTBSelected);

                ListView.SelectedListViewItemCollection tmpSelected = this.listViewTBSelected.SelectedItems;
                ListViewItem firstSInList = listViewTBSelected.SelectedItems[listViewTBSelected.SelectedItems.Count - 1];

                int index = listViewTBSelected.Items.IndexOf(firstSInList);
                if (index + 1 < listViewTBSelected.Items.Count)
                {
                    int i = listViewTBSelected.SelectedItems.Count - 1;

                    while (i >= 0)
                    {
                        ListViewItem selectedItem = tmpSelected[i--];
                        if (selectedItem.Tag != null)
                        {
                            index = listViewTBSelected.Items.IndexOf(selectedItem);
                            ListViewItem item = (ListViewItem)selectedItem.Clone();
                            listViewTBSelected.BeginUpdate();
                            listViewTBSelected.Items.Remove(selectedItem);
                            listViewTBSelected.Items.Insert(index + 1, item);
                            newSelection.Add(index + 1);
                            listViewTBSelected.EndUpdate();
                        }
                    }
                    foreach (int openI in newSelection)
                    {
                        listViewTBSelected.Items[openI].Selected = true;
                    }
                }
            }
        }

        private void toolStripButtonDown_Click(object sender, EventArgs e)
        {
            moveDown();
        }

        /// <summary>
        /// Add is enabled whenever something is selected. A single selection always rebuilds the
        /// left preview, whether or not its pane is collapsed; multiple or no selection hides the
        /// browser.
        /// </summary>
        private void listViewTB_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonAdd.Enabled = (listViewTB.SelectedItems.Count > 0);

            if (listViewTB.SelectedItems.Count == 1)
            {
                SelectionObject tmpTag = listViewTB.SelectedItems[0].Tag as SelectionObject;
                UInt32 tmpID = 0;
                try
                {
                    tmpID = Convert.ToUInt32(tmpTag.Id);
                }
                catch (Exception)
                {
                    webBrowserSF.Visible = false;
                    tmpID = 0;
                }
                if (tmpID != 0)
                {
                    String htmlFile = mySFHtmlFile;
                    webBrowserSF.Visible = true;
                    mainForm.showTBPreview(tmpID, ref htmlFile, mySFHtmlDir);
                    webBrowserSF.Navigate(htmlFile);
                }
            }
            else
            {
                webBrowserSF.Visible = false;
            }
        }

        /// <summary>
        /// Deletes both preview HTML files and, recursively, both preview folders, each only if
        /// present, so closing works even if no preview was ever built.
        /// </summary>
        private void EditTB_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (System.IO.File.Exists(mySFHtmlFile))
            {
                System.IO.File.Delete(mySFHtmlFile);
            }

            if (System.IO.File.Exists(mySelHtmlFile))
            {
                System.IO.File.Delete(mySelHtmlFile);
            }

            if (System.IO.Directory.Exists(mySFHtmlDir))
            {
                System.IO.Directory.Delete(mySFHtmlDir,true);
            }

            if (System.IO.Directory.Exists(mySelHtmlDir))
            {
                System.IO.Directory.Delete(mySelHtmlDir,true);
            }
        }


        /// <summary>
        /// Sets the toolbar from the selection: Up needs the first selected item below index 0,
        /// Down needs the last selected one above the final index. Example: three items with only
        /// index 0 selected disables Up and enables Down. A single selection shows its preview only
        /// if it is a reference with a non-zero id and the pane is open. A divider hides the
        /// browser and disables Remove.
        /// </summary>
        private void listViewTBSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripButtonRemove.Enabled = (listViewTBSelected.SelectedItems.Count > 0);

            toolStripButtonUp.Enabled = (listViewTBSelected.SelectedItems.Count > 0) &&
                (listViewTBSelected.Items.IndexOf(listViewTBSelected.SelectedItems[0]) > 0);

            toolStripButtonDown.Enabled = (listViewTBSelected.SelectedItems.Count > 0) &&
                (listViewTBSelected.Items.IndexOf(listViewTBSelected.SelectedItems[listViewTBSelected.SelectedItems.Count - 1]) + 1 < listViewTBSelected.Items.Count);

            if (listViewTBSelected.SelectedItems.Count == 1)
            {
                ListViewItem lvI = listViewTBSelected.SelectedItems[0];
                UInt32 tmpID = 0;
                if (lvI.Tag != null)
                {
                    if (lvI.Tag is ElementTBReference)
                    {
                        ElementTBReference tmpTag = lvI.Tag as ElementTBReference;

                        try
                        {
                            tmpID = Convert.ToUInt32(tmpTag.TextblockReferenceId);
                        }
                        catch (Exception)
                        {
                            webBrowserSel.Visible = true;
                            tmpID = 0;
                        }
                    }
                    if (!splitContainerSelectedTB.Panel2Collapsed && tmpID != 0)
                    {
                        String htmlFile = mySelHtmlFile;
                        webBrowserSel.Visible = true;
                        mainForm.showTBPreview(tmpID, ref htmlFile, mySelHtmlDir);
                        webBrowserSel.Navigate(htmlFile);
                    }
                }
                else
                {
                    webBrowserSel.Visible = false;
                    toolStripButtonRemove.Enabled = false;
                }
            }
           else
            {
                webBrowserSel.Visible = false;
           }
        }

        private void listViewTB_DoubleClick(object sender, EventArgs e)
        {
            addItems();
        }

        /// <summary>
        /// Return on the left list adds the selection, just like the Add button.
        /// </summary>
        private void listViewTB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                addItems();
            }
        }

        /// <summary>
        /// Delete removes; Alt+Up and Alt+Down move the selection. These checks are independent, so
        /// one key press runs at most one of them.
        /// </summary>
        private void listViewTBSelected_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                removeItem();
            }
            if (e.KeyCode == Keys.Up && e.Alt == true)
            {
                moveUp();
            }
            if (e.KeyCode == Keys.Down && e.Alt == true)
            {
                moveDown();
            }
        }

        /// <summary>
        /// Writes the right-hand list back to the main form's selected section. It first detaches
        /// every text block reference child (element and tree node), leaving subsections in place.
        /// It then walks the list in order, inserting a fresh copy of each reference at newLocation
        /// in both the element and the tree node. The same index is used for both, so their child
        /// orders must match. Each divider moves newLocation to just after the next remaining
        /// section node. Example: children [S1, S2] and list [r1, divider, r2] give [r1, S1, r2,
        /// S2].
        /// </summary>
        public void updateTBs()
        {
            TreeNode tmpTreeNode = null;
            // BeginUpdate/EndUpdate enclose all removals and insertions so the main tree repaints
            // once.
            this.mainForm.mySelectedTreeNode.TreeView.BeginUpdate();

            if (mainForm.mySelectedTreeNode.Nodes.Count > 0)
            {
                tmpTreeNode = mainForm.mySelectedTreeNode.Nodes[0];
            }

            int newLocation = 0;
            while (tmpTreeNode != null)
            {
                TreeNode del = tmpTreeNode;
                // The next sibling is read before the current node is removed, because a removed
                // node no longer links to its old siblings.
                tmpTreeNode = tmpTreeNode.NextNode;

                if (TreeViewHelperMethods.itemIsTBReferenceElement(del))
                {
                    (del.Tag as ElementTBReference).remove();
                    del.Remove();
                }
            }
            if (mainForm.mySelectedTreeNode.Nodes.Count > 0)
            {
                tmpTreeNode = mainForm.mySelectedTreeNode.Nodes[0];
                newLocation = tmpTreeNode.Index;
            }
      
            for (int i = 0; i < listViewTBSelected.Items.Count; i++)
            {
                ListViewItem myLvI = listViewTBSelected.Items[i]; ;

                if (myLvI.Tag != null)
                {
                    ElementTBReference newTBR = null;
                    if (myLvI.Tag is ElementTBReference)
                    {
                        ElementTBReference tmpTag = myLvI.Tag as ElementTBReference;
                        newTBR = new ElementTBReference(tmpTag.TextblockReference);
                        newTBR.TextblockReferenceId = tmpTag.TextblockReferenceId;
                        newTBR.TextblockReferencePath = tmpTag.TextblockReferencePath;
                        newTBR.Mandatory = tmpTag.Mandatory;
                        newTBR.DefaultSelect = tmpTag.DefaultSelect;
                        // The Rich flag comes from the list item's own reference, which for
                        // entries built here or in fillMySelectedListBox is not copied from the
                        // source.
                        TreeNode newTBRefNode = TreeViewHelperMethods.createTBReferenceItem(newTBR.TextblockReference,tmpTag.Rich);
                        newTBRefNode.Tag = newTBR;
                        this.mainForm.mySelectedElement.insertChild(newTBR, newLocation);
                        this.mainForm.mySelectedTreeNode.Nodes.Insert(newLocation, newTBRefNode);
                        newLocation++;
                    }
                }
                else
                {
                    // Skips any non-section nodes so that each divider matches the next subsection
                    // in tree order.
                    while (tmpTreeNode != null && !TreeViewHelperMethods.itemIsSectionElement(tmpTreeNode))
                    {
                        tmpTreeNode = tmpTreeNode.NextNode;
                    }
                    if (tmpTreeNode != null)
                    {
                        newLocation = tmpTreeNode.Index + 1;
                        tmpTreeNode = tmpTreeNode.NextNode;
                    }
                }
            }
            this.mainForm.mySelectedTreeNode.TreeView.EndUpdate();
        }

        private void listViewTBSelected_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the single header-less column almost as wide as the list. Example: a 160-pixel
            // list gets a 155-pixel column.
            listViewTBSelected.Columns[0].Width = listViewTBSelected.Width - 5;
        }


        private void listViewTB_SizeChanged(object sender, EventArgs e)
        {
            listViewTB.Columns[0].Width = listViewTB.Width - 5;
        }

        /// <summary>
        /// Dividers (null Tag) are deselected as soon as they are selected, so the move and remove
        /// actions only ever see references.
        /// </summary>
        private void listViewTBSelected_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.Item.Tag == null && e.IsSelected == true)
            {
                e.Item.Selected = false;
            }
        }

        private void splitContainerTextblocks_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the preview panel filling the container below its label strip. Example: a
            // 322-pixel container gives a 300-pixel panel.
            this.panelPreviewSF.Height = splitContainerTextblocks.Height - 22;
        }


        private void splitContainerSelectedTB_SizeChanged(object sender, EventArgs e)
        {
            this.panelPreviewSel.Height = splitContainerSelectedTB.Height - 22;
        }

        /// <summary>
        /// Image 1 in the tree's image list is the open folder; collapsing goes back to image 0.
        /// </summary>
        private void treeViewTB_AfterExpand(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 1;
            e.Node.SelectedImageIndex = 1;
        }

        private void treeViewTB_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = 0;
            e.Node.SelectedImageIndex = 0;
        }

        /// <summary>
        /// F1 and the Help button both open the main form's help with a fixed topic id; the event
        /// arguments are not used, so the button can pass null.
        /// </summary>
        private void EditTB_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            mainForm.DoShowHelp("14887");
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            this.EditTB_HelpRequested(sender, null);
        }
    }
}
