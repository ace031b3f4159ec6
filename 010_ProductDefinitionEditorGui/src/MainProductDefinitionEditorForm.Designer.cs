// Designer part of MainProductDefinitionEditorForm: the fields that InitializeComponent (.4.cs) creates, and Dispose.
namespace ProductDefinitionEditorGui
{
    public partial class MainProductDefinitionEditorForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemAddGroup;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemAddGroupSections;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemAddGroupTextblocks;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemAddSection;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemAddTBReference;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemAddView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemCut;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemCopy;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemPaste;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemDeleteItem;
        private System.Windows.Forms.ToolStripSeparator contextMenuItemSeparator2;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemEditItem;
        private System.Windows.Forms.ToolStripSeparator contextMenuItemSeparator3;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemNextError;
        private System.Windows.Forms.ToolStripMenuItem contextMenuItemRepair;
        private System.Windows.Forms.ImageList imageListtreeview;
        private System.Windows.Forms.ImageList imageListStateTreeView;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripMenuItemAddGroup;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddGroupSections;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddGroupTextblocks;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddSection;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddTBReference;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemAddView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemMoveUp;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemMoveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemMoveLeft;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemMoveRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemEditItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemNextError;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemRepair;
        private System.Windows.Forms.SplitContainer splitContainerOptions;
        private System.Windows.Forms.SplitContainer splitContainerDataInputProperties;
        private System.Windows.Forms.Panel panelDataInput;
        private System.Windows.Forms.TreeView treeViewDataInput;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.Panel panelDataInputLabel;
        private System.Windows.Forms.Label labelDataInput;
        private System.Windows.Forms.Panel panelproperties;
        private System.Windows.Forms.PropertyGrid propertyPDGrid;
        private System.Windows.Forms.Panel panelpropertylabel;
        private System.Windows.Forms.Label labelProperties;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.WebBrowser webBrowserPreview;
        private System.Windows.Forms.Panel panelPreviewLabel;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton cutToolStripButton;
        private System.Windows.Forms.ToolStripButton copyToolStripButton;
        private System.Windows.Forms.ToolStripButton pasteToolStripButton;
        private System.Windows.Forms.ToolStripButton toolStripMenuItemDeleteItem;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.CheckBox checkBoxTBPreview;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemSave;
        private System.Windows.Forms.ToolStripSeparator mainMenuItemFileSeperator;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemAddGroup;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemAddGroupSections;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemAddGroupTextblocks;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemAddSection;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemAddTBReference;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemAddView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemCutItem;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemCopyItem;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemPasteItem;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemDeleteItem;
        private System.Windows.Forms.ToolStripSeparator mainMenuItemEditSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemEditItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemRefresh;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemShowProperties;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemShowTBPreview;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemShowDataInput;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemTools;
        private System.Windows.Forms.ToolStripMenuItem mainMenuToolsNextError;
        private System.Windows.Forms.ToolStripMenuItem mainMenuToolsRepair;
        private System.Windows.Forms.ToolStripSeparator mainMenuToolsSeparator;
        private System.Windows.Forms.ToolStripMenuItem mainMenuToolsRepairAll;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem mainMenuItemViewHelp;

        /// <summary>
        /// Releases the designer components (the preview files go when the window closes). The
        /// window goes first: its tree still reads the image lists while its handle is destroyed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
        }
    }
}
