namespace FormEditorGUI.Dialogs {
    using System;
    using System.Windows.Forms;

    internal partial class DialogQuestionTypeChoice_Answers {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonAnswersAddText;
        private System.Windows.Forms.Button buttonAnswersChange;
        private System.Windows.Forms.Button buttonAnswersDelete;
        private System.Windows.Forms.ListView listViewAnswers;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonAnswersDown;
        private System.Windows.Forms.Button buttonAnswersUp;
        private System.Windows.Forms.Label labelAnswers;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ImageList imageList1;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeChoice_Answers));
            this.buttonAnswersAddText = new System.Windows.Forms.Button();
            this.buttonAnswersChange = new System.Windows.Forms.Button();
            this.buttonAnswersDelete = new System.Windows.Forms.Button();
            this.listViewAnswers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.buttonAnswersDown = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonAnswersUp = new System.Windows.Forms.Button();
            this.labelAnswers = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonAnswersAddText
            // 
            resources.ApplyResources(this.buttonAnswersAddText, "buttonAnswersAddText");
            this.buttonAnswersAddText.Name = "buttonAnswersAddText";
            this.buttonAnswersAddText.UseVisualStyleBackColor = true;
            this.buttonAnswersAddText.Click += new System.EventHandler(this.buttonAnswersAddText_Click);
            // 
            // buttonAnswersChange
            // 
            resources.ApplyResources(this.buttonAnswersChange, "buttonAnswersChange");
            this.buttonAnswersChange.Name = "buttonAnswersChange";
            this.buttonAnswersChange.UseVisualStyleBackColor = true;
            this.buttonAnswersChange.Click += new System.EventHandler(this.buttonAnswersChange_Click);
            // 
            // buttonAnswersDelete
            // 
            resources.ApplyResources(this.buttonAnswersDelete, "buttonAnswersDelete");
            this.buttonAnswersDelete.Name = "buttonAnswersDelete";
            this.buttonAnswersDelete.UseVisualStyleBackColor = true;
            this.buttonAnswersDelete.Click += new System.EventHandler(this.buttonAnswersDelete_Click);
            // 
            // listViewAnswers
            // 
            resources.ApplyResources(this.listViewAnswers, "listViewAnswers");
            this.listViewAnswers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewAnswers.FullRowSelect = true;
            this.listViewAnswers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewAnswers.HideSelection = false;
            this.listViewAnswers.Name = "listViewAnswers";
            this.listViewAnswers.ShowGroups = false;
            this.listViewAnswers.ShowItemToolTips = true;
            this.listViewAnswers.UseCompatibleStateImageBehavior = false;
            this.listViewAnswers.View = System.Windows.Forms.View.Details;
            this.listViewAnswers.SelectedIndexChanged += new System.EventHandler(this.listViewAnswers_SelectedIndexChanged);
            this.listViewAnswers.DoubleClick += new System.EventHandler(this.listViewAnswers_DoubleClick);
            this.listViewAnswers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewAnswers_KeyDown);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // buttonAnswersDown
            // 
            resources.ApplyResources(this.buttonAnswersDown, "buttonAnswersDown");
            this.buttonAnswersDown.ImageList = this.imageList1;
            this.buttonAnswersDown.Name = "buttonAnswersDown";
            this.buttonAnswersDown.UseVisualStyleBackColor = true;
            this.buttonAnswersDown.Click += new System.EventHandler(this.buttonAnswersDown_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "Up");
            this.imageList1.Images.SetKeyName(1, "Down");
            this.imageList1.Images.SetKeyName(2, "Delete");
            this.imageList1.Images.SetKeyName(3, "Left");
            this.imageList1.Images.SetKeyName(4, "Right");
            // 
            // buttonAnswersUp
            // 
            resources.ApplyResources(this.buttonAnswersUp, "buttonAnswersUp");
            this.buttonAnswersUp.ImageList = this.imageList1;
            this.buttonAnswersUp.Name = "buttonAnswersUp";
            this.buttonAnswersUp.UseVisualStyleBackColor = true;
            this.buttonAnswersUp.Click += new System.EventHandler(this.buttonAnswersUp_Click);
            // 
            // labelAnswers
            // 
            resources.ApplyResources(this.labelAnswers, "labelAnswers");
            this.labelAnswers.Name = "labelAnswers";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // DialogQuestionTypeChoice_Answers
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAnswersAddText);
            this.Controls.Add(this.buttonAnswersChange);
            this.Controls.Add(this.buttonAnswersDelete);
            this.Controls.Add(this.listViewAnswers);
            this.Controls.Add(this.buttonAnswersDown);
            this.Controls.Add(this.buttonAnswersUp);
            this.Controls.Add(this.labelAnswers);
            this.MinimizeBox = false;
            this.Name = "DialogQuestionTypeChoice_Answers";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private static string CAPTION_VALUE_DIALOG = Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
        private static string TEXT_VALUE_DIALOG = Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_text;
        private static string CAPTION_DELETE_ITEM = Properties.Resources.MSG_QUESTIONDIALOG_delete_item_caption;
        private static string TEXT_DELETE_ITEM = Properties.Resources.MSG_QUESTIONDIALOG_delete_item_text;
        private static string TEXT_DELETE_MULTIPLE_ITEMS = Properties.Resources.MSG_QUESTIONDIALOG_delete_multiple_items_text;
    }
}
