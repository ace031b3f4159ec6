/*
 * Edits one ElementGroup in a modal form. The caller builds the dialog with the read-only and
 * smart flags and the field sets, hands over the question list through loadQuestionReferences, and
 * fills the controls with loadElementGroup. When the dialog closes, getResults writes the controls
 * back into the element. getResults reads the title captured in FormClosing, so it must run after
 * the form has closed. Two event handlers keep the Expandable checkbox and the toggle condition
 * mutually exclusive, each disabling the other while it is in use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using FormObjectClass;

namespace FormEditorGUI.Dialogs
{
    public partial class DialogGroup : Form
    {
        /// <summary>
        /// Both help paths, the Help button and the HelpRequested event, raise ShowHelpEvent with
        /// the same topic id.
        /// </summary>
        public delegate void ShowHelpHandler(String topicId);

        private bool amReadOnly;
        /// <summary>
        /// When true, both condition editors are disabled in the constructor, and unchecking
        /// Expandable does not re-enable the toggle editor.
        /// </summary>
        private bool amsmart;
        private Dictionary<string, FieldSet> fieldSets;
        private Dictionary<string, ElementQuestion> questionsList;
        /// <summary>
        /// Stays null until DialogGroup_FormClosing runs; getResults assigns it to the element
        /// without checking.
        /// </summary>
        StringWithFields savedGroupTitle;

        String VALUE_SHOW = FormEditorGUI.Properties.Resources.MSG_GROUPDIALOG_value_show;
        String VALUE_HIDE = FormEditorGUI.Properties.Resources.MSG_GROUPDIALOG_value_hide;
        String ERROR_WHILE_LOADING_GROUP = FormEditorGUI.Properties.Resources.ERR_GROUPDIALOG_loading_group;
        String ERROR_SPECIFY_QUESTION = FormEditorGUI.Properties.Resources.ERR_GROUPDIALOG_specify_question;
        String ERROR_INVALID_NUMBER = FormEditorGUI.Properties.Resources.MSG_GROUPDIALOG_invalid_number;

        private static String CAPTION_VALUE_DIALOG = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
        private static String TEXT_VALUE_DIALOG = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_text;
        private static String TEXT_DELETE_ITEM = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_delete_item_text;
        private static String TEXT_DELETE_MULTIPLE_ITEMS = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_delete_multiple_items_text;

        /// <summary>
        /// ReadOnly is set last, after the editors and the title box have their field sets, so its
        /// locking and the disabling of OK apply to controls that are already initialized.
        /// </summary>
        public DialogGroup(bool readOnly, bool smart, Dictionary<string, FieldSet> pFieldSets)
        {
            InitializeComponent();

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;

            this.amsmart = smart;
            if (smart)
            {
                showCondition1.Enabled = false;
                toggleCondition1.Enabled = false;
            }

            fieldSets = pFieldSets;
            // Only the show editor and the title box get field sets here; the toggle editor gets
            // its questions later, through loadQuestionReferences.
            showCondition1.fillfields(pFieldSets);
            this.textWithFieldsBox_Title.Initialize(fieldSets);

            this.ReadOnly = readOnly;
        }

        /// <summary>
        /// Provides question references toggle condition edit controls.
        /// </summary>
        public void loadQuestionReferences(ref Dictionary<string, ElementQuestion> pQuestionsList)
        {
            questionsList = pQuestionsList;
            this.toggleCondition1.InitializeQuestions(ref questionsList);
        }

        /// <summary>
        /// Maps "value" to 0 and "field" to 1; any other string also gives 0, and a null ctype
        /// throws NullReferenceException.
        /// </summary>
        private int convertValueField(String ctype)
        {
            int value = 0;
            value = ctype.Equals("value") ? 0 : ctype.Equals("field") ? 1 : 0;
            return value;
        }

        private void loadHideConditions(List<Condition> showConditions)
        {
            this.showCondition1.setConditionList(ref showConditions);
        }

        private void loadToggleConditions(List<Condition> toggleConditions)
        {
            this.toggleCondition1.setConditionList(ref toggleConditions);
        }

        /// <summary>
        /// Loads a pElement.
        /// </summary>
        /// <param name="pElement"></param>
        public void loadElementGroup(ElementGroup pElement)
        {
            // If anything throws, its message is shown and the controls that were already set keep
            // their values.
            try
            {
                // A null title is replaced by an empty StringWithFields, so the box always gets
                // something to build from.
                if (pElement.GroupTitle != null)
                {
                    textWithFieldsBox_Title.BuildContentsFromStringWithFields(pElement.GroupTitle);
                }
                else
                {
                    textWithFieldsBox_Title.BuildContentsFromStringWithFields(new StringWithFields());
                }

                this.showCondition1.UseCondition = pElement.GroupShowConditional;
                this.showCondition1.ConditionInclude = pElement.GroupDynamicCondShow;
                this.showCondition1.ConditionAnd = pElement.GroupDynamicCondAnd;

                loadHideConditions(pElement.ShowConditions);

                // A dynamic show or hide wins over Expandable. If neither case applies, neither
                // checkbox is touched and they keep their designer defaults. Setting Checked to
                // true raises checkBoxExpandable_CheckedChanged, which clears UseCondition and
                // disables the toggle editor.
                if (pElement.GroupDynamicShow || pElement.GroupDynamicHide)
                {
                    this.toggleCondition1.UseCondition = true;
                    this.checkBoxExpandable.Checked = false;
                }
                else if (pElement.GroupExpandable)
                {
                    this.checkBoxExpandable.Checked = true;
                    this.toggleCondition1.UseCondition = false;
                    this.checkBoxExpanded.Checked = pElement.GroupExpanded;
                }

                // Set even when no toggle condition is in use; a group with only GroupDynamicHide
                // set loads with ConditionInclude false.
                this.toggleCondition1.ConditionInclude = pElement.GroupDynamicShow;
                this.toggleCondition1.ConditionAnd = pElement.GroupDynamicToggleAnd;

                loadToggleConditions(pElement.ToggleConditions);
            }
            catch (Exception qe)
            {
                MessageBox.Show(qe.Message, FormEditorGUI.Properties.Resources.MessageBoxTitle);
            }
        }

        /// <summary>
        /// Inverse of convertValueField: 1 gives "field", and 0 or any other number gives "value".
        /// </summary>
        private String convertValueField2String(int ctype)
        {
            switch (ctype)
            {
                case 0:
                    return "value";
                case 1:
                    return "field";
                default:
                    return "value";
            }
        }

        /// <summary>
        /// Occurs just before getResults copies tempconditions to Questions repository, because then it would
        /// be too late to remove references to questions in pElement's conditions.
        /// All conditions in the specified condition list have their question reference removed, so
        /// the question referenced will be available for destroying.
        /// </summary>
        /// <param name="conditionlist"></param>
        public void remove_questions_references(ref List<Condition> conditionlist)
        {
            // Every condition in the list is detached from its question before the caller clears
            // the list.
            foreach (Condition myCondition in conditionlist)
            {
                myCondition.removeQuestionReference();
            }
        }


        /// <summary>
        /// OK button was pressed so update the pElement with form data
        /// </summary>
        /// <param name="pElement"></param>
        public void getResults(ElementGroup pElement)
        {
            // Any exception is swallowed, so a failure leaves pElement partly updated, for example
            // with the new title but cleared toggle conditions.
            try
            {
                pElement.GroupTitle = savedGroupTitle;
                remove_questions_references(ref pElement.ToggleConditions);
                // Emptied before the toggle editor refills it, so the list holds only what the
                // dialog holds now.
                pElement.ToggleConditions.Clear();

                if (this.toggleCondition1.UseCondition)
                {
                    pElement.GroupDynamicShow = this.toggleCondition1.ConditionInclude;
                    // When a toggle condition is used, exactly one of GroupDynamicShow and
                    // GroupDynamicHide is true. Without one, both are false.
                    pElement.GroupDynamicHide = !pElement.GroupDynamicShow;
                    pElement.GroupDynamicToggleAnd = this.toggleCondition1.ConditionAnd;
                    this.toggleCondition1.getConditionList(ref pElement.ToggleConditions, ref pElement);
                }
                else
                {
                    pElement.GroupDynamicShow = false;
                    pElement.GroupDynamicHide = false;
                }

                // GroupExpanded is kept only while the group is expandable; unchecking Expandable
                // resets it to false.
                if (this.checkBoxExpandable.Checked)
                {
                    pElement.GroupExpandable = true;
                    pElement.GroupExpanded = this.checkBoxExpanded.Checked;
                }
                else
                {
                    pElement.GroupExpandable = false;
                    pElement.GroupExpanded = false;
                }

                pElement.GroupShowConditional = this.showCondition1.UseCondition;
                pElement.GroupDynamicCondShow = this.showCondition1.ConditionInclude;
                pElement.GroupDynamicCondAnd = this.showCondition1.ConditionAnd;

                // Same clear-then-fill order as the toggle list.
                pElement.ShowConditions.Clear();
                this.showCondition1.getConditionList(ref pElement.ShowConditions);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checking Expandable clears and disables the toggle editor and enables Expanded unless
        /// read-only. Unchecking disables Expanded and re-enables the toggle editor only if the
        /// dialog is neither read-only nor smart.
        /// </summary>
        private void checkBoxExpandable_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxExpandable.Checked)
            {
                this.toggleCondition1.UseCondition = false; // hides all toggle stuff and clears all conditions
                this.toggleCondition1.Enabled = false; // condition is mutually exclusive with expandable
                this.checkBoxExpanded.Enabled = !this.ReadOnly;
            }
            else
            {
                this.toggleCondition1.Enabled = !this.ReadOnly && !amsmart;
                this.checkBoxExpanded.Enabled = false;
            }
        }

        /// <summary>
        /// Rejects a condition switched on with zero conditions. The toggle editor is checked
        /// first, so at most one message appears per click.
        /// </summary>
        private bool validateValues()
        {
            if (this.toggleCondition1.UseCondition && toggleCondition1.NumberOfConditions() == 0)
            {
                MessageBox.Show(FormEditorGUI.Properties.Resources.MSG_GROUPDIALOG_no_toggle_conditions, FormEditorGUI.Properties.Resources.MessageBoxTitle);
                return false;
            }
            if (this.showCondition1.UseCondition && showCondition1.NumberOfConditions() == 0)
            {
                MessageBox.Show(FormEditorGUI.Properties.Resources.MSG_GROUPDIALOG_no_hide_conditions, FormEditorGUI.Properties.Resources.MessageBoxTitle);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting true locks the title panel, the Expandable checkbox and both editors, and
        /// disables OK. Setting false only re-enables OK and leaves the earlier locks in place.
        /// </summary>
        public bool ReadOnly
        {
            set 
            {
                amReadOnly = value;
                if (value)
                {
                    DialogHelper.SetReadOnly(this.panelTitle);
                    DialogHelper.SetReadOnly(this.checkBoxExpandable);
                    this.showCondition1.setReadOnly(amReadOnly);
                    this.toggleCondition1.setReadOnly(amReadOnly);
                }
                this.buttonOK.Enabled = !(value);
            }
            get { return amReadOnly; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // When validation fails, DialogResult is not set and the form stays open for
            // correction.
            if (validateValues()) this.DialogResult = DialogResult.OK;
        }

        private void ButtonInsertField_Title_Click(object sender, EventArgs e)
        {
            // The clicked button is passed on as the sender, through an as-cast, so a sender that
            // is not a Button arrives as null.
            this.textWithFieldsBox_Title.InsertFieldFromDialog(sender as Button);
        }

        private void DialogGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs however the form closes, Cancel included, so savedGroupTitle always holds the
            // box contents at closing time.
            savedGroupTitle = this.textWithFieldsBox_Title.GetContentsAsStringWithFields();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (ShowHelpEvent != null) ShowHelpEvent("22063");
        }

        private void DialogGroup_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (ShowHelpEvent != null) ShowHelpEvent("22063");
        }

        /// <summary>
        /// Mirrors checkBoxExpandable_CheckedChanged: while a toggle condition is in use,
        /// Expandable is disabled; otherwise it is enabled unless the dialog is read-only.
        /// </summary>
        private void toggleCondition1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("UseCondition"))
            {
                if (this.toggleCondition1.UseCondition) // toggle conditions are mutually exclusive with Expandable
                    this.checkBoxExpandable.Enabled = false;
                else
                    this.checkBoxExpandable.Enabled = !this.ReadOnly;
            }
        }

        /// <summary>
        /// Raised only when a handler is attached; with no subscriber, a help request does nothing.
        /// </summary>
        public event ShowHelpHandler ShowHelpEvent; 
    }
}
