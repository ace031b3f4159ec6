namespace FormEditorGUI
{
    partial class MainEditorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.insertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.copyToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pasteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moveUpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moveDownToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moveLeftToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moveRightToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.editSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.editMenu,
            this.insertMenuItem,
            this.helpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(584, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveMenuItem,
            this.previewMenuItem,
            this.fileSeparator,
            this.closeMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "&File";
            // 
            // editMenu
            // 
            this.editMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editMenuItem,
            this.deleteMenuItem,
            this.editSeparator1,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.editSeparator2,
            this.moveUpMenuItem,
            this.moveDownMenuItem,
            this.moveLeftMenuItem,
            this.moveRightMenuItem});
            this.editMenu.Name = "editMenu";
            this.editMenu.Text = "&Edit";
            // 
            // insertMenuItem
            // 
            this.insertMenuItem.Name = "insertMenuItem";
            this.insertMenuItem.Text = "&Insert";
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpMenuItem});
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Text = "&Help";
            // 
            // contextMenuItemAdd
            // 
            this.contextMenuItemAdd.Image = global::FormEditorGUI.Properties.Resources.Add;
            this.contextMenuItemAdd.Name = "contextMenuItemAdd";
            this.contextMenuItemAdd.Text = "&Add";
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Image = global::FormEditorGUI.Properties.Resources.Save;
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.saveMenuItem.Text = "&Save";
            this.saveMenuItem.Click += new System.EventHandler(this.save_Click);
            // 
            // previewMenuItem
            // 
            this.previewMenuItem.Name = "previewMenuItem";
            this.previewMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.F5));
            this.previewMenuItem.Text = "&Preview";
            this.previewMenuItem.Click += new System.EventHandler(this.preview_Click);
            // 
            // closeMenuItem
            // 
            this.closeMenuItem.Name = "closeMenuItem";
            this.closeMenuItem.Text = "&Close";
            this.closeMenuItem.Click += new System.EventHandler(this.close_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.Image = global::FormEditorGUI.Properties.Resources.Properties;
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Text = "&Properties...";
            this.editMenuItem.Click += new System.EventHandler(this.edit_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Image = global::FormEditorGUI.Properties.Resources.Delete;
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Text = "&Delete";
            this.deleteMenuItem.Click += new System.EventHandler(this.delete_Click);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Image = global::FormEditorGUI.Properties.Resources.Copy;
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.copyMenuItem.Text = "&Copy";
            this.copyMenuItem.Click += new System.EventHandler(this.copy_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Image = global::FormEditorGUI.Properties.Resources.Paste;
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.pasteMenuItem.Text = "&Paste";
            this.pasteMenuItem.Click += new System.EventHandler(this.paste_Click);
            // 
            // moveUpMenuItem
            // 
            this.moveUpMenuItem.Image = global::FormEditorGUI.Properties.Resources.MoveUp;
            this.moveUpMenuItem.Name = "moveUpMenuItem";
            this.moveUpMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Up));
            this.moveUpMenuItem.Text = "Move &up";
            this.moveUpMenuItem.Click += new System.EventHandler(this.moveUp_Click);
            // 
            // moveDownMenuItem
            // 
            this.moveDownMenuItem.Image = global::FormEditorGUI.Properties.Resources.MoveDown;
            this.moveDownMenuItem.Name = "moveDownMenuItem";
            this.moveDownMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Down));
            this.moveDownMenuItem.Text = "Move d&own";
            this.moveDownMenuItem.Click += new System.EventHandler(this.moveDown_Click);
            // 
            // moveLeftMenuItem
            // 
            this.moveLeftMenuItem.Image = global::FormEditorGUI.Properties.Resources.MoveLeft;
            this.moveLeftMenuItem.Name = "moveLeftMenuItem";
            this.moveLeftMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Left));
            this.moveLeftMenuItem.Text = "Move &left";
            this.moveLeftMenuItem.Click += new System.EventHandler(this.moveLeft_Click);
            // 
            // moveRightMenuItem
            // 
            this.moveRightMenuItem.Image = global::FormEditorGUI.Properties.Resources.MoveRight;
            this.moveRightMenuItem.Name = "moveRightMenuItem";
            this.moveRightMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Right));
            this.moveRightMenuItem.Text = "Move &right";
            this.moveRightMenuItem.Click += new System.EventHandler(this.moveRight_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Image = global::FormEditorGUI.Properties.Resources.itp_about;
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys.F1));
            this.helpMenuItem.Text = "&Help";
            this.helpMenuItem.Click += new System.EventHandler(this.help_Click);
            // 
            // contextMenuItemEdit
            // 
            this.contextMenuItemEdit.Image = global::FormEditorGUI.Properties.Resources.Properties;
            this.contextMenuItemEdit.Name = "contextMenuItemEdit";
            this.contextMenuItemEdit.Text = "&Properties...";
            this.contextMenuItemEdit.Click += new System.EventHandler(this.edit_Click);
            // 
            // contextMenuItemDelete
            // 
            this.contextMenuItemDelete.Image = global::FormEditorGUI.Properties.Resources.Delete;
            this.contextMenuItemDelete.Name = "contextMenuItemDelete";
            this.contextMenuItemDelete.Text = "&Delete";
            this.contextMenuItemDelete.Click += new System.EventHandler(this.delete_Click);
            // 
            // contextMenuItemCopy
            // 
            this.contextMenuItemCopy.Image = global::FormEditorGUI.Properties.Resources.Copy;
            this.contextMenuItemCopy.Name = "contextMenuItemCopy";
            this.contextMenuItemCopy.Text = "&Copy";
            this.contextMenuItemCopy.Click += new System.EventHandler(this.copy_Click);
            // 
            // contextMenuItemPaste
            // 
            this.contextMenuItemPaste.Image = global::FormEditorGUI.Properties.Resources.Paste;
            this.contextMenuItemPaste.Name = "contextMenuItemPaste";
            this.contextMenuItemPaste.Text = "&Paste";
            this.contextMenuItemPaste.Click += new System.EventHandler(this.paste_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripButton,
            this.toolSeparator1,
            this.addToolStripButton,
            this.editToolStripButton,
            this.deleteToolStripButton,
            this.toolSeparator2,
            this.copyToolStripButton,
            this.pasteToolStripButton,
            this.toolSeparator3,
            this.moveUpToolStripButton,
            this.moveDownToolStripButton,
            this.moveLeftToolStripButton,
            this.moveRightToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(584, 25);
            this.toolStrip.TabIndex = 1;
            // 
            // addToolStripButton
            // 
            this.addToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addToolStripButton.Image = global::FormEditorGUI.Properties.Resources.Add;
            this.addToolStripButton.Name = "addToolStripButton";
            this.addToolStripButton.Text = "Add";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = global::FormEditorGUI.Properties.Resources.Save;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Text = "Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.save_Click);
            // 
            // editToolStripButton
            // 
            this.editToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editToolStripButton.Image = global::FormEditorGUI.Properties.Resources.Properties;
            this.editToolStripButton.Name = "editToolStripButton";
            this.editToolStripButton.Text = "Properties";
            this.editToolStripButton.Click += new System.EventHandler(this.edit_Click);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = global::FormEditorGUI.Properties.Resources.Delete;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Text = "Delete";
            this.deleteToolStripButton.Click += new System.EventHandler(this.delete_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = global::FormEditorGUI.Properties.Resources.Copy;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Text = "Copy";
            this.copyToolStripButton.Click += new System.EventHandler(this.copy_Click);
            // 
            // pasteToolStripButton
            // 
            this.pasteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.pasteToolStripButton.Image = global::FormEditorGUI.Properties.Resources.Paste;
            this.pasteToolStripButton.Name = "pasteToolStripButton";
            this.pasteToolStripButton.Text = "Paste";
            this.pasteToolStripButton.Click += new System.EventHandler(this.paste_Click);
            // 
            // moveUpToolStripButton
            // 
            this.moveUpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveUpToolStripButton.Image = global::FormEditorGUI.Properties.Resources.MoveUp;
            this.moveUpToolStripButton.Name = "moveUpToolStripButton";
            this.moveUpToolStripButton.Text = "Move up (Alt+Up)";
            this.moveUpToolStripButton.Click += new System.EventHandler(this.moveUp_Click);
            // 
            // moveDownToolStripButton
            // 
            this.moveDownToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveDownToolStripButton.Image = global::FormEditorGUI.Properties.Resources.MoveDown;
            this.moveDownToolStripButton.Name = "moveDownToolStripButton";
            this.moveDownToolStripButton.Text = "Move down (Alt+Down)";
            this.moveDownToolStripButton.Click += new System.EventHandler(this.moveDown_Click);
            // 
            // moveLeftToolStripButton
            // 
            this.moveLeftToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveLeftToolStripButton.Image = global::FormEditorGUI.Properties.Resources.MoveLeft;
            this.moveLeftToolStripButton.Name = "moveLeftToolStripButton";
            this.moveLeftToolStripButton.Text = "Move left (Alt+Left)";
            this.moveLeftToolStripButton.Click += new System.EventHandler(this.moveLeft_Click);
            // 
            // moveRightToolStripButton
            // 
            this.moveRightToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveRightToolStripButton.Image = global::FormEditorGUI.Properties.Resources.MoveRight;
            this.moveRightToolStripButton.Name = "moveRightToolStripButton";
            this.moveRightToolStripButton.Text = "Move right (Alt+Right)";
            this.moveRightToolStripButton.Click += new System.EventHandler(this.moveRight_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemAdd,
            this.contextMenuItemEdit,
            this.contextMenuItemDelete,
            this.contextSeparator,
            this.contextMenuItemCopy,
            this.contextMenuItemPaste});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(160, 120);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 49);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.treeView);
            this.splitContainer.Panel2Collapsed = true;
            this.splitContainer.Size = new System.Drawing.Size(584, 412);
            this.splitContainer.SplitterDistance = 290;
            this.splitContainer.TabIndex = 2;
            // 
            // treeView
            // 
            this.treeView.ContextMenuStrip = this.contextMenu;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(584, 412);
            this.treeView.TabIndex = 0;
            this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
            this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
            this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
            this.treeView.DragLeave += new System.EventHandler(this.treeView_DragLeave);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // MainEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "MainEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form Editor";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.WebBrowser previewBrowser;
        private System.Windows.Forms.ToolStripMenuItem fileMenu;
        private System.Windows.Forms.ToolStripMenuItem editMenu;
        private System.Windows.Forms.ToolStripMenuItem insertMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveLeftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveRightMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemPaste;
        private System.Windows.Forms.ToolStripDropDownButton addToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton editToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripButton moveUpToolStripButton;
        private System.Windows.Forms.ToolStripButton moveDownToolStripButton;
        private System.Windows.Forms.ToolStripButton moveLeftToolStripButton;
        private System.Windows.Forms.ToolStripButton moveRightToolStripButton;
        private System.Windows.Forms.ToolStripSeparator fileSeparator;
        private System.Windows.Forms.ToolStripSeparator editSeparator1;
        private System.Windows.Forms.ToolStripSeparator editSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolSeparator3;
        private System.Windows.Forms.ToolStripSeparator contextSeparator;
    }
}
