namespace ProductDefinitionEditorGui.Dialogues
{
    partial class MakeSelection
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeSelection));
            this.splitContainerTextblock = new System.Windows.Forms.SplitContainer();
            this.treeViewSelect = new System.Windows.Forms.TreeView();
            this.imageListmakeselection = new System.Windows.Forms.ImageList(this.components);
            this.panelPreviewLabel = new System.Windows.Forms.Panel();
            this.labelPreview = new System.Windows.Forms.Label();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.webBrowserTB = new System.Windows.Forms.WebBrowser();
            this.ButtonSelect = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelbuttons = new System.Windows.Forms.Panel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.checkBoxTBPreview = new System.Windows.Forms.CheckBox();
            this.splitContainerTextblock.Panel1.SuspendLayout();
            this.splitContainerTextblock.Panel2.SuspendLayout();
            this.splitContainerTextblock.SuspendLayout();
            this.panelPreviewLabel.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.panelbuttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerTextblock
            // 
            this.splitContainerTextblock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerTextblock, "splitContainerTextblock");
            this.splitContainerTextblock.Name = "splitContainerTextblock";
            // 
            // splitContainerTextblock.Panel1
            // 
            this.splitContainerTextblock.Panel1.Controls.Add(this.treeViewSelect);
            // 
            // splitContainerTextblock.Panel2
            // 
            this.splitContainerTextblock.Panel2.Controls.Add(this.panelPreviewLabel);
            this.splitContainerTextblock.Panel2.Controls.Add(this.panelPreview);
            // 
            // treeViewSelect
            // 
            this.treeViewSelect.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.treeViewSelect, "treeViewSelect");
            this.treeViewSelect.FullRowSelect = true;
            this.treeViewSelect.ImageList = this.imageListmakeselection;
            this.treeViewSelect.Name = "treeViewSelect";
            this.treeViewSelect.ShowNodeToolTips = true;
            this.treeViewSelect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSelect_AfterSelect);
            this.treeViewSelect.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.treeViewSelect_HelpRequested);
            this.treeViewSelect.DoubleClick += new System.EventHandler(this.treeViewSelect_DoubleClick);
            this.treeViewSelect.Enter += new System.EventHandler(this.treeViewSelect_Enter);
            this.treeViewSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewSelect_KeyDown);
            this.treeViewSelect.Leave += new System.EventHandler(this.treeViewSelect_Leave);
            this.treeViewSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewSelect_MouseDown);
            // 
            // imageListmakeselection
            // 
            this.imageListmakeselection.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListmakeselection.ImageStream")));
            this.imageListmakeselection.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListmakeselection.Images.SetKeyName(0, "folder.ico");
            this.imageListmakeselection.Images.SetKeyName(1, "textblock.ico");
            this.imageListmakeselection.Images.SetKeyName(2, "folder.ico");
            this.imageListmakeselection.Images.SetKeyName(3, "splat form.ico");
            this.imageListmakeselection.Images.SetKeyName(4, "folder.ico");
            this.imageListmakeselection.Images.SetKeyName(5, "tbview.ico");
            this.imageListmakeselection.Images.SetKeyName(6, "richtextblock.ico");
            // 
            // panelPreviewLabel
            // 
            this.panelPreviewLabel.Controls.Add(this.labelPreview);
            resources.ApplyResources(this.panelPreviewLabel, "panelPreviewLabel");
            this.panelPreviewLabel.Name = "panelPreviewLabel";
            // 
            // labelPreview
            // 
            this.labelPreview.BackColor = System.Drawing.SystemColors.Control;
            this.labelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelPreview, "labelPreview");
            this.labelPreview.Name = "labelPreview";
            // 
            // panelPreview
            // 
            this.panelPreview.BackColor = System.Drawing.SystemColors.Control;
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPreview.Controls.Add(this.webBrowserTB);
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.Name = "panelPreview";
            // 
            // webBrowserTB
            // 
            resources.ApplyResources(this.webBrowserTB, "webBrowserTB");
            this.webBrowserTB.Name = "webBrowserTB";
            // 
            // ButtonSelect
            // 
            resources.ApplyResources(this.ButtonSelect, "ButtonSelect");
            this.ButtonSelect.Name = "ButtonSelect";
            this.ButtonSelect.UseVisualStyleBackColor = true;
            this.ButtonSelect.Click += new System.EventHandler(this.ButtonSelect_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelbuttons
            // 
            this.panelbuttons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelbuttons.Controls.Add(this.buttonHelp);
            this.panelbuttons.Controls.Add(this.ButtonSelect);
            this.panelbuttons.Controls.Add(this.checkBoxTBPreview);
            this.panelbuttons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelbuttons, "panelbuttons");
            this.panelbuttons.Name = "panelbuttons";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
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
            // MakeSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerTextblock);
            this.Controls.Add(this.panelbuttons);
            this.Name = "MakeSelection";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MakeSelection_FormClosed);
            this.Load += new System.EventHandler(this.MakeSelection_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequestedHandler);
            this.splitContainerTextblock.Panel1.ResumeLayout(false);
            this.splitContainerTextblock.Panel2.ResumeLayout(false);
            this.splitContainerTextblock.ResumeLayout(false);
            this.panelPreviewLabel.ResumeLayout(false);
            this.panelPreview.ResumeLayout(false);
            this.panelbuttons.ResumeLayout(false);
            this.panelbuttons.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button ButtonSelect;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ImageList imageListmakeselection;
        private System.Windows.Forms.Panel panelbuttons;
        private System.Windows.Forms.SplitContainer splitContainerTextblock;
        private System.Windows.Forms.TreeView treeViewSelect;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.WebBrowser webBrowserTB;
        private System.Windows.Forms.CheckBox checkBoxTBPreview;
        private System.Windows.Forms.Panel panelPreviewLabel;
        private System.Windows.Forms.Label labelPreview;
        private System.Windows.Forms.Button buttonHelp;
    }
}
