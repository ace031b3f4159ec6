/*
 * A Windows Forms dialog for editing one ElementGroup: its title, its question text, how many of
 * its children may be selected, and an include condition handled by the embedded IncludeCondition
 * control. The constructor fills the condition control's field list through the main form. For new
 * projects it uses only the fields available at the parent tree node. loadGroup copies an element
 * into the controls, and getResults writes them back, setting the caller's dirty flag for each
 * change. The groupID field carries the group's ID from loadGroup to getResults. OK is refused
 * while a condition is switched on but has no entries.
 */
using System.ComponentModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using ProductDefinitionEditorGui.Dialogues.Component;
using ProductDefinitionEditorGui.Properties;

namespace ProductDefinitionEditorGui.Dialogues
{
    public class DialogueGroup : Form
    {
        /// <summary>
        /// Supplies the field collection, the tree-node parent lookup and the help display.
        /// </summary>
        private MainProductDefinitionEditorForm mainForm;
        private ElementGroup myElement;
        /// <summary>
        /// Used only to pick which warning text CheckSelection shows: TEXTBLOCKS gets its own
        /// message, and every other type gets the section message.
        /// </summary>
        private ElementGroup.GroupType groupType;
        /// <summary>
        /// An empty string means no ID has been assigned yet. getResults then generates one and
        /// keeps it here, so later getResults calls reuse the same ID.
        /// </summary>
        private string groupID = "";

        /// <summary>
        /// When readOnly is set, both panels are disabled, so loaded values can be viewed but not
        /// changed.
        /// </summary>
        public DialogueGroup(bool readOnly, ElementGroup.GroupType _groupType, MainProductDefinitionEditorForm _mainForm)
        {
            this.InitializeComponent();
            includeCondition1.ConditionText = Resources.Condition_Dialog_Group;
            includeCondition1.CheckBoxConditionText = Resources.ConditionCB_Dialog_Group;
            mainForm = _mainForm;
            this.groupType = _groupType;
            panelgroup.Enabled = !readOnly;
            panelConditions.Enabled = !readOnly;
            if (!readOnly)
            {
                groupTitleTextBox.Select();
            }
            // For a new project, conditions are limited to the fields the parent element makes
            // available. Otherwise the whole refreshed field collection is offered.
            TreeNode parentNode = mainForm.findParent(mainForm.mySelectedTreeNode);
            if (mainForm.MyIsNewProject())
            {
                fillfieldlistsNew(parentNode);
            }
            else
            {
                fillfieldlists();
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored. With the two tabs built here, SetActiveTab(2) leaves
        /// the selection unchanged.
        /// </summary>
        public void SetActiveTab(int tabnr)
        {
            if (this.tabControlGroup.TabCount > tabnr)
                this.tabControlGroup.SelectedIndex = tabnr;
        }

        #region ConditionChanges

        /// <summary>
        /// Rejects a condition that is switched on but has no entries. OK uses this check to keep
        /// the dialog open.
        /// </summary>
        bool ValidateConditions()
        {
            if (includeCondition1.UseCondition && includeCondition1.NumberOfConditions() == 0)
            {
                MessageBox.Show(Resources.ConditionError,
                    Resources.CONTENT_WIZARD);
                return false;
            }
            return true;
        }

        public void fillfieldlists()
        {
            mainForm.RefreshFieldCollection();
            includeCondition1.fillfields(mainForm.myFieldCollection);
        }

        /// <summary>
        /// If the parent is null, is not an ElementBase, or has no availableFieldsForCond, the
        /// condition control is given no field list. The collection is still refreshed.
        /// </summary>
        public void fillfieldlistsNew(TreeNode parentNode)
        {
            mainForm.RefreshFieldCollection();
            if (parentNode != null && parentNode.Tag is ElementBase)
            {
                if ((parentNode.Tag as ElementBase).availableFieldsForCond != null)
                {
                    includeCondition1.fillfieldsNew((parentNode.Tag as ElementBase).availableFieldsForCond);
                }
            }
        }
        #endregion

        #region GetSetResults
        public void getResults(ElementGroup pElement, ref bool dirty)
        {
            try
            {
                // Must run before MinItems and MaxItems are overwritten below, because it compares
                // the element's stored bounds with the radio buttons.
                CheckSelection( pElement, false, ref dirty );

                if (!(pElement.GroupTitle.Equals((groupTitleTextBox.Text))))
                    dirty = true;
                pElement.GroupTitle = (groupTitleTextBox.Text);

                if(!(pElement.QuestionText.Equals(textBoxQuestionText.Text)))
                    dirty = true;                
                pElement.QuestionText = (textBoxQuestionText.Text);

                pElement.Mandatory = true;

                // Radio buttons map to min/max as follows: "1" gives 1/1, "1 or more" gives 1/-1,
                // "0 or 1" gives 0/1, and "0 or more" gives 0/-1. Here -1 stands for no upper
                // limit. If no button is checked, both stay 0.
                int max = 0;
                int min = 0;
                if (radioButton_1.Checked)
                {
                    max = 1;
                    min = 1;
                }
                else if (radioButton_1_more.Checked)
                {
                    max = -1;
                    min = 1;
                }
                else if (radioButton_0_1.Checked)
                {
                    max = 1;
                }
                else if (radioButton_0_more.Checked)
                {
                    max = -1;
                }

                if (max != pElement.MaxItems) { dirty = true; }
                if (min != pElement.MinItems) { dirty = true; }
                pElement.MaxItems = max;
                pElement.MinItems = min;

                if (groupID.Equals(""))
                {
                    groupID = pElement.generateNewID();
                }
                pElement.GroupID = groupID;

                if (pElement.UseCondition != includeCondition1.UseCondition) { dirty = true; }
                pElement.UseCondition = includeCondition1.UseCondition;

                // Compared here and assigned after the include flag, so the dirty check sees the
                // element's old value.
                if (pElement.ConditionAnd != includeCondition1.ConditionAnd) { dirty = true; }             

                // ShowHide 0 means the condition includes the element, and 1 means it excludes it.
                if ((pElement.ShowHide == 0) != includeCondition1.ConditionInclude) { dirty = true; }
                if (includeCondition1.AmDirty) { dirty = true; }

                pElement.ShowHide = ((includeCondition1.ConditionInclude == true) ? 0 : 1);
                pElement.ConditionAnd = includeCondition1.ConditionAnd;
                // The condition control writes its list into the element's field through the ref
                // parameter.
                includeCondition1.getConditionList(ref pElement.ConditionList);
            }
            catch(Exception){}
        }

        /// <summary>
        /// Selects the radio button that matches the stored bounds. Min 1/Max 1 gives "1", Min
        /// 1/Max -1 gives "1 or more", and any other Max 1 gives "0 or 1". Everything else, for
        /// example Min 0/Max 5, falls back to "0 or more".
        /// </summary>
        public void loadGroup(ElementGroup pElement)
        {
            groupTitleTextBox.Text = pElement.GroupTitle;
            // Kept so that getResults writes the same ID back instead of generating a new one.
            groupID = pElement.GroupID;
            
            textBoxQuestionText.Text = pElement.QuestionText;

            radioButton_1.Checked = false;
            radioButton_1_more.Checked = false;
            radioButton_0_1.Checked = false;
            radioButton_0_more.Checked = false;
            if (pElement.MinItems == 1 && pElement.MaxItems == 1)
            {
                radioButton_1.Checked = true;
            }
            else if (pElement.MinItems == 1 && pElement.MaxItems == -1)
            {
                radioButton_1_more.Checked = true;
            }
            else if (pElement.MaxItems == 1)
            {
                radioButton_0_1.Checked = true;
            }
            else
            {
                radioButton_0_more.Checked = true;
            }
            includeCondition1.UseCondition = pElement.UseCondition;
            includeCondition1.ConditionInclude = (pElement.ShowHide == 0);
            includeCondition1.ConditionAnd = pElement.ConditionAnd;
            includeCondition1.setConditionList(ref pElement.ConditionList);
            myElement = pElement;
        }        
        #endregion

        /// <summary>
        /// Handles a change from unlimited (MaxItems -1) to a single-choice option while more than
        /// one child is selected by default. Example: MaxItems -1 with three default-selected
        /// children, then "1" is chosen. With warnonly, the user is asked, and answering No
        /// switches back to "0 or more". Otherwise the default selections are reset and dirty is
        /// set.
        /// </summary>
        private void CheckSelection(ElementGroup pElement, bool warnonly, ref bool dirty)
        {
            if (pElement != null)
            {
                int nrselectedchildren = pElement.getNrDefaultSelectedChildren();
                if (pElement.MaxItems == -1)
                {
                    if (radioButton_0_1.Checked || radioButton_1.Checked)
                    {
                        if (nrselectedchildren > 1)
                        {
                            string msgText = Resources.WARNING_selection_section;
                            if (groupType == ElementGroup.GroupType.TEXTBLOCKS)
                                msgText = Resources.WARNING_selection_tb;

                            if (warnonly)
                            {
                                if (MessageBox.Show(this, msgText, 
                                    Resources.CONTENT_WIZARD, 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                {
                                    this.radioButton_0_more.Checked = true;
                                }
                            }
                            else
                            {
                                pElement.resetDefaultSelect();
                                dirty = true;
                            }
                        }
                    }
                }

                // Sets dirty whenever the stored bounds disagree with the chosen button, for
                // example stored MinItems 1 with "0 or 1" chosen.
                if (!warnonly)
                {
                    if (pElement.MaxItems == 1)
                    {
                        if (radioButton_0_more.Checked || radioButton_1_more.Checked)
                        {
                            dirty = true;      
                        }
                    }

                    if (pElement.MinItems == 1)
                    {
                        if (radioButton_0_more.Checked || radioButton_0_1.Checked)
                        {
                            dirty = true;
                        }
                    }

                    if (pElement.MinItems == 0)
                    {
                        if (radioButton_1_more.Checked || radioButton_1.Checked)
                        {
                            dirty = true;
                        }
                    }
                }
            }
        }

        #region ButtonAndFormEvents

        /// <summary>
        /// The OK button has no DialogResult of its own, so a failed validation keeps the dialog
        /// open. Setting DialogResult closes a modal form, but a modeless one needs the explicit
        /// Close.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (ValidateConditions())
            {
                DialogResult = DialogResult.OK;
                if (!Modal)
                {
                    Close();
                }               
            }
        }

        /// <summary>
        /// Removes only the first backslash. Assigning Text raises TextChanged again, so each
        /// further backslash is removed in turn. Pasting two backslashes shows the message twice.
        /// </summary>
        private void groupTitleTextBox_TextChanged(object sender, EventArgs e)
        {
            if (groupTitleTextBox.Text.Contains("\\"))
            {
                MessageBox.Show(Resources.ERROR_section_title,
                    Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Error);
                groupTitleTextBox.Text = groupTitleTextBox.Text.Remove(groupTitleTextBox.Text.IndexOf("\\"),1);
            }
        }

        // Shows help
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The handler ignores its arguments, so passing null is enough.
            this.HelpRequestedHandler(sender, null);

        }

        // handles f1 key
        private void HelpRequestedHandler(object sender, HelpEventArgs hlpevent)
        {
            // Looks up the main form through Owner instead of the mainForm field, so no help is
            // shown when the dialog has no owner of that type.
            MainProductDefinitionEditorForm mainForm = Owner as MainProductDefinitionEditorForm;
            if (mainForm != null)
            { 
                // Index 1 is the conditions tab, the second page added to tabControlGroup.
                if (tabControlGroup.SelectedIndex == 1)
                {
                    mainForm.DoShowHelp("22141");
                }
                else
                {
                    mainForm.DoShowHelp("15031");                    
                }
            }
        }

        // f1 might just have been pressed on the panel (but also from the other controls)
        private void panelConditions_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Uses the mainForm field directly, unlike the form-level handler.
            mainForm.DoShowHelp("22141");
        }
        
        /// <summary>
        /// The Cancel button also carries DialogResult.Cancel from the designer, which makes Escape
        /// and a modal close behave the same way.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            if (!Modal)
            {
                Close();
            }       
        }

        /// <summary>
        /// Disposes the components container, which holds errorProviderGrp.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most sizes, positions and texts come from the form's resource file through
        /// ApplyResources. "0 or more" starts checked, so a fresh group defaults to 0/-1. The
        /// IncludeCondition texts set here are replaced in the constructor with values from
        /// Resources. AcceptButton and CancelButton bind Enter to OK and Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogueGroup));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.tabControlGroup = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.panelgroup = new System.Windows.Forms.Panel();
            this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
            this.textBoxQuestionText = new System.Windows.Forms.TextBox();
            this.labelQuestionText = new System.Windows.Forms.Label();
            this.labelGroupName = new System.Windows.Forms.Label();
            this.groupSelectionBox = new System.Windows.Forms.GroupBox();
            this.radioButton_1_more = new System.Windows.Forms.RadioButton();
            this.radioButton_1 = new System.Windows.Forms.RadioButton();
            this.radioButton_0_more = new System.Windows.Forms.RadioButton();
            this.radioButton_0_1 = new System.Windows.Forms.RadioButton();
            this.groupTitleTextBox = new System.Windows.Forms.TextBox();
            this.tabPageCondition = new System.Windows.Forms.TabPage();
            this.panelConditions = new System.Windows.Forms.Panel();
            this.includeCondition1 = new ProductDefinitionEditorGui.Dialogues.Component.IncludeCondition();
            this.errorProviderGrp = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelButtons.SuspendLayout();
            this.tabControlGroup.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panelgroup.SuspendLayout();
            this.groupBoxDisplay.SuspendLayout();
            this.groupSelectionBox.SuspendLayout();
            this.tabPageCondition.SuspendLayout();
            this.panelConditions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderGrp)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProviderGrp.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.errorProviderGrp.SetIconAlignment(this.buttonOk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonOk.IconAlignment"))));
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonHelp);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonOk);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.errorProviderGrp.SetIconAlignment(this.panelButtons, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelButtons.IconAlignment"))));
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.errorProviderGrp.SetIconAlignment(this.buttonHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonHelp.IconAlignment"))));
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // tabControlGroup
            // 
            resources.ApplyResources(this.tabControlGroup, "tabControlGroup");
            this.tabControlGroup.Controls.Add(this.tabPageGeneral);
            this.tabControlGroup.Controls.Add(this.tabPageCondition);
            this.errorProviderGrp.SetIconAlignment(this.tabControlGroup, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabControlGroup.IconAlignment"))));
            this.tabControlGroup.Name = "tabControlGroup";
            this.tabControlGroup.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panelgroup);
            // Mono's ErrorProvider would add its icon window to the TabControl, which only takes tab pages.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
                this.errorProviderGrp.SetIconAlignment(this.tabPageGeneral, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageGeneral.IconAlignment"))));
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // panelgroup
            // 
            this.panelgroup.Controls.Add(this.groupBoxDisplay);
            this.panelgroup.Controls.Add(this.labelGroupName);
            this.panelgroup.Controls.Add(this.groupSelectionBox);
            this.panelgroup.Controls.Add(this.groupTitleTextBox);
            resources.ApplyResources(this.panelgroup, "panelgroup");
            this.errorProviderGrp.SetIconAlignment(this.panelgroup, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelgroup.IconAlignment"))));
            this.panelgroup.Name = "panelgroup";
            // 
            // groupBoxDisplay
            // 
            this.groupBoxDisplay.Controls.Add(this.textBoxQuestionText);
            this.groupBoxDisplay.Controls.Add(this.labelQuestionText);
            this.errorProviderGrp.SetIconAlignment(this.groupBoxDisplay, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBoxDisplay.IconAlignment"))));
            resources.ApplyResources(this.groupBoxDisplay, "groupBoxDisplay");
            this.groupBoxDisplay.Name = "groupBoxDisplay";
            this.groupBoxDisplay.TabStop = false;
            // 
            // textBoxQuestionText
            // 
            this.errorProviderGrp.SetIconAlignment(this.textBoxQuestionText, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBoxQuestionText.IconAlignment"))));
            resources.ApplyResources(this.textBoxQuestionText, "textBoxQuestionText");
            this.textBoxQuestionText.Name = "textBoxQuestionText";
            // 
            // labelQuestionText
            // 
            resources.ApplyResources(this.labelQuestionText, "labelQuestionText");
            this.errorProviderGrp.SetIconAlignment(this.labelQuestionText, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelQuestionText.IconAlignment"))));
            this.labelQuestionText.Name = "labelQuestionText";
            this.labelQuestionText.UseCompatibleTextRendering = true;
            // 
            // labelGroupName
            // 
            resources.ApplyResources(this.labelGroupName, "labelGroupName");
            this.errorProviderGrp.SetIconAlignment(this.labelGroupName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelGroupName.IconAlignment"))));
            this.labelGroupName.Name = "labelGroupName";
            // 
            // groupSelectionBox
            // 
            this.groupSelectionBox.Controls.Add(this.radioButton_1_more);
            this.groupSelectionBox.Controls.Add(this.radioButton_1);
            this.groupSelectionBox.Controls.Add(this.radioButton_0_more);
            this.groupSelectionBox.Controls.Add(this.radioButton_0_1);
            this.errorProviderGrp.SetIconAlignment(this.groupSelectionBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupSelectionBox.IconAlignment"))));
            resources.ApplyResources(this.groupSelectionBox, "groupSelectionBox");
            this.groupSelectionBox.Name = "groupSelectionBox";
            this.groupSelectionBox.TabStop = false;
            // 
            // radioButton_1_more
            // 
            resources.ApplyResources(this.radioButton_1_more, "radioButton_1_more");
            this.errorProviderGrp.SetIconAlignment(this.radioButton_1_more, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton_1_more.IconAlignment"))));
            this.radioButton_1_more.Name = "radioButton_1_more";
            this.radioButton_1_more.TabStop = true;
            this.radioButton_1_more.UseVisualStyleBackColor = true;
            // 
            // radioButton_1
            // 
            resources.ApplyResources(this.radioButton_1, "radioButton_1");
            this.errorProviderGrp.SetIconAlignment(this.radioButton_1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton_1.IconAlignment"))));
            this.radioButton_1.Name = "radioButton_1";
            this.radioButton_1.TabStop = true;
            this.radioButton_1.UseVisualStyleBackColor = true;
            // 
            // radioButton_0_more
            // 
            resources.ApplyResources(this.radioButton_0_more, "radioButton_0_more");
            this.radioButton_0_more.Checked = true;
            this.errorProviderGrp.SetIconAlignment(this.radioButton_0_more, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton_0_more.IconAlignment"))));
            this.radioButton_0_more.Name = "radioButton_0_more";
            this.radioButton_0_more.TabStop = true;
            this.radioButton_0_more.UseVisualStyleBackColor = true;
            // 
            // radioButton_0_1
            // 
            resources.ApplyResources(this.radioButton_0_1, "radioButton_0_1");
            this.errorProviderGrp.SetIconAlignment(this.radioButton_0_1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("radioButton_0_1.IconAlignment"))));
            this.radioButton_0_1.Name = "radioButton_0_1";
            this.radioButton_0_1.UseVisualStyleBackColor = true;
            // 
            // groupTitleTextBox
            // 
            this.errorProviderGrp.SetIconAlignment(this.groupTitleTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupTitleTextBox.IconAlignment"))));
            resources.ApplyResources(this.groupTitleTextBox, "groupTitleTextBox");
            this.groupTitleTextBox.Name = "groupTitleTextBox";
            this.groupTitleTextBox.TextChanged += new System.EventHandler(this.groupTitleTextBox_TextChanged);
            // 
            // tabPageCondition
            // 
            this.tabPageCondition.Controls.Add(this.panelConditions);
            if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
                this.errorProviderGrp.SetIconAlignment(this.tabPageCondition, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tabPageCondition.IconAlignment"))));
            resources.ApplyResources(this.tabPageCondition, "tabPageCondition");
            this.tabPageCondition.Name = "tabPageCondition";
            this.tabPageCondition.UseVisualStyleBackColor = true;
            // 
            // panelConditions
            // 
            this.panelConditions.Controls.Add(this.includeCondition1);
            resources.ApplyResources(this.panelConditions, "panelConditions");
            this.errorProviderGrp.SetIconAlignment(this.panelConditions, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelConditions.IconAlignment"))));
            this.panelConditions.Name = "panelConditions";
            this.panelConditions.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelConditions_HelpRequested);
            // 
            // includeCondition1
            // 
            this.includeCondition1.CheckBoxConditionText = "Element is not always included";
            this.includeCondition1.ConditionAnd = true;
            this.includeCondition1.ConditionInclude = true;
            this.includeCondition1.ConditionText = "this Text Block when";
            resources.ApplyResources(this.includeCondition1, "includeCondition1");
            this.includeCondition1.Name = "includeCondition1";
            this.includeCondition1.UseCondition = false;
            // 
            // errorProviderGrp
            // 
            this.errorProviderGrp.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderGrp.ContainerControl = this;
            // 
            // DialogueGroup
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tabControlGroup);
            this.Controls.Add(this.panelButtons);
            this.Name = "DialogueGroup";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HelpRequestedHandler);
            this.panelButtons.ResumeLayout(false);
            this.tabControlGroup.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.panelgroup.ResumeLayout(false);
            this.panelgroup.PerformLayout();
            this.groupBoxDisplay.ResumeLayout(false);
            this.groupBoxDisplay.PerformLayout();
            this.groupSelectionBox.ResumeLayout(false);
            this.groupSelectionBox.PerformLayout();
            this.tabPageCondition.ResumeLayout(false);
            this.panelConditions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderGrp)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Owns components that need disposal, such as errorProviderGrp, and is released in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.TabControl tabControlGroup;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageCondition;
        private System.Windows.Forms.Panel panelgroup;
        private System.Windows.Forms.Label labelGroupName;
        private System.Windows.Forms.GroupBox groupSelectionBox;
        private System.Windows.Forms.RadioButton radioButton_0_more;
        private System.Windows.Forms.RadioButton radioButton_0_1;
        private System.Windows.Forms.TextBox groupTitleTextBox;
        private System.Windows.Forms.Panel panelConditions;
        private System.Windows.Forms.ErrorProvider errorProviderGrp;
        private System.Windows.Forms.RadioButton radioButton_1_more;
        private System.Windows.Forms.RadioButton radioButton_1;
        private System.Windows.Forms.Label labelQuestionText;
        private System.Windows.Forms.TextBox textBoxQuestionText;
        private System.Windows.Forms.GroupBox groupBoxDisplay;
        /// <summary>
        /// Holds the condition settings read and written by loadGroup and getResults, and the field
        /// list filled by the fillfieldlists methods.
        /// </summary>
        private ProductDefinitionEditorGui.Dialogues.Component.IncludeCondition includeCondition1;
    }
}
