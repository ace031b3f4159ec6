/*
 * Builds and maintains a WinForms TreeView that mirrors a tree of form elements, storing each
 * element in its node's Tag so the node-type checks, the move validation and FindTreeNode can map
 * from node back to data. Node labels come from resource templates, and the image index encodes
 * the element kind, the question type and, for groups, a warning state refreshed by updateIndexes.
 * Drag-and-drop support checks whether a move is allowed, draws insertion markers with GDI+ and
 * scrolls the view while the cursor hovers near its top or bottom edge. A separate helper fills in
 * an operator's human-readable text from resources, depending on the kind of condition.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using FormObjectClass;
using FormEditorGUI.Properties;

namespace FormEditorGUI
{
    /// <summary>
    /// Stateless helpers that act only on the TreeView, nodes and elements passed in; image indexes
    /// used here are 0 form, 1 default question, 2 group, 3 text, 4 to 11 question types, 12 group
    /// with warning.
    /// </summary>
    static class TreeViewHelperMethods
    {
        // This is used to scroll the tree view while dragging
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// Replaces the whole tree with one rooted at pFormElement; exceptions thrown while
        /// clearing or populating are caught and not rethrown, so the call returns normally even
        /// when the tree was left partly built.
        /// </summary>
        public static void initializeTreeView(TreeView pTreeView, ElementForm pFormElement)
        {
            try
            {
                // Suppresses repainting while nodes are added so the control redraws once after
                // EndUpdate.
                pTreeView.BeginUpdate();
                pTreeView.Nodes.Clear();
                addElementToTreeNodeCollection(pTreeView, pTreeView.Nodes, pFormElement);
                pTreeView.EndUpdate();
                pTreeView.Refresh();
            }
            catch (Exception)
            {
            }
        }
#region Creating the tree.
        /// <summary>
        /// A null array means the element has no children, so nothing is added.
        /// </summary>
        private static void addElementArrayToTreeNodeCollection(TreeView baseTreeView, TreeNodeCollection targetCollection, ElementBase[] pElements)
        {
            if (pElements != null)
            {
                foreach (ElementBase element in pElements)
                    addElementToTreeNodeCollection(baseTreeView, targetCollection, element);
            }
        }

        /// <summary>
        /// Chooses the node kind by the element's runtime type; only forms and groups recurse into
        /// Children, while questions and texts become leaves, and an element of none of the four
        /// types adds no node.
        /// </summary>
        private static void addElementToTreeNodeCollection(TreeView baseTreeView, TreeNodeCollection targetCollection, ElementBase pElement)
        {

            if (pElement is ElementForm)
            {
                TreeNode node = createFormNode(baseTreeView, (pElement as ElementForm).FormTitle.ToString());
                node.Tag = pElement;
                // Add returns the index of the new node, which is used to reach that same node's
                // child collection for the recursive call.
                int pos = targetCollection.Add(node);
                // Recursively populate the tree view
                addElementArrayToTreeNodeCollection(baseTreeView, targetCollection[pos].Nodes, pElement.Children);
            }
            else if (pElement is ElementQuestion)
            {
                FormObjectClass.ElementQuestion equestion = pElement as FormObjectClass.ElementQuestion;
                // The question type picks the icon through createQuestionNode.
                TreeNode node = createQuestionNode(baseTreeView, ((pElement as FormObjectClass.ElementQuestion).QuestionText).ToString(), equestion.QuestionType);
                node.Tag = pElement;
                targetCollection.Add(node);

            }
            else if (pElement is ElementText)
            {
                TreeNode node = createTextNode(baseTreeView, (pElement as FormObjectClass.ElementText).Text.ToString());
                node.Tag = pElement;
                targetCollection.Add(node);
            }
            else if (pElement is ElementGroup)
            {
                TreeNode node = createGroupNode(baseTreeView, (pElement as FormObjectClass.ElementGroup).GroupTitle.ToString());
                node.Tag = pElement;
                int pos = targetCollection.Add(node);
                addElementArrayToTreeNodeCollection(baseTreeView, targetCollection[pos].Nodes, pElement.Children);
            }
        }
#endregion
#region TreeNode checks and Stuff.
        /// <summary>
        /// Returns false for a null node and also for a node whose Tag is null or not an
        /// ElementBase, since "as" then yields null and "is" fails; the three checks below follow
        /// the same rule.
        /// </summary>
        public static bool nodeIsFormElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && ((pTreeNode.Tag as ElementBase) is ElementForm));
        }

        public static bool nodeIsGroupElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && ((pTreeNode.Tag as ElementBase) is ElementGroup));
        }

        public static bool nodeIsQuestionElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && ((pTreeNode.Tag as ElementBase) is ElementQuestion));
        }

        public static bool nodeIsTextElement(TreeNode pTreeNode)
        {
            return ((pTreeNode != null) && ((pTreeNode.Tag as ElementBase) is ElementText));
        }

        /// <summary>
        /// Walks backwards through earlier siblings only, never up to the parent, and returns the
        /// nearest one holding a group, or null if there is none or the node is null.
        /// </summary>
        public static TreeNode getPrevGroupOnSameLevel(TreeNode pTreeNode)
        {
            if (pTreeNode == null)
                return null;
            for (TreeNode n = pTreeNode.PrevNode; n != null; n = n.PrevNode)
            {
                if (nodeIsGroupElement(n))
                    return n;
            }
            return null;
        }

        /// <summary>
        /// Rejects a drop onto the node itself, onto a question or text leaf, any move of a form,
        /// and any drop into the source's own subtree; ptargetNode must be non-null because the
        /// loop reads its Parent.
        /// </summary>
        public static bool isValidMoveTarget(TreeNode psourceNode, TreeNode ptargetNode)
        {
            if (psourceNode == ptargetNode)     // dragging onto ourself
                return false;
            if (nodeIsQuestionElement(ptargetNode))// target is a question
                return false;
            if (nodeIsTextElement(ptargetNode)) // target is a text
                return false;
            if (nodeIsFormElement(psourceNode)) // source is a form
                return false;
            // Climbs from the target to the root; e.g. source group G containing group H, target
            // H: H.Parent is G, so false. A root target never enters the loop and is accepted.
            for (TreeNode n = ptargetNode; n.Parent != null; n = n.Parent)
            {
                if (n.Parent == psourceNode) // target is a child of source, illegal
                    return false;
            }
            return true;
        }
#endregion
#region Node creation

        /// <summary>
        /// Creates a form node.
        /// </summary>
        /// <param name="name">The name of the source form.</param>
        /// <returns>The new form node.</returns>
        
        private static TreeNode createFormNode(TreeView view, string name)
        {
            // Forms use image 0 for both the normal and the selected state.
            TreeNode node = new TreeNode(createFormName(name), 0, 0);
            node.Expand();
            return node;
        }

        /// <summary>
        /// Creates a question node for a given question type.
        /// </summary>
        /// <param name="name">The name of the question.</param>
        /// <param name="qtype">The question type.</param>
        public static TreeNode createQuestionNode(TreeView view, string name, ElementQuestion.QuestionTypes qtype)
        {
            TreeNode node;
            // Each listed question type gets its own image for both states; any type not listed
            // falls to the default, image 1.
            switch (qtype)
            {
                case ElementQuestion.QuestionTypes.Date:
                    node = new TreeNode(createQuestionName(name), 4, 4);
                    break;
                case ElementQuestion.QuestionTypes.Number:
                    node = new TreeNode(createQuestionName(name), 5, 5);
                    break;
                case ElementQuestion.QuestionTypes.RmOpen:
                    node = new TreeNode(createQuestionName(name), 6, 6);
                    break;
                case ElementQuestion.QuestionTypes.YesNoQuestion:
                    node = new TreeNode(createQuestionName(name), 7, 7);
                    break;
                case ElementQuestion.QuestionTypes.Time:
                    node = new TreeNode(createQuestionName(name), 11, 11);
                    break;
                case ElementQuestion.QuestionTypes.View:
                    node = new TreeNode(createQuestionName(name), 8, 8);
                    break;
                case ElementQuestion.QuestionTypes.TextBlock:
                    node = new TreeNode(createQuestionName(name), 9, 9);
                    break;
                case ElementQuestion.QuestionTypes.MULTIPLECHOICE:
                    node = new TreeNode(createQuestionName(name), 10, 10);
                    break;
                default:
                    node = new TreeNode(createQuestionName(name), 1, 1);
                    break;
            }
            return node;

        }

        public static TreeNode createTextNode(TreeView view, string name)
        {
            // Text nodes use image 3, which updateIndexForTreeNode leaves untouched.
            TreeNode node = new TreeNode(createTextName(name), 3, 3);
            return node;
        }
        public static TreeNode createGroupNode(TreeView view, string name)
        {

            // Image 2 is also the non-warning image that updateIndexForTreeNode restores for
            // groups.
            TreeNode node = new TreeNode(createGroupName(name), 2, 2);
            return node;
        }
#endregion

        /// <summary>
        /// Builds a label by replacing every "$1" in the resource template with the name; a
        /// template without "$1" yields the template unchanged.
        /// </summary>
        public static string createFormName(string name)
        {
            return Resources.TREEVIEW_form.Replace("$1", name);
        }

        public static string createGroupName(string name)
        {
            return Resources.TREEVIEW_group.Replace("$1", name);
        }
        public static string createQuestionName(string name)
        {
            return Resources.TREEVIEW_question.Replace("$1", name);
        }
        public static string createTextName(string name)
        {
            return Resources.TREEVIEW_text.Replace("$1", name);
        }


#region Drag Drop Masquerade....
        /// <summary>
        /// Marker line at the node's top edge, from 32 px left of the node's text to 4 px short of
        /// the display width; e.g. Bounds.Left 40 and width 200 give a line from x 8 to x 196.
        /// </summary>
        public static void DrawPlaceHolderAbove(TreeView pTreeView, Graphics graphics, TreeNode targetNode)
        {
            int leftPos = targetNode.Bounds.Left - 32;
            int rightPos = pTreeView.DisplayRectangle.Width - 4;
            int yPos = targetNode.Bounds.Top;

            DrawPlaceHolder(graphics, leftPos, rightPos, yPos);
        }
        /// <summary>
        /// Same as above but at the node's bottom edge, marking an insert after the node.
        /// </summary>
        public static void DrawPlaceHolderBelow(TreeView pTreeView, Graphics graphics, TreeNode targetNode)
        {
            int leftPos = targetNode.Bounds.Left - 32;
            int rightPos = pTreeView.DisplayRectangle.Width - 4;
            int yPos = targetNode.Bounds.Bottom;

            DrawPlaceHolder(graphics, leftPos, rightPos, yPos);
        }
        /// <summary>
        /// Draws a left-pointing triangle just right of the node's text; e.g. Bounds.Right 100, Top
        /// 20, Height 16 give points (106,23), (106,32) and the tip (101,28).
        /// </summary>
        public static void DrawPlaceHolderInto(TreeView pTreeView, Graphics graphics, TreeNode targetNode)
        {
            int xPos = targetNode.Bounds.Right + 6;
            int yPos = targetNode.Bounds.Top + (targetNode.Bounds.Height / 2);
            Point[] markerArrow = { new Point(xPos, yPos - 5), new Point(xPos, yPos + 4), new Point(xPos - 5, yPos) };
            graphics.FillPolygon(Brushes.Black, markerArrow);
        }
        /// <summary>
        /// Draws an inward-pointing triangle at each end, each 9 px tall and 5 px deep, joined by a
        /// 2-px black line at yPos.
        /// </summary>
        private static void DrawPlaceHolder(Graphics graphics, int leftPos, int rightPos, int yPos)
        {
            Point[] markerArrow1 = {
								   new Point(leftPos, yPos - 5),
								   new Point(leftPos, yPos + 4),
								   new Point(leftPos +5, yPos) };
            Point[] markerArrow2 = { new Point(rightPos, yPos - 5), new Point(rightPos, yPos + 4), new Point(rightPos - 5, yPos) };

            graphics.FillPolygon(Brushes.Black, markerArrow1);
            graphics.FillPolygon(Brushes.Black, markerArrow2);
            graphics.DrawLine(new Pen(Color.Black, 2), new Point(leftPos, yPos), new Point(rightPos, yPos));
        }

        /// <summary>
        /// Scrolls by one message per drag-over event: wParam 1 when the cursor is within 20 px of
        /// the bottom, 0 near the top; e.g. Height 300 and client Y 285 give 305 &gt; 300, so
        /// wParam 1 is sent.
        /// </summary>
        public static void DoDragScroll(object sender, System.Windows.Forms.DragEventArgs e, TreeView tv)
        {
            // Cursor.Position is in screen coordinates, so it is converted to the tree view's
            // client coordinates first.
            Point hoverPoint = tv.PointToClient(Cursor.Position);
            if (hoverPoint.Y + 20 > tv.Height)
                SendMessage(tv.Handle, 0x115, 1, 0);
            else if (hoverPoint.Y < tv.Top + 20)
                SendMessage(tv.Handle, 0x115, 0, 0);
        }

#endregion
#region treeview functions
        /// <summary>
        /// Appends nodes for parentData's children under parentTreeNode and recurses into every new
        /// node, so a whole subtree is built below a node that already exists.
        /// </summary>
        public static void createChildrenTree(TreeView treeView, ElementBase parentData, TreeNode parentTreeNode)
        {
            if (parentData.Children != null)
            {
                foreach (ElementBase element in parentData.Children)
                {
                    TreeNode node = null;
                    if (element is ElementText)
                        node = TreeViewHelperMethods.createTextNode(treeView, (element as ElementText).Text.ToString());
                    else if (element is ElementGroup)
                    {
                        node = TreeViewHelperMethods.createGroupNode(treeView, (element as ElementGroup).GroupTitle.ToString());
                    }
                    else if (element is ElementQuestion)
                        node = TreeViewHelperMethods.createQuestionNode(treeView, (element as ElementQuestion).QuestionText.ToString(), (element as ElementQuestion).QuestionType);
                    else
                        break;
                    node.Tag = element;
                    int nodeIndex = parentTreeNode.Nodes.Add(node);
                    // EnsureVisible expands the ancestors and scrolls as needed, so every newly
                    // added node ends up shown.
                    parentTreeNode.Nodes[nodeIndex].EnsureVisible();
                    //recursive creation;
                    createChildrenTree(treeView, element, node);
                }
            }
        }
        /// <summary>
        /// Recursively searches the tree for the node whose Tag is the given element.
        /// </summary>
        /// <param name="element">The data structure to look for.</param>
        /// <param name="elementTreeNode">Receives the found node.</param>
        /// <param name="thisTreeNode">The node to start from; if null the first root node is used.</param>
        public static bool FindTreeNode(ElementBase element, ref TreeNode elementTreeNode, TreeView treeView, TreeNode thisTreeNode)
        {
            // With no start node the search begins at the first root only, so elements under any
            // later root are not found; an empty tree returns false.
            if (thisTreeNode == null)
            {
                if (treeView.Nodes.Count == 0)
                    return false;
                else
                    thisTreeNode = treeView.Nodes[0];
            }

            // Tags are compared by reference, so only the very same element instance matches, not
            // an equal copy.
            if (thisTreeNode.Tag == element)
            {
                elementTreeNode = thisTreeNode;
                return true;
            }
            else
            {
                // Depth-first, pre-order search that stops at the first match; when nothing
                // matches, elementTreeNode keeps whatever value the caller passed in.
                foreach (TreeNode childNode in thisTreeNode.Nodes)
                {
                    if (FindTreeNode(element, ref elementTreeNode, treeView, childNode))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// This method updates the image index of given TreeNode and optionally do the same to all TreeNodes recursively.
        /// </summary>
        /// <param name="thisTreeNode">The TreeNode which index needs to be updated.</param>
        /// <param name="reset">If true the HasWarning property set to false in every case. 
        /// So this is the perfect candidate how to update HasWarnings after Save As, Save or Open.</param>
        /// <param name="all">If true the same update happens to all TreeNodes recursively.</param>
        public static void updateIndexForTreeNode(TreeNode thisTreeNode, bool reset, bool all)
        {
            // Only group nodes change image: 12 when HasWarning is set, otherwise 2; other nodes
            // keep their images but are still traversed when all is true.
            if (nodeIsGroupElement(thisTreeNode))
            {
                ElementGroup element = thisTreeNode.Tag as ElementGroup;
                // Clearing the flag here, before the check, means a reset always leaves the group
                // showing image 2.
                if (reset)  // set all HasWarning to false at first level
                    element.HasWarning = false;
                if (element.HasWarning)
                {
                    thisTreeNode.ImageIndex = 12;
                    thisTreeNode.SelectedImageIndex = 12;
                }
                else
                {
                    thisTreeNode.ImageIndex = 2;
                    thisTreeNode.SelectedImageIndex = 2;
                }
            }
            if (all)
            {
                if (thisTreeNode.Nodes != null)
                {
                    foreach (TreeNode subNode in thisTreeNode.Nodes)
                        updateIndexForTreeNode(subNode, reset, true);
                }
            }
        }
        /// <summary>
        /// Refreshes group images across the whole tree by starting a full recursive update at each
        /// root node, with repainting suspended until all are done.
        /// </summary>
        public static void updateIndexes(TreeView pTreeView, bool reset)
        {
            if (pTreeView.Nodes != null)
            {
                pTreeView.BeginUpdate();
                foreach (TreeNode formNode in pTreeView.Nodes)    // it should contain just Form nodes
                    updateIndexForTreeNode(formNode, reset, true);
                pTreeView.EndUpdate();
            }
        }
#endregion

        /// <summary>
        /// Sets the operator's display text for the pair (condType, OpType): "toggle" covers eight
        /// operator types, "text" only EQUAL and NOT_EQUAL, and "number", "date" and "time" six
        /// each. Any other pair leaves HumanReadableRepresentation unchanged; e.g. "text" with r_lt
        /// assigns nothing. condType must be non-null and is matched case-sensitively.
        /// </summary>
        public static void setOperatorHumanReadableRepresentation(GroupToggleOperator groupToggleOperator, string condType)
        {
            if (condType.Equals("toggle"))
            {
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_EQUAL;
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_NOT_EQUAL;
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.IN))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_IN;
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.CONTAINS))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_CONTAINS;
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_lt))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_LESS;
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_leq))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_LESS_EQUAL;
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_gt))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_GREATER;
                if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_geq))
                    groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_TOGGLE_GREATER_EQUAL;
            }
            else
            {
                // The four kinds below are checked independently rather than as an else-if chain,
                // and at most one can match a given condType.
                if (condType.Equals("text"))
                {
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TXT_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TXT_NOT_EQUAL;
                }
                if (condType.Equals("number"))
                {
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_NUM_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_NUM_NOT_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_lt))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_NUM_LESS;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_leq))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_NUM_LESS_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_gt))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_NUM_GREATER;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_geq))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_NUM_GREATER_EQUAL;
                }

                if (condType.Equals("date"))
                {
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_DATE_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_DATE_NOT_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_lt))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_DATE_LESS;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_leq))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_DATE_LESS_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_gt))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_DATE_GREATER;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_geq))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_DATE_GREATER_EQUAL;

                }
                if (condType.Equals("time"))
                {
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TIME_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.NOT_EQUAL))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TIME_NOT_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_lt))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TIME_LESS;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_leq))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TIME_LESS_EQUAL;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_gt))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TIME_GREATER;
                    if (groupToggleOperator.OpType.Equals(GroupToggleOperatorTypes.r_geq))
                        groupToggleOperator.HumanReadableRepresentation = FormEditorGUI.Properties.Resources.GRP_OP_TIME_GREATER_EQUAL;
                }
            }
        }


    }
}
