/*
 * Decides what the editor allows for the tree node the user has selected, and shows that node's
 * element in the property grid. A selection in treeView1 stores the element and node in
 * mySelectedElement and mySelectedTreeNode, and updateButtons sets the enableButtons* flags from
 * the element's type and section depth. updateButtons also refreshes the textblock preview and the
 * data-input view, then calls UpdateButtonPaste. UpdateButtonPaste reads the clipboard under each
 * element type's name and checks the content against the paste target's type, the add-menu items,
 * a section nesting limit of 5 and repeating-group rules. Helpers climb the tree to the nearest
 * repeating group to find where fields come from, and cache the collected fields on the enclosing
 * element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using System.Globalization;



namespace ProductDefinitionEditorGui
{
    /// <summary>
    ///    main form of the editor application
    /// </summary>
    public partial class MainProductDefinitionEditorForm : Form
    {
        /// <summary>
        /// evaluate whether paste is valid
        /// </summary>
        void UpdateButtonPaste(ElementBase pElement)
        {
            // These throwaway instances exist only so their runtime type names can serve as
            // clipboard format names, so copying and pasting must agree on the full type name of
            // each element class.
            ProductDefinitionObjectClass.ElementTBReference eTBR = new ProductDefinitionObjectClass.ElementTBReference(string.Empty);
            ProductDefinitionObjectClass.ElementRepeatingGrp eRpG = new ProductDefinitionObjectClass.ElementRepeatingGrp(string.Empty, string.Empty, string.Empty, ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.fieldset);
            ProductDefinitionObjectClass.ElementSection eSec = new ProductDefinitionObjectClass.ElementSection(string.Empty);
            ProductDefinitionObjectClass.ElementGroup eGrp = new ProductDefinitionObjectClass.ElementGroup(string.Empty);
            ProductDefinitionObjectClass.ElementView eView = new ProductDefinitionObjectClass.ElementView(string.Empty);
            // Each flag reports whether the clipboard holds data under that type's format name.
            // The code does not assume that only one of them is set.
            bool bRpG = Clipboard.ContainsData(eRpG.GetType().ToString());
            bool bSec = Clipboard.ContainsData(eSec.GetType().ToString());
            bool bTBR = Clipboard.ContainsData(eTBR.GetType().ToString());
            bool bGrp = Clipboard.ContainsData(eGrp.GetType().ToString());
            bool bView = Clipboard.ContainsData(eView.GetType().ToString());


            // Paste is considered only when some element format is on the clipboard and the
            // project is not read-only. Otherwise the final else disables it.
            if ((bGrp | bTBR | bSec | bView | bRpG) && !amReadOnly)
            {   
                // Paste starts enabled, and the checks below can turn it off.
                enableButtonsPaste = true;
                // This else-if chain validates at most one clipboard kind, in the order TB
                // reference, section, group, view. Every check here uses mySelectedTreeNode, not
                // pElement, so a recursive call made for a parent element still checks against the
                // node the user selected.
                if (bTBR)
                {
                    ElementTBReference eTBReference = Clipboard.GetData(eTBR.GetType().ToString()) as ElementTBReference;
                    // CheckTB works on a tree node, so a temporary node is built that carries the
                    // pasted reference's name and the reference as its tag.
                    TreeNode node = new TreeNode(eTBReference.Name);
                    node.Tag = eTBReference;
                    // The TB reference is rejected if its add menu item is disabled, if CheckTB
                    // refuses it at the selected node, if its answer field fails
                    // CheckFieldsOnMove, or if its conditions fail CheckConditions.
                    if (!mainMenuItemAddTBReference.Enabled || !CheckTB(node, true, mySelectedTreeNode, myIsNewProject, false) ||
                        !CheckFieldsOnMove(mySelectedTreeNode, eTBReference.AnswerField, false) || !CheckConditions(eTBReference, mySelectedTreeNode))
                        enableButtonsPaste = false;
                }
                else if (bSec)
                {
                    // A section is checked for its add menu item, its answer field and its
                    // conditions, but not for nesting depth at this stage.
                    ElementSection eSection = Clipboard.GetData(eSec.GetType().ToString()) as ElementSection;
                    if (!mainMenuItemAddSection.Enabled || !CheckFieldsOnMove(mySelectedTreeNode, eSection.AnswerField, false) || !CheckConditions(eSection, mySelectedTreeNode))
                        enableButtonsPaste = false;
                }
                else if (bGrp)
                {
                    ElementGroup eGroup = Clipboard.GetData(eGrp.GetType().ToString()) as ElementGroup;
                    if (!mainMenuItemAddGroup.Enabled || !CheckConditions(eGroup, mySelectedTreeNode))
                        enableButtonsPaste = false;
                }
                else if (bView)
                {
                    ProductDefinitionObjectClass.ElementView eViewe = Clipboard.GetData(eView.GetType().ToString()) as ProductDefinitionObjectClass.ElementView;
                    if (!mainMenuItemAddView.Enabled || !CheckConditions(eViewe, mySelectedTreeNode))
                        enableButtonsPaste = false;
                }
                // Second stage: rules that depend on the kind of element the content would be
                // pasted under.
                if (pElement is ProductDefinitionObjectClass.ElementProductDefinition)
                {
                    if (bRpG)
                    {
                        // For a repeating group on the clipboard, the flag is set to whatever
                        // checkDataInputValidMove reports for the group's DataInputPath at the
                        // selected node.
                        ElementRepeatingGrp eRepeatingGrp = Clipboard.GetData(eRpG.GetType().ToString()) as ElementRepeatingGrp;
                        if (eRepeatingGrp != null)
                            enableButtonsPaste = TreeViewHelperMethods.checkDataInputValidMove(mySelectedTreeNode, eRepeatingGrp.DataInputPath);
                    }
                    if (bSec)
                    {
                        if (!mainMenuItemAddSection.Enabled)
                            enableButtonsPaste = false;
                        else
                        {
                            ElementSection eSection = Clipboard.GetData(eSec.GetType().ToString()) as ElementSection;
                            // Under the product definition root there is no depth rule for
                            // sections, only the add-section menu item and checkRepeatingGrp.
                            if (eSection != null && !checkRepeatingGrp(mySelectedTreeNode, eSection))
                                enableButtonsPaste = false;
                        }
                    }
                    if (bGrp)
                    {
                        // When group-of-sections creation is disabled, the return skips all
                        // remaining checks with paste disabled.
                        if (!mainMenuItemAddGroupSections.Enabled)
                        {
                            enableButtonsPaste = false;
                            return;
                        }
                        ElementGroup eGroup = Clipboard.GetData(eGrp.GetType().ToString()) as ElementGroup;
                        if (eGroup != null && !checkRepeatingGrp(mySelectedTreeNode, eGroup))
                        {
                            enableButtonsPaste = false;
                            return;
                        }
                    }

                }
                else if (pElement is ProductDefinitionObjectClass.ElementRepeatingGrp)
                {
                    // A repeating group as target follows the same pattern as the root, plus the
                    // depth limit for sections and groups.
                    if (bRpG)
                    {
                        ElementRepeatingGrp eRepeatingGrp = Clipboard.GetData(eRpG.GetType().ToString()) as ElementRepeatingGrp;
                        if (eRepeatingGrp != null)
                            enableButtonsPaste = TreeViewHelperMethods.checkDataInputValidMove(mySelectedTreeNode, eRepeatingGrp.DataInputPath);
                    }
                    if (bSec)
                    {
                        if (!mainMenuItemAddSection.Enabled)
                            enableButtonsPaste = false;
                        else
                        {
                            ElementSection eSection = Clipboard.GetData(eSec.GetType().ToString()) as ElementSection;
                            if (eSection != null)
                            {
                                // Depth rule: the current section level plus the depth of the
                                // pasted section must not exceed 5. For example, level 3 with a
                                // section of depth 2 gives 5 and is allowed, while depth 3 gives 6
                                // and disables paste.
                                if (TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) + eSection.SectionDepth > 5)
                                    enableButtonsPaste = false;
                                if (!checkRepeatingGrp(mySelectedTreeNode, eSection))
                                    enableButtonsPaste = false;
                            }
                        }
                    }
                    if (bGrp)
                    {
                        if (!mainMenuItemAddGroupSections.Enabled)
                        {
                            enableButtonsPaste = false;
                            return;
                        }
                        ElementGroup eGroup = Clipboard.GetData(eGrp.GetType().ToString()) as ElementGroup;
                        if (eGroup != null)
                        {
                            // Same depth limit for a pasted group of sections. At level 4, a group
                            // with SectionDepth 2 gives 6 and is refused.
                            if (TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) + eGroup.SectionDepth > 5)
                                enableButtonsPaste = false;
                            if (!checkRepeatingGrp(mySelectedTreeNode, eGroup))
                            {
                                enableButtonsPaste = false;
                                return;
                            }
                        }
                    }
                }
                else if (pElement is ProductDefinitionObjectClass.ElementSection)
                {
                    // A section as target uses the same rules as a repeating group.
                    if (bRpG)
                    {
                        ElementRepeatingGrp eRepeatingGrp = Clipboard.GetData(eRpG.GetType().ToString()) as ElementRepeatingGrp;
                        if (eRepeatingGrp != null)
                            enableButtonsPaste = TreeViewHelperMethods.checkDataInputValidMove(mySelectedTreeNode, eRepeatingGrp.DataInputPath);
                    }
                    if (bSec)
                    {
                        if (!mainMenuItemAddSection.Enabled)
                            enableButtonsPaste = false;
                        else
                        {
                            ElementSection eSection = Clipboard.GetData(eSec.GetType().ToString()) as ElementSection;
                            // A null result from the clipboard skips only the depth test.
                            // checkRepeatingGrp on the next line still runs.
                            if (eSection != null && TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) + eSection.SectionDepth > 5)
                                enableButtonsPaste = false;
                            if (!checkRepeatingGrp(mySelectedTreeNode, eSection))
                                enableButtonsPaste = false;
                        }
                    }
                    if (bGrp)
                    {
                        if (!mainMenuItemAddGroupSections.Enabled)
                        {
                            enableButtonsPaste = false;
                            return;
                        }
                        ElementGroup eGroup = Clipboard.GetData(eGrp.GetType().ToString()) as ElementGroup;
                        if (eGroup != null)
                        {
                            // Same limit of 5 as above, here applied to a group pasted into a
                            // section.
                            if (TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) + eGroup.SectionDepth > 5)
                                enableButtonsPaste = false;
                            if (!checkRepeatingGrp(mySelectedTreeNode, eGroup))
                            {
                                enableButtonsPaste = false;
                                return;
                            }
                        }
                    }
                }
                else if (pElement is ProductDefinitionObjectClass.ElementGroup)
                {
                    // Here the target itself is a group, and its type decides what may go into it.
                    ProductDefinitionObjectClass.ElementGroup eGroup = (pElement as ElementGroup);
                    // A SECTIONS group accepts only a section. If no section is on the clipboard,
                    // paste is disabled and evaluation stops.
                    if (eGroup.grpType == ElementGroup.GroupType.SECTIONS)
                    {
                        if (!bSec)
                        {
                            enableButtonsPaste = false;
                            return;
                        }
                        ElementSection eSection = Clipboard.GetData(eSec.GetType().ToString()) as ElementSection;
                        if (eSection != null)
                        {
                            // A pasted section must still fit within the nesting limit of 5 at the
                            // selected node.
                            if (TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) + eSection.SectionDepth > 5)
                                enableButtonsPaste = false;
                            if (!checkRepeatingGrp(mySelectedTreeNode, eSection))
                            {
                                enableButtonsPaste = false;
                                return;
                            }
                        }
                    }
                    else if ((eGroup.grpType == ElementGroup.GroupType.TEXTBLOCKS) && ((!bView && !bTBR) || (bView && !mainMenuItemAddView.Enabled) || (bTBR && !mainMenuItemAddTBReference.Enabled)))
                    {
                        // A TEXTBLOCKS group needs a view or a TB reference on the clipboard, and
                        // the add menu item for whichever kind is present must be enabled. A
                        // section alone, or a view while add-view is disabled, disables paste.
                        // Groups of any other type keep the flag from the first stage.
                        enableButtonsPaste = false;
                        return;
                    }

                }
                else if ((pElement is ProductDefinitionObjectClass.ElementTBReference) || (pElement is ProductDefinitionObjectClass.ElementView))
                {
                    // Content cannot go inside a TB reference or a view, so pasting is judged as
                    // if into its parent element. The return stops this call from running the
                    // rules again for the leaf.
                    UpdateButtonPaste(pElement.Parent);
                    return;
                }
            }
            else
                enableButtonsPaste = false;
        }

        /// <summary>
        /// Sets the enableButtons* flags for the selected element's type. The blocks are separate
        /// if statements rather than else-if, so if an element matched several type tests, the
        /// later block's values would overwrite the earlier ones.
        /// </summary>
        private void updateButtons()
        {
            if (mySelectedElement is ElementProductDefinition)
            {
                // Deleting and moving the product definition root is not offered, and a view
                // cannot be created directly under it.
                enableButtonsNewSection = true;
                enableButtonsNewGroup = true;
                enableButtonsNewGroupSection = true;
                enableButtonsNewGroupTextblock = true;
                enableButtonsNewView = false;
                enableButtonsNewTBReference = true;
                enableButtonsProperties = true;
                enableButtonsDelete = false;
                enableButtonsMove = false;
                enableButtonsRepair = true;
            }
            if (mySelectedElement is ProductDefinitionObjectClass.ElementSection)
            {
                // A new section is offered only below nesting level 5. Level 4 allows one, level 5
                // does not.
                enableButtonsNewSection = TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5;
                enableButtonsNewGroup = true;
                enableButtonsNewGroupSection = TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5;
                enableButtonsNewGroupTextblock = true;
                enableButtonsNewView = false;
                enableButtonsNewTBReference = true;
                enableButtonsProperties = true;
                enableButtonsDelete = true;
                enableButtonsMove = true;
                enableButtonsRepair = true;
            }
            if (mySelectedElement is ProductDefinitionObjectClass.ElementRepeatingGrp)
            {
                enableButtonsNewSection = TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5;
                enableButtonsNewGroup = true;
                enableButtonsNewGroupSection = TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5;
                enableButtonsNewGroupTextblock = true;
                enableButtonsNewView = false;
                enableButtonsNewTBReference = true;
                // A repeating group offers no property page and no repair, unlike the other
                // container types.
                enableButtonsProperties = false;
                enableButtonsDelete = true;
                enableButtonsMove = true;
                enableButtonsRepair = false;
            }
            if (mySelectedElement is ElementGroup)
            {
                ProductDefinitionObjectClass.ElementGroup group = (mySelectedElement as ProductDefinitionObjectClass.ElementGroup);
                // Only a SECTIONS group takes new sections, and only below level 5. No nested
                // groups are offered inside a group.
                enableButtonsNewSection = (TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5) && (group.grpType == ElementGroup.GroupType.SECTIONS);
                enableButtonsNewGroup = false;
                enableButtonsNewGroupSection = false;
                enableButtonsNewGroupTextblock = false;
                // A TEXTBLOCKS group takes a view only while its Children is null, and a TB
                // reference only while it holds no view, so a view and references are never
                // offered together.
                enableButtonsNewView = (group.grpType == ElementGroup.GroupType.TEXTBLOCKS) && group.Children == null;
                enableButtonsNewTBReference = (group.grpType == ElementGroup.GroupType.TEXTBLOCKS) && !group.ContainsView();
                enableButtonsProperties = true;
                enableButtonsDelete = true;
                enableButtonsMove = true;
                enableButtonsRepair = true;
            }
            // The else that follows this block hides the preview for every other element type, so
            // the preview appears only for a selected TB reference.
            if (mySelectedElement is ProductDefinitionObjectClass.ElementTBReference)
            {
                enableButtonsNewSection = TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5;
                enableButtonsNewGroup = true;
                enableButtonsNewGroupSection = TreeViewHelperMethods.getcurrentsectionlevel(mySelectedTreeNode) < 5;
                enableButtonsNewGroupTextblock = true;
                enableButtonsNewView = false;
                enableButtonsNewTBReference = true;
                if (mySelectedElement.Parent != null)
                {
                    // A TB reference inside a group may only gain sibling references, so creating
                    // sections and groups is turned off.
                    if (mySelectedElement.Parent is ElementGroup)
                    {
                        enableButtonsNewSection = false;
                        enableButtonsNewGroup = false;
                        enableButtonsNewGroupSection = false;
                        enableButtonsNewGroupTextblock = false;
                    }
                }
                enableButtonsProperties = true;
                enableButtonsDelete = true;
                enableButtonsMove = true;
                enableButtonsRepair = true;
                // The preview is built only when the preview menu item is checked and the second
                // panel of splitContainer1 is visible.
                if (mainMenuItemShowTBPreview.Checked && !splitContainer1.Panel2Collapsed)
                {
                    uint textblockReference = 0;
                    try
                    {
                        // The id is parsed with the invariant culture. "42" gives 42, a
                        // non-numeric string throws FormatException, and a value above the uint
                        // range throws OverflowException. Both exceptions hide the preview and
                        // leave the id at 0.
                        textblockReference = Convert.ToUInt32((mySelectedElement as ProductDefinitionObjectClass.ElementTBReference).TextblockReferenceId, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (System.FormatException)
                    {
                        webBrowserPreview.Visible = false;
                        textblockReference = 0;
                    }
                    catch (System.OverflowException)
                    {
                        webBrowserPreview.Visible = false;
                        textblockReference = 0;
                    }
                    // An id of 0 means no preview. This covers both a failed parse and an id that
                    // is literally zero.
                    if (textblockReference != 0)
                    {
                        // A local copy of the file name is passed by ref because showTBPreview may
                        // replace it. The browser then navigates to the name it returns.
                        string htmlFileName = myHtmlFile;
                        webBrowserPreview.Visible = true;
                        try
                        {
                            showTBPreview(textblockReference, ref htmlFileName, myHtmlDir);
                            webBrowserPreview.Navigate(htmlFileName);
                        }
                        catch (Exception)
                        {
                            // Any failure while generating or loading the preview hides the
                            // browser rather than propagating.
                            webBrowserPreview.Visible = false;
                        }
                    }
                }
            }
            else
                webBrowserPreview.Visible = false;
            if (mySelectedElement is ProductDefinitionObjectClass.ElementView)
            {
                // A view allows no child creation and cannot be moved, but it can be edited,
                // deleted and repaired.
                enableButtonsNewSection = false;
                enableButtonsNewGroup = false;
                enableButtonsNewGroupSection = false;
                enableButtonsNewGroupTextblock = false;
                enableButtonsNewView = false;
                enableButtonsNewTBReference = false;
                enableButtonsProperties = true;
                enableButtonsDelete = true;
                enableButtonsMove = false;
                enableButtonsRepair = true;
            }
            // The data-input view is refreshed only when its menu item is checked and both split
            // panels that contain it are visible.
            if (mainMenuItemShowDataInput.Checked && !splitContainer1.Panel2Collapsed && !splitContainerOptions.Panel1Collapsed)
            {
                string rootId = "";
                if (mySelectedElement is ProductDefinitionObjectClass.ElementRepeatingGrp)
                {
                    // A selected repeating group supplies its own data-input name as the root.
                    rootId = (mySelectedElement as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName;
                }
                else
                {
                    // For any other element, the loop climbs from the parent to the nearest
                    // enclosing repeating group. This step dereferences mySelectedTreeNode, so a
                    // node must be selected.
                    TreeNode selnode = mySelectedTreeNode.Parent;
                    while (selnode != null)
                    {
                        if (selnode.Tag != null && selnode.Tag is ProductDefinitionObjectClass.ElementRepeatingGrp)
                        {
                            rootId = (selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName;
                            // Setting selnode to null ends the loop at the first repeating group
                            // found, so the innermost group wins.
                            selnode = null;
                        }
                        else
                            selnode = selnode.Parent;
                    }
                }
                // An empty rootId is passed when no enclosing repeating group exists.
                showDataInputAvailability(rootId);
            }
            // Paste availability is evaluated last, for the element that is now selected.
            UpdateButtonPaste(mySelectedElement);
        }




        /// <summary>
        /// Returns the node itself if it is a repeating group or the first root node, and null if
        /// the node or its tag is null. Otherwise it walks upward and returns the first
        /// repeating-group ancestor, or the topmost node reached if there is none.
        /// </summary>
        public TreeNode findParent(TreeNode selnode)
        {
            bool bRpg = false;
            if (selnode == null || selnode.Tag == null)
                return null;
            if (selnode.Tag is ProductDefinitionObjectClass.ElementRepeatingGrp)
                return selnode;
            if (selnode == treeView1.Nodes[0])
                return selnode;
            while (selnode != null && selnode.Parent != null && !bRpg)
            {
                selnode = selnode.Parent;
                if (selnode.Tag is ProductDefinitionObjectClass.ElementRepeatingGrp)
                    bRpg = true;
            }
            return selnode;
        }


        /// <summary>
        /// Like findParent, but only repeating groups of type ARRAY_FIELDSET or ARRAY_RECORD count.
        /// With isCond false it stops at the first such group. With isCond true it keeps climbing
        /// to the top and collects each such group's fields into fields on the way.
        /// </summary>
        private TreeNode findRpgParent(TreeNode selnode, bool isCond, ref Dictionary<string, string> fields)
        {
            TreeNode node = null;
            bool bRpg = false;
            if (selnode == null)
                return null;
            if (selnode.Tag is ProductDefinitionObjectClass.ElementRepeatingGrp)
            {
                // Repeating groups of other data-input types are passed over as if they were
                // ordinary containers.
                if (((selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputMemberType == ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_FIELDSET) 
                    || ((selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputMemberType == ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_RECORD))
                {
                    // Without isCond, the selected array group is itself the answer and no fields
                    // are gathered.
                    if (!isCond)
                        return selnode;
                    // Record arrays add their fields from the database node under the prefix
                    // "FullName.". Fieldset arrays instead replace the dictionary with getFields'
                    // result, which drops anything gathered so far.
                    if ((selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputMemberType != ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_FIELDSET)
                    {
                        string id = myConverter.GetIdDsFromRoot((selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName, 0, false);
                        myConverter.getFieldsFromDBNode(id, (selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName + ".", ref fields, !isCond);
                    }
                    else
                    {
                        fields = myConverter.getFields((selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputDefinedAs, (selnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName, !isCond);
                    }
                }
            }
            // The first root node ends the search immediately, even after fields were collected
            // from it.
            if (selnode == treeView1.Nodes[0])
                return selnode;
            // Each pass moves up one level. With isCond false, bRpg stops the loop at the first
            // array group, and that group is returned.
            while (selnode != null && selnode.Parent != null && !bRpg)
            {
                node = selnode.Parent;
                if (node.Tag is ProductDefinitionObjectClass.ElementRepeatingGrp)
                {
                    if ((node.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputMemberType == ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_FIELDSET 
                        || (node.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputMemberType == ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_RECORD)
                    {
                        if (!isCond)
                            bRpg = true;
                        else
                        {
                            if ((node.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputMemberType != ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_FIELDSET)
                            {
                                string id = myConverter.GetIdDsFromRoot((node.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName, 0, false);
                                myConverter.getFieldsFromDBNode(id, (node.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName + ".", ref fields, !isCond);
                            }
                            else
                            {
                                fields = myConverter.getFields((node.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputDefinedAs, (node.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp).DataInputFullName, !isCond);
                            }

                        }
                    }
                }
                selnode = node;
            }

            // Returns the last node visited: the first array-group ancestor when isCond is false,
            // otherwise the topmost node. It returns null when selnode is neither a root nor has a
            // parent, because the loop never runs.
            return node;
        }

        /// <summary>
        /// Searches outward from selNode for a data-input structure whose fieldset table contains a
        /// member of type fieldSet. At each repeating-group or root boundary it looks up that
        /// structure. Matches are flagged AmUsed, and fsPath holds the path of the last repeating
        /// group examined, or stays empty if none was.
        /// </summary>
        private bool findFieldLocation(TreeNode selNode, string fieldSet, out string fsPath)
        {
            bool found = false;
            fsPath = string.Empty;
            if (selNode == null) return found;
            TreeNode parentnode = selNode;
            while (parentnode != null && !found)
            {
                // findParent jumps to the nearest repeating group or root at or above the current
                // node.
                parentnode = findParent(parentnode);
                if (parentnode != null && parentnode.Tag != null)
                {
                    string id;
                    if (parentnode.Tag is ProductDefinitionObjectClass.ElementRepeatingGrp)
                    {
                        ProductDefinitionObjectClass.ElementRepeatingGrp elem = parentnode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp;
                        fsPath = elem.DataInputFullName;
                        int forTypescalar = 0;
                        if (elem.DataInputMemberType == ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_FIELDSET)
                        {
                            forTypescalar = 1; //for typescalar get the parent directory of the object as  the path is one longer than the first path from root.
                            // Strips the last path segment, so "a.b.c" becomes "a.b". A path
                            // without a dot is used as it is.
                            if (elem.DataInputPath.Contains("."))
                                fsPath = elem.DataInputPath.Substring(0, elem.DataInputPath.LastIndexOf(".", StringComparison.OrdinalIgnoreCase));
                            else
                                fsPath = elem.DataInputPath;
                        }
                        // With forTypescalar 1, the lookup for a fieldset array resolves one level
                        // up.
                        id = myConverter.GetIdDsFromRoot(elem.DataInputFullName, forTypescalar, false); //need to search for a directory
                    }
                    else
                        id = myConverter.GetRootId;

                    if (id != null)
                    {
                        StructureHashtableValue rootStructure = myConverter.findDataInputStructureWithID(id);
                        if (rootStructure.myFieldsetTable != null)
                        {
                            // The loop does not stop at the first hit, so every matching member in
                            // the table is marked as used.
                            foreach (KeyValuePair<string, MemberHashtableValue> a in rootStructure.myFieldsetTable)
                            {
                                if (a.Value.TypeOrId == fieldSet)
                                {
                                    a.Value.AmUsed = true;
                                    rootStructure.AmUsed = true;
                                    found = true;
                                }
                            }
                        }
                    }
                    // When nothing matches, the search continues above the current boundary. After
                    // the root, Parent is null and the outer loop ends.
                    if (!found)
                        parentnode = parentnode.Parent;
                }
            }
            return found;
        }

        /// <summary>
        /// Fills the enclosing element's cached field list, availableFieldsForCond or
        /// availableFieldsSF depending on isCond. The cache lives on the element that findParent
        /// returns, so all nodes under the same repeating group or root share one list.
        /// </summary>
        private void collectAvailableFields(TreeNode selNode, bool isCond)
        {
            ElementRepeatingGrp eRpg;
            Dictionary<string, string> fields = new Dictionary<string, string>();
            TreeNode searchFieldsFromNode = null;
            TreeNode selectedParentNode = findParent(selNode);
            // A non-empty cache is reused. An empty dictionary counts as not yet collected, so an
            // element that yields no fields is searched again on every call.
            if (isCond && (selectedParentNode.Tag as ProductDefinitionObjectClass.ElementBase).availableFieldsForCond.Count != 0)
                return;
            if (!isCond && (selectedParentNode.Tag as ProductDefinitionObjectClass.ElementBase).availableFieldsSF.Count != 0)
                return;
            // findRpgParent both picks the node whose fields apply and, in the isCond case,
            // already gathers array-group fields into fields.
            searchFieldsFromNode = findRpgParent(selNode, isCond, ref fields);
            if (searchFieldsFromNode != null)
            {
                // Condition fields and fields of nodes with no array-group ancestor both add the
                // database root's fields to whatever was collected so far.
                if (treeView1.Nodes[0] == searchFieldsFromNode || isCond)
                {
                    myConverter.getFieldsFromDBRoot(ref fields, !isCond);
                    if (isCond)
                        (selectedParentNode.Tag as ProductDefinitionObjectClass.ElementBase).availableFieldsForCond = fields;
                    else
                        (selectedParentNode.Tag as ProductDefinitionObjectClass.ElementBase).availableFieldsSF = fields;
                }
                else
                {
                    // This branch is only reached with isCond false, so the result is always
                    // stored as availableFieldsSF.
                    eRpg = searchFieldsFromNode.Tag as ProductDefinitionObjectClass.ElementRepeatingGrp;
                    if (eRpg != null)
                    {
                        if (eRpg.DataInputMemberType != ProductDefinitionObjectClass.ElementRepeatingGrp.ditype.ARRAY_FIELDSET)
                        {
                            string id = myConverter.GetIdDsFromRoot(eRpg.DataInputFullName, 0, false);
                            myConverter.getFieldsFromDBNode(id, eRpg.DataInputFullName + ".", ref fields, !isCond);
                        }
                        else
                            fields = myConverter.getFields(eRpg.DataInputDefinedAs, eRpg.DataInputFullName, !isCond);
                        (selectedParentNode.Tag as ProductDefinitionObjectClass.ElementBase).availableFieldsSF = fields;
                    }
                }
            }

        }

        /// <summary>
        /// Runs after every selection change in treeView1, including selections made in code and
        /// those made by treeView1_MouseDown.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if ((e.Node != null) && (e.Node.Tag is ProductDefinitionObjectClass.ElementBase))
            {
                // The next-error menu item is only ever enabled here, never disabled.
                if ((e.Node.Tag as ProductDefinitionObjectClass.ElementBase).HasAnswerFieldErrors)
                    toolStripMenuItemNextError.Enabled = true;
                if (e.Node.Tag is ProductDefinitionObjectClass.ElementBase)
                    mySelectedElement = e.Node.Tag as ProductDefinitionObjectClass.ElementBase;
                mySelectedTreeNode = e.Node;
                // Flags are recomputed only after both the element and the node are stored,
                // because updateButtons reads them.
                updateButtons();
            }
            else
            {
                // A node without an element tag clears the selection and disables the editing,
                // clipboard and preview controls directly.
                mySelectedElement = null;
                mySelectedTreeNode = null;
                enableButtonsNewSection = false;
                enableButtonsNewGroup = false;
                enableButtonsNewView = false;
                enableButtonsNewTBReference = false;
                enableButtonsProperties = false;
                enableButtonsDelete = false;
                enableButtonsMove = false;
                enableButtonsRepair = false;
                updatePropertiesDialog(null, null);
                webBrowserPreview.Visible = false;
                mainMenuItemPasteItem.Enabled = false;
                contextMenuItemPaste.Enabled = false;
                pasteToolStripButton.Enabled = false;
                mainMenuItemCutItem.Enabled = false;
                contextMenuItemCut.Enabled = false;
                cutToolStripButton.Enabled = false;
                mainMenuItemCopyItem.Enabled = false;
                contextMenuItemCopy.Enabled = false;
                copyToolStripButton.Enabled = false;
            }
            // Runs on both paths. After a cleared selection the element is null, so the grid is
            // emptied.
            updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
        }

        /// <summary>
        /// A left or right click selects the node under the cursor. This matters for right-clicks,
        /// which a WinForms TreeView does not select by default, so context-menu commands act on
        /// the clicked node.
        /// </summary>
        void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            if (mySelectedTreeNode != null)
            {
                // The previously selected node gets the tree's default colours back before the new
                // selection is made.
                mySelectedTreeNode.BackColor = treeView1.BackColor;
                mySelectedTreeNode.ForeColor = treeView1.ForeColor;
            }
            if ((e.Button == MouseButtons.Right)||(e.Button == MouseButtons.Left))
            {
                TreeNode nodeAtMouse = treeView1.GetNodeAt(new Point(e.X, e.Y));
                if (nodeAtMouse != null)
                {
                    // Assigning SelectedNode raises AfterSelect, which updates the selection state
                    // and buttons.
                    treeView1.SelectedNode = nodeAtMouse;
                }
            }
        }


        /// <summary>
        /// Rebuilds the property grid for the current selection without changing it.
        /// </summary>
        public void updatePropertiesDialog()
        {
            updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
        }

        /// <summary>
        /// Wraps the element in the property class that matches its type and hands it to
        /// propertyPDGrid. Each match returns at once, so the first matching type test wins. A null
        /// element or an unlisted type clears the grid.
        /// </summary>
        void updatePropertiesDialog(ProductDefinitionObjectClass.ElementBase pElement, TreeNode pNode)
        {
            if (pElement is ElementProductDefinition)
            {
                PropertiesClassProductDefinition newPropClass = new PropertiesClassProductDefinition((pElement as ElementProductDefinition), pNode);
                newPropClass.setMainForm(this);
                propertyPDGrid.SelectedObject = newPropClass;
                return;
            }
            if (pElement is ElementRepeatingGrp)
            {
                PropertiesClassRepeatingGrp newPropClass = new PropertiesClassRepeatingGrp((pElement as ElementRepeatingGrp), pNode);
                newPropClass.setMainForm(this);
                propertyPDGrid.SelectedObject = newPropClass;
                return;
            }
            if (pElement is ElementSection)
            {
                // A section directly under a group gets the Optional property set, and a section
                // anywhere else gets the Mandatory set.
                if (((pElement as ElementSection).Parent == null) || !((pElement as ElementSection).Parent is ElementGroup))
                {
                    PropertiesClassSectionMandatory newPropClass = new PropertiesClassSectionMandatory((pElement as ElementSection), pNode);
                    newPropClass.setMainForm(this);
                    propertyPDGrid.SelectedObject = newPropClass;
                    return;
                }
                else
                {
                    PropertiesClassSectionOptional newPropClass = new PropertiesClassSectionOptional((pElement as ElementSection), pNode);
                    newPropClass.setMainForm(this);
                    propertyPDGrid.SelectedObject = newPropClass;
                    return;
                }

            }
            if (pElement is ElementGroup)
            {
                PropertiesClassGroup newPropClass = new PropertiesClassGroup((pElement as ElementGroup), pNode);
                newPropClass.setMainForm(this);
                propertyPDGrid.SelectedObject = newPropClass;
                return;
            }
            if (pElement is ElementView)
            {
                PropertiesClassView newPropClass = new PropertiesClassView((pElement as ElementView), pNode);
                propertyPDGrid.SelectedObject = newPropClass;
                return;
            }
            if (pElement is ElementTBReference)
            {
                // The same group-based choice between Optional and Mandatory applies to TB
                // references. These wrappers also receive the form in their constructor.
                if (((pElement as ElementTBReference).Parent == null) || !((pElement as ElementTBReference).Parent is ElementGroup))
                {
                    PropertiesClassTBReferenceMandatory newPropClass = new PropertiesClassTBReferenceMandatory(this, (pElement as ElementTBReference), pNode);
                    newPropClass.setMainForm(this);
                    propertyPDGrid.SelectedObject = newPropClass;
                    return;
                }
                else
                {
                    PropertiesClassTBReferenceOptional newPropClass = new PropertiesClassTBReferenceOptional(this, (pElement as ElementTBReference), pNode);
                    newPropClass.setMainForm(this);
                    propertyPDGrid.SelectedObject = newPropClass;
                    return;
                }
            }
            propertyPDGrid.SelectedObject = null;
        }

        /// <summary>
        /// Shows the product definition dialog for the element in pSelectedNode's tag. The dialog
        /// is opened with the form's amReadOnly state.
        /// </summary>
        private void showProductDefinitionPropertyDialog(TreeNode pSelectedNode, bool readOnly)
        {
            Dialogues.DialogueProductDefinition productDefinitionDialogue = new Dialogues.DialogueProductDefinition(amReadOnly, this);
            productDefinitionDialogue.loadProductDefintion(pSelectedNode.Tag as ElementProductDefinition);
            // DialogOrchestrator receives the dialog under the key "productdefinition" together
            // with a callback that handles the result.
            DialogOrchestrator.ShowDialog("productdefinition", productDefinitionDialogue, (mainform, dialogresult) => {
                if (dialogresult == DialogResult.OK)
                {
                    // AmDirty is copied into a local because a property cannot be passed as a ref
                    // argument. The dialog may set it, and the value is written back afterwards.
                    var isdirty = AmDirty;
                    productDefinitionDialogue.getResults((pSelectedNode.Tag as ElementProductDefinition), ref isdirty);
                    AmDirty = isdirty;
                    // The node's caption follows the edited title. The property grid and the
                    // tree's state indexes are then refreshed to match the new values.
                    pSelectedNode.Text = (pSelectedNode.Tag as ElementProductDefinition).ProductDefinitionTitle;
                    updatePropertiesDialog(mySelectedElement, mySelectedTreeNode);
                    TreeViewHelperMethods.updateTreeviewStateIndexes(treeView1);
                }
                // The dialog is disposed inside the callback whatever the result was, so it must
                // not be used after the callback runs.
                productDefinitionDialogue.Dispose();
                return null;
            });
        }
        
    }
}
