/*
 * Shows a modal tree of fields grouped under their field sets and reports which field the user
 * picked. Call SetFieldSets to fill the tree, then ShowFormAtLocation to open it, then GetResult
 * to read the pick. The selection handler stores the picked field, and only nodes whose Tag holds
 * a Field enable OK.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FormObjectClass;

namespace FormEditorGUI
{
    /// <summary>
    /// Picks one field, grouped by field set, next to the button that opened it.
    /// </summary>
    public class InsertFieldDialog : Form
    {
        private TreeView treeViewFields = new TreeView();
        private Button buttonOK = new Button();
        /// <summary>
        /// Updated on each selection change. Set nodes carry no Tag, so selecting one sets this to
        /// null.
        /// </summary>
        private Field chosen;

        public InsertFieldDialog()
        {
            Button buttonCancel = new Button();
            SuspendLayout();
            Text = Properties.Resources.DIALOG_select_a_field;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            // Manual placement makes the form use the Location set in ShowFormAtLocation instead
            // of a default position.
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(260, 300);
            treeViewFields.Name = "treeViewFields";
            treeViewFields.Bounds = new Rectangle(6, 6, 248, 254);
            treeViewFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Keeps the selected node highlighted while focus is on the buttons.
            treeViewFields.HideSelection = false;
            treeViewFields.AfterSelect += delegate
            {
                chosen = treeViewFields.SelectedNode == null ? null : treeViewFields.SelectedNode.Tag as Field;
                buttonOK.Enabled = chosen != null;
            };
            // Closes with OK only when a field node is chosen. Double-clicking a set node leaves
            // the dialog open.
            treeViewFields.NodeMouseDoubleClick += delegate { if (GetResult() != null) DialogResult = DialogResult.OK; };
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            // Starts disabled, and AcceptButton points here, so Enter cannot confirm before a
            // field is selected.
            buttonOK.Enabled = false;
            buttonOK.Bounds = new Rectangle(98, 268, 75, 23);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Bounds = new Rectangle(179, 268, 75, 23);
            buttonOK.Anchor = buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { treeViewFields, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ResumeLayout(false);
        }

        public void SetFieldSets(Dictionary<string, FieldSet> fieldSets)
        {
            // The tree is cleared first, so repeated calls replace its contents. A null argument
            // leaves it empty.
            treeViewFields.Nodes.Clear();
            if (fieldSets == null) return;
            foreach (FieldSet fs in fieldSets.Values)
            {
                TreeNode setNode = treeViewFields.Nodes.Add(fs.Name);
                foreach (Field fld in fs.Fields)
                    setNode.Nodes.Add(new TreeNode(fld.Name) { Tag = fld });
            }
            // Only a lone set is expanded; with several, all stay collapsed.
            if (treeViewFields.Nodes.Count == 1) treeViewFields.Nodes[0].Expand();
        }

        /// <summary>Shows the dialog modally with its top left corner at location (screen coordinates).</summary>
        public DialogResult ShowFormAtLocation(Point location)
        {
            Location = location;
            return ShowDialog();
        }

        /// <summary>The chosen field, or null while a field set or nothing is selected; kept when the dialog closes.</summary>
        public Field GetResult()
        {
            return chosen;
        }
    }
}
