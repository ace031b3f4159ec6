/*
 * Builds the editor window's nested split panels, trees, menus and toolbars, and wires their
 * events while layout is suspended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;
using System.Resources;

using ProductDefinitionObjectClass;
using RepClientCB;

namespace ProductDefinitionEditorGui
{
    public partial class MainProductDefinitionEditorForm : Form
    {
        /// <summary>
        /// The add, delete and edit commands each use one click handler across the context menu,
        /// side toolbar and main menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainProductDefinitionEditorForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItemAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemAddGroupSections = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemAddGroupTextblocks = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemAddSection = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemAddTBReference = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemAddView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuItemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuItemEditItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuItemNextError = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemRepair = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListtreeview = new System.Windows.Forms.ImageList(this.components);
            this.imageListStateTreeView = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripMenuItemAddGroup = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemAddGroupSections = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddGroupTextblocks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddSection = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddTBReference = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemMoveUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItemMoveDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemMoveLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItemMoveRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemEditItem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemNextError = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItemRepair = new System.Windows.Forms.ToolStripButton();
            this.splitContainerOptions = new System.Windows.Forms.SplitContainer();
            this.splitContainerDataInputProperties = new System.Windows.Forms.SplitContainer();
            this.panelDataInput = new System.Windows.Forms.Panel();
            this.treeViewDataInput = new System.Windows.Forms.TreeView();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelDataInputLabel = new System.Windows.Forms.Panel();
            this.labelDataInput = new System.Windows.Forms.Label();
            this.panelproperties = new System.Windows.Forms.Panel();
            this.propertyPDGrid = new System.Windows.Forms.PropertyGrid();
            this.panelpropertylabel = new System.Windows.Forms.Panel();
            this.labelProperties = new System.Windows.Forms.Label();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.webBrowserPreview = new System.Windows.Forms.WebBrowser();
            this.panelPreviewLabel = new System.Windows.Forms.Panel();
            this.labelPreview = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripMenuItemDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.checkBoxTBPreview = new System.Windows.Forms.CheckBox();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mainMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemFileSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemAddGroupSections = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemAddGroupTextblocks = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemAddSection = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemAddTBReference = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemAddView = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItemCutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemCopyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemPasteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemDeleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemEditSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuItemEditItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemShowProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemShowTBPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemShowDataInput = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuToolsNextError = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuToolsRepair = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuToolsSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.mainMenuToolsRepairAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mainMenuItemViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainerOptions.Panel1.SuspendLayout();
            this.splitContainerOptions.Panel2.SuspendLayout();
            this.splitContainerOptions.SuspendLayout();
            this.splitContainerDataInputProperties.Panel1.SuspendLayout();
            this.splitContainerDataInputProperties.Panel2.SuspendLayout();
            this.splitContainerDataInputProperties.SuspendLayout();
            this.panelDataInput.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.panelDataInputLabel.SuspendLayout();
            this.panelproperties.SuspendLayout();
            this.panelpropertylabel.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.panelPreviewLabel.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainerOptions);
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.BackColor = System.Drawing.SystemColors.Window;
            this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.treeView1.ImageList = this.imageListtreeview;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.StateImageList = this.imageListStateTreeView;
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.treeView1.DragLeave += new System.EventHandler(this.treeView1_DragLeave);
            this.treeView1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.treeView1_HelpRequested);
            this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
            this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyDown);
            this.treeView1.Leave += new System.EventHandler(this.treeView1_Leave);
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDoubleClick);
            this.treeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemAddGroup,
            this.contextMenuItemAddSection,
            this.contextMenuItemAddTBReference,
            this.contextMenuItemAddView,
            this.toolStripSeparator9,
            this.contextMenuItemCut,
            this.contextMenuItemCopy,
            this.contextMenuItemPaste,
            this.contextMenuItemDeleteItem,
            this.contextMenuItemSeparator2,
            this.contextMenuItemEditItem,
            this.contextMenuItemSeparator3,
            this.contextMenuItemNextError,
            this.contextMenuItemRepair});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // contextMenuItemAddGroup
            // 
            this.contextMenuItemAddGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemAddGroupSections,
            this.contextMenuItemAddGroupTextblocks});
            this.contextMenuItemAddGroup.Image = global::ProductDefinitionEditorGui.Properties.Resources.AddGroup;
            resources.ApplyResources(this.contextMenuItemAddGroup, "contextMenuItemAddGroup");
            this.contextMenuItemAddGroup.Name = "contextMenuItemAddGroup";
            // 
            // contextMenuItemAddGroupSections
            // 
            this.contextMenuItemAddGroupSections.Image = global::ProductDefinitionEditorGui.Properties.Resources.sectiongroup;
            resources.ApplyResources(this.contextMenuItemAddGroupSections, "contextMenuItemAddGroupSections");
            this.contextMenuItemAddGroupSections.Name = "contextMenuItemAddGroupSections";
            this.contextMenuItemAddGroupSections.Click += new System.EventHandler(this.toolStripMenuItemAddGroupSections_Click);
            // 
            // contextMenuItemAddGroupTextblocks
            // 
            this.contextMenuItemAddGroupTextblocks.Image = global::ProductDefinitionEditorGui.Properties.Resources.textblocks;
            resources.ApplyResources(this.contextMenuItemAddGroupTextblocks, "contextMenuItemAddGroupTextblocks");
            this.contextMenuItemAddGroupTextblocks.Name = "contextMenuItemAddGroupTextblocks";
            this.contextMenuItemAddGroupTextblocks.Click += new System.EventHandler(this.toolStripMenuItemAddGroupTextblocks_Click);
            // 
            // contextMenuItemAddSection
            // 
            this.contextMenuItemAddSection.Image = global::ProductDefinitionEditorGui.Properties.Resources.section;
            resources.ApplyResources(this.contextMenuItemAddSection, "contextMenuItemAddSection");
            this.contextMenuItemAddSection.Name = "contextMenuItemAddSection";
            this.contextMenuItemAddSection.Click += new System.EventHandler(this.toolStripMenuItemAddSection_Click);
            // 
            // contextMenuItemAddTBReference
            // 
            this.contextMenuItemAddTBReference.Image = global::ProductDefinitionEditorGui.Properties.Resources.textblock;
            resources.ApplyResources(this.contextMenuItemAddTBReference, "contextMenuItemAddTBReference");
            this.contextMenuItemAddTBReference.Name = "contextMenuItemAddTBReference";
            this.contextMenuItemAddTBReference.Click += new System.EventHandler(this.toolStripMenuItemAddTBReference_Click);
            // 
            // contextMenuItemAddView
            // 
            this.contextMenuItemAddView.Image = global::ProductDefinitionEditorGui.Properties.Resources.view;
            resources.ApplyResources(this.contextMenuItemAddView, "contextMenuItemAddView");
            this.contextMenuItemAddView.Name = "contextMenuItemAddView";
            this.contextMenuItemAddView.Click += new System.EventHandler(this.toolStripMenuItemAddView_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // contextMenuItemCut
            // 
            resources.ApplyResources(this.contextMenuItemCut, "contextMenuItemCut");
            this.contextMenuItemCut.Name = "contextMenuItemCut";
            this.contextMenuItemCut.Click += new System.EventHandler(this.mainMenuItemCutItem_Click);
            // 
            // contextMenuItemCopy
            // 
            resources.ApplyResources(this.contextMenuItemCopy, "contextMenuItemCopy");
            this.contextMenuItemCopy.Name = "contextMenuItemCopy";
            this.contextMenuItemCopy.Click += new System.EventHandler(this.mainMenuItemCopyItem_Click);
            // 
            // contextMenuItemPaste
            // 
            resources.ApplyResources(this.contextMenuItemPaste, "contextMenuItemPaste");
            this.contextMenuItemPaste.Name = "contextMenuItemPaste";
            this.contextMenuItemPaste.Click += new System.EventHandler(this.mainMenuItemPasteItem_Click);
            // 
            // contextMenuItemDeleteItem
            // 
            this.contextMenuItemDeleteItem.Image = global::ProductDefinitionEditorGui.Properties.Resources.Delete;
            resources.ApplyResources(this.contextMenuItemDeleteItem, "contextMenuItemDeleteItem");
            this.contextMenuItemDeleteItem.Name = "contextMenuItemDeleteItem";
            this.contextMenuItemDeleteItem.Click += new System.EventHandler(this.toolStripMenuItemDeleteItem_Click);
            // 
            // contextMenuItemSeparator2
            // 
            this.contextMenuItemSeparator2.Name = "contextMenuItemSeparator2";
            resources.ApplyResources(this.contextMenuItemSeparator2, "contextMenuItemSeparator2");
            // 
            // contextMenuItemEditItem
            // 
            this.contextMenuItemEditItem.Image = global::ProductDefinitionEditorGui.Properties.Resources.Properties;
            resources.ApplyResources(this.contextMenuItemEditItem, "contextMenuItemEditItem");
            this.contextMenuItemEditItem.Name = "contextMenuItemEditItem";
            this.contextMenuItemEditItem.Click += new System.EventHandler(this.toolStripMenuItemEditItem_Click);
            // 
            // contextMenuItemSeparator3
            // 
            this.contextMenuItemSeparator3.Name = "contextMenuItemSeparator3";
            resources.ApplyResources(this.contextMenuItemSeparator3, "contextMenuItemSeparator3");
            // 
            // contextMenuItemNextError
            // 
            resources.ApplyResources(this.contextMenuItemNextError, "contextMenuItemNextError");
            this.contextMenuItemNextError.Name = "contextMenuItemNextError";
            this.contextMenuItemNextError.Click += new System.EventHandler(this.contextMenuItemNextError_Click);
            // 
            // contextMenuItemRepair
            // 
            this.contextMenuItemRepair.Image = global::ProductDefinitionEditorGui.Properties.Resources.repair;
            this.contextMenuItemRepair.Name = "contextMenuItemRepair";
            resources.ApplyResources(this.contextMenuItemRepair, "contextMenuItemRepair");
            this.contextMenuItemRepair.Click += new System.EventHandler(this.contextMenuItemRepair_Click);
            // 
            // imageListtreeview
            // 
            this.imageListtreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListtreeview.ImageStream")));
            this.imageListtreeview.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListtreeview.Images.SetKeyName(0, "proddef.ico");
            this.imageListtreeview.Images.SetKeyName(1, "proddef_section.ico");
            this.imageListtreeview.Images.SetKeyName(2, "grouptbref.ico");
            this.imageListtreeview.Images.SetKeyName(3, "textblock.ico");
            this.imageListtreeview.Images.SetKeyName(4, "groupsection.ico");
            this.imageListtreeview.Images.SetKeyName(5, "tbview.ico");
            this.imageListtreeview.Images.SetKeyName(6, "richtextblock.ico");
            this.imageListtreeview.Images.SetKeyName(7, "DD1.ico");
            this.imageListtreeview.Images.SetKeyName(8, "DDrepeatingR.ico");
            this.imageListtreeview.Images.SetKeyName(9, "fieldset.ico");
            this.imageListtreeview.Images.SetKeyName(10, "DDrepeatingFs.ico");
            // 
            // imageListStateTreeView
            // 
            this.imageListStateTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStateTreeView.ImageStream")));
            this.imageListStateTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListStateTreeView.Images.SetKeyName(0, "");
            this.imageListStateTreeView.Images.SetKeyName(1, "DefaultSelect.ico");
            this.imageListStateTreeView.Images.SetKeyName(2, "");
            this.imageListStateTreeView.Images.SetKeyName(3, "DefaultSelect1.ico");
            this.imageListStateTreeView.Images.SetKeyName(4, "SelectOne.ico");
            this.imageListStateTreeView.Images.SetKeyName(5, "SelectMore.ico");
            this.imageListStateTreeView.Images.SetKeyName(6, "share.ico");
            this.imageListStateTreeView.Images.SetKeyName(7, "selected.ico");
            this.imageListStateTreeView.Images.SetKeyName(8, "empty.ico");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddGroup,
            this.toolStripMenuItemAddSection,
            this.toolStripMenuItemAddTBReference,
            this.toolStripMenuItemAddView,
            this.toolStripSeparator5,
            this.toolStripMenuItemMoveUp,
            this.toolStripMenuItemMoveDown,
            this.toolStripSeparator3,
            this.toolStripMenuItemMoveLeft,
            this.toolStripMenuItemMoveRight,
            this.toolStripSeparator4,
            this.toolStripMenuItemEditItem,
            this.toolStripSeparator7,
            this.toolStripMenuItemNextError,
            this.toolStripMenuItemRepair});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripMenuItemAddGroup
            // 
            this.toolStripMenuItemAddGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemAddGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddGroupSections,
            this.toolStripMenuItemAddGroupTextblocks});
            this.toolStripMenuItemAddGroup.Image = global::ProductDefinitionEditorGui.Properties.Resources.AddGroup;
            resources.ApplyResources(this.toolStripMenuItemAddGroup, "toolStripMenuItemAddGroup");
            this.toolStripMenuItemAddGroup.Name = "toolStripMenuItemAddGroup";
            // 
            // toolStripMenuItemAddGroupSections
            // 
            this.toolStripMenuItemAddGroupSections.Image = global::ProductDefinitionEditorGui.Properties.Resources.sectiongroup;
            resources.ApplyResources(this.toolStripMenuItemAddGroupSections, "toolStripMenuItemAddGroupSections");
            this.toolStripMenuItemAddGroupSections.Name = "toolStripMenuItemAddGroupSections";
            this.toolStripMenuItemAddGroupSections.Click += new System.EventHandler(this.toolStripMenuItemAddGroupSections_Click);
            // 
            // toolStripMenuItemAddGroupTextblocks
            // 
            this.toolStripMenuItemAddGroupTextblocks.Image = global::ProductDefinitionEditorGui.Properties.Resources.textblocks;
            resources.ApplyResources(this.toolStripMenuItemAddGroupTextblocks, "toolStripMenuItemAddGroupTextblocks");
            this.toolStripMenuItemAddGroupTextblocks.Name = "toolStripMenuItemAddGroupTextblocks";
            this.toolStripMenuItemAddGroupTextblocks.Click += new System.EventHandler(this.toolStripMenuItemAddGroupTextblocks_Click);
            // 
            // toolStripMenuItemAddSection
            // 
            this.toolStripMenuItemAddSection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemAddSection.Image = global::ProductDefinitionEditorGui.Properties.Resources.section;
            resources.ApplyResources(this.toolStripMenuItemAddSection, "toolStripMenuItemAddSection");
            this.toolStripMenuItemAddSection.Name = "toolStripMenuItemAddSection";
            this.toolStripMenuItemAddSection.Click += new System.EventHandler(this.toolStripMenuItemAddSection_Click);
            // 
            // toolStripMenuItemAddTBReference
            // 
            this.toolStripMenuItemAddTBReference.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemAddTBReference.Image = global::ProductDefinitionEditorGui.Properties.Resources.textblock;
            resources.ApplyResources(this.toolStripMenuItemAddTBReference, "toolStripMenuItemAddTBReference");
            this.toolStripMenuItemAddTBReference.Name = "toolStripMenuItemAddTBReference";
            this.toolStripMenuItemAddTBReference.Click += new System.EventHandler(this.toolStripMenuItemAddTBReference_Click);
            // 
            // toolStripMenuItemAddView
            // 
            this.toolStripMenuItemAddView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemAddView.Image = global::ProductDefinitionEditorGui.Properties.Resources.view;
            resources.ApplyResources(this.toolStripMenuItemAddView, "toolStripMenuItemAddView");
            this.toolStripMenuItemAddView.Name = "toolStripMenuItemAddView";
            this.toolStripMenuItemAddView.Click += new System.EventHandler(this.toolStripMenuItemAddView_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripMenuItemMoveUp
            // 
            this.toolStripMenuItemMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemMoveUp.Image = global::ProductDefinitionEditorGui.Properties.Resources.MoveUp;
            resources.ApplyResources(this.toolStripMenuItemMoveUp, "toolStripMenuItemMoveUp");
            this.toolStripMenuItemMoveUp.Name = "toolStripMenuItemMoveUp";
            this.toolStripMenuItemMoveUp.Click += new System.EventHandler(this.toolStripMenuItemMoveUp_Click);
            // 
            // toolStripMenuItemMoveDown
            // 
            this.toolStripMenuItemMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemMoveDown.Image = global::ProductDefinitionEditorGui.Properties.Resources.MoveDown;
            resources.ApplyResources(this.toolStripMenuItemMoveDown, "toolStripMenuItemMoveDown");
            this.toolStripMenuItemMoveDown.Name = "toolStripMenuItemMoveDown";
            this.toolStripMenuItemMoveDown.Click += new System.EventHandler(this.toolStripMenuItemMoveDown_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripMenuItemMoveLeft
            // 
            this.toolStripMenuItemMoveLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemMoveLeft.Image = global::ProductDefinitionEditorGui.Properties.Resources.MoveLeft;
            resources.ApplyResources(this.toolStripMenuItemMoveLeft, "toolStripMenuItemMoveLeft");
            this.toolStripMenuItemMoveLeft.Name = "toolStripMenuItemMoveLeft";
            this.toolStripMenuItemMoveLeft.Click += new System.EventHandler(this.toolStripMenuItemMoveLeft_Click);
            // 
            // toolStripMenuItemMoveRight
            // 
            this.toolStripMenuItemMoveRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemMoveRight.Image = global::ProductDefinitionEditorGui.Properties.Resources.MoveRight;
            resources.ApplyResources(this.toolStripMenuItemMoveRight, "toolStripMenuItemMoveRight");
            this.toolStripMenuItemMoveRight.Name = "toolStripMenuItemMoveRight";
            this.toolStripMenuItemMoveRight.Click += new System.EventHandler(this.toolStripMenuItemMoveRight_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripMenuItemEditItem
            // 
            this.toolStripMenuItemEditItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemEditItem.Image = global::ProductDefinitionEditorGui.Properties.Resources.Properties;
            resources.ApplyResources(this.toolStripMenuItemEditItem, "toolStripMenuItemEditItem");
            this.toolStripMenuItemEditItem.Name = "toolStripMenuItemEditItem";
            this.toolStripMenuItemEditItem.Click += new System.EventHandler(this.toolStripMenuItemEditItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripMenuItemNextError
            // 
            this.toolStripMenuItemNextError.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripMenuItemNextError, "toolStripMenuItemNextError");
            this.toolStripMenuItemNextError.Name = "toolStripMenuItemNextError";
            this.toolStripMenuItemNextError.Click += new System.EventHandler(this.toolStripMenuItemNextError_Click);
            // 
            // toolStripMenuItemRepair
            // 
            this.toolStripMenuItemRepair.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemRepair.Image = global::ProductDefinitionEditorGui.Properties.Resources.repair;
            resources.ApplyResources(this.toolStripMenuItemRepair, "toolStripMenuItemRepair");
            this.toolStripMenuItemRepair.Name = "toolStripMenuItemRepair";
            this.toolStripMenuItemRepair.Click += new System.EventHandler(this.toolStripMenuItemRepair_Click);
            // 
            // splitContainerOptions
            // 
            this.splitContainerOptions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerOptions, "splitContainerOptions");
            this.splitContainerOptions.Name = "splitContainerOptions";
            // 
            // splitContainerOptions.Panel1
            // 
            this.splitContainerOptions.Panel1.Controls.Add(this.splitContainerDataInputProperties);
            // 
            // splitContainerOptions.Panel2
            // 
            this.splitContainerOptions.Panel2.Controls.Add(this.panelPreview);
            this.splitContainerOptions.Panel2.Controls.Add(this.panelPreviewLabel);
            // 
            // splitContainerDataInputProperties
            // 
            resources.ApplyResources(this.splitContainerDataInputProperties, "splitContainerDataInputProperties");
            this.splitContainerDataInputProperties.Name = "splitContainerDataInputProperties";
            // 
            // splitContainerDataInputProperties.Panel1
            // 
            this.splitContainerDataInputProperties.Panel1.Controls.Add(this.panelDataInput);
            this.splitContainerDataInputProperties.Panel1.Controls.Add(this.panelDataInputLabel);
            // 
            // splitContainerDataInputProperties.Panel2
            // 
            this.splitContainerDataInputProperties.Panel2.Controls.Add(this.panelproperties);
            this.splitContainerDataInputProperties.Panel2.Controls.Add(this.panelpropertylabel);
            // 
            // panelDataInput
            // 
            resources.ApplyResources(this.panelDataInput, "panelDataInput");
            this.panelDataInput.Controls.Add(this.treeViewDataInput);
            this.panelDataInput.Name = "panelDataInput";
            // 
            // treeViewDataInput
            // 
            this.treeViewDataInput.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewDataInput.ContextMenuStrip = this.contextMenuStrip2;
            resources.ApplyResources(this.treeViewDataInput, "treeViewDataInput");
            this.treeViewDataInput.ImageList = this.imageListtreeview;
            this.treeViewDataInput.Name = "treeViewDataInput";
            this.treeViewDataInput.ShowNodeToolTips = true;
            this.treeViewDataInput.StateImageList = this.imageListStateTreeView;
            this.treeViewDataInput.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewDataInput_BeforeExpand);
            this.treeViewDataInput.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewDataInput_ItemDrag);
            this.treeViewDataInput.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewDataInput_MouseDoubleClick);
            this.treeViewDataInput.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewDataInput_MouseDown);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // panelDataInputLabel
            // 
            this.panelDataInputLabel.Controls.Add(this.labelDataInput);
            resources.ApplyResources(this.panelDataInputLabel, "panelDataInputLabel");
            this.panelDataInputLabel.Name = "panelDataInputLabel";
            // 
            // labelDataInput
            // 
            this.labelDataInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelDataInput, "labelDataInput");
            this.labelDataInput.Name = "labelDataInput";
            // 
            // panelproperties
            // 
            this.panelproperties.Controls.Add(this.propertyPDGrid);
            resources.ApplyResources(this.panelproperties, "panelproperties");
            this.panelproperties.Name = "panelproperties";
            // 
            // propertyPDGrid
            // 
            resources.ApplyResources(this.propertyPDGrid, "propertyPDGrid");
            this.propertyPDGrid.Name = "propertyPDGrid";
            this.propertyPDGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyPDGrid.ToolbarVisible = false;
            this.propertyPDGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyPDGrid_PropertyValueChanged);
            // 
            // panelpropertylabel
            // 
            this.panelpropertylabel.Controls.Add(this.labelProperties);
            resources.ApplyResources(this.panelpropertylabel, "panelpropertylabel");
            this.panelpropertylabel.Name = "panelpropertylabel";
            // 
            // labelProperties
            // 
            this.labelProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelProperties, "labelProperties");
            this.labelProperties.Name = "labelProperties";
            // 
            // panelPreview
            // 
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Controls.Add(this.webBrowserPreview);
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.Name = "panelPreview";
            // 
            // webBrowserPreview
            // 
            this.webBrowserPreview.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowserPreview, "webBrowserPreview");
            this.webBrowserPreview.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserPreview.Name = "webBrowserPreview";
            this.webBrowserPreview.ScriptErrorsSuppressed = true;
            this.webBrowserPreview.WebBrowserShortcutsEnabled = false;
            // 
            // panelPreviewLabel
            // 
            this.panelPreviewLabel.Controls.Add(this.labelPreview);
            resources.ApplyResources(this.panelPreviewLabel, "panelPreviewLabel");
            this.panelPreviewLabel.Name = "panelPreviewLabel";
            // 
            // labelPreview
            // 
            this.labelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelPreview, "labelPreview");
            this.labelPreview.Name = "labelPreview";
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.toolStripSeparator,
            this.cutToolStripButton,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolStripMenuItemDeleteItem});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // cutToolStripButton
            // 
            this.cutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cutToolStripButton, "cutToolStripButton");
            this.cutToolStripButton.Name = "cutToolStripButton";
            this.cutToolStripButton.Click += new System.EventHandler(this.cutToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.copyToolStripButton, "copyToolStripButton");
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Click += new System.EventHandler(this.copyToolStripButton_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.pasteToolStripButton, "pasteToolStripButton");
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Click += new System.EventHandler(this.pasteToolStripButton_Click);
            // 
            // toolStripMenuItemDeleteItem
            // 
            this.toolStripMenuItemDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemDeleteItem.Image = global::ProductDefinitionEditorGui.Properties.Resources.Delete;
            resources.ApplyResources(this.toolStripMenuItemDeleteItem, "toolStripMenuItemDeleteItem");
            this.toolStripMenuItemDeleteItem.Name = "toolStripMenuItemDeleteItem";
            this.toolStripMenuItemDeleteItem.Click += new System.EventHandler(this.toolStripMenuItemDeleteItem_Click);
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // buttonPanel
            // 
            this.buttonPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.buttonPanel.Controls.Add(this.checkBoxTBPreview);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // checkBoxTBPreview
            // 
            resources.ApplyResources(this.checkBoxTBPreview, "checkBoxTBPreview");
            this.checkBoxTBPreview.Checked = true;
            this.checkBoxTBPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTBPreview.Name = "checkBoxTBPreview";
            this.checkBoxTBPreview.UseVisualStyleBackColor = true;
            this.checkBoxTBPreview.CheckedChanged += new System.EventHandler(this.checkBoxTBPreview_CheckedChanged);
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItemFile,
            this.mainMenuItemEdit,
            this.viewToolStripMenuItem,
            this.mainMenuItemTools,
            this.mainMenuItemHelp});
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.Name = "mainMenuStrip";
            // 
            // mainMenuItemFile
            // 
            this.mainMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItemSave,
            this.mainMenuItemFileSeperator,
            this.mainMenuItemExit});
            this.mainMenuItemFile.Name = "mainMenuItemFile";
            resources.ApplyResources(this.mainMenuItemFile, "mainMenuItemFile");
            // 
            // mainMenuItemSave
            // 
            this.mainMenuItemSave.Image = global::ProductDefinitionEditorGui.Properties.Resources.Save;
            resources.ApplyResources(this.mainMenuItemSave, "mainMenuItemSave");
            this.mainMenuItemSave.Name = "mainMenuItemSave";
            this.mainMenuItemSave.Click += new System.EventHandler(this.mainMenuItemSave_Click);
            // 
            // mainMenuItemFileSeperator
            // 
            this.mainMenuItemFileSeperator.Name = "mainMenuItemFileSeperator";
            resources.ApplyResources(this.mainMenuItemFileSeperator, "mainMenuItemFileSeperator");
            // 
            // mainMenuItemExit
            // 
            this.mainMenuItemExit.Name = "mainMenuItemExit";
            resources.ApplyResources(this.mainMenuItemExit, "mainMenuItemExit");
            this.mainMenuItemExit.Click += new System.EventHandler(this.mainMenuItemExit_Click);
            // 
            // mainMenuItemEdit
            // 
            this.mainMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItemAddGroup,
            this.mainMenuItemAddSection,
            this.mainMenuItemAddTBReference,
            this.mainMenuItemAddView,
            this.toolStripSeparator8,
            this.mainMenuItemCutItem,
            this.mainMenuItemCopyItem,
            this.mainMenuItemPasteItem,
            this.mainMenuItemDeleteItem,
            this.mainMenuItemEditSeparator2,
            this.mainMenuItemEditItem});
            this.mainMenuItemEdit.Name = "mainMenuItemEdit";
            resources.ApplyResources(this.mainMenuItemEdit, "mainMenuItemEdit");
            // 
            // mainMenuItemAddGroup
            // 
            this.mainMenuItemAddGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItemAddGroupSections,
            this.mainMenuItemAddGroupTextblocks});
            this.mainMenuItemAddGroup.Image = global::ProductDefinitionEditorGui.Properties.Resources.AddGroup;
            resources.ApplyResources(this.mainMenuItemAddGroup, "mainMenuItemAddGroup");
            this.mainMenuItemAddGroup.Name = "mainMenuItemAddGroup";
            // 
            // mainMenuItemAddGroupSections
            // 
            resources.ApplyResources(this.mainMenuItemAddGroupSections, "mainMenuItemAddGroupSections");
            this.mainMenuItemAddGroupSections.Name = "mainMenuItemAddGroupSections";
            this.mainMenuItemAddGroupSections.Click += new System.EventHandler(this.toolStripMenuItemAddGroupSections_Click);
            // 
            // mainMenuItemAddGroupTextblocks
            // 
            this.mainMenuItemAddGroupTextblocks.Image = global::ProductDefinitionEditorGui.Properties.Resources.textblocks;
            resources.ApplyResources(this.mainMenuItemAddGroupTextblocks, "mainMenuItemAddGroupTextblocks");
            this.mainMenuItemAddGroupTextblocks.Name = "mainMenuItemAddGroupTextblocks";
            this.mainMenuItemAddGroupTextblocks.Click += new System.EventHandler(this.toolStripMenuItemAddGroupTextblocks_Click);
            // 
            // mainMenuItemAddSection
            // 
            this.mainMenuItemAddSection.Image = global::ProductDefinitionEditorGui.Properties.Resources.section;
            resources.ApplyResources(this.mainMenuItemAddSection, "mainMenuItemAddSection");
            this.mainMenuItemAddSection.Name = "mainMenuItemAddSection";
            this.mainMenuItemAddSection.Click += new System.EventHandler(this.toolStripMenuItemAddSection_Click);
            // 
            // mainMenuItemAddTBReference
            // 
            this.mainMenuItemAddTBReference.Image = global::ProductDefinitionEditorGui.Properties.Resources.textblock;
            resources.ApplyResources(this.mainMenuItemAddTBReference, "mainMenuItemAddTBReference");
            this.mainMenuItemAddTBReference.Name = "mainMenuItemAddTBReference";
            this.mainMenuItemAddTBReference.Click += new System.EventHandler(this.toolStripMenuItemAddTBReference_Click);
            // 
            // mainMenuItemAddView
            // 
            this.mainMenuItemAddView.Image = global::ProductDefinitionEditorGui.Properties.Resources.view;
            resources.ApplyResources(this.mainMenuItemAddView, "mainMenuItemAddView");
            this.mainMenuItemAddView.Name = "mainMenuItemAddView";
            this.mainMenuItemAddView.Click += new System.EventHandler(this.toolStripMenuItemAddView_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mainMenuItemCutItem
            // 
            resources.ApplyResources(this.mainMenuItemCutItem, "mainMenuItemCutItem");
            this.mainMenuItemCutItem.Name = "mainMenuItemCutItem";
            this.mainMenuItemCutItem.Click += new System.EventHandler(this.mainMenuItemCutItem_Click);
            // 
            // mainMenuItemCopyItem
            // 
            resources.ApplyResources(this.mainMenuItemCopyItem, "mainMenuItemCopyItem");
            this.mainMenuItemCopyItem.Name = "mainMenuItemCopyItem";
            this.mainMenuItemCopyItem.Click += new System.EventHandler(this.mainMenuItemCopyItem_Click);
            // 
            // mainMenuItemPasteItem
            // 
            resources.ApplyResources(this.mainMenuItemPasteItem, "mainMenuItemPasteItem");
            this.mainMenuItemPasteItem.Name = "mainMenuItemPasteItem";
            this.mainMenuItemPasteItem.Click += new System.EventHandler(this.mainMenuItemPasteItem_Click);
            // 
            // mainMenuItemDeleteItem
            // 
            this.mainMenuItemDeleteItem.Image = global::ProductDefinitionEditorGui.Properties.Resources.Delete;
            resources.ApplyResources(this.mainMenuItemDeleteItem, "mainMenuItemDeleteItem");
            this.mainMenuItemDeleteItem.Name = "mainMenuItemDeleteItem";
            this.mainMenuItemDeleteItem.Click += new System.EventHandler(this.toolStripMenuItemDeleteItem_Click);
            // 
            // mainMenuItemEditSeparator2
            // 
            this.mainMenuItemEditSeparator2.Name = "mainMenuItemEditSeparator2";
            resources.ApplyResources(this.mainMenuItemEditSeparator2, "mainMenuItemEditSeparator2");
            // 
            // mainMenuItemEditItem
            // 
            this.mainMenuItemEditItem.Image = global::ProductDefinitionEditorGui.Properties.Resources.Properties;
            resources.ApplyResources(this.mainMenuItemEditItem, "mainMenuItemEditItem");
            this.mainMenuItemEditItem.Name = "mainMenuItemEditItem";
            this.mainMenuItemEditItem.Click += new System.EventHandler(this.toolStripMenuItemEditItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItemRefresh,
            this.mainMenuItemShowProperties,
            this.mainMenuItemShowTBPreview,
            this.mainMenuItemShowDataInput});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // mainMenuItemRefresh
            // 
            this.mainMenuItemRefresh.Name = "mainMenuItemRefresh";
            resources.ApplyResources(this.mainMenuItemRefresh, "mainMenuItemRefresh");
            this.mainMenuItemRefresh.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // mainMenuItemShowProperties
            // 
            this.mainMenuItemShowProperties.Checked = true;
            this.mainMenuItemShowProperties.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mainMenuItemShowProperties.Name = "mainMenuItemShowProperties";
            resources.ApplyResources(this.mainMenuItemShowProperties, "mainMenuItemShowProperties");
            this.mainMenuItemShowProperties.Click += new System.EventHandler(this.mainMenuItemShowProperties_Click);
            // 
            // mainMenuItemShowTBPreview
            // 
            this.mainMenuItemShowTBPreview.Checked = true;
            this.mainMenuItemShowTBPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mainMenuItemShowTBPreview.Name = "mainMenuItemShowTBPreview";
            resources.ApplyResources(this.mainMenuItemShowTBPreview, "mainMenuItemShowTBPreview");
            this.mainMenuItemShowTBPreview.Click += new System.EventHandler(this.mainMenuItemShowTBPreview_Click);
            // 
            // mainMenuItemShowDataInput
            // 
            this.mainMenuItemShowDataInput.Checked = true;
            this.mainMenuItemShowDataInput.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mainMenuItemShowDataInput.Name = "mainMenuItemShowDataInput";
            resources.ApplyResources(this.mainMenuItemShowDataInput, "mainMenuItemShowDataInput");
            this.mainMenuItemShowDataInput.CheckedChanged += new System.EventHandler(this.mainMenuItemShowDataInput_CheckedChanged);
            this.mainMenuItemShowDataInput.Click += new System.EventHandler(this.showDataInputToolStripMenuItem_Click);
            // 
            // mainMenuItemTools
            // 
            this.mainMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuToolsNextError,
            this.mainMenuToolsRepair,
            this.mainMenuToolsSeparator,
            this.mainMenuToolsRepairAll});
            this.mainMenuItemTools.Name = "mainMenuItemTools";
            resources.ApplyResources(this.mainMenuItemTools, "mainMenuItemTools");
            // 
            // mainMenuToolsNextError
            // 
            resources.ApplyResources(this.mainMenuToolsNextError, "mainMenuToolsNextError");
            this.mainMenuToolsNextError.Name = "mainMenuToolsNextError";
            this.mainMenuToolsNextError.Click += new System.EventHandler(this.mainMenuToolsNextError_Click);
            // 
            // mainMenuToolsRepair
            // 
            this.mainMenuToolsRepair.Image = global::ProductDefinitionEditorGui.Properties.Resources.repair;
            this.mainMenuToolsRepair.Name = "mainMenuToolsRepair";
            resources.ApplyResources(this.mainMenuToolsRepair, "mainMenuToolsRepair");
            this.mainMenuToolsRepair.Click += new System.EventHandler(this.mainMenuToolsRepair_Click);
            // 
            // mainMenuToolsSeparator
            // 
            this.mainMenuToolsSeparator.Name = "mainMenuToolsSeparator";
            resources.ApplyResources(this.mainMenuToolsSeparator, "mainMenuToolsSeparator");
            // 
            // mainMenuToolsRepairAll
            // 
            resources.ApplyResources(this.mainMenuToolsRepairAll, "mainMenuToolsRepairAll");
            this.mainMenuToolsRepairAll.Name = "mainMenuToolsRepairAll";
            this.mainMenuToolsRepairAll.Click += new System.EventHandler(this.mainMenuToolsRepairAll_Click);
            // 
            // mainMenuItemHelp
            // 
            this.mainMenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainMenuItemViewHelp});
            this.mainMenuItemHelp.Name = "mainMenuItemHelp";
            resources.ApplyResources(this.mainMenuItemHelp, "mainMenuItemHelp");
            // 
            // mainMenuItemViewHelp
            // 
            this.mainMenuItemViewHelp.Name = "mainMenuItemViewHelp";
            resources.ApplyResources(this.mainMenuItemViewHelp, "mainMenuItemViewHelp");
            this.mainMenuItemViewHelp.Click += new System.EventHandler(this.mainMenuItemViewHelp_Click);
            // 
            // MainProductDefinitionEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.mainMenuStrip);
            this.Controls.Add(this.buttonPanel);
            this.Name = "MainProductDefinitionEditorForm";
            this.Activated += new System.EventHandler(this.MainProductDefinitionEditorForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainProductDefinitionEditorForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainProductDefinitionEditorForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainProductDefinitionEditorForm_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainProductDefinitionEditorForm_HelpRequested);
            this.Enter += new System.EventHandler(this.MainProductDefinitionEditorForm_Enter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainProductDefinitionEditorForm_KeyDown);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainerOptions.Panel1.ResumeLayout(false);
            this.splitContainerOptions.Panel2.ResumeLayout(false);
            this.splitContainerOptions.ResumeLayout(false);
            this.splitContainerDataInputProperties.Panel1.ResumeLayout(false);
            this.splitContainerDataInputProperties.Panel2.ResumeLayout(false);
            this.splitContainerDataInputProperties.ResumeLayout(false);
            this.panelDataInput.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.panelDataInputLabel.ResumeLayout(false);
            this.panelproperties.ResumeLayout(false);
            this.panelpropertylabel.ResumeLayout(false);
            this.panelPreview.ResumeLayout(false);
            this.panelPreviewLabel.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
