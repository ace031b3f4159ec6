/*
 * Lets the user pick a view from a tree copied from the main form, set default-select, editable
 * and filter options, and an include condition, then writes the choices back to an ElementView.
 * The caller constructs the dialog, calls loadView to copy the element's values and fill the tree,
 * and calls getResults after the user confirms. Selecting a tree node records that node's name,
 * id, path and gid in the fields through selectView. The OK button is enabled only while a view
 * node is chosen. The fields view, viewid, viewgid, viewpath, filter and vID carry state between
 * loadView, the selection handlers and getResults.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using ProductDefinitionEditorGui.Dialogues.Component;
using ProductDefinitionEditorGui.Properties;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui.Dialogues
{
	public class DialogueView : Form
	{
		private MainProductDefinitionEditorForm mainForm;

		/// <summary>
		/// An empty string means no view is chosen, and ValidateView disables OK in that case.
		/// </summary>
		private string view = "";

		private string viewgid;

		private string viewid;

		private string viewpath;

		/// <summary>
		/// An empty string matches the blank first entry that fillViewFilters puts in the combo
		/// box.
		/// </summary>
		private string filter = "";

		/// <summary>
		/// Set by loadView; populateTree uses it to find and reselect the stored view in the tree.
		/// </summary>
		private ElementView myElement;

		private string myHtmlFile;

		/// <summary>
		/// When this is empty, getResults asks the element to generate a new ID.
		/// </summary>
		private string vID = "";

		private IContainer components;

		private Panel panelButtons;

		private Button buttonCancel;

		private Button buttonOk;

		private ImageList imagelistmakeselection;

		private Button buttonHelp;

		private TabControl viewTabControl;

		private TabPage generalTabPage;

		private Panel panelView;

		private GroupBox groupBox1;

		private CheckBox checkBoxSelected;

		private CheckBox checkBoxEditable;

		private SplitContainer SplitContainerView;

		private TreeView treeViewSelect;

		private SplitContainer splitContainerTextblocks;

		private ListView listView1;

		private Panel panelPreview;

		private WebBrowser webBrowserTB;

		private Panel panelPreviewLabel;

		private Label labelTextblocks;

		private TabPage conditionalTabPage;

		private Panel panelConditions;

		private ErrorProvider errorProviderView;

		private IncludeCondition includeConditionView;

		private Label labelFilter;

		private ToolTippedComboBox toolTippedComboBoxFilter;

		/// <summary>
		/// readOnly disables both the view panel and the condition panel. maxitems decides whether
		/// the editable box is usable and which default-select caption is shown.
		/// </summary>
		public DialogueView(bool readOnly, MainProductDefinitionEditorForm _mainForm, bool parentgroup, int maxitems)
		{
			this.mainForm = _mainForm;
			this.InitializeComponent();
			this.includeConditionView.ConditionText = Resources.Condition_Dialog_View;
			this.includeConditionView.CheckBoxConditionText = Resources.ConditionCB_Dialog_View;
			this.panelView.Enabled = (!readOnly);
			this.panelConditions.Enabled = (!readOnly);
			// OK stays off until ValidateView sees a chosen view.
			this.buttonOk.Enabled = false;
			this.buttonCancel.Enabled = true;
			// The editable option is offered only when exactly one item is allowed. loadView still
			// copies the stored Editable value into the disabled box.
			if (maxitems != 1)
			{
				this.checkBoxEditable.Enabled = false;
			}
			// When the main form does not support default selection, loadView leaves this box
			// unchecked instead of copying DefaultSelect.
			this.checkBoxSelected.Enabled = this.mainForm.support_view_defaultselect();
			if (maxitems == 1)
			{
				this.checkBoxSelected.Text = Resources.DefaultSelect_First;
			}
			else
			{
				this.checkBoxSelected.Text = Resources.DefaultSelect_All;
			}
			this.myHtmlFile = Path.GetTempFileName();
			this.myHtmlFile = Path.ChangeExtension(this.myHtmlFile, "html");
			// In a new project, the parent of the main form's selected node supplies the fields
			// that conditions may use. In other projects, the main form's field collection
			// supplies them.
			TreeNode selectedTreeNode = this.mainForm.findParent(this.mainForm.mySelectedTreeNode);
			if (this.mainForm.MyIsNewProject())
			{
				this.fillfieldlistsNew(selectedTreeNode);
			}
			else
			{
				this.fillfieldlists();
			}
			this.fillViewFilters();
		}

		/// <summary>
		/// An index past the last tab is ignored. The OK state is refreshed in either case.
		/// </summary>
		public void SetActiveTab(int tabnr)
		{
			if (this.viewTabControl.TabCount > tabnr)
			{
				this.viewTabControl.SelectedIndex = tabnr;
			}
			this.ValidateView();
		}

		/// <summary>
		/// Turning on the condition option without adding any condition is rejected with a message,
		/// and OK then leaves the dialog open.
		/// </summary>
		private bool ValidateConditions()
		{
			if (this.includeConditionView.UseCondition && this.includeConditionView.NumberOfConditions() == 0)
			{
				MessageBox.Show(Resources.ConditionError, Resources.CONTENT_WIZARD);
				return false;
			}
			return true;
		}

		private void ValidateView()
		{
			this.buttonOk.Enabled = !this.view.Equals(string.Empty);
		}

		public void fillfieldlists()
		{
			this.mainForm.RefreshFieldCollection();
			this.includeConditionView.fillfields(this.mainForm.myFieldCollection);
		}

		/// <summary>
		/// Nothing is filled when the parent is null, is not an ElementBase, or has no available
		/// fields.
		/// </summary>
		public void fillfieldlistsNew(TreeNode parentNode)
		{
			this.mainForm.RefreshFieldCollection();
			if (parentNode != null && parentNode.Tag is ElementBase && ((ElementBase)parentNode.Tag).availableFieldsForCond != null)
			{
				this.includeConditionView.fillfieldsNew(((ElementBase)parentNode.Tag).availableFieldsForCond);
			}
		}

		public void fillViewFilters()
		{
			this.mainForm.RefreshViewFilterCollection();
			this.toolTippedComboBoxFilter.Items.Clear();
			// The leading blank entry lets the user choose no filter.
			this.toolTippedComboBoxFilter.Items.Add("");
			this.toolTippedComboBoxFilter.Items.AddRange(this.mainForm.myViewFilterCollection.ToArray());
		}

		/// <summary>
		/// Each top-level node from the main form is cloned, so expanding it here leaves the main
		/// form's tree unchanged. Setting SelectedNode raises AfterSelect, which runs selectView.
		/// The view fields that loadView set are therefore replaced by whichever node ends up
		/// selected: first the first root node, then any match found by setNodeFont.
		/// </summary>
		public void populateTree()
		{
			SelectionObject matchtofind = null;
			if (this.myElement != null)
			{
				matchtofind = new SelectionObject(SelectionObject.SelectionTypes.VIEW, this.myElement.ViewGid, this.myElement.ViewId, this.myElement.ViewTitle, this.myElement.ViewPath);
			}
			this.mainForm.RefreshViewCollection();
			TreeNodeCollection myViewCollection = this.mainForm.myViewCollection;
			if (myViewCollection != null)
			{
				foreach (TreeNode treeNode in myViewCollection)
				{
					TreeNode treeNode2 = treeNode.Clone() as TreeNode;
					treeNode2.Expand();
					this.treeViewSelect.Nodes.Add(treeNode2);
				}
				if (this.treeViewSelect.Nodes != null && this.treeViewSelect.Nodes.Count > 0)
				{
					this.treeViewSelect.Select();
					this.treeViewSelect.SelectedNode = this.treeViewSelect.Nodes[0];
					this.setTreeNodeSelectable(matchtofind);
				}
			}
		}

		private void setTreeNodeSelectable(SelectionObject matchtofind)
		{
			this.setNodeFont(this.treeViewSelect.Nodes, matchtofind);
		}

		private void setNodeFont(TreeNodeCollection pNodeCollection, SelectionObject matchtofind)
		{
			// View nodes are shown in bold so the user can see which nodes can be chosen. All
			// other nodes use the regular font.
			Font font = new Font(this.treeViewSelect.Font, FontStyle.Bold);
			Font font2 = new Font(this.treeViewSelect.Font, FontStyle.Regular);
			foreach (TreeNode treeNode in pNodeCollection)
			{
				SelectionObject selectionObject = treeNode.Tag as SelectionObject;
				// This is read again for each node, because a match earlier in the walk changes
				// the selected node.
				SelectionObject selectionObject2 = this.treeViewSelect.SelectedNode.Tag as SelectionObject;
				if (selectionObject.SelectionType == SelectionObject.SelectionTypes.VIEW)
				{
					treeNode.NodeFont = font;
				}
				else
				{
					treeNode.NodeFont = font2;
				}
				// A node matches on name and path. Its id must also match, unless the stored id is
				// empty or the currently selected node's id is not the stored id. The tree
				// is walked depth-first and each match overwrites the previous one, so the last
				// match wins.
				if (matchtofind != null && selectionObject.Name.Equals(matchtofind.Name) && selectionObject.Path.Equals(matchtofind.Path) && (matchtofind.Id.Equals("") || selectionObject.Id.Equals(matchtofind.Id) || !selectionObject2.Id.Equals(matchtofind.Id)))
				{
					this.treeViewSelect.SelectedNode = treeNode;
				}
				if (treeNode.Nodes.Count > 0)
				{
					this.setNodeFont(treeNode.Nodes, matchtofind);
				}
			}
		}

		/// <summary>
		/// Only a view node updates the id, path and gid. Selecting any other node just clears
		/// view, which disables OK and leaves the earlier id, path and gid in place.
		/// </summary>
		private void selectView()
		{
			if (this.treeViewSelect.SelectedNode != null)
			{
				SelectionObject selectionObject = this.treeViewSelect.SelectedNode.Tag as SelectionObject;
				if (selectionObject.SelectionType == SelectionObject.SelectionTypes.VIEW)
				{
					this.view = selectionObject.Name;
					this.viewid = selectionObject.Id;
					this.viewpath = selectionObject.Path;
					this.viewgid = selectionObject.Gid;
				}
				else
				{
					this.view = "";
				}
			}
			this.ValidateView();
		}

		private void treeViewSelect_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.selectView();
			// When the view panel is disabled (read-only), the selected node is painted in
			// ControlDark and HighlightText colors.
			if (e.Node != null && !this.panelView.Enabled)
			{
				this.treeViewSelect.SelectedNode.BackColor = SystemColors.ControlDark;
				this.treeViewSelect.SelectedNode.ForeColor = SystemColors.HighlightText;
			}
		}

		/// <summary>
		/// Setting DialogResult closes a modal dialog by itself, so Close is called only when the
		/// form is shown modeless.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			if (this.ValidateConditions())
			{
				this.DialogResult = DialogResult.OK;
				if (!this.Modal)
				{
					this.Close();
				}
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// dirty is only ever set to true here, never reset, so the caller's earlier value carries
		/// through. A change of title or path also resets ErrorState to 0. A change of ViewId alone
		/// does not mark the element dirty. ShowHide is 0 for include and 1 otherwise. For example,
		/// a stored ShowHide of 1 with ConditionInclude true compares false against true, so dirty
		/// is set.
		/// </summary>
		public void getResults(ElementView pElement, ref bool dirty)
		{
			try
			{
				if (!pElement.ViewTitle.Equals(this.view))
				{
					pElement.ErrorState = 0;
					dirty = true;
				}
				pElement.ViewTitle = this.view;
				if (pElement.DefaultSelect != this.checkBoxSelected.Checked)
				{
					dirty = true;
				}
				pElement.DefaultSelect = this.checkBoxSelected.Checked;
				if (pElement.Editable != this.checkBoxEditable.Checked)
				{
					dirty = true;
				}
				pElement.Editable = this.checkBoxEditable.Checked;
				if (!pElement.ViewGid.Equals(this.viewgid))
				{
					dirty = true;
				}
				pElement.ViewGid = this.viewgid;
				pElement.ViewId = this.viewid;
				if (!pElement.ViewPath.Equals(this.viewpath))
				{
					pElement.ErrorState = 0;
					dirty = true;
				}
				pElement.ViewPath = this.viewpath;
				if (this.vID.Equals(""))
				{
					this.vID = ((ElementBase)pElement).generateNewID();
				}
				pElement.VID = this.vID;
				if (((ElementBase)pElement).UseCondition != this.includeConditionView.UseCondition)
				{
					dirty = true;
				}
				((ElementBase)pElement).UseCondition = this.includeConditionView.UseCondition;
				if ((((ElementBase)pElement).ShowHide == 0) != this.includeConditionView.ConditionInclude)
				{
					dirty = true;
				}
				if (((ElementBase)pElement).ConditionAnd != this.includeConditionView.ConditionAnd)
				{
					dirty = true;
				}
				if (this.includeConditionView.AmDirty)
				{
					dirty = true;
				}
				((ElementBase)pElement).ShowHide = (this.includeConditionView.ConditionInclude ? 0 : 1);
				((ElementBase)pElement).ConditionAnd = this.includeConditionView.ConditionAnd;
				this.includeConditionView.getConditionList(ref ((ElementBase)pElement).ConditionList);
				if (!pElement.Filter.Equals(this.filter))
				{
					dirty = true;
				}
				pElement.Filter = this.filter;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The fields are set before populateTree so that the stored view can be matched and
		/// reselected. Selection events inside populateTree then overwrite view, viewid, viewpath
		/// and viewgid from the selected node. FindStringExact returns -1 when the stored filter is
		/// not in the list, which leaves the combo box without a selection.
		/// </summary>
		public void loadView(ElementView pElement)
		{
			try
			{
				this.view = pElement.ViewTitle;
				if (this.checkBoxSelected.Enabled)
				{
					this.checkBoxSelected.Checked = pElement.DefaultSelect;
				}
				this.checkBoxEditable.Checked = pElement.Editable;
				this.viewid = pElement.ViewId;
				this.viewgid = pElement.ViewGid;
				this.viewpath = pElement.ViewPath;
				this.myElement = pElement;
				this.vID = pElement.VID;
				this.filter = pElement.Filter;
				this.populateTree();
				this.toolTippedComboBoxFilter.SelectedIndex = this.toolTippedComboBoxFilter.FindStringExact(this.filter);
				this.includeConditionView.UseCondition = ((ElementBase)pElement).UseCondition;
				this.includeConditionView.ConditionAnd = ((ElementBase)pElement).ConditionAnd;
				this.includeConditionView.ConditionInclude = (((ElementBase)pElement).ShowHide == 0);
				this.includeConditionView.setConditionList(ref ((ElementBase)pElement).ConditionList);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// A double-click confirms only when a view is chosen, so double-clicking a folder just
		/// expands or collapses it.
		/// </summary>
		private void treeViewSelect_DoubleClick(object sender, EventArgs e)
		{
			if (this.buttonOk.Enabled)
			{
				this.buttonOk.PerformClick();
			}
		}

		/// <summary>
		/// Clicking or entering the tree restores the normal colors. Leave paints the highlight
		/// colors again so the selection stays visible while focus is elsewhere.
		/// </summary>
		private void treeViewSelect_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.treeViewSelect.SelectedNode != null)
			{
				this.treeViewSelect.SelectedNode.BackColor = this.treeViewSelect.BackColor;
				this.treeViewSelect.SelectedNode.ForeColor = this.treeViewSelect.ForeColor;
			}
		}

		private void treeViewSelect_Enter(object sender, EventArgs e)
		{
			if (this.treeViewSelect.SelectedNode != null)
			{
				this.treeViewSelect.SelectedNode.BackColor = this.treeViewSelect.BackColor;
				this.treeViewSelect.SelectedNode.ForeColor = this.treeViewSelect.ForeColor;
			}
		}

		/// <summary>
		/// Marks the selected node with highlight colors while focus is outside the tree.
		/// </summary>
		private void treeViewSelect_Leave(object sender, EventArgs e)
		{
			if (this.treeViewSelect.SelectedNode != null)
			{
				this.treeViewSelect.SelectedNode.BackColor = SystemColors.ControlDark;
				this.treeViewSelect.SelectedNode.ForeColor = SystemColors.HighlightText;
			}
		}

		/// <summary>
		/// The condition tab (index 1) gets its own help topic. Every other tab shares the general
		/// view topic.
		/// </summary>
		private void treeViewSelect_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			if (this.viewTabControl.SelectedIndex == 1)
			{
				this.mainForm.DoShowHelp("22141");
				return;
			}
			this.mainForm.DoShowHelp("20494");
		}

		/// <summary>
		/// The Help button and the form-level help request both go through the tree's handler, so
		/// they show the same tab-dependent topic.
		/// </summary>
		private void buttonHelp_Click(object sender, EventArgs e)
		{
			this.HelpRequestedHandler(sender, null);
		}

		private void HelpRequestedHandler(object sender, HelpEventArgs hlpevent)
		{
			this.treeViewSelect_HelpRequested(sender, null);
		}

		private void panelConditions_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			this.mainForm.DoShowHelp("22141");
		}

		/// <summary>
		/// Stores the chosen item's text. The blank first entry gives an empty filter.
		/// </summary>
		private void toolTippedComboBoxFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.filter = this.toolTippedComboBoxFilter.SelectedItem.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The second panel of SplitContainerView, which holds the text block
		/// list and the preview browser, starts collapsed, so only the tree is shown. The condition
		/// captions set here are replaced by resource strings in the constructor. OK and Cancel are
		/// registered as the form's accept and cancel buttons, so Enter and Escape trigger them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogueView));
			this.SplitContainerView = new SplitContainer();
			this.treeViewSelect = new TreeView();
			this.imagelistmakeselection = new ImageList(this.components);
			this.splitContainerTextblocks = new SplitContainer();
			this.listView1 = new ListView();
			this.panelPreview = new Panel();
			this.webBrowserTB = new WebBrowser();
			this.panelPreviewLabel = new Panel();
			this.labelTextblocks = new Label();
			this.panelButtons = new Panel();
			this.buttonHelp = new Button();
			this.buttonCancel = new Button();
			this.buttonOk = new Button();
			this.viewTabControl = new TabControl();
			this.generalTabPage = new TabPage();
			this.panelView = new Panel();
			this.groupBox1 = new GroupBox();
			this.labelFilter = new Label();
			this.checkBoxSelected = new CheckBox();
			this.checkBoxEditable = new CheckBox();
			this.conditionalTabPage = new TabPage();
			this.panelConditions = new Panel();
			this.errorProviderView = new ErrorProvider(this.components);
			this.toolTippedComboBoxFilter = new ToolTippedComboBox();
			this.includeConditionView = new IncludeCondition();
			this.SplitContainerView.Panel1.SuspendLayout();
			this.SplitContainerView.Panel2.SuspendLayout();
			this.SplitContainerView.SuspendLayout();
			this.splitContainerTextblocks.Panel1.SuspendLayout();
			this.splitContainerTextblocks.Panel2.SuspendLayout();
			this.splitContainerTextblocks.SuspendLayout();
			this.panelPreview.SuspendLayout();
			this.panelPreviewLabel.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.viewTabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.panelView.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.conditionalTabPage.SuspendLayout();
			this.panelConditions.SuspendLayout();
			((ISupportInitialize)this.errorProviderView).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.SplitContainerView, "SplitContainerView");
			this.SplitContainerView.BorderStyle = BorderStyle.Fixed3D;
			this.SplitContainerView.Name = "SplitContainerView";
			this.SplitContainerView.Panel1.Controls.Add(this.treeViewSelect);
			this.SplitContainerView.Panel2.Controls.Add(this.splitContainerTextblocks);
			this.SplitContainerView.Panel2.Controls.Add(this.panelPreviewLabel);
			this.SplitContainerView.Panel2Collapsed = true;
			resources.ApplyResources(this.treeViewSelect, "treeViewSelect");
			this.treeViewSelect.ImageList = this.imagelistmakeselection;
			this.treeViewSelect.Name = "treeViewSelect";
			this.treeViewSelect.AfterSelect += this.treeViewSelect_AfterSelect;
			this.treeViewSelect.HelpRequested += this.treeViewSelect_HelpRequested;
			this.treeViewSelect.DoubleClick += this.treeViewSelect_DoubleClick;
			this.treeViewSelect.Enter += this.treeViewSelect_Enter;
			this.treeViewSelect.Leave += this.treeViewSelect_Leave;
			this.treeViewSelect.MouseDown += this.treeViewSelect_MouseDown;
			this.imagelistmakeselection.ImageStream = (ImageListStreamer)resources.GetObject("imagelistmakeselection.ImageStream");
			this.imagelistmakeselection.TransparentColor = Color.Transparent;
			this.imagelistmakeselection.Images.SetKeyName(0, "folder.ico");
			this.imagelistmakeselection.Images.SetKeyName(1, "textblock.ico");
			this.imagelistmakeselection.Images.SetKeyName(2, "folder.ico");
			this.imagelistmakeselection.Images.SetKeyName(3, "splat form.ico");
			this.imagelistmakeselection.Images.SetKeyName(4, "folder.ico");
			this.imagelistmakeselection.Images.SetKeyName(5, "tbview.ico");
			resources.ApplyResources(this.splitContainerTextblocks, "splitContainerTextblocks");
			this.splitContainerTextblocks.Name = "splitContainerTextblocks";
			this.splitContainerTextblocks.Panel1.Controls.Add(this.listView1);
			this.splitContainerTextblocks.Panel2.Controls.Add(this.panelPreview);
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.panelPreview.BorderStyle = BorderStyle.Fixed3D;
			this.panelPreview.Controls.Add(this.webBrowserTB);
			resources.ApplyResources(this.panelPreview, "panelPreview");
			this.panelPreview.Name = "panelPreview";
			this.webBrowserTB.AllowWebBrowserDrop = false;
			resources.ApplyResources(this.webBrowserTB, "webBrowserTB");
			this.webBrowserTB.IsWebBrowserContextMenuEnabled = false;
			this.webBrowserTB.Name = "webBrowserTB";
			this.panelPreviewLabel.Controls.Add(this.labelTextblocks);
			resources.ApplyResources(this.panelPreviewLabel, "panelPreviewLabel");
			this.panelPreviewLabel.Name = "panelPreviewLabel";
			this.labelTextblocks.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.labelTextblocks, "labelTextblocks");
			this.labelTextblocks.Name = "labelTextblocks";
			this.panelButtons.Controls.Add(this.buttonHelp);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Controls.Add(this.buttonOk);
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Name = "panelButtons";
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.UseVisualStyleBackColor = true;
			this.buttonHelp.Click += this.buttonHelp_Click;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += this.buttonCancel_Click;
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.ForeColor = SystemColors.ControlText;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += this.buttonOk_Click;
			resources.ApplyResources(this.viewTabControl, "viewTabControl");
			this.viewTabControl.Controls.Add(this.generalTabPage);
			this.viewTabControl.Controls.Add(this.conditionalTabPage);
			this.viewTabControl.Name = "viewTabControl";
			this.viewTabControl.SelectedIndex = 0;
			this.generalTabPage.Controls.Add(this.panelView);
			resources.ApplyResources(this.generalTabPage, "generalTabPage");
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.panelView, "panelView");
			this.panelView.Controls.Add(this.groupBox1);
			this.panelView.Controls.Add(this.SplitContainerView);
			this.panelView.Name = "panelView";
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.toolTippedComboBoxFilter);
			this.groupBox1.Controls.Add(this.labelFilter);
			this.groupBox1.Controls.Add(this.checkBoxSelected);
			this.groupBox1.Controls.Add(this.checkBoxEditable);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			resources.ApplyResources(this.labelFilter, "labelFilter");
			this.labelFilter.Name = "labelFilter";
			resources.ApplyResources(this.checkBoxSelected, "checkBoxSelected");
			this.checkBoxSelected.Name = "checkBoxSelected";
			this.checkBoxSelected.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.checkBoxEditable, "checkBoxEditable");
			this.checkBoxEditable.Name = "checkBoxEditable";
			this.checkBoxEditable.UseVisualStyleBackColor = true;
			this.conditionalTabPage.Controls.Add(this.panelConditions);
			resources.ApplyResources(this.conditionalTabPage, "conditionalTabPage");
			this.conditionalTabPage.Name = "conditionalTabPage";
			this.conditionalTabPage.UseVisualStyleBackColor = true;
			this.panelConditions.Controls.Add(this.includeConditionView);
			resources.ApplyResources(this.panelConditions, "panelConditions");
			this.panelConditions.Name = "panelConditions";
			this.panelConditions.HelpRequested += this.panelConditions_HelpRequested;
			this.errorProviderView.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			this.errorProviderView.ContainerControl = this;
			this.toolTippedComboBoxFilter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.toolTippedComboBoxFilter.FormattingEnabled = true;
			resources.ApplyResources(this.toolTippedComboBoxFilter, "toolTippedComboBoxFilter");
			this.toolTippedComboBoxFilter.Name = "toolTippedComboBoxFilter";
			this.toolTippedComboBoxFilter.SelectedIndexChanged += this.toolTippedComboBoxFilter_SelectedIndexChanged;
			this.includeConditionView.CheckBoxConditionText = "Element is not always included";
			this.includeConditionView.ConditionAnd = true;
			this.includeConditionView.ConditionInclude = true;
			this.includeConditionView.ConditionText = "this view when";
			resources.ApplyResources(this.includeConditionView, "includeConditionView");
			this.includeConditionView.Name = "includeConditionView";
			this.includeConditionView.UseCondition = false;
			this.AcceptButton = this.buttonOk;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			base.Controls.Add(this.viewTabControl);
			base.Controls.Add(this.panelButtons);
			base.Name = "DialogueView";
			base.HelpRequested += this.HelpRequestedHandler;
			this.SplitContainerView.Panel1.ResumeLayout(false);
			this.SplitContainerView.Panel2.ResumeLayout(false);
			this.SplitContainerView.ResumeLayout(false);
			this.splitContainerTextblocks.Panel1.ResumeLayout(false);
			this.splitContainerTextblocks.Panel2.ResumeLayout(false);
			this.splitContainerTextblocks.ResumeLayout(false);
			this.panelPreview.ResumeLayout(false);
			this.panelPreviewLabel.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.viewTabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.panelView.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.conditionalTabPage.ResumeLayout(false);
			this.panelConditions.ResumeLayout(false);
			((ISupportInitialize)this.errorProviderView).EndInit();
			base.ResumeLayout(false);
		}
	}
}
