namespace ProductDefinitionEditorGui.Dialogues
{
    partial class EditTB
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTB));
            this.treeViewTB = new System.Windows.Forms.TreeView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listViewTB = new System.Windows.Forms.ListView();
            this.columnHeaderSelect = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.listViewTBSelected = new System.Windows.Forms.ListView();
            this.columnHeaderSelected = new System.Windows.Forms.ColumnHeader();
            this.splitContainerTextBlockSelection = new System.Windows.Forms.SplitContainer();
            this.panelSelectFromLabel = new System.Windows.Forms.Panel();
            this.labelSelectFrom = new System.Windows.Forms.Label();
            this.splitContainerTextblocks = new System.Windows.Forms.SplitContainer();
            this.splitContainerSelectFrom = new System.Windows.Forms.SplitContainer();
            this.panelPreviewSFLabel = new System.Windows.Forms.Panel();
            this.labelPrevewSF = new System.Windows.Forms.Label();
            this.panelPreviewSF = new System.Windows.Forms.Panel();
            this.webBrowserSF = new System.Windows.Forms.WebBrowser();
            this.panelSelectFromButtons = new System.Windows.Forms.Panel();
            this.checkBoxPreviewSF = new System.Windows.Forms.CheckBox();
            this.splitContainerSelectedTB = new System.Windows.Forms.SplitContainer();
            this.toolStripContainerSelected = new System.Windows.Forms.ToolStripContainer();
            this.toolStripSelected = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
            this.panelPreviewSelLabel = new System.Windows.Forms.Panel();
            this.labelPreviewSel = new System.Windows.Forms.Label();
            this.panelPreviewSel = new System.Windows.Forms.Panel();
            this.webBrowserSel = new System.Windows.Forms.WebBrowser();
            this.panelSelectedLabel = new System.Windows.Forms.Panel();
            this.labelSelected = new System.Windows.Forms.Label();
            this.panelSectedButtons = new System.Windows.Forms.Panel();
            this.checkBoxPreviewSel = new System.Windows.Forms.CheckBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.splitContainerTextBlockSelection.Panel1.SuspendLayout();
            this.splitContainerTextBlockSelection.Panel2.SuspendLayout();
            this.splitContainerTextBlockSelection.SuspendLayout();
            this.panelSelectFromLabel.SuspendLayout();
            this.splitContainerTextblocks.Panel1.SuspendLayout();
            this.splitContainerTextblocks.Panel2.SuspendLayout();
            this.splitContainerTextblocks.SuspendLayout();
            this.splitContainerSelectFrom.Panel1.SuspendLayout();
            this.splitContainerSelectFrom.Panel2.SuspendLayout();
            this.splitContainerSelectFrom.SuspendLayout();
            this.panelPreviewSFLabel.SuspendLayout();
            this.panelPreviewSF.SuspendLayout();
            this.panelSelectFromButtons.SuspendLayout();
            this.splitContainerSelectedTB.Panel1.SuspendLayout();
            this.splitContainerSelectedTB.Panel2.SuspendLayout();
            this.splitContainerSelectedTB.SuspendLayout();
            this.toolStripContainerSelected.ContentPanel.SuspendLayout();
            this.toolStripContainerSelected.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainerSelected.SuspendLayout();
            this.toolStripSelected.SuspendLayout();
            this.panelPreviewSelLabel.SuspendLayout();
            this.panelPreviewSel.SuspendLayout();
            this.panelSelectedLabel.SuspendLayout();
            this.panelSectedButtons.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewTB
            // 
            this.treeViewTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewTB.ImageIndex = 0;
            this.treeViewTB.ImageList = this.imageList2;
            this.treeViewTB.Location = new System.Drawing.Point(0, 0);
            this.treeViewTB.Name = "treeViewTB";
            this.treeViewTB.SelectedImageIndex = 0;
            this.treeViewTB.Size = new System.Drawing.Size(194, 72);
            this.treeViewTB.TabIndex = 0;
            this.treeViewTB.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTB_AfterCollapse);
            this.treeViewTB.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTB_AfterExpand);
            this.treeViewTB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewTB_AfterSelect);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "tbfolder.ico");
            this.imageList2.Images.SetKeyName(1, "tbfolderopen.ico");
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(327, 10);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(61, 23);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(534, 10);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "Ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(618, 10);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // listViewTB
            // 
            this.listViewTB.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSelect});
            this.listViewTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTB.FullRowSelect = true;
            this.listViewTB.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTB.HideSelection = false;
            this.listViewTB.Location = new System.Drawing.Point(0, 0);
            this.listViewTB.Name = "listViewTB";
            this.listViewTB.ShowGroups = false;
            this.listViewTB.Size = new System.Drawing.Size(194, 238);
            this.listViewTB.SmallImageList = this.imageList1;
            this.listViewTB.TabIndex = 8;
            this.listViewTB.UseCompatibleStateImageBehavior = false;
            this.listViewTB.View = System.Windows.Forms.View.Details;
            this.listViewTB.SelectedIndexChanged += new System.EventHandler(this.listViewTB_SelectedIndexChanged);
            this.listViewTB.SizeChanged += new System.EventHandler(this.listViewTB_SizeChanged);
            this.listViewTB.DoubleClick += new System.EventHandler(this.listViewTB_DoubleClick);
            this.listViewTB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewTB_KeyDown);
            // 
            // columnHeaderSelect
            // 
            this.columnHeaderSelect.Text = "Select Text Blocks";
            this.columnHeaderSelect.Width = 189;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "textblock.ico");
            this.imageList1.Images.SetKeyName(1, "proddef_section.ico");
            // 
            // listViewTBSelected
            // 
            this.listViewTBSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSelected});
            this.listViewTBSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTBSelected.FullRowSelect = true;
            this.listViewTBSelected.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewTBSelected.HideSelection = false;
            this.listViewTBSelected.Location = new System.Drawing.Point(0, 0);
            this.listViewTBSelected.Name = "listViewTBSelected";
            this.listViewTBSelected.ShowGroups = false;
            this.listViewTBSelected.Size = new System.Drawing.Size(155, 318);
            this.listViewTBSelected.SmallImageList = this.imageList1;
            this.listViewTBSelected.TabIndex = 0;
            this.listViewTBSelected.UseCompatibleStateImageBehavior = false;
            this.listViewTBSelected.View = System.Windows.Forms.View.Details;
            this.listViewTBSelected.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewTBSelected_ItemSelectionChanged);
            this.listViewTBSelected.SelectedIndexChanged += new System.EventHandler(this.listViewTBSelected_SelectedIndexChanged);
            this.listViewTBSelected.SizeChanged += new System.EventHandler(this.listViewTBSelected_SizeChanged);
            this.listViewTBSelected.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewTBSelected_KeyDown);
            // 
            // columnHeaderSelected
            // 
            this.columnHeaderSelected.Text = "Selected Text Blocks";
            this.columnHeaderSelected.Width = 150;
            // 
            // splitContainerTextBlockSelection
            // 
            this.splitContainerTextBlockSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerTextBlockSelection.Location = new System.Drawing.Point(0, 1);
            this.splitContainerTextBlockSelection.Name = "splitContainerTextBlockSelection";
            // 
            // splitContainerTextBlockSelection.Panel1
            // 
            this.splitContainerTextBlockSelection.Panel1.Controls.Add(this.panelSelectFromLabel);
            this.splitContainerTextBlockSelection.Panel1.Controls.Add(this.splitContainerTextblocks);
            this.splitContainerTextBlockSelection.Panel1.Controls.Add(this.panelSelectFromButtons);
            this.splitContainerTextBlockSelection.Panel1MinSize = 235;
            // 
            // splitContainerTextBlockSelection.Panel2
            // 
            this.splitContainerTextBlockSelection.Panel2.Controls.Add(this.splitContainerSelectedTB);
            this.splitContainerTextBlockSelection.Panel2.Controls.Add(this.panelSelectedLabel);
            this.splitContainerTextBlockSelection.Panel2.Controls.Add(this.panelSectedButtons);
            this.splitContainerTextBlockSelection.Size = new System.Drawing.Size(791, 378);
            this.splitContainerTextBlockSelection.SplitterDistance = 403;
            this.splitContainerTextBlockSelection.TabIndex = 10;
            // 
            // panelSelectFromLabel
            // 
            this.panelSelectFromLabel.Controls.Add(this.labelSelectFrom);
            this.panelSelectFromLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelectFromLabel.Location = new System.Drawing.Point(0, 0);
            this.panelSelectFromLabel.Name = "panelSelectFromLabel";
            this.panelSelectFromLabel.Size = new System.Drawing.Size(403, 16);
            this.panelSelectFromLabel.TabIndex = 11;
            // 
            // labelSelectFrom
            // 
            this.labelSelectFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSelectFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSelectFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelectFrom.Location = new System.Drawing.Point(0, 0);
            this.labelSelectFrom.Name = "labelSelectFrom";
            this.labelSelectFrom.Size = new System.Drawing.Size(403, 16);
            this.labelSelectFrom.TabIndex = 0;
            this.labelSelectFrom.Text = "Select from";
            // 
            // splitContainerTextblocks
            // 
            this.splitContainerTextblocks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerTextblocks.Location = new System.Drawing.Point(3, 19);
            this.splitContainerTextblocks.Name = "splitContainerTextblocks";
            // 
            // splitContainerTextblocks.Panel1
            // 
            this.splitContainerTextblocks.Panel1.Controls.Add(this.splitContainerSelectFrom);
            // 
            // splitContainerTextblocks.Panel2
            // 
            this.splitContainerTextblocks.Panel2.Controls.Add(this.panelPreviewSFLabel);
            this.splitContainerTextblocks.Panel2.Controls.Add(this.panelPreviewSF);
            this.splitContainerTextblocks.Size = new System.Drawing.Size(400, 322);
            this.splitContainerTextblocks.SplitterDistance = 198;
            this.splitContainerTextblocks.TabIndex = 9;
            this.splitContainerTextblocks.SizeChanged += new System.EventHandler(this.splitContainerTextblocks_SizeChanged);
            // 
            // splitContainerSelectFrom
            // 
            this.splitContainerSelectFrom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerSelectFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSelectFrom.Location = new System.Drawing.Point(0, 0);
            this.splitContainerSelectFrom.Name = "splitContainerSelectFrom";
            this.splitContainerSelectFrom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerSelectFrom.Panel1
            // 
            this.splitContainerSelectFrom.Panel1.Controls.Add(this.treeViewTB);
            // 
            // splitContainerSelectFrom.Panel2
            // 
            this.splitContainerSelectFrom.Panel2.Controls.Add(this.listViewTB);
            this.splitContainerSelectFrom.Size = new System.Drawing.Size(198, 322);
            this.splitContainerSelectFrom.SplitterDistance = 76;
            this.splitContainerSelectFrom.TabIndex = 10;
            // 
            // panelPreviewSFLabel
            // 
            this.panelPreviewSFLabel.Controls.Add(this.labelPrevewSF);
            this.panelPreviewSFLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPreviewSFLabel.Location = new System.Drawing.Point(0, 0);
            this.panelPreviewSFLabel.Name = "panelPreviewSFLabel";
            this.panelPreviewSFLabel.Size = new System.Drawing.Size(198, 16);
            this.panelPreviewSFLabel.TabIndex = 1;
            // 
            // labelPrevewSF
            // 
            this.labelPrevewSF.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPrevewSF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPrevewSF.Location = new System.Drawing.Point(0, 0);
            this.labelPrevewSF.Name = "labelPrevewSF";
            this.labelPrevewSF.Size = new System.Drawing.Size(198, 16);
            this.labelPrevewSF.TabIndex = 0;
            this.labelPrevewSF.Text = "Text Block Preview";
            // 
            // panelPreviewSF
            // 
            this.panelPreviewSF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPreviewSF.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreviewSF.Controls.Add(this.webBrowserSF);
            this.panelPreviewSF.Location = new System.Drawing.Point(0, 19);
            this.panelPreviewSF.Name = "panelPreviewSF";
            this.panelPreviewSF.Size = new System.Drawing.Size(198, 297);
            this.panelPreviewSF.TabIndex = 0;
            // 
            // webBrowserSF
            // 
            this.webBrowserSF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserSF.Location = new System.Drawing.Point(0, 0);
            this.webBrowserSF.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserSF.Name = "webBrowserSF";
            this.webBrowserSF.Size = new System.Drawing.Size(194, 293);
            this.webBrowserSF.TabIndex = 0;
            // 
            // panelSelectFromButtons
            // 
            this.panelSelectFromButtons.Controls.Add(this.checkBoxPreviewSF);
            this.panelSelectFromButtons.Controls.Add(this.buttonAdd);
            this.panelSelectFromButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSelectFromButtons.Location = new System.Drawing.Point(0, 337);
            this.panelSelectFromButtons.Name = "panelSelectFromButtons";
            this.panelSelectFromButtons.Size = new System.Drawing.Size(403, 41);
            this.panelSelectFromButtons.TabIndex = 9;
            // 
            // checkBoxPreviewSF
            // 
            this.checkBoxPreviewSF.AutoSize = true;
            this.checkBoxPreviewSF.Checked = true;
            this.checkBoxPreviewSF.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPreviewSF.Location = new System.Drawing.Point(8, 12);
            this.checkBoxPreviewSF.Name = "checkBoxPreviewSF";
            this.checkBoxPreviewSF.Size = new System.Drawing.Size(148, 17);
            this.checkBoxPreviewSF.TabIndex = 1;
            this.checkBoxPreviewSF.Text = "Show Text Block Preview";
            this.checkBoxPreviewSF.UseVisualStyleBackColor = true;
            this.checkBoxPreviewSF.Click += new System.EventHandler(this.checkBoxPreviewSF_CheckedChanged);
            // 
            // splitContainerSelectedTB
            // 
            this.splitContainerSelectedTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerSelectedTB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainerSelectedTB.Location = new System.Drawing.Point(3, 19);
            this.splitContainerSelectedTB.Name = "splitContainerSelectedTB";
            // 
            // splitContainerSelectedTB.Panel1
            // 
            this.splitContainerSelectedTB.Panel1.Controls.Add(this.toolStripContainerSelected);
            // 
            // splitContainerSelectedTB.Panel2
            // 
            this.splitContainerSelectedTB.Panel2.Controls.Add(this.panelPreviewSelLabel);
            this.splitContainerSelectedTB.Panel2.Controls.Add(this.panelPreviewSel);
            this.splitContainerSelectedTB.Size = new System.Drawing.Size(382, 322);
            this.splitContainerSelectedTB.SplitterDistance = 191;
            this.splitContainerSelectedTB.TabIndex = 0;
            this.splitContainerSelectedTB.SizeChanged += new System.EventHandler(this.splitContainerSelectedTB_SizeChanged);
            // 
            // toolStripContainerSelected
            // 
            this.toolStripContainerSelected.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainerSelected.ContentPanel
            // 
            this.toolStripContainerSelected.ContentPanel.Controls.Add(this.listViewTBSelected);
            this.toolStripContainerSelected.ContentPanel.Size = new System.Drawing.Size(155, 318);
            this.toolStripContainerSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripContainerSelected.LeftToolStripPanel
            // 
            this.toolStripContainerSelected.LeftToolStripPanel.Controls.Add(this.toolStripSelected);
            this.toolStripContainerSelected.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainerSelected.Name = "toolStripContainerSelected";
            this.toolStripContainerSelected.RightToolStripPanelVisible = false;
            this.toolStripContainerSelected.Size = new System.Drawing.Size(187, 318);
            this.toolStripContainerSelected.TabIndex = 10;
            this.toolStripContainerSelected.Text = "toolStripContainer1";
            this.toolStripContainerSelected.TopToolStripPanelVisible = false;
            // 
            // toolStripSelected
            // 
            this.toolStripSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.toolStripSelected.AutoSize = false;
            this.toolStripSelected.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripSelected.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSelected.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRemove,
            this.toolStripSeparator1,
            this.toolStripButtonUp,
            this.toolStripButtonDown});
            this.toolStripSelected.Location = new System.Drawing.Point(0, 3);
            this.toolStripSelected.MinimumSize = new System.Drawing.Size(30, 80);
            this.toolStripSelected.Name = "toolStripSelected";
            this.toolStripSelected.Size = new System.Drawing.Size(32, 314);
            this.toolStripSelected.TabIndex = 0;
            // 
            // toolStripButtonRemove
            // 
            this.toolStripButtonRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRemove.Image = global::ProductDefinitionEditorGui.Properties.Resources.Delete;
            this.toolStripButtonRemove.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.toolStripButtonRemove.Name = "toolStripButtonRemove";
            this.toolStripButtonRemove.Size = new System.Drawing.Size(30, 20);
            this.toolStripButtonRemove.Text = "Remove";
            this.toolStripButtonRemove.ToolTipText = "Remove Text Block";
            this.toolStripButtonRemove.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(30, 6);
            // 
            // toolStripButtonUp
            // 
            this.toolStripButtonUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUp.Image = global::ProductDefinitionEditorGui.Properties.Resources.MoveUp;
            this.toolStripButtonUp.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.toolStripButtonUp.Name = "toolStripButtonUp";
            this.toolStripButtonUp.Size = new System.Drawing.Size(30, 20);
            this.toolStripButtonUp.Text = "Move Up";
            this.toolStripButtonUp.Click += new System.EventHandler(this.toolStripButtonUp_Click);
            // 
            // toolStripButtonDown
            // 
            this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDown.Image = global::ProductDefinitionEditorGui.Properties.Resources.MoveDown;
            this.toolStripButtonDown.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.toolStripButtonDown.Name = "toolStripButtonDown";
            this.toolStripButtonDown.Size = new System.Drawing.Size(30, 20);
            this.toolStripButtonDown.Text = "Move Down";
            this.toolStripButtonDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
            // 
            // panelPreviewSelLabel
            // 
            this.panelPreviewSelLabel.Controls.Add(this.labelPreviewSel);
            this.panelPreviewSelLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPreviewSelLabel.Location = new System.Drawing.Point(0, 0);
            this.panelPreviewSelLabel.Name = "panelPreviewSelLabel";
            this.panelPreviewSelLabel.Size = new System.Drawing.Size(183, 16);
            this.panelPreviewSelLabel.TabIndex = 1;
            // 
            // labelPreviewSel
            // 
            this.labelPreviewSel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPreviewSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPreviewSel.Location = new System.Drawing.Point(0, 0);
            this.labelPreviewSel.Name = "labelPreviewSel";
            this.labelPreviewSel.Size = new System.Drawing.Size(183, 16);
            this.labelPreviewSel.TabIndex = 0;
            this.labelPreviewSel.Text = "Text Block Preview";
            // 
            // panelPreviewSel
            // 
            this.panelPreviewSel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPreviewSel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreviewSel.Controls.Add(this.webBrowserSel);
            this.panelPreviewSel.Location = new System.Drawing.Point(0, 19);
            this.panelPreviewSel.Name = "panelPreviewSel";
            this.panelPreviewSel.Size = new System.Drawing.Size(183, 297);
            this.panelPreviewSel.TabIndex = 0;
            // 
            // webBrowserSel
            // 
            this.webBrowserSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserSel.Location = new System.Drawing.Point(0, 0);
            this.webBrowserSel.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserSel.Name = "webBrowserSel";
            this.webBrowserSel.Size = new System.Drawing.Size(179, 293);
            this.webBrowserSel.TabIndex = 0;
            // 
            // panelSelectedLabel
            // 
            this.panelSelectedLabel.Controls.Add(this.labelSelected);
            this.panelSelectedLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSelectedLabel.Location = new System.Drawing.Point(0, 0);
            this.panelSelectedLabel.Name = "panelSelectedLabel";
            this.panelSelectedLabel.Size = new System.Drawing.Size(384, 16);
            this.panelSelectedLabel.TabIndex = 11;
            // 
            // labelSelected
            // 
            this.labelSelected.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSelected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelected.Location = new System.Drawing.Point(0, 0);
            this.labelSelected.Name = "labelSelected";
            this.labelSelected.Size = new System.Drawing.Size(384, 16);
            this.labelSelected.TabIndex = 0;
            this.labelSelected.Text = "Selected Text Blocks";
            // 
            // panelSectedButtons
            // 
            this.panelSectedButtons.Controls.Add(this.checkBoxPreviewSel);
            this.panelSectedButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSectedButtons.Location = new System.Drawing.Point(0, 337);
            this.panelSectedButtons.Name = "panelSectedButtons";
            this.panelSectedButtons.Size = new System.Drawing.Size(384, 41);
            this.panelSectedButtons.TabIndex = 0;
            // 
            // checkBoxPreviewSel
            // 
            this.checkBoxPreviewSel.AutoSize = true;
            this.checkBoxPreviewSel.Checked = true;
            this.checkBoxPreviewSel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPreviewSel.Location = new System.Drawing.Point(8, 12);
            this.checkBoxPreviewSel.Name = "checkBoxPreviewSel";
            this.checkBoxPreviewSel.Size = new System.Drawing.Size(148, 17);
            this.checkBoxPreviewSel.TabIndex = 1;
            this.checkBoxPreviewSel.Text = "Show Text Block Preview";
            this.checkBoxPreviewSel.UseVisualStyleBackColor = true;
            this.checkBoxPreviewSel.Click += new System.EventHandler(this.checkBoxPreviewSel_CheckedChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelButtons.Controls.Add(this.buttonHelp);
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 376);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(792, 40);
            this.panelButtons.TabIndex = 11;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Location = new System.Drawing.Point(703, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(75, 23);
            this.buttonHelp.TabIndex = 12;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // EditTB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(792, 416);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.splitContainerTextBlockSelection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditTB";
            this.Text = "Select Text Blocks";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.EditTB_HelpRequested);
            this.splitContainerTextBlockSelection.Panel1.ResumeLayout(false);
            this.splitContainerTextBlockSelection.Panel2.ResumeLayout(false);
            this.splitContainerTextBlockSelection.ResumeLayout(false);
            this.panelSelectFromLabel.ResumeLayout(false);
            this.splitContainerTextblocks.Panel1.ResumeLayout(false);
            this.splitContainerTextblocks.Panel2.ResumeLayout(false);
            this.splitContainerTextblocks.ResumeLayout(false);
            this.splitContainerSelectFrom.Panel1.ResumeLayout(false);
            this.splitContainerSelectFrom.Panel2.ResumeLayout(false);
            this.splitContainerSelectFrom.ResumeLayout(false);
            this.panelPreviewSFLabel.ResumeLayout(false);
            this.panelPreviewSF.ResumeLayout(false);
            this.panelSelectFromButtons.ResumeLayout(false);
            this.panelSelectFromButtons.PerformLayout();
            this.splitContainerSelectedTB.Panel1.ResumeLayout(false);
            this.splitContainerSelectedTB.Panel2.ResumeLayout(false);
            this.splitContainerSelectedTB.ResumeLayout(false);
            this.toolStripContainerSelected.ContentPanel.ResumeLayout(false);
            this.toolStripContainerSelected.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainerSelected.ResumeLayout(false);
            this.toolStripContainerSelected.PerformLayout();
            this.toolStripSelected.ResumeLayout(false);
            this.toolStripSelected.PerformLayout();
            this.panelPreviewSelLabel.ResumeLayout(false);
            this.panelPreviewSel.ResumeLayout(false);
            this.panelSelectedLabel.ResumeLayout(false);
            this.panelSectedButtons.ResumeLayout(false);
            this.panelSectedButtons.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView treeViewTB;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ListView listViewTB;
        private System.Windows.Forms.ListView listViewTBSelected;
        private System.Windows.Forms.ColumnHeader columnHeaderSelect;
        private System.Windows.Forms.ColumnHeader columnHeaderSelected;
        private System.Windows.Forms.SplitContainer splitContainerTextBlockSelection;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelSelectFromButtons;
        private System.Windows.Forms.Panel panelSectedButtons;
        private System.Windows.Forms.SplitContainer splitContainerSelectedTB;
        private System.Windows.Forms.Panel panelSelectedLabel;
        private System.Windows.Forms.Label labelSelected;
        private System.Windows.Forms.Panel panelSelectFromLabel;
        private System.Windows.Forms.SplitContainer splitContainerSelectFrom;
        private System.Windows.Forms.Label labelSelectFrom;
        private System.Windows.Forms.SplitContainer splitContainerTextblocks;
        private System.Windows.Forms.Panel panelPreviewSF;
        private System.Windows.Forms.WebBrowser webBrowserSF;
        private System.Windows.Forms.Panel panelPreviewSel;
        private System.Windows.Forms.WebBrowser webBrowserSel;
        private System.Windows.Forms.Panel panelPreviewSFLabel;
        private System.Windows.Forms.Label labelPrevewSF;
        private System.Windows.Forms.Panel panelPreviewSelLabel;
        private System.Windows.Forms.Label labelPreviewSel;
        private System.Windows.Forms.CheckBox checkBoxPreviewSF;
        private System.Windows.Forms.CheckBox checkBoxPreviewSel;
        private System.Windows.Forms.ToolStripContainer toolStripContainerSelected;
        private System.Windows.Forms.ToolStrip toolStripSelected;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonUp;
        private System.Windows.Forms.ToolStripButton toolStripButtonDown;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Button buttonHelp;
    }
}
