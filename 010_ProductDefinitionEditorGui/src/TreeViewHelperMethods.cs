/*
 * Builds and maintains a WinForms TreeView that mirrors a tree of product-definition elements, and
 * supplies the search, move-check, drawing and text helpers an editor with drag and drop needs.
 * initializeTreeView clears the view and creates a node for each element of the handled types by
 * recursive type dispatch, storing the element in the node's Tag. It then runs
 * updateTreeviewStateIndexes, which walks all nodes and sets fonts, texts, icons, red error
 * colouring and tooltips from the element state. The search and check methods read only node Tags
 * and the parent, child and sibling links, so they rely on that Tag convention. The remaining
 * helpers draw insertion markers, scroll the tree during a drag, and render conditions, operators
 * and answer fields as resource-based text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.Runtime.InteropServices;

using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    /// <summary>
    /// Stateless helper class: every member is static and works only on the TreeView, nodes,
    /// elements or Graphics passed in, so the caller owns all state.
    /// </summary>
    static class TreeViewHelperMethods
    {
        // Windows API function used to support scrolling during a drag-drop operation.
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Rebuilds the whole tree from the root element. Nodes are cleared first, so calling it
        /// twice does not duplicate nodes, and BeginUpdate/EndUpdate wrap the batch so the control
        /// repaints once. The formatting call sits after the try block, so it runs even if building
        /// threw part way, on whatever nodes were added by then.
        /// </summary>
        public static void initializeTreeView(TreeView pTreeView, ElementProductDefinition pProductDefinitionElement)
        {
            try
            {
                pTreeView.BeginUpdate();

                // Delete old tree
                pTreeView.Nodes.Clear();

                addElementToListViewItems(pTreeView.Nodes, pProductDefinitionElement);

                pTreeView.EndUpdate();
                pTreeView.Refresh();

            }
            catch (Exception)
            {                
            }

            // Must come after the build: the creation helpers set only titles and icons, while
            // error colouring, bold fonts and tooltips come from this pass.
            updateTreeviewStateIndexes(pTreeView);
        }

        /// <summary>
        /// Fills the "$1" placeholder of a resource template chosen by the repeating group's member
        /// type with dispname. RECORD and any value not listed, fieldset included, use the
        /// DI_DataStructure template. For example, ARRAY_RECORD with "Order.Items" yields the
        /// DI_DataStructureArray text with $1 replaced by "Order.Items".
        /// </summary>
        public static string RepeatingGroupNodeText(ElementRepeatingGrp.ditype type, string dispname)
        {
            string diTypeString;
            switch (type)
            {
                case (ElementRepeatingGrp.ditype.RECORD):
                    diTypeString = ProductDefinitionEditorGui.Properties.Resources.DI_DataStructure.Replace("$1", dispname);
                    break;
                case (ElementRepeatingGrp.ditype.ARRAY_RECORD):
                    diTypeString = ProductDefinitionEditorGui.Properties.Resources.DI_DataStructureArray.Replace("$1", dispname);
                    break;
                case (ElementRepeatingGrp.ditype.ARRAY_FIELDSET):
                    diTypeString = ProductDefinitionEditorGui.Properties.Resources.DI_FieldsetArray.Replace("$1", dispname);
                    break;
                default:
                    diTypeString = ProductDefinitionEditorGui.Properties.Resources.DI_DataStructure.Replace("$1", dispname);
                    break;
            }
            return diTypeString;
        }

        #region Format TreeView
        /// <summary>
        /// Formats one node from the element in its Tag and recurses into the children of
        /// product-definition, section, group and repeating-group nodes; text-block references and
        /// views are treated as leaves here. StateImageIndex starts at -1 and is set to 2 when an
        /// error is found, and that value alone decides the red colour and error tooltip at the
        /// end. The type checks are separate ifs, not else-if, so a Tag matching several of these
        /// types would pass through each matching block in order.
        /// </summary>
        private static void updateTreeViewStateIndexForNode(TreeNode pNode, int itemselect)
        {
            // The fonts are built from the TreeView's own font, so the node must already belong to
            // a TreeView; for a detached node pNode.TreeView is null and this line throws.
            Font bold = new System.Drawing.Font(pNode.TreeView.Font, FontStyle.Bold);
            Font regular = new System.Drawing.Font(pNode.TreeView.Font, FontStyle.Regular);
            // Repeating-group headers use the tree font's family at one unit smaller than the tree
            // font's size, e.g. 9 becomes 8.
            Font repeatingheadfont = new System.Drawing.Font(pNode.TreeView.Font.FontFamily, pNode.TreeView.Font.Size - 1);
            // Collects the message for the error tooltip; it is applied only when StateImageIndex
            // ends as 2.
            string errordesc = "";

            pNode.StateImageIndex = -1;
            if (pNode.Tag != null && pNode.Tag is ElementProductDefinition)
            {
                ElementProductDefinition tmpEProdDef = pNode.Tag as ElementProductDefinition;
                // Any non-zero ErrorState marks the root as faulty. Otherwise a non-empty
                // DataInputName produces a tooltip naming the definition and its data input, which
                // the final block keeps because it never clears tooltips on product-definition
                // nodes.
                if (tmpEProdDef.ErrorState != 0)
                {
                    pNode.StateImageIndex = 2;
                    errordesc = ProductDefinitionEditorGui.Properties.Resources.ERROR_QForm;
                }
                else if (!tmpEProdDef.DataInputName.Equals(string.Empty))
                {
                    pNode.ToolTipText = ProductDefinitionEditorGui.Properties.Resources.UsedDataInput.Replace("$1", tmpEProdDef.Name).Replace("$2", tmpEProdDef.DataInputName);
                }
                // Children are formatted here, but their results do not feed back into the root's
                // StateImageIndex.
                foreach (TreeNode tn in pNode.Nodes)
                {
                    updateTreeViewStateIndexForNode(tn, 0);
                }
            }
            if (pNode.Tag != null && pNode.Tag is ElementSection)
            {
                ElementSection tmpESection = pNode.Tag as ElementSection;
                // Bold marks sections that are selected by default or mandatory; all others are
                // reset to regular, so a flag cleared since the last pass shows up on the next
                // one.
                pNode.NodeFont = (tmpESection.DefaultSelect || tmpESection.Mandatory) ? bold : regular;
                // Three error sources are checked, but the tooltip reports only the first that
                // applies, in the order form error, condition error, answer-field error.
                if (tmpESection.ErrorState != 0 || tmpESection.HasConditionErrors() || tmpESection.HasAnswerFieldErrors)
                {
                    pNode.StateImageIndex = 2;
                    if (tmpESection.ErrorState != 0)
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.ERROR_QForm;
                    else if (tmpESection.HasConditionErrors())
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.Error_Cond;
                    else if (tmpESection.HasAnswerFieldErrors)
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.Error_Answerfield;
                }
                foreach (TreeNode tn in pNode.Nodes)
                {
                    updateTreeViewStateIndexForNode(tn, 0);
                }
                
            }

            if (pNode.Tag != null && pNode.Tag is ElementGroup)
            {
                ElementGroup tmpEGroup = pNode.Tag as ElementGroup;
                // Group nodes reset the description and never look at ErrorState; only condition
                // and answer-field errors mark them. Children are formatted first, each receiving
                // the group's MaxItems as the second argument.
                errordesc = "";
                foreach (TreeNode tn in pNode.Nodes)
                {
                    updateTreeViewStateIndexForNode(tn, tmpEGroup.MaxItems);
                }

                if (tmpEGroup.HasConditionErrors() || tmpEGroup.HasAnswerFieldErrors)
                {
                    pNode.StateImageIndex = 2;
                    if (tmpEGroup.HasConditionErrors())
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.Error_Cond;
                    else if (tmpEGroup.HasAnswerFieldErrors)
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.Error_Answerfield;
                }

            }

            if (pNode.Tag != null && pNode.Tag is ElementTBReference)
            {
                ElementTBReference tmpETBRef = pNode.Tag as ElementTBReference;
                // Text and icon are refreshed from the element on every pass, so edits to the
                // reference name or the Rich flag show without rebuilding the node. Rich selects
                // image 6, otherwise 3, the same indices createTBReferenceItem uses.
                pNode.NodeFont = ((tmpETBRef.DefaultSelect || tmpETBRef.Mandatory) ? bold : regular);
                pNode.Text = tmpETBRef.TextblockReference;
                pNode.ImageIndex = (tmpETBRef.Rich) ? 6 : 3;
                pNode.SelectedImageIndex = pNode.ImageIndex;
                if (tmpETBRef.ErrorState != 0 || tmpETBRef.HasConditionErrors() || tmpETBRef.HasAnswerFieldErrors)
                {
                    pNode.StateImageIndex = 2;
                    if (tmpETBRef.ErrorState != 0)
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.ERROR_TBReference;
                    else if (tmpETBRef.HasConditionErrors())
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.Error_Cond;
                    else if (tmpETBRef.HasAnswerFieldErrors)
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.Error_Answerfield;
                }
            }

            if (pNode.Tag != null && pNode.Tag is ElementView)
            {
                ElementView tmpEView = pNode.Tag as ElementView;
                // Views are checked for ErrorState and condition errors only, with no answer-field
                // check, and their title is refreshed like the reference text above.
                pNode.NodeFont = ((tmpEView.DefaultSelect || tmpEView.Mandatory) ? bold : regular);
                pNode.Text = tmpEView.ViewTitle;
                if (tmpEView.ErrorState != 0 || tmpEView.HasConditionErrors())
                {
                    pNode.StateImageIndex = 2;
                    if (tmpEView.ErrorState != 0)
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.ERROR_View;
                    else if (tmpEView.HasConditionErrors())
                        errordesc = ProductDefinitionEditorGui.Properties.Resources.Error_Cond;
                }
            }

            if (pNode.Tag != null && pNode.Tag is ElementRepeatingGrp)
            {
                ElementRepeatingGrp tmpRepgrp = pNode.Tag as ElementRepeatingGrp;
                // Replaces whatever text the node was created with: display name, a space, then
                // the bracketed type text built from the full name, e.g. "Items [" + template +
                // "]". The full name also becomes the tooltip.
                pNode.Text = tmpRepgrp.DataInputDisplayName + " [" + RepeatingGroupNodeText(tmpRepgrp.DataInputMemberType, tmpRepgrp.DataInputFullName) + "]";
                pNode.ToolTipText = tmpRepgrp.DataInputFullName;
                pNode.NodeFont = repeatingheadfont;
                // Repeating groups always recurse, and their children are formatted before the
                // header's own error state is set.
                foreach (TreeNode tn in pNode.Nodes)
                {
                    updateTreeViewStateIndexForNode(tn, 0);
                }

                if (tmpRepgrp.ErrorState != 0)
                {
                    pNode.StateImageIndex = 2;
                }
                // ERROR_DI is stored on every pass, but it replaces the full-name tooltip only
                // when ErrorState is non-zero; otherwise the final block keeps the full-name
                // tooltip and paints the header grey.
                errordesc = ProductDefinitionEditorGui.Properties.Resources.ERROR_DI;
            }

            // Error nodes are shown in red with the error description as tooltip
            if (pNode.StateImageIndex == 2)
            {
                // Red marks an error node, and its tooltip becomes the description gathered by the
                // matching type block.
                pNode.ForeColor = Color.Red;
                pNode.ToolTipText = errordesc;

            }
            else // rest
            {
                // Non-error nodes get the normal text colour back, which undoes red from an
                // earlier pass. Tooltips are cleared except on repeating-group and
                // product-definition nodes, whose tooltips were set above and must survive;
                // repeating groups are then greyed.
                pNode.ForeColor = SystemColors.WindowText;
                if (!(pNode.Tag is ElementRepeatingGrp) && !(pNode.Tag is ElementProductDefinition))
                {
                    pNode.ToolTipText = "";
                }
                else if (pNode.Tag is ElementRepeatingGrp)
                    pNode.ForeColor = SystemColors.GrayText;
            }

        }
        /// <summary>
        /// Reformats every node, starting from each root in the collection. Call it after any
        /// change to elements or tree structure, because node colours, fonts and the refreshed
        /// texts are set by this pass. Exceptions are caught and dropped, so the caller continues
        /// either way.
        /// </summary>
        public static void updateTreeviewStateIndexes(TreeView pTreeView)
        {
            try
            {
                if (pTreeView.Nodes != null)
                {
                    // BeginUpdate/EndUpdate batch the per-node changes into one repaint, and
                    // Refresh then forces the redraw.
                    pTreeView.BeginUpdate();
                    foreach (TreeNode rootnode in pTreeView.Nodes)
                    {
                        updateTreeViewStateIndexForNode(rootnode, 0);
                    }
                    // Fix selected color
                    if (!pTreeView.Focused && pTreeView.SelectedNode != null)
                    {
                        // While the control lacks focus, the selected node gets explicit colours:
                        // a dark background and highlight text. These override the colour the node
                        // pass just set, including the red of an error node.
                        pTreeView.SelectedNode.BackColor = SystemColors.ControlDark;
                        pTreeView.SelectedNode.ForeColor = SystemColors.HighlightText;
                    }

                    pTreeView.EndUpdate();
                    pTreeView.Refresh();
                }
            }
            catch (Exception)
            {                
            }
        }
        #endregion Format TreeView

        #region Element and Node handling

        /// <summary>
        /// Adds nodes for the elements of the array in order; a null array, such as an element
        /// without children, adds nothing.
        /// </summary>
        private static void addElementArrayToListViewItemCollection(TreeNodeCollection targetCollection, ElementBase[] pElements)
        {
            if (pElements != null)
            {
                foreach (ElementBase el in pElements)
                {
                    addElementToListViewItems(targetCollection, el);
                }
            }
        }


        /// <summary>
        /// Creates the node for one element by type and stores the element in Tag. For product
        /// definitions, repeating groups, sections and groups it then recurses into Children under
        /// the new node. Views and text-block references become leaves whose Children are not
        /// visited, and an element of any other type adds no node. The index returned by Add is
        /// used to reach the added node, which is tmp itself.
        /// </summary>
        private static void addElementToListViewItems(TreeNodeCollection targetCollection, ElementBase pElement)
        {
            if(pElement is ElementProductDefinition)
            {
                TreeNode tmp =  createProductDefinitionItem((pElement as ElementProductDefinition).ProductDefinitionTitle);
                tmp.Tag = pElement;
                int tmp_index = targetCollection.Add(tmp);
                addElementArrayToListViewItemCollection(targetCollection[tmp_index].Nodes, pElement.Children);
            }
            else
                if (pElement is ElementRepeatingGrp)
                {
                    // Created with the display name only; the format pass later replaces this text
                    // with name plus type text.
                    TreeNode tmp = createRepeatingGrpItem((pElement as ElementRepeatingGrp).DataInputDisplayName, ((ElementRepeatingGrp)pElement).DataInputMemberType);
                    tmp.Tag = pElement;
                    int tmp_index = targetCollection.Add(tmp);
                    addElementArrayToListViewItemCollection(targetCollection[tmp_index].Nodes, pElement.Children);
                }
                else
                    if (pElement is ElementSection)
                    {
                        TreeNode tmp = createSectionItem((pElement as ElementSection).SectionTitle);
                        tmp.Tag = pElement;
                        int tmp_index = targetCollection.Add(tmp);
                        addElementArrayToListViewItemCollection(targetCollection[tmp_index].Nodes, pElement.Children);
                    }
                    else
                        if (pElement is ElementGroup)
                        {
                            TreeNode tmp = createGroupItem((pElement as ElementGroup).GroupTitle,((ElementGroup)pElement).grpType);
                            tmp.Tag = pElement;
                            int tmp_index = targetCollection.Add(tmp);
                            addElementArrayToListViewItemCollection(targetCollection[tmp_index].Nodes, pElement.Children);
                        }
                        else
                            if (pElement is ElementView)
                            {
                                TreeNode tmp = createViewItem((pElement as ElementView).ViewTitle);
                                tmp.Tag = pElement;
                                targetCollection.Add(tmp);
                            }
                            else
                                if (pElement is ElementTBReference)
                                {
                                    TreeNode tmp = createTBReferenceItem((pElement as ElementTBReference).TextblockReference, (pElement as ElementTBReference).Rich);
                                    tmp.Tag = pElement;
                                    targetCollection.Add(tmp);
                                }

        }
        #endregion Element and Node handling

        #region Navigation in TreeView

        /// <summary>
        /// Check if a TreeNode contains a ProductDefinition Element
        /// </summary>
        /// <param name="pTreeNode"></param>
        /// <returns></returns>
        public static bool itemIsProductDefinitionElement(TreeNode pTreeNode)
        {
            // Each itemIs check is null-safe and tests only the runtime type of Tag, so it depends
            // on every node having been tagged with its element when created.
            return ((pTreeNode != null) && (pTreeNode.Tag is ElementProductDefinition));
        }
        /// <summary>
        /// Check if a TreeNode contains a Repeating Group Element
        /// </summary>
        /// <param name="pTreeNode"></param>        
        public static bool itemIsRepeatingGrpElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && (pTreeNode.Tag is ElementRepeatingGrp));
        }

        /// <summary>
        /// Check if a TreeNode contains a Section Element
        /// </summary>
        /// <param name="pTreeNode"></param>        
        public static bool itemIsSectionElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && (pTreeNode.Tag is ElementSection));
        }
        /// <summary>
        /// Check if a TreeNode contains a Text Block Reference Element
        /// </summary>
        /// <param name="pTreeNode"></param>      
        public static bool itemIsTBReferenceElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && (pTreeNode.Tag is ElementTBReference));
        }

        /// <summary>
        /// Check if a TreeNode contains a Group Element
        /// </summary>
        /// <param name="pTreeNode"></param>
        public static bool itemIsGroupElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && (pTreeNode.Tag is ElementGroup));
        }

        /// <summary>
        /// Check if a TreeNode contains a View Element
        /// </summary>
        /// <param name="pTreeNode"></param>
        public static bool itemIsViewElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && (pTreeNode.Tag is ElementView));
        }

        /// <summary>
        /// Return's pTreeNode if pTreeNode is a Section, otherwise the first Section above the item inside
        /// the tree, and null if there is no Section above the pTreeNode.
        /// </summary>
        /// <param name="pTreeNode"></param>
        /// <returns></returns>
        public static TreeNode getPrevSection_SectionGroup(TreeNode pTreeNode, bool isrpg)
        {
            // Null yields null. The search walks backward through pTreeNode and its earlier
            // siblings, testing each node before searching its children from last to first. The
            // nearest preceding match in display order wins, and the search never moves up to the
            // parent. A section group (grpType SECTIONS) matches as well as a section. Example:
            // siblings S1, G(T1, S2), T2 with G not a section group, starting at T2, returns S2.
            if (pTreeNode == null)
                return null;

            for (TreeNode tmpNode = pTreeNode; tmpNode != null; tmpNode = tmpNode.PrevNode)
            {
                // With isrpg set, reaching a repeating group returns null. At the top call that
                // ends the search, but inside a recursive call the caller reads null as no match
                // and goes on with earlier children. Without isrpg the repeating group node itself
                // is returned.
                if (itemIsRepeatingGrpElement(tmpNode))
                    return (isrpg) ? null : tmpNode;

                if (itemIsSectionElement(tmpNode))
                    return tmpNode;

                if (itemIsGroupElement(tmpNode) && (tmpNode.Tag as ElementGroup).grpType == ElementGroup.GroupType.SECTIONS)
                    return tmpNode;

                TreeNode tmpNodeTmp = null;
                for (int i = tmpNode.Nodes.Count - 1; i >= 0; --i)
                {
                    if ((tmpNodeTmp = getPrevSection_SectionGroup(tmpNode.Nodes[i], isrpg)) != null)
                        return tmpNodeTmp;
                }
            }
            return null;
        }

        /// <summary>
        /// Same backward search as getPrevSection_SectionGroup, but a group matches only when its
        /// grpType is TEXTBLOCKS and ContainsView() is false; sections and repeating groups are
        /// handled the same way.
        /// </summary>
        public static TreeNode getPrevSection_TBGroup(TreeNode pTreeNode, bool isrpg)
        {
            if (pTreeNode == null)
                return null;

            for (TreeNode tmpNode = pTreeNode; tmpNode != null; tmpNode = tmpNode.PrevNode)
            {
                if (itemIsRepeatingGrpElement(tmpNode))
                    return (isrpg) ? null : tmpNode;

                if (itemIsSectionElement(tmpNode))
                    return tmpNode;

                if (itemIsGroupElement(tmpNode) && (tmpNode.Tag as ElementGroup).grpType == ElementGroup.GroupType.TEXTBLOCKS
                    && !(tmpNode.Tag as ElementGroup).ContainsView())
                    return tmpNode;

                TreeNode tmpNodeTmp = null;
                for (int i = tmpNode.Nodes.Count - 1; i >= 0; --i)
                {
                    if ((tmpNodeTmp = getPrevSection_TBGroup(tmpNode.Nodes[i], isrpg)) != null)
                        return tmpNodeTmp;
                }
            }
            return null;
        }
        /// <summary>
        /// Same backward search without any group match: only sections, and repeating groups when
        /// isrpg is false, are returned.
        /// </summary>
        public static TreeNode getPrevSection(TreeNode pTreeNode, bool isrpg)
        {
            if (pTreeNode == null)
                return null;

            for (TreeNode tmpNode = pTreeNode; tmpNode != null; tmpNode = tmpNode.PrevNode)
            {
                if (itemIsRepeatingGrpElement(tmpNode))
                    return (isrpg) ? null : tmpNode;

                if (itemIsSectionElement(tmpNode))
                    return tmpNode;

                TreeNode tmpNodeTmp = null;
                for (int i = tmpNode.Nodes.Count - 1; i >= 0; --i)
                {
                    if ((tmpNodeTmp = getPrevSection(tmpNode.Nodes[i], isrpg)) != null)
                        return tmpNodeTmp;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns if a repeatnigGrp exists in this node and it's childs
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        public static bool repeatingGrpPresent(TreeNode pNode)
        {
            // Depth-first test that is true if pNode or any descendant is tagged with a repeating
            // group. pNode must not be null: the first check returns false for null, and reading
            // Nodes then throws.
            if (itemIsRepeatingGrpElement(pNode))
                return true;
            if (pNode.Nodes != null)
                foreach (TreeNode tn in pNode.Nodes)
                {
                    if (repeatingGrpPresent(tn))
                        return true;
                }
            return false;
        }
        /// <summary>
        /// Returns the first Section, Repeating Group or ProductDefinition above pTreeNode inside
        /// the tree. nodeindex receives the index of the node below it on the path.
        /// </summary>
        /// <param name="pTreeNode"></param>
        /// <param name="nodeindex"></param>
        /// <returns></returns>
        public static TreeNode getPreviousSection(TreeNode pTreeNode, out int nodeindex, bool isrpg)
        {
            // Walks up through parents only, never siblings, and returns the nearest ancestor that
            // is a repeating group, section or product definition. nodeindex is set to 0 first so
            // it is assigned on every return path; afterwards it holds the Index of the node just
            // below the current ancestor. Example: PD > S > G > T, with T at index 2 in G and G at
            // index 1 in S, returns S with nodeindex 1.
            nodeindex = 0;
            if (pTreeNode == null)
                return null;
            // With isrpg, a start node that is itself a repeating group yields null with nodeindex
            // 0, and its ancestors are not examined.
            if (isrpg && itemIsRepeatingGrpElement(pTreeNode))
                return null;
            TreeNode tmp_s = pTreeNode.Parent;
            nodeindex = pTreeNode.Index;
            while (tmp_s != null)
            {
                if (itemIsRepeatingGrpElement(tmp_s))
                    return tmp_s;
                if (itemIsSectionElement(tmp_s))
                    return tmp_s;
                if (itemIsProductDefinitionElement(tmp_s))
                    return tmp_s;

                nodeindex = tmp_s.Index;
                tmp_s = tmp_s.Parent;
            }
            // No matching ancestor: null, with nodeindex left at the Index of the top-level node
            // on the path.
            return null;
        }

        /// <summary>
        /// Returns the first Section, Section Group, Repeating Group or ProductDefinition above pTreeNode inside 
        /// the tree. Only up to section group.
        /// </summary>
        /// <param name="pTreeNode"></param>
        /// <param name="nodeindex"></param>
        /// <returns></returns>
        public static TreeNode getPreviousSection_SectionGroup(TreeNode pTreeNode, out int nodeindex, bool isrpg)
        {
            // Same upward walk as getPreviousSection, but a section group (grpType SECTIONS) also
            // stops it, so the result can be closer than the enclosing section.
            nodeindex = 0;
            if (pTreeNode == null)
                return null;
            if (isrpg && itemIsRepeatingGrpElement(pTreeNode))
                return null;
            TreeNode tmp_s = pTreeNode.Parent;
            nodeindex = pTreeNode.Index;
            while (tmp_s != null)
            {
                if (itemIsRepeatingGrpElement(tmp_s))
                    return tmp_s;
                if (itemIsSectionElement(tmp_s))
                    return tmp_s;
                if (itemIsGroupElement(tmp_s) && (tmp_s.Tag as ElementGroup).grpType == ElementGroup.GroupType.SECTIONS)
                    return tmp_s;
                if (itemIsProductDefinitionElement(tmp_s))
                    return tmp_s;

                nodeindex = tmp_s.Index;
                tmp_s = tmp_s.Parent;

            }

            return null;
        }

        /// <summary>
        /// Returns the first RepeatingGrp Node
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns>null if no node is found</returns>
        private static TreeNode getFirstRepeatingGrpNode(TreeNode pNode)
        {
            // Pre-order depth-first search: the node itself first, then each child subtree in
            // order, so the result is the first repeating group in display order.
            if (pNode.Tag != null && pNode.Tag is ElementRepeatingGrp)
                return pNode;

            if (pNode.Nodes != null)
                foreach (TreeNode tn in pNode.Nodes)
                {
                    TreeNode rg = getFirstRepeatingGrpNode(tn);
                    if (rg != null)
                        return rg;
                }

            return null;
        }

        /// <summary>
        /// Checks if within srcNode a repeatingGrp is present and return's the valid move state of that node.
        /// </summary>
        /// <param name="destNode"></param>
        /// <param name="srcNode"></param>
        /// <returns></returns>
        public static bool checkRepeatingGrpNode(TreeNode destNode, TreeNode srcNode)
        {
            // A source subtree without a repeating group may go anywhere. Otherwise only its first
            // repeating group, in display order, is tested against the destination; later ones in
            // the same subtree are not checked.
            TreeNode repgrp = getFirstRepeatingGrpNode(srcNode);
            if (repgrp != null && repgrp.Tag != null)
            {
                if (repgrp.Tag is ElementRepeatingGrp)
                    return (checkDataInputValidMove(destNode, (repgrp.Tag as ElementRepeatingGrp).DataInputPath));
            }
            else
                return true;

            return false;
        }

        /// <summary>
        /// Check if moving a node to node is valid concerning the data input of both source and destination.
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="dataInputPath"></param>
        /// <returns></returns>
        public static bool checkDataInputValidMove(TreeNode pNode, String dataInputPath)
        {
            // Walks from pNode itself up to the root and decides on the nearest repeating group.
            // The move is valid only if that group's full name plus a trailing dot equals
            // dataInputPath: "Order.Items" + "." matches "Order.Items." but not "Order.". Outer
            // repeating groups are never consulted.
            for (TreeNode tmpNode = pNode; tmpNode != null; tmpNode = tmpNode.Parent)
            {
                if (tmpNode.Tag != null && tmpNode.Tag is ElementRepeatingGrp)
                {
                    return (((tmpNode.Tag as ElementRepeatingGrp).DataInputFullName + ".").Equals(dataInputPath));
                }                
            }

            // No repeating group above the destination: only an empty data input path is valid.
            // dataInputPath is dereferenced here, so a null path throws.
            if (!dataInputPath.Equals(string.Empty))
                return false;

            return true;
        }

        /// <summary>
        /// Returns the section level of the current selected node. Searching up in the tree until the product definition.
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        public static int getcurrentsectionlevel(TreeNode pNode)
        {
            // Counts section nodes on the path from pNode up to the root, pNode included. Example:
            // PD > S > G > S > T gives 2 for T and 1 for the first S; a null pNode gives 0.
            int level = 0;
            for (TreeNode tmpNode = pNode; tmpNode != null; tmpNode = tmpNode.Parent)
            {
                if (tmpNode.Tag is ElementSection)
                    level++;
                if (tmpNode.Parent == null)
                    break;
            }
            return level;
        }
        /// <summary>
        /// Returns deepest section level starting from this element.
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="maxlevel"></param>
        /// <returns></returns>
        public static int checkMaxResultLevel(TreeNode pNode, int maxlevel)
        {
            // Adds one level when pNode is a section, then returns the largest level reached along
            // any descendant path, or this node's level if none goes deeper. In the recursive
            // calls, maxlevel is the count of sections on the path above the child. Example:
            // S(G(S(T)), T2) with 0 gives 1 at the outer S, 2 at the inner S, result 2.
            if (itemIsSectionElement(pNode))
                maxlevel++;
            int retval = maxlevel;
            if (pNode.Nodes != null)
                foreach (TreeNode tn in pNode.Nodes)
                {
                    int tmplvl = checkMaxResultLevel(tn, maxlevel);
                    if (tmplvl > retval)
                        retval = tmplvl;
                }
            return retval;
        }

        #endregion Navigation in TreeView

        #region Element and Node creation

        private static TreeNode createProductDefinitionItem(string name)
        {
            // The two numbers in these TreeNode constructors are ImageIndex and SelectedImageIndex
            // into the TreeView's image list, so each node shows the same icon whether selected or
            // not.
            TreeNode creatednode = new TreeNode(name, 0, 0);
            creatednode.Expand();
            return creatednode;
        }

        public static TreeNode createSectionItem(string name)
        {
            return new TreeNode(name, 1, 1);
        }
        public static TreeNode createGroupItem(string name, ElementGroup.GroupType grpType)
        {
            // Section groups (SECTIONS) get image 4; any other group type gets 2.
            int imgindex = (grpType == ElementGroup.GroupType.SECTIONS) ? 4 : 2;
            return new TreeNode(name, imgindex, imgindex);
        }

        public static TreeNode createViewItem(string view)
        {
            return new TreeNode(view, 5, 5);
        }

        public static TreeNode createTBReferenceItem(string reference, bool rich)
        {
            int imgindex = 3;
            if (rich)
                imgindex = 6;
            return new TreeNode(reference, imgindex, imgindex);
        }
        public static TreeNode createRepeatingGrpItem(string name, ElementRepeatingGrp.ditype type)
        {
            int index;
            // Maps member type to image: RECORD and any unlisted value use 7, fieldset uses 9, and
            // both array kinds share 10.
            switch (type)
            {
                case (ElementRepeatingGrp.ditype.RECORD):
                    index = 7;
                    break;
                case (ElementRepeatingGrp.ditype.ARRAY_RECORD):
                    index = 10;
                    break;
                case (ElementRepeatingGrp.ditype.fieldset):
                    index = 9;
                    break;
                case (ElementRepeatingGrp.ditype.ARRAY_FIELDSET):
                    index = 10;
                    break;
                default:
                    index = 7;
                    break;
            }

            return new TreeNode(name, index, index);
        }

        /// <summary>
        /// Builds nodes for the whole subtree below parentData into parentTreeNode, depth-first,
        /// tagging each child with its element. It handles section, group, view,
        /// text-block-reference and repeating-group children. Repeating groups start with their
        /// full name as text, not the display name used by addElementToListViewItems; both texts
        /// are replaced by the next format pass.
        /// </summary>
        public static void createChildrenTree(ElementBase parentData, TreeNode parentTreeNode)
        {

            if (parentData.Children != null)
            {
                foreach (ElementBase e in parentData.Children)
                {
                    TreeNode childNode = null;

                    if (e is ElementTBReference)
                    {
                        childNode = createTBReferenceItem(((ElementTBReference)e).TextblockReference, ((ElementTBReference)e).Rich);
                    }
                    else if (e is ElementSection)
                    {
                        childNode = createSectionItem(((ElementSection)e).SectionTitle);
                    }
                    else if (e is ElementGroup)
                    {
                        childNode = createGroupItem(((ElementGroup)e).GroupTitle, ((ElementGroup)e).grpType);
                    }
                    else if (e is ElementView)
                    {
                        childNode = createViewItem(((ElementView)e).ViewTitle);
                    }
                    else if (e is ElementRepeatingGrp)
                    {
                        childNode = createRepeatingGrpItem(((ElementRepeatingGrp)e).DataInputFullName, ((ElementRepeatingGrp)e).DataInputMemberType);
                    }
                    childNode.Tag = e;
                    int chidnodeindex = parentTreeNode.Nodes.Add(childNode);
                    // EnsureVisible expands the ancestors and scrolls to each child before its own
                    // children are added; recursion then continues with the new node as parent.
                    parentTreeNode.Nodes[chidnodeindex].EnsureVisible();
                    createChildrenTree(e, childNode);
                }

            }

        }

        /// <summary>
        /// Draws the drop marker at the top edge of targetNode, from 32 pixels left of the node's
        /// bounds to 4 pixels short of the tree's display width.
        /// </summary>
        public static void DrawPlaceHolderAbove(TreeView pTreeView, Graphics graphics, TreeNode targetNode)
        {
            int leftPos = targetNode.Bounds.Left - 32;
            int rightPos = pTreeView.DisplayRectangle.Width - 4;
            int yPos = targetNode.Bounds.Top;

            DrawPlaceHolder(graphics, leftPos, rightPos, yPos);
        }

        /// <summary>
        /// Same marker as DrawPlaceHolderAbove, placed at the node's bottom edge.
        /// </summary>
        public static void DrawPlaceHolderBelow(TreeView pTreeView, Graphics graphics, TreeNode targetNode)
        {
            int leftPos = targetNode.Bounds.Left - 32;
            int rightPos = pTreeView.DisplayRectangle.Width - 4;
            int yPos = targetNode.Bounds.Bottom;

            DrawPlaceHolder(graphics, leftPos, rightPos, yPos);
        }

        private static void DrawPlaceHolder(Graphics graphics, int leftPos, int rightPos, int yPos)
        {
            // Left triangle for leftPos 40 and yPos 100: (40,95), (40,104) and (45,100), pointing
            // right toward the line.
            Point pointA = new Point(leftPos, yPos - 5);
            Point pointB = new Point(leftPos, yPos + 4);
            Point pointC = new Point(leftPos + 5, yPos);
            Point[] leftTriangle = new Point[3] { pointA, pointB, pointC };

            // Point is a struct, so the array above holds copies. Changing pointA to pointC here
            // only builds the mirrored right triangle, pointing left, and leaves the left one
            // intact.
            pointA.X = rightPos;
            pointB.X = rightPos;
            pointC.X = rightPos - 5;
            Point[] rightTriangle = new Point[3] { pointA, pointB, pointC };

            graphics.FillPolygon(Brushes.Black, leftTriangle);
            graphics.FillPolygon(Brushes.Black, rightTriangle);

            // A 2-pixel black line at yPos joins the two triangles.
            graphics.DrawLine(new Pen(Color.Black, 2), new Point(leftPos, yPos), new Point(rightPos, yPos));
        }

        /// <summary>
        /// Converts the cursor position to tree coordinates and sends message 0x115 to the tree
        /// window: wParam 1 when the cursor is within 20 pixels of the bottom edge, 0 when within
        /// 20 of the top. Each call sends at most one message. Example: Height 300 and cursor Y 285
        /// gives 305 &gt; 300, so wParam 1; Y 150 sends nothing.
        /// </summary>
        public static void DoDragScroll(object sender, DragEventArgs e, TreeView tv)
        {
            // See if we need to scroll up or down.
            Point cp = tv.PointToClient(Cursor.Position);
            if ((cp.Y + 20) > tv.Height)
            {
                SendMessage(tv.Handle, 0x115, 1, 0);
            }
            else
                if (cp.Y < 20)
                {
                    SendMessage(tv.Handle, 0x115, 0, 0);
                }
        }
        #endregion Element and Node creation

        #region Condition

        /// <summary>
        /// Writes the resource text for the operator into HumanReadableRepresentation, chosen by
        /// condition type and OpType. Text conditions cover only EQUAL and NOT_EQUAL; number, date
        /// and time cover all six comparisons. Any other combination leaves the existing value
        /// unchanged, and since OpType holds one value, at most one assignment runs per call.
        /// </summary>
        public static void setOperatorHumanReadableRepresentation(GroupToggleOperator groupToggleOperator, conditiontypes condType)
        {
            if (condType == conditiontypes.text)
            {
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TXT_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TXT_NOT_EQUAL;
                }
            }

            if (condType == conditiontypes.number)
            {
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_NUM_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_NUM_NOT_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.LESS))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_NUM_LESS;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.LESS_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_NUM_LESS_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.GREATER))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_NUM_GREATER;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.GREATER_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_NUM_GREATER_EQUAL;
                }
            }


            if (condType == conditiontypes.date)
            {
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_DATE_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_DATE_NOT_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.LESS))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_DATE_LESS;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.LESS_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_DATE_LESS_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.GREATER))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_DATE_GREATER;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.GREATER_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_DATE_GREATER_EQUAL;
                }
            }

            if (condType == conditiontypes.time)
            {
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TIME_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TIME_NOT_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.LESS))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TIME_LESS;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.LESS_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TIME_LESS_EQUAL;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.GREATER))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TIME_GREATER;
                }
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.GREATER_EQUAL))
                {
                    groupToggleOperator.HumanReadableRepresentation = ProductDefinitionEditorGui.Properties.Resources.GRP_OP_TIME_GREATER_EQUAL;
                }
            }
        }
        #endregion Condition

        #region Utility methods
        public static string ConditionToString(ElementBase element)
        {
            // Stays empty when UseCondition is false, unless condition errors wrap it below.
            string result = string.Empty;
            if (element.UseCondition)
            {
                if (element.ConditionList.Count == 1)
                {
                    // The operator text is filled in lazily when empty, writing into the
                    // condition's own operator object so later calls skip this step; ConditionType
                    // is cast to conditiontypes to pick the wording.
                    if (element.ConditionList[0].GroupToggleOperator.HumanReadableRepresentation.Equals(string.Empty))
                        setOperatorHumanReadableRepresentation(element.ConditionList[0].GroupToggleOperator, (conditiontypes)element.ConditionList[0].ConditionType);

                    // ShowHide 0 selects the show prefix; any other value selects hide.
                    result = (element.ShowHide == 0) ? ProductDefinitionEditorGui.Properties.Resources.Condition_show + " " : ProductDefinitionEditorGui.Properties.Resources.Condition_hide + " ";
                    result += element.ConditionList[0].DisplayText();
                }
                else if (element.ConditionList.Count == 0)
                    result = ProductDefinitionEditorGui.Properties.Resources.Condition_no_conditions;
                else
                {
                    // With several conditions only a summary is built: prefix, then all-conditions
                    // or at-least-one text depending on ConditionAnd, then "...", without listing
                    // the conditions.
                    result = (element.ShowHide == 0) ? ProductDefinitionEditorGui.Properties.Resources.Condition_show + " " : ProductDefinitionEditorGui.Properties.Resources.Condition_hide + " ";
                    result += (element.ConditionAnd) ? ProductDefinitionEditorGui.Properties.Resources.Condition_All_cond + " " : ProductDefinitionEditorGui.Properties.Resources.Condition_at_least_1 + " ";
                    result += "...";
                }
            }
            // Condition errors wrap whatever was built, so an element with UseCondition false but
            // with errors gives "Error!()".
            if (element.HasConditionErrors())
            {
                result = "Error!(" + result + ")";
            }
            return result;

        }

        public static string StatusToString(ElementBase element)
        {
            // Returns the AnswerField text, prefixed with "ERROR: " when answer-field errors
            // exist; e.g. "Name" becomes "ERROR: Name".
            if (element.HasAnswerFieldErrors)
            {
                return "ERROR: " + element.AnswerField;
            }
            else
                return element.AnswerField;
        }

        #endregion Utility methods
    }
}
