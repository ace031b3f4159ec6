/*
 * Lets the user pick a textblock, qform or view from a copy of the main form's tree of that kind.
 * Nodes of the requested type appear bold, and only they are accepted by Select, double-click or
 * Return; a node matching a given SelectionObject is preselected. For textblocks, an optional HTML
 * preview is rendered by the main form into a temporary file and shown in the embedded browser.
 * The caller reads the result through the get methods after the dialogue closes, and the temporary
 * files are deleted when the form closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.IO;
using ProductDefinitionEditorGui;
using ProductDefinitionEditorGui.Properties;

using System.Data;

using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui.Dialogues
{
    public partial class MakeSelection : Form
    {
        /// <summary>
        /// Owner of the textblock, qform and view collections and of the preview and help services
        /// used below.
        /// </summary>
        private MainProductDefinitionEditorForm mainForm = null;
        /// <summary>
        /// Both fonts are made from the tree's font in populateTree; they stay null when no
        /// collection was loaded.
        /// </summary>
        private Font boldfont = null;
        private Font regularfont = null;
        /// <summary>
        /// Temporary HTML file and directory for the textblock preview; both are removed in
        /// MakeSelection_FormClosed.
        /// </summary>
        private string myHtmlFile;
        private string myHtmlDir;

        public MakeSelection(SelectionObject.SelectionTypes number, SelectionObject matchtofind, 
                             MainProductDefinitionEditorForm _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            populateTree(number, matchtofind);

            // Qforms and views have no preview, so its checkbox is hidden and disabled;
            // AfterSelect then hides the browser for every selectable node.
            if(number == SelectionObject.SelectionTypes.QFORM || number == SelectionObject.SelectionTypes.VIEW)
            {
                checkBoxTBPreview.Visible = false;
                checkBoxTBPreview.Enabled = false;
            }
            // Both paths derive from one temporary file name; for example, "tmp1A2B.tmp" gives the
            // HTML file "tmp1A2B.html", and the directory uses the same name with its extension
            // changed.
            myHtmlFile = Path.GetTempFileName();
            myHtmlDir = myHtmlFile;
            myHtmlDir = Path.ChangeExtension(myHtmlDir, "");
            myHtmlFile = Path.ChangeExtension(myHtmlFile, "html");

            // Done last: the designer starts the box checked, so a stored false raises
            // CheckedChanged, which collapses the preview panel and writes the value back; a
            // stored true raises nothing.
            checkBoxTBPreview.Checked = RegistrySettings.Read("ContentWizardTextBlockSelectionPreview", true);
        }

        /// <summary>
        /// Rich textblocks are treated as textblocks wherever a node's type is compared with the
        /// requested type.
        /// </summary>
        private SelectionObject.SelectionTypes objectSelectionType(SelectionObject.SelectionTypes orgType)
        {
            if (orgType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH)
            {
                orgType = SelectionObject.SelectionTypes.TEXTBLOCK;
            }
            return orgType;
        }


        /// <summary>
        /// The requested type, set by setTreeNodeSelectable; AfterSelect, DoubleClick and KeyDown
        /// only accept nodes whose mapped type equals it.
        /// </summary>
        private SelectionObject.SelectionTypes selectable_number;
        /// <summary>
        /// Only TEXTBLOCK, QFORM and VIEW load a collection; any other type leaves the tree empty.
        /// </summary>
        private void populateTree(SelectionObject.SelectionTypes number, SelectionObject matchtofind)
        {
            TreeNodeCollection treenodecollection = null;
            if (number == SelectionObject.SelectionTypes.TEXTBLOCK)
            {
                mainForm.RefreshTextblockCollection();
                treenodecollection = mainForm.myTBCollection;
            }
            else if (number == SelectionObject.SelectionTypes.QFORM)
            {
                mainForm.RefreshQFormCollection();
                treenodecollection = mainForm.myQFormCollection;
            }
            else if (number == SelectionObject.SelectionTypes.VIEW)
            {
                mainForm.RefreshViewCollection();
                treenodecollection = mainForm.myViewCollection;
            }

            if (treenodecollection != null)
            {
                foreach (object o in treenodecollection)
                {
                    // Each root is cloned with its subtree, so expanding, recolouring and
                    // reselecting here leaves the main form's collection untouched.
                    TreeNode tNode = (o as TreeNode).Clone() as TreeNode;
                    tNode.Expand();
                    treeViewSelect.Nodes.Add(tNode);
                }

                boldfont = new System.Drawing.Font(treeViewSelect.Font, FontStyle.Bold);
                regularfont = new System.Drawing.Font(treeViewSelect.Font, FontStyle.Regular);

                if (treeViewSelect.Nodes.Count > 0)
                {
                    // The first root is selected before the walk because setNodeFont reads the
                    // current selection's Id when picking the match.
                    treeViewSelect.Select();
                    treeViewSelect.SelectedNode = treeViewSelect.Nodes[0];
                    setTreeNodeSelectable(number, matchtofind);
                }
            }
        }

        private void setTreeNodeSelectable(SelectionObject.SelectionTypes number, SelectionObject matchtofind)
        {
            selectable_number = number;

            setNodeFont(treeViewSelect.Nodes, number, matchtofind);
        }

        /// <summary>
        /// Walks the whole tree depth first, setting bold for nodes of the requested type and
        /// regular for the rest. Example: seeking Id "7" among matching nodes with Ids 5, 7 and 9
        /// in that order, 5 is picked while the selection lacks 7, then 7, and 9 no longer replaces
        /// it.
        /// </summary>
        private void setNodeFont(TreeNodeCollection pNodeCollection, 
                                 SelectionObject.SelectionTypes number, SelectionObject matchtofind)
        {
            foreach (TreeNode tNode in pNodeCollection)
            {
                SelectionObject so = tNode.Tag as SelectionObject;
                SelectionObject soSelected = treeViewSelect.SelectedNode.Tag as SelectionObject;

                if (objectSelectionType(so.SelectionType) == number)
                {
                    tNode.NodeFont = boldfont;
                }
                else
                {
                    tNode.NodeFont = regularfont;
                }

                if(matchtofind != null && 
                   so.Name.Equals(matchtofind.Name) && 
                   so.Path.Equals(matchtofind.Path))
                {
                    // A node matching on name and path is selected when no Id is sought, when its
                    // Id matches, or when the current selection lacks the sought Id. A later match in
                    // the walk overrides an earlier one unless that one has the sought Id.
                    if(matchtofind.Id.Equals("") || 
                       so.Id.Equals(matchtofind.Id) || 
                       !soSelected.Id.Equals(matchtofind.Id))
                    {
                        treeViewSelect.SelectedNode = tNode;
                    }
                }

                if (tNode.Nodes.Count>0)
                {
                    setNodeFont(tNode.Nodes, number, matchtofind);
                }
            }
        }
        private void ButtonSelect_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            if (!Modal) Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            if (!Modal) Close();
        }

        // The node last selected, which the getters read: once the closed dialogue has lost its
        // handle, Mono's SelectedNode answers the node selected before the handle was made.
        private TreeNode myChosenNode;
        private TreeNode chosenNode { get { return myChosenNode ?? treeViewSelect.SelectedNode; } }

        /// <summary>
        /// Returns the Name of the chosen node's SelectionObject, or the node's text when it has no
        /// tag; the other getters read the tag without that fallback.
        /// </summary>
        public string getSelection()
        {
            if (chosenNode.Tag != null)
            {
                return (chosenNode.Tag as SelectionObject).Name;
            }
            return chosenNode.Text;
        }

        public string getSelectionGid()
        {
            SelectionObject so = (chosenNode.Tag as SelectionObject);
            return so.Gid;
        }

        public string getSelectionId()
        {
            SelectionObject so = (chosenNode.Tag as SelectionObject);
            return so.Id;
        }

        public string getSelectionPath()
        {
            SelectionObject so = (chosenNode.Tag as SelectionObject);
            return so.Path;
        }

        /// <summary>
        /// True only for rich textblocks, which objectSelectionType otherwise merges with plain
        /// ones.
        /// </summary>
        public bool getRich()
        {
            return ((chosenNode.Tag as SelectionObject).SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH);
        }

        private void treeViewSelect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Kept for the getters, which are called after the dialogue has closed.
            myChosenNode = e.Node;
            if (e.Node != null)
            {
                SelectionObject so = (e.Node.Tag as SelectionObject);
                if (objectSelectionType(so.SelectionType) == selectable_number)
                {
                    ButtonSelect.Enabled = true;
                    // The preview runs only while the checkbox is enabled and checked, and only
                    // for plain or rich textblocks; in every other case a selectable node hides
                    // the browser.
                    if (this.checkBoxTBPreview.Enabled && this.checkBoxTBPreview.Checked)
                    {
                        if(so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK ||
                           so.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH)
                        {
                            // The Id must parse as an unsigned number: "42" previews textblock 42,
                            // "abc" (FormatException) or "-3" (OverflowException) hide the
                            // browser, and "0" leaves the browser as it was.
                            uint myNumber = 0;
                            try
                            {
                                myNumber = Convert.ToUInt32(so.Id);
                            }
                            catch (FormatException)
                            {
                                this.webBrowserTB.Visible = false;
                                myNumber = 0;
                            }
                            catch (OverflowException)
                            {
                                this.webBrowserTB.Visible = false;
                                myNumber = 0;
                            }

                            if(myNumber != 0)
                            {
                                string myFilename = myHtmlFile;
                                this.webBrowserTB.Visible = true;
                                try
                                {
                                    // showTBPreview gets the file name by ref and may change it,
                                    // so the browser navigates to the returned name; any failure
                                    // just hides the browser.
                                    mainForm.showTBPreview(myNumber, ref myFilename, myHtmlDir);
                                    this.webBrowserTB.Navigate(myFilename);
                                }
                                catch (Exception)
                                {
                                    this.webBrowserTB.Visible = false;
                                }
                            }
                        }
                        else
                        {
                            this.webBrowserTB.Visible = false;
                        }
                    }
                    else
                    {
                        this.webBrowserTB.Visible = false;
                    }
                }
                else
                {
                    // A node that is not selectable disables Select, and hides the preview if it
                    // is active.
                    if (this.checkBoxTBPreview.Enabled && this.checkBoxTBPreview.Checked)
                    {
                        this.webBrowserTB.Visible = false;
                    }
                    ButtonSelect.Enabled = false;
                }
            }
        }

        private void treeViewSelect_DoubleClick(object sender, EventArgs e)
        {
            SelectionObject so = (treeViewSelect.SelectedNode.Tag as SelectionObject);
            // Setting DialogResult ends a modal ShowDialog, so a double-click on an allowed node
            // acts like Select.
            if (objectSelectionType(so.SelectionType) == selectable_number)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void treeViewSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // Return on an allowed node confirms the selection the same way.
            if (e.KeyCode == Keys.Return)
            {
                SelectionObject so = (treeViewSelect.SelectedNode.Tag as SelectionObject);
                if (objectSelectionType(so.SelectionType) == selectable_number)
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void treeViewSelect_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Every help path (F1 on the tree or form, and the Help button) ends here with the
            // same topic; the arguments are not read, so null is passed along.
            mainForm.DoShowHelp("14300");
        }

        /// <summary>
        /// Shows or collapses the preview panel and stores the choice for the next dialogue.
        /// Turning it on previews the current node at once if it is a textblock, rich included;
        /// here a bad Id keeps the browser as it was.
        /// </summary>
        private void checkBoxTBPreview_CheckedChanged(object sender, EventArgs e)
        {
            if(this.checkBoxTBPreview.Checked)
            {
                this.splitContainerTextblock.Panel2Collapsed = false;

                SelectionObject so = (treeViewSelect.SelectedNode.Tag as SelectionObject);
                if (objectSelectionType(so.SelectionType) == SelectionObject.SelectionTypes.TEXTBLOCK)
                {
                    uint myNumber = 0;
                    try
                    {
                        myNumber = Convert.ToUInt32(so.Id);
                    }
                    catch (FormatException)
                    {
                        myNumber = 0;
                    }
                    catch (OverflowException)
                    {
                        myNumber = 0;
                    }

                    if (myNumber != 0)
                    {
                        string myFilename = myHtmlFile;
                        this.webBrowserTB.Visible = true;
                        try
                        {
                            mainForm.showTBPreview(myNumber, ref myFilename, myHtmlDir);
                            this.webBrowserTB.Navigate(myFilename);
                        }
                        catch (Exception)
                        {
                            this.webBrowserTB.Visible = false;
                        }
                    }
                }
            }
            else
            {
                this.splitContainerTextblock.Panel2Collapsed = true;
            }

            RegistrySettings.Write("ContentWizardTextBlockSelectionPreview", checkBoxTBPreview.Checked);
        }

        private void MakeSelection_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the preview HTML file and the directory passed to showTBPreview, with
            // everything inside it.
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
        /// Clears the manual highlight from Leave before a click can move the selection, so the old
        /// node does not keep it.
        /// </summary>
        private void treeViewSelect_MouseDown(object sender, MouseEventArgs e)
        {
            if (treeViewSelect.SelectedNode != null)
            {
                treeViewSelect.SelectedNode.BackColor = treeViewSelect.BackColor;
                treeViewSelect.SelectedNode.ForeColor = treeViewSelect.ForeColor;
            }
        }

        /// <summary>
        /// Focus is back and the tree draws its own highlight again, so the manual colours are
        /// dropped.
        /// </summary>
        private void treeViewSelect_Enter(object sender, EventArgs e)
        {
            if (treeViewSelect.SelectedNode != null)
            {
                treeViewSelect.SelectedNode.BackColor = treeViewSelect.BackColor;
                treeViewSelect.SelectedNode.ForeColor = treeViewSelect.ForeColor;
            }
        }

        /// <summary>
        /// The tree keeps its default HideSelection, so it hides its own highlight when unfocused;
        /// these colours keep the selected node visible until focus returns.
        /// </summary>
        private void treeViewSelect_Leave(object sender, EventArgs e)
        {
            if (treeViewSelect.SelectedNode != null)
            {
                treeViewSelect.SelectedNode.BackColor = SystemColors.ControlDark;
                treeViewSelect.SelectedNode.ForeColor = SystemColors.HighlightText;
            }       
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            HelpRequestedHandler(sender, null);
        }

        private void HelpRequestedHandler(object sender, HelpEventArgs hlpevent)
        {
            treeViewSelect_HelpRequested(sender, null);
        }

        private void MakeSelection_Load(object sender, EventArgs e)
        {
        }
    }
}
