/*
 * Edits a view-type question of a form: the user picks a view, multiselect/order/preselect-all
 * flags, question and help text with embedded fields, where the answer goes, a required-answer
 * check with its error message, a read-only flag and a question ID. The caller calls Initialize to
 * fill the field and view lists, then LoadQuestion to copy the element into the controls, then
 * ShowDialog. OK validates and closes the dialog, and closing snapshots the three rich text boxes
 * into the saved* fields. GetResults must therefore run after the dialog has closed, since it
 * writes those snapshots back rather than reading the boxes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FormObjectClass;
using FormEditorGUI.Properties;
using FormEditorGUI.Dialogs.Component;

namespace FormEditorGUI.Dialogs
{
    public partial class DialogQuestionTypeTextblock : Form, IQuestionDialog
    {
        /// <summary>
        /// Raised with a topic id by both the help button and the form's HelpRequested event;
        /// nothing happens when no one has subscribed.
        /// </summary>
        public delegate void ShowHelpHandler(string topicId);
        public event ShowHelpHandler ShowHelpEvent;

        #region Fields
        /// <summary>
        /// Form that owns the question; used to list named questions for the uniqueness check, to
        /// generate IDs and to rename references.
        /// </summary>
        private ElementForm myForm;

        /// <summary>
        /// ID the question had when loaded. It is only set for a non-empty ID, so it stays null
        /// otherwise. Comparing the trimmed text against it decides whether the uniqueness check
        /// and the reference rename run.
        /// </summary>
        private string previousName;
        /// <summary>
        /// True while the ID is an automatic one. Typing in the ID box while it has focus clears
        /// it; validateValues and generateNewID set it.
        /// </summary>
        private bool generatedID;
        private bool amReferenced;

        private bool amReadOnly;

        /// <summary>
        /// Named questions of the form, fetched once on the first uniqueness check and reused for
        /// the rest of the dialog's life.
        /// </summary>
        private Dictionary<string, ElementQuestion> dict;
        private Dictionary<string, FieldSet> fieldSets;
        /// <summary>
        /// Snapshots taken in the FormClosing handler; null until the dialog has closed once.
        /// </summary>
        private StringWithFields savedQuestionText;
        private StringWithFields savedHelpText;
        private StringWithFields savedAnswerValidation_errorMessage;

        private string ERROR_WHILE_LOADING_QUESTION = Resources.ERR_QUESTIONDIALOG_loading_question;
        private string ERROR_SPECIFY_ANSWER = Resources.MSG_QUESTIONDIALOG_answer_required;
        private string ERROR_REFERENCE_NOT_UNIQUE = Resources.MSG_QUESTIONDIALOG_id_not_unique;

        private string WARNING_QUESTION_CHANGED = Resources.MSG_QUESTIONDIALOG_question_changed;

        private string CAPTION_VALUE_DIALOG = Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
        #endregion

        #region Constructors
        /// <summary>
        /// The ReadOnly setter touches controls, so it has to run after InitializeComponent.
        /// </summary>
        public DialogQuestionTypeTextblock(bool readOnly, ElementForm targetForm)
        {
            InitializeComponent();

            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            myForm = targetForm;

            ReadOnly = readOnly;

            textWithFieldsBox_QuestionText.Select();
        }

        #endregion

        #region IQuestionDialog interface
        /// <summary>
        /// Must run before LoadQuestion, because LoadQuestion selects the element's view and answer
        /// field by item, and those items only exist once they are added here. Fields from every
        /// field set go into one flat list.
        /// </summary>
        void IQuestionDialog.Initialize(Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews)
        {
            fieldSets = pFieldSets;

            textWithFieldsBox_QuestionText.Initialize(fieldSets);
            textWithFieldsBox_HelpText.Initialize(fieldSets);
            textWithFieldsBoxAnswerValidation_errorMessage.Initialize(fieldSets);

            foreach (FieldSet fieldSet in pFieldSets.Values)
            {
                foreach (Field fieldItem in fieldSet.Fields)
                {
                    comboBoxAnswerField.Items.Add(fieldItem);
                }
            }

            
            foreach (FormObjectClass.View viewItem in pViews.Values)
            {
                comboBoxViews.Items.Add(viewItem);
            }
        }

        /// <summary>
        /// Missing question or help text is replaced by an empty StringWithFields so the boxes are
        /// always rebuilt. Any exception is shown in a message box and not rethrown, so the
        /// controls may be only partly filled.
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




                comboBoxViews.SelectedItem = pElement.View;
                
                checkBoxMultiselect.Checked = pElement.Multiselect;
                checkBoxOrder.Checked = pElement.Order;
                myPreselectAllOption.Checked = pElement.SelectAll;

                if (pElement.QuestionID != null && pElement.QuestionID != "")
                {
                    previousName = pElement.QuestionID;
                    textBoxQuestionID.Text = pElement.QuestionID;
                }
                else
                {
                    textBoxQuestionID.Text = "";
                }

                generatedID = pElement.GeneratedID;
                amReferenced = pElement.IsReferenced();

                // Checking the store-in-field radio fires its CheckedChanged handler, which
                // enables the answer field combo before its item is selected.
                if (pElement.Autoinsert)
                {
                    radioButtonAutoInsert.Checked = true;
                }
                else
                {
                    radioButtonStoreInField.Checked = true;
                    comboBoxAnswerField.SelectedItem = pElement.Answer;
                }

                if (pElement.Helptext != null)
                {
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(pElement.Helptext);
                }
                else
                {
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(new StringWithFields());
                }


                // The error message is only loaded for REQUIRED; for any other validation type
                // neither radio is set here and the designer default (none) stays checked.
                if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation)
                {
                    radioButtonAnswerValidation_none.Checked = true;
                }
                if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED)
                {
                    radioButtonAnswerValidation_required.Checked = true;

                    textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(pElement.ErrorMessage);
                }


                readOnly_Required1.ReadOnly_Checked = pElement.ReadOnly;




            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.MessageBoxTitle);
            }
        }
        /// <summary>
        /// Exceptions are swallowed, so a failure leaves the element partly updated. Order and
        /// SelectAll are only stored as true when multiselect is checked, which drops the states of
        /// disabled boxes. The answer field is cleared when auto insert is chosen.
        /// </summary>
        public void GetResults(ElementQuestion pElement)
        {
            try
            {
                pElement.QuestionText = savedQuestionText;
                pElement.QuestionType = ElementQuestion.QuestionTypes.View;

                pElement.View = (comboBoxViews.SelectedItem is FormObjectClass.View)? (FormObjectClass.View)comboBoxViews.SelectedItem : null;

                pElement.Multiselect = checkBoxMultiselect.Checked;
                pElement.Order = checkBoxOrder.Checked && checkBoxMultiselect.Checked;

                pElement.Autoinsert = radioButtonAutoInsert.Checked;
                pElement.SelectAll = myPreselectAllOption.Checked && checkBoxMultiselect.Checked;                
                
                pElement.Helptext = savedHelpText;

                if (radioButtonStoreInField.Checked)
                {
                    pElement.Answer = comboBoxAnswerField.SelectedItem as Field;
                }
                else
                {
                    pElement.Answer = null;
                }


                pElement.QuestionID = textBoxQuestionID.Text.Trim();
                pElement.GeneratedID = generatedID;

                // Example: loaded as "Q1", box now holds " Q2 " and the question is referenced;
                // the trimmed "Q2" differs, so references are renamed from "Q1" to "Q2".
                if (amReferenced && previousName != textBoxQuestionID.Text.Trim())
                    updateReferencedID(previousName, textBoxQuestionID.Text.Trim());





                if (radioButtonAnswerValidation_none.Checked)
                {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.NoValidation;

                }
                // ErrorMessage is only overwritten for REQUIRED; choosing none keeps the element's
                // earlier message.
                if (radioButtonAnswerValidation_required.Checked)
                {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;

                    pElement.ErrorMessage = savedAnswerValidation_errorMessage;
                }








                pElement.ReadOnly = readOnly_Required1.ReadOnly_Checked;







            }
            catch (Exception) { }
        }

        DialogResult IQuestionDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Setting true locks the tab contents through DialogHelper; setting false does not unlock
        /// them. The OK button is disabled while read-only, so validation and an OK result cannot
        /// happen.
        /// </summary>
        private bool ReadOnly
        {
            get { return amReadOnly; }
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
        #endregion

        #region Validation
        /// <summary>
        /// Shows the tab and control at fault, shows the message, then throws so validateValues
        /// stops at the first error; validateValues catches the throw and returns false.
        /// </summary>
        private void ValidationError(String error, Control control, TabPage page)
        {
            tabControl.SelectTab(page);
            if (control is NumberWithDecimals)
            {
                (control as NumberWithDecimals).SelectFirst();
            }
            else
            {
                control.Focus();
            }
            
            MessageBox.Show(error, Resources.MessageBoxTitle);
            throw new Exception();
        }
        private void ErrorIf(String error, Control control, TabPage page, bool condition)
        {
            if (condition)
            {
                ValidationError(error, control, page);
            }
        }
        /// <summary>
        /// Checks that a view is chosen and, when storing in a field, that a field is chosen. A
        /// user-entered ID is only checked for uniqueness when it differs from previousName. An
        /// empty box gets a fresh ID. When generatedID is true and the box is not empty, the
        /// else-if does not match, so the ID is accepted unchecked.
        /// </summary>
        private bool validateValues()
        {
            try
            {
                ErrorIf(Resources.MSG_QUESTIONDIALOG_view_required, comboBoxViews, tabPageGeneral, comboBoxViews.Text == "");
                ErrorIf(ERROR_SPECIFY_ANSWER, comboBoxAnswerField, tabPageGeneral, radioButtonStoreInField.Checked && (comboBoxAnswerField.Text == ""));

                if (!generatedID && textBoxQuestionID.Text.Trim() != "")
                {
                    if (previousName != textBoxQuestionID.Text.Trim() && !validateQuestionID(textBoxQuestionID.Text.Trim()))
                    {
                        MessageBox.Show(ERROR_REFERENCE_NOT_UNIQUE, Resources.MessageBoxTitle);
                        textBoxQuestionID.Select();
                        return false;
                    }
                }
                else if (textBoxQuestionID.Text.Trim().Equals(""))
                {
                    textBoxQuestionID.Text = generateNewID();
                    generatedID = true;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true when no named question in the form already uses the trimmed name.
        /// </summary>
        private bool validateQuestionID(String name)
        {
            if (dict == null)
            {
                dict = new Dictionary<string, ElementQuestion>();
                myForm.RetrieveNamedQuestions(ref dict, null);
            }
            return !dict.ContainsKey(name.Trim());
        }
        /// <summary>
        /// Tries the first candidate plus up to 10 more, 11 in all: count runs from 0 to 9 in the
        /// loop. If none is free, the last candidate is still returned and generatedID is not set
        /// here, though validateValues sets it true anyway.
        /// </summary>
        private string generateNewID()
        {
            String result = myForm.generateNewID();
            bool worked = false;
            int count = 0;
            while (!(worked = validateQuestionID(result)) && count < 10)
            {
                result = myForm.generateNewID();
                count++;
            }
            if (worked)
                generatedID = true;


            return result;
        }
        
        private void updateReferencedID(String previousID, String newID)
        {
            myForm.updateReferencedID(previousID, newID);
        }
        
        #endregion

        #region Event Handlers
        /// <summary>
        /// DialogResult is only set on success, so a failed check leaves the dialog open; setting
        /// it closes the modal dialog and raises FormClosing.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (validateValues())
                DialogResult = DialogResult.OK;
        }
        
        private void radioButtonStoreInField_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxAnswerField.Enabled = radioButtonStoreInField.Checked;
        }
        /// <summary>
        /// Order and preselect-all only apply to multiselect, so they are only enabled while it is
        /// checked.
        /// </summary>
        private void checkBoxMultiselect_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxOrder.Enabled = checkBoxMultiselect.Checked;
            myPreselectAllOption.Enabled = checkBoxMultiselect.Checked;
        }

        #endregion






        private void ButtonInsertField_QuestionText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_QuestionText.InsertFieldFromDialog(sender as Button);
        }

        private void ButtonInsertField_HelpText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_HelpText.InsertFieldFromDialog(sender as Button);
        }

        /// <summary>
        /// Runs on every close, including Cancel, so the snapshots always hold the last contents of
        /// the boxes.
        /// </summary>
        private void DialogQuestionTypeTextBlock_FormClosing(object sender, FormClosingEventArgs e)
        {
            savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
            savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields();
            savedAnswerValidation_errorMessage = textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields();
        }

        private void ButtonInsertFieldAnswerValidation_errorMessage_Click(object sender, EventArgs e)
        {
            textWithFieldsBoxAnswerValidation_errorMessage.InsertFieldFromDialog(sender as Button);
        }

        /// <summary>
        /// Locks the error message box and passes its current contents back through
        /// StringWithFields, so the text is kept while the box is rebuilt.
        /// </summary>
        private void radioButtonAnswerValidation_none_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAnswerValidation_none.Checked)
            {
                ButtonInsertFieldAnswerValidation_errorMessage.Enabled = false;
                textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = true;
                textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
            }
        }

        /// <summary>
        /// The error message stays locked while the dialog is read-only.
        /// </summary>
        private void radioButtonAnswerValidation_required_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAnswerValidation_required.Checked)
            {
                ButtonInsertFieldAnswerValidation_errorMessage.Enabled = !ReadOnly;
                textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = ReadOnly;
                textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
            }
        }

        /// <summary>
        /// Only a change made while the box has focus clears generatedID; assignments from
        /// LoadQuestion or validateValues leave it as it is.
        /// </summary>
        private void textBoxQuestionID_TextChanged(object sender, EventArgs e)
        {
            if (textBoxQuestionID.Focused)
            {
                generatedID = false;
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (ShowHelpEvent != null)
            {
                ShowHelpEvent("22101");
            }
        }

        /// <summary>
        /// Same topic as the help button, for the form's help request.
        /// </summary>
        private void DialogQuestionTypeTextblock_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (ShowHelpEvent != null)
            {
                ShowHelpEvent("22101");
            }
        }

    }
}
