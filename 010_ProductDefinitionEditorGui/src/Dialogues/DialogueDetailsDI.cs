/*
 * Shows a one-level view of a data input node picked in another tree. The constructor titles the
 * form, puts a type description under the tree and fills the tree from the node. FillTreview lists
 * the node's fieldsets first, then copies each tagged child as a plain node with an icon from
 * getIconIndex. If the node still holds only its placeholder child, the converter in myConverter
 * reads the structure in first, so the converter must be set before filling.
 */
using System;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using ProductDefinitionEditorGui.Properties;
using ProductDefinitionObjectConverter;

namespace ProductDefinitionEditorGui.Dialogues
{
    public partial class DialogueDetailsDI : Form
    {
        /// <summary>
        /// Converter handed in by the constructor; FillTreview uses it to read the structure of a
        /// node that has not been expanded yet.
        /// </summary>
        public XMLConverter myConverter;

        private void FillTreview(TreeNodeCollection pNodes, TreeNode selnode)
        {
            if (selnode != null && selnode.Tag != null) 
            {
                int di;

                ElementRepeatingGrp myData = selnode.Tag as ElementRepeatingGrp;

                // if the node is expandable   
                if (selnode.Nodes.Count == 1 && selnode.Nodes[0].Tag == null)
                {
                    // A single untagged child is a placeholder. It is replaced by the structure
                    // the converter reads, and the same call supplies the fieldset list. The
                    // members get this node's full name as path, as when the tree expands.
                    selnode.Nodes.Clear();
                    if (myData.DataInputMemberId != null)
                    {
                        myData.AvailableFieldsetList = myConverter.readDataInputStructure(
                            myData.DataInputMemberId,
                            selnode.Nodes, myData.DataInputFullName + ".");
                    }
                }

                // Fieldsets come first. Each text keeps only the part of definedAs before the
                // first dot; for example, name "F" defined as "Cust.Addr" with the status flag set
                // gives "F defined as Cust (Status)".
                if (myData.AvailableFieldsetList != null)
                {
                    foreach (ElementRepeatingGrp.FieldSetName fieldsetname in myData.AvailableFieldsetList)
                    {
                        string parameter;

                        if (fieldsetname.definedAs.Contains("."))
                        {
                            parameter = fieldsetname.definedAs.Substring(0, fieldsetname.definedAs.IndexOf("."));
                        }
                        else
                        {
                            parameter = fieldsetname.definedAs;
                        }
                        if (fieldsetname.amStatusFieldset)
                        {
                            parameter += " (Status)";
                        }
                        TreeNode tNodeFS = new TreeNode(fieldsetname.name + " defined as " + parameter);
                        // Image 3 (keyed DDrepeatingFs.ico) marks fieldset arrays and image 2
                        // (fieldset.ico) single fieldsets. tNodeFS only carries the text, and the
                        // added nodes have empty keys and no tag.
                        if (fieldsetname.amArray)
                        {
                            pNodes.Add("", tNodeFS.Text, 3, 3);
                        }
                        else
                        {
                            pNodes.Add("", tNodeFS.Text, 2, 2);
                        }
                    }
                }

                if (selnode.Nodes != null)
                {
                    // Tagged children are copied as new nodes with text and icon only, so the
                    // dialogue shows one level and leaves the source tree's nodes in place;
                    // untagged children are skipped.
                    foreach (TreeNode tNode in selnode.Nodes)
                    {
                        if (tNode.Tag != null)
                        {
                            di = getIconIndex(tNode);

                            TreeNode tNewNode = new TreeNode(tNode.Text, di, di);

                            pNodes.Add(tNewNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the member type to an image index in imageList1: records give 0, record arrays 1
        /// and fieldset arrays 3. Any other type, and a node without a tag, also gets 0.
        /// </summary>
        private int getIconIndex(TreeNode node)
        {
            int di = 0;
            if (node != null && node.Tag != null)
            {
                // fields have always to leave in times. for that, they don't have an own case in the switch
                switch ((node.Tag as ElementRepeatingGrp).DataInputMemberType)
                {
                    case ElementRepeatingGrp.ditype.RECORD:
                        di = 0;
                        break;

                    case ElementRepeatingGrp.ditype.ARRAY_RECORD:
                        di = 1;
                        break;

                    case ElementRepeatingGrp.ditype.ARRAY_FIELDSET:
                        di = 3;
                        break;

                    default:
                        break;
                }
            }

            return di;
        }

        /// <summary>
        /// Builds the label text from one resource string per member type, with "$1" replaced by
        /// the node's text; other types and untagged nodes give an empty label.
        /// </summary>
        private string GetType(TreeNode node)
        {
            if (node.Tag != null)
            {
                // fields have always to leave in times. for that, they don't have an own case in the switch
                switch ((node.Tag as ElementRepeatingGrp).DataInputMemberType)
                {
                    case ElementRepeatingGrp.ditype.RECORD:
                        return ProductDefinitionEditorGui.Properties.Resources.DI_DataStructure.Replace("$1", node.Text);

                    case ElementRepeatingGrp.ditype.ARRAY_RECORD:
                        return ProductDefinitionEditorGui.Properties.Resources.DI_DataStructureArray.Replace("$1", node.Text);

                    case ElementRepeatingGrp.ditype.ARRAY_FIELDSET:
                        return ProductDefinitionEditorGui.Properties.Resources.DI_FieldsetArray.Replace("$1", node.Text);

                    default:
                        break;
                }
            }
            return "";
        }
        public DialogueDetailsDI(TreeNode selnode, ref XMLConverter converter)
        {
            InitializeComponent();
            Text = "Details of " + selnode.Text;
            myConverter = converter;

            // BeginUpdate and EndUpdate hold back repainting while all nodes are added.
            // myConverter is assigned above because FillTreview may need it.
            treeViewDetailsDI.BeginUpdate();
            labelType.Text = GetType(selnode);
            FillTreview(treeViewDetailsDI.Nodes, selnode);
            treeViewDetailsDI.EndUpdate();
        }

        /// <summary>
        /// Setting DialogResult already ends a modal ShowDialog; a dialogue shown modeless has to
        /// be closed explicitly.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            if (!Modal) Close();
        }
    }
}
