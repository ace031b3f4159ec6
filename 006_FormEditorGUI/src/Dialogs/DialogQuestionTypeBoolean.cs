/*
 * Edits a yes/no question element in a modal dialog. Initialize fills the answer and
 * default-answer field lists, LoadQuestion copies an existing ElementQuestion into the controls,
 * ShowDialog shows the form, and GetResults writes the controls back. GetResults takes the
 * question and help text from copies made in the FormClosing handler, so it returns those texts
 * only after the dialog has closed. On OK the answer field, default answer and question ID are
 * checked, and an empty ID is replaced by a generated one. For smart forms the dialog also keeps
 * the form object's per-field usage count in step with the chosen answer field, and rolls it back
 * when the dialog closes without OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FormObjectClass;
using System.ComponentModel;
using FormEditorGUI.Dialogs;
using FormEditorGUI.Dialogs.Component;


namespace FormEditorGUI.Dialogs
{
    /// <summary>
    /// Dialog for creation and Editing of boolean type questions.
    /// </summary>
    public partial class DialogQuestionTypeBoolean : Form, IQuestionDialog
    {
        #region variable declaration
        /// <summary>
        /// Message texts are read from the project resources when the dialog is built.
        /// WARNING_DOUBLE_ANSWER_FIELD carries $1 and $2 placeholders, which buttonOK_Click fills
        /// with the field name and the list of questions.
        /// </summary>
        private string ERROR_WHILE_LOADING_QUESTION = Properties.Resources.ERR_QUESTIONDIALOG_loading_question;
        private string ERROR_SPECIFY_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_answer_required;
        private string ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_specify_default_answer_field;
        private string ERROR_REFERENCE_NOT_UNIQUE = Properties.Resources.MSG_QUESTIONDIALOG_id_not_unique;
        private string ERROR_REFERENCE_REQUIRED = Properties.Resources.MSG_QUESTIONDIALOG_id_required;
        private string ERROR_SPECIFY_REFERENCE = Properties.Resources.MSG_QUESTIONDIALOG_specify_id;
        private string CAPTION_VALUE_DIALOG = Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
        private string WARNING_DOUBLE_ANSWER_FIELD = Properties.Resources.MSG_SMARTFORMDIALOG_double_answer_fields;
        private string WARNING_QUESTION_CHANGED = Properties.Resources.MSG_QUESTIONDIALOG_question_changed;
        private string MESS_CONTINUE = Properties.Resources.MSG_QUESTIONDIALOG_continue;

        /// <summary>
        /// Topic passed to ShowHelpEvent by both the Help button and the F1 help request.
        /// </summary>
        private const string HELP_TOPIC_ID = "22076";
        public event ShowHelpHander ShowHelpEvent;
        public delegate void ShowHelpHander(string topicId);

        #endregion

        #region Constructor
        /// <summary>
        /// theFormObject must not be null, because its FieldSets prime both text boxes.
        /// InitializeComponent has to run first, because everything after it, including the
        /// ReadOnly setter, touches controls that it creates.
        /// </summary>
        public DialogQuestionTypeBoolean(bool readOnly, ElementForm targetForm, bool smart, FormObject theFormObject)
        {
            InitializeComponent();
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;

            myForm = targetForm;
            myFormObject = theFormObject;
            this.ReadOnly = readOnly;

            isSmartForm = smart;
            // On smart forms the read-only option is forced off before it is hidden, so GetResults
            // always writes ReadOnly = false for them.
            if (smart)
            {
                this.readOnly_Required1.ReadOnly_Checked = false;
                this.readOnly_Required1.Hide();
            }
            textWithFieldsBox_QuestionText.Initialize(myFormObject.FieldSets);
            textWithFieldsBox_HelpText.Initialize(myFormObject.FieldSets);
            textWithFieldsBox_QuestionText.Select();
        }
        #endregion

        #region IQuestionDialog Members

        void IQuestionDialog.Initialize(Dictionary<string, FormObjectClass.FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews)
        {
            DialogHelper.AddFieldsToComboBox(comboBoxAnswerField, pFieldSets, false);
            DialogHelper.AddFieldsToComboBox(comboBoxDefaultAnswerField, pFieldSets, true);
            // Called directly so that the default-field combo starts out enabled only if the Field
            // radio is checked and the dialog is editable.
            radioButtonDefaultAnswerField_CheckedChanged(null, null);
        }

        /// <summary>
        /// Needs Initialize to have run first, because selecting the answer and default fields only
        /// works when the combos already hold those items.
        /// </summary>
        void IQuestionDialog.LoadQuestion(ElementQuestion pElement)
        {
            try
            {
                if (pElement.QuestionText != null)
                {
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(pElement.QuestionText);
                }
                else
                {
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(new StringWithFields());
                }

                // previousName is set only for a non-empty ID. It marks the ID as the question's
                // own, so validateValues skips the uniqueness check for it and GetResults can
                // detect a rename.
                if (pElement.QuestionID != null && pElement.QuestionID != "")
                {
                    previousName = pElement.QuestionID;
                    textBoxQuestionID.Text = pElement.QuestionID;
                }
                else
                {
                    textBoxQuestionID.Text = "";
                }
                // Assigned after the ID text, so the loaded flag holds whatever the TextChanged
                // handler did.
                generatedID = pElement.GeneratedID;

                // loadedAnswerIndex keeps the index that was selected at load, or -1 if no field
                // was selected. FormClosing restores the usage count to that index when the dialog
                // is cancelled.
                if (pElement.Answer != null)
                {
                    comboBoxAnswerField.SelectedItem = pElement.Answer;
                    lastSelectedAnswerIndex = comboBoxAnswerField.SelectedIndex;
                    loadedAnswerIndex = lastSelectedAnswerIndex;
                }
                switch (pElement.DefaultAnswerType)
                {
                    case ElementQuestion.DefaultAnswerTypes.None:
                        radioButtonDefaultAnswerUnchecked.Checked = true;
                        break;
                    // Unchecked is set first and then overridden to Checked when
                    // DefaultAnswerBoolean is true.
                    case ElementQuestion.DefaultAnswerTypes.Boolean:
                        radioButtonDefaultAnswerUnchecked.Checked = true;
                        if (pElement.DefaultAnswerBoolean)
                        {
                            radioButtonDefaultAnswerChecked.Checked = true;
                        }
                        else
                        {
                            radioButtonDefaultAnswerUnchecked.Checked = true;
                        }                        
                        break;
                    case ElementQuestion.DefaultAnswerTypes.Field:
                        radioButtonDefaultAnswerField.Checked = true;
                        comboBoxDefaultAnswerField.SelectedItem = pElement.DefaultAnswerField;
                        break;                
                }
                
                // CheckedChanged fires only when the Field radio changes state, so this call syncs
                // the combo's enabled state even when loading left the radio as it was.
                radioButtonDefaultAnswerField_CheckedChanged(null, null);

                if (pElement.Helptext != null)
                {
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(pElement.Helptext);
                }
                else
                {
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(new FormObjectClass.StringWithFields());
                }
                readOnly_Required1.ReadOnly_Checked = pElement.ReadOnly;                
                // Read by GetResults to decide whether a changed ID must be passed on to the
                // questions that refer to this one.
                amReferenced = pElement.IsReferenced();                
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, Properties.Resources.MessageBoxTitle);
            }
        }

        /// <summary>
        /// Copies the dialog state into pElement. The question and help texts come from the
        /// FormClosing snapshot, not from the live text boxes.
        /// </summary>
        public void GetResults(ElementQuestion pElement)
        {
            try
            {
                pElement.QuestionType = ElementQuestion.QuestionTypes.YesNoQuestion;
                pElement.QuestionText = savedQuestionText;
                pElement.Helptext = savedHelpText;
                pElement.QuestionID = textBoxQuestionID.Text.Trim();
                pElement.GeneratedID = generatedID;
                // The rename is applied through the target form only when other questions refer to
                // this one and the trimmed ID differs from the loaded one.
                if (amReferenced && previousName != textBoxQuestionID.Text.Trim())
                {
                    updateReferencedID(previousName, textBoxQuestionID.Text.Trim());
                }               
                pElement.Answer = comboBoxAnswerField.SelectedItem as Field;
                // Starts as Boolean/false, which matches the Unchecked radio. Checked turns the
                // value true; Field switches the type and stores the chosen field. No path in this
                // method writes DefaultAnswerTypes.None.
                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Boolean;

                pElement.DefaultAnswerBoolean = false;
                if (radioButtonDefaultAnswerChecked.Checked)
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Boolean;
                    pElement.DefaultAnswerBoolean = true;
                }

                if (radioButtonDefaultAnswerField.Checked)
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
                    pElement.DefaultAnswerField = comboBoxDefaultAnswerField.SelectedItem as Field;
                }

                pElement.ReadOnly = readOnly_Required1.ReadOnly_Checked;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Explicit interface member that simply forwards to Form.ShowDialog.
        /// </summary>
        DialogResult IQuestionDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        #endregion

        #region private
        enum AnswerValidationOperandType
        {
            Field,
            Checked,
            Unchecked,
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which shows a message and focuses the
        /// offending control. The checks are: answer field chosen, default field chosen when the
        /// Field radio is set, and ID unique. Any exception also returns false, which keeps the
        /// dialog open.
        /// </summary>
        private bool validateValues()
        {
            try
            {
                if (comboBoxAnswerField.Visible && comboBoxAnswerField.Text == "")
                {
                    MessageBox.Show(ERROR_SPECIFY_ANSWER, Properties.Resources.MessageBoxTitle);
                    comboBoxAnswerField.Select();
                    return false;
                }

                if (comboBoxDefaultAnswerField.Visible
                    && radioButtonDefaultAnswerField.Checked == true
                    && comboBoxDefaultAnswerField.Text == "")
                {
                    MessageBox.Show(ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER, Properties.Resources.MessageBoxTitle);
                    comboBoxDefaultAnswerField.Select();
                    return false;
                }

                // A typed ID is checked for uniqueness only when it differs from the loaded ID. An
                // empty ID is replaced by a generated one. A generated, non-empty ID passes
                // without a check.
                if (!generatedID && textBoxQuestionID.Text.Trim() != "")
                {
                    if (previousName != textBoxQuestionID.Text.Trim()
                        && !validateQuestionID(textBoxQuestionID.Text.Trim()))
                    {
                        MessageBox.Show(ERROR_REFERENCE_NOT_UNIQUE, Properties.Resources.MessageBoxTitle);
                        textBoxQuestionID.Select();
                        return false;
                    }
                }
                else if (textBoxQuestionID.Text.Trim().Equals(""))
                {
                    textBoxQuestionID.Text = generateNewID();
                    // Set again after assigning Text. When Enter is pressed inside the focused ID
                    // box, the AcceptButton click runs with that box still focused, so TextChanged
                    // clears the flag. generateNewID also sets the flag only when it finds a
                    // unique ID.
                    generatedID = true;
                }

                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        private bool questionChanged()
        {
            if (generatedID)
            {
                textBoxQuestionID.Text = generateNewID();
                generatedID = true;
            }


            return true;
                    
        }
                
        #endregion

        #region event
        /// <summary>
        /// OK closes the dialog only when the duplicate-field warning lets it continue and
        /// validateValues passes. Usage counts changed here stay changed even if validation fails;
        /// FormClosing rolls them back on cancel.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool cont = true;

            if (isSmartForm && comboBoxAnswerField.Text != "")
            {
                int newIndex = comboBoxAnswerField.SelectedIndex;
                Field thisField = comboBoxAnswerField.SelectedItem as Field;

                // The count moves from the previously counted field to the new one. Example:
                // loaded index 2, user picks 5. Field 2 is removed, field 5 is added, and
                // lastSelectedAnswerIndex becomes 5.
                if (lastSelectedAnswerIndex != newIndex)
                {
                    if (lastSelectedAnswerIndex >= 0)
                    {
                        Field lastField = comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field;
                        myFormObject.removeUsedField(lastField);
                    }
                    lastSelectedAnswerIndex = newIndex;
                    myFormObject.addUsedField(thisField);
                }
                
                if (myFormObject.findNumberUsedField(thisField) > 1)
                {
                    string qlist = myFormObject.listQuestionsForUsedField(thisField);

                    // $1 becomes the field's name and $2 the list of questions that use it. The
                    // continue prompt follows on a new line.
                    DialogResult contAnswer = MessageBox.Show(WARNING_DOUBLE_ANSWER_FIELD.Replace("$1",
                    thisField.Name).Replace("$2", qlist) + "\n" + MESS_CONTINUE,
                    Properties.Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    // A No answer lets processing continue; a Yes keeps the dialog open with the
                    // answer combo focused.
                    cont = (contAnswer == DialogResult.No) ? true : false;
                    if (!cont)
                    {
                        comboBoxAnswerField.Select();
                    }

                }

            }

            // Setting DialogResult on the modal form closes it, which raises FormClosing.
            if (cont && validateValues())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Setting true passes the tab contents to DialogHelper.SetReadOnly and disables OK.
        /// Setting false only re-enables OK; it does not reverse an earlier SetReadOnly.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return amReadOnly;
            }
            set
            {
                amReadOnly = value;
                if (value)
                {
                    DialogHelper.SetReadOnly(tabControl);
                }

                buttonOK.Enabled = !value;
            }
        }

        /// <summary>
        /// Ignores its arguments, so other methods call it with nulls to resync the combo.
        /// </summary>
        private void radioButtonDefaultAnswerField_CheckedChanged(object sender, System.EventArgs e)
        {
            comboBoxDefaultAnswerField.Enabled = radioButtonDefaultAnswerField.Checked && !this.ReadOnly;
        }
        #endregion

        #region generateID        
        /// <summary>
        /// Returns true when the trimmed name is not among the form's named questions.
        /// </summary>
        private bool validateQuestionID(string name)
        {

            // The lookup is built on first use and reused for the dialog's lifetime. IDs added
            // elsewhere in the meantime are not seen.
            if (dict == null)
            {
                dict = new Dictionary<string, ElementQuestion>();
                myForm.RetrieveNamedQuestions(ref dict, null);
            }

            return !dict.ContainsKey(name.Trim());            
        }

        /// <summary>
        /// Asks the target form for candidate IDs until one passes validateQuestionID. The flag is
        /// set only when a candidate is unique.
        /// </summary>
        private string generateNewID()
        {
            string result = myForm.generateNewID();
            bool unique = false;

            int retry = 0;
            // Up to 11 candidates are tried: the first one plus 10 retries. The assignment inside
            // the condition keeps the result of the last check.
            while (!(unique = validateQuestionID(result)) && retry < 10)
            {
                result = myForm.generateNewID();
                retry++;
            }

            // If every candidate clashed, the last one is still returned, but generatedID is not
            // set here.
            if (unique)
            {
                generatedID = true;
            }

            return result;
        }
        #endregion

        #region referenceID
                
        /// <summary>
        /// The target form does the update for the questions that refer to previousID.
        /// </summary>
        private void updateReferencedID(string previousID, string newID)
        {
            myForm.updateReferencedID(previousID, newID);
        }

        #endregion


        #region Question Text Box
        /// <summary>
        /// The clicked button is handed to the text box along with the insert request.
        /// </summary>
        private void ButtonInsertField_QuestionText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_QuestionText.InsertFieldFromDialog(sender as System.Windows.Forms.Button);
        }

        #endregion


        #region Helptext
        private void ButtonInsertField_HelpText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_HelpText.InsertFieldFromDialog(sender as System.Windows.Forms.Button);
        }
        #endregion


        private void DialogQuestionTypeBoolean_FormClosing(object sender, FormClosingEventArgs e)
        {
            // These snapshots are taken on every close, whatever the result, and GetResults reads
            // them.
            savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
            savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields();            
            // When the dialog closes without OK, the usage count goes back to the loaded field.
            if (isSmartForm && this.DialogResult != DialogResult.OK && lastSelectedAnswerIndex != loadedAnswerIndex)
            {
                // Example: loaded index 2, last counted 5. Field 5 is removed, field 2 is added
                // back, and the index returns to 2. A side at -1 has no count to change.
                if (lastSelectedAnswerIndex >= 0)
                {
                    myFormObject.removeUsedField(comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field);
                }
                if (loadedAnswerIndex >= 0)
                {
                    myFormObject.addUsedField(comboBoxAnswerField.Items[loadedAnswerIndex] as Field);
                }
                lastSelectedAnswerIndex = loadedAnswerIndex;
            }
        }

        /// <summary>
        /// Only edits made while the box is focused mark the ID as user-typed. Text assigned by
        /// code while the box is unfocused leaves generatedID alone.
        /// </summary>
        private void textBoxQuestionID_TextChanged(object sender, EventArgs e)
        {
            if (textBoxQuestionID.Focused)
            {
                generatedID = false;
            }
        }

        private StringWithFields savedQuestionText;
        private StringWithFields savedHelpText;

        
        /// <summary>
        /// Nothing happens when no handler is subscribed.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (ShowHelpEvent != null)
            {
                ShowHelpEvent(HELP_TOPIC_ID);
            }
        }

        /// <summary>
        /// Raised by F1; it shows the same topic as the Help button.
        /// </summary>
        private void DialogQuestionTypeBoolean_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (this.ShowHelpEvent != null)
            {
                this.ShowHelpEvent(HELP_TOPIC_ID);
            }
        }

        #region variable declation
        private ElementForm myForm;
        private FormObject myFormObject;
        /// <summary>
        /// ID the question had at load, or null when it had none.
        /// </summary>
        private string previousName;
        private bool amReferenced;
        /// <summary>
        /// True while the ID in the box comes from generation rather than typing; a generated ID
        /// skips the uniqueness check in validateValues.
        /// </summary>
        private bool generatedID;
        private bool isSmartForm;
        private bool amReadOnly;
        /// <summary>
        /// Cache of the form's named questions, keyed by ID, filled lazily by validateQuestionID.
        /// </summary>
        private Dictionary<string, ElementQuestion> dict;

        /// <summary>
        /// Index of the answer field whose usage is currently counted in myFormObject, or -1 when
        /// none is counted.
        /// </summary>
        int lastSelectedAnswerIndex = -1;

        /// <summary>
        /// Index of the answer field loaded with the question; -1 when none was loaded.
        /// </summary>
        int loadedAnswerIndex = -1;

        #endregion
    }
}
