/*
 * Edits a multiple-choice question element in a modal dialog. LoadQuestion copies an
 * ElementQuestion into the controls and into the in-memory answer list, the user edits, the OK
 * button runs validateValues, and GetResults writes the controls back into an ElementQuestion. The
 * answer choices live in myAnswers, and every list view row carries its Answer object in Tag, so
 * default-answer selections are tracked by object identity rather than by text.
 * EnableDisableControls recomputes which controls are visible and enabled after nearly every
 * change. The question, help and error texts are captured only when the form closes, and
 * GetResults reads those captured values; when other groups toggle on this question, renaming its
 * ID or switching single/multi selection also rewrites those toggles through the owning
 * ElementForm.
 */
using FormObjectClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

/// <summary>
/// Class: DialogQuestionTypeChoice
/// Description: Handles configuring choice questions' options. Opens when an
/// choice type question is opened.
/// </summary>

namespace FormEditorGUI.Dialogs
{
    public partial class DialogQuestionTypeChoice : Form, IQuestionDialog
    {
        /// <summary>
        /// Message texts read once from the project resources; the loading and validation code
        /// shows several of them in message boxes.
        /// </summary>
        private static string ERROR_WHILE_LOADING_QUESTION
            = FormEditorGUI.Properties.Resources.ERR_QUESTIONDIALOG_loading_question;
        private static string ERROR_SPECIFY_ANSWER
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_answer_required;
        private static string ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_specify_default_answer_field;
        private static string ERROR_SPECIFY_ANSWERS
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_answers_required;
        private static string ERROR_SPECIFY_ANSWERS_FIELD
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_answers_field_required;
        private static string ERROR_REFERENCE_NOT_UNIQUE
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_id_not_unique;
        private static string ERROR_REFERENCE_REQUIRED
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_id_required;
        private static string ERROR_SPECIFY_REFERENCE
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_specify_id;
        private static string ERROR_SPECIFY_DEFAULT_ANSWERS
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_default_answers_required;
        private static string ERROR_NO_COMBINE_MULTISELECT_REFERENCE
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_no_combine_multiselect_reference;
        private static string ERROR_ONLY_ONE_DEFAULT_ANSWER
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_only_one_default;
        private static string ERROR_FAIL_RETRIEVE_QUESTION_IDS
            = FormEditorGUI.Properties.Resources.ERR_QUESTIONDIALOG_loading_question_ids;

        /// <summary>
        /// Holds $1 and $2 placeholders that validateValues replaces with the chosen field's name
        /// and the list of question IDs already using that field.
        /// </summary>
        private static string WARNING_DOUBLE_ANSWER_FIELD
            = FormEditorGUI.Properties.Resources.MSG_SMARTFORMDIALOG_double_answer_fields;
        private static string WARNING_QUESTION_CHANGED
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_question_changed;
        /// <summary>
        /// Appended on its own line after the duplicate answer field warning, which is then shown
        /// as a Yes/No question.
        /// </summary>
        private static string MESS_CONTINUE
            = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_continue;
        private static string CAPTION_VALUE_DIALOG =
            FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
        /// <summary>
        /// Shown instead of an answer's text whenever Answer.IsEmpty is true, both as a row's text
        /// and in the answers preview box.
        /// </summary>
        private static string EMPTY_VALUE =
            FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_empty_value;
        /// <summary>
        /// Tooltip counterpart of EMPTY_VALUE, used for rows whose answer is empty.
        /// </summary>
        private static string EMPTY_TOOLTIP =
            FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_empty_tooltip;

        /// <summary>
        /// Help is not opened here but forwarded through this event; both help handlers at the end
        /// of the class pass the same fixed topic identifier, and nothing happens when no handler
        /// is attached.
        /// </summary>
        public delegate void ShowHelpHandler(string topidId);
        public event ShowHelpHandler ShowHelpEvent;

        /// <summary>
        /// The form container used to list named questions, generate IDs, check toggles and rewrite
        /// toggles that refer to this question.
        /// </summary>
        private ElementForm myForm;
        /// <summary>
        /// Supplies the field sets for the text boxes and the answers dialog, and keeps the tally
        /// of answer fields in use on a QForm.
        /// </summary>
        private FormObject myFormObject;
        /// <summary>
        /// The ID the question had when loaded; it stays null for an unnamed question, is the key
        /// for checking and renaming referencing toggles, and lets validation skip the uniqueness
        /// check when the ID is unchanged.
        /// </summary>
        private string myPreviousQuestionID;
        /// <summary>
        /// True while the ID is machine-made; typing into the ID box clears it, and a generated ID
        /// is not checked for uniqueness by validateValues.
        /// </summary>
        private bool isIDgenerated;
        /// <summary>
        /// Answer field at load time, so GetResults can release it from the used-field tally before
        /// registering the new one, and validation can tell whether the field changed.
        /// </summary>
        private Field myPreviousAnswerField;
        /// <summary>
        /// Set from the qform constructor flag; it turns on used-field bookkeeping and the
        /// duplicate answer field warning, and hides the read-only option.
        /// </summary>
        private bool amOnQForm;
        /// <summary>
        /// When true, EnableDisableControls makes the tab contents read-only and keeps OK disabled.
        /// </summary>
        private bool amReadOnly;
        /// <summary>
        /// This and the next two fields are filled by the FormClosing handler and copied into the
        /// element by GetResults; they are null until the form has closed once.
        /// </summary>
        private StringWithFields savedQuestionText;
        private StringWithFields savedHelpText;
        private StringWithFields savedAnswerValidation_errorMessage;
        /// <summary>
        /// True when another element refers to this question; it gates the toggle checks in
        /// validation and the toggle rewrites in GetResults.
        /// </summary>
        private bool amReferenced;
        /// <summary>
        /// Text values of the toggle conditions of referencing groups; an answer whose plain text
        /// appears here is marked as referenced.
        /// </summary>
        private List<string> myReferencedValues;
        /// <summary>
        /// Multiselect state at load time, compared with the checkbox to detect a switch from
        /// single to multi or back.
        /// </summary>
        private bool wasMultiselect;

        /// <summary>
        /// The ordered answer choices. The same Answer objects are stored in list view Tags, so
        /// replacing an entry with a different object would drop it from any default selection.
        /// </summary>
        private List<Answer> myAnswers = new List<Answer>();

        /// <summary>
        /// One answer choice: its text with fields, whether a referencing toggle condition matches
        /// it, and an optional link to an earlier Answer object.
        /// </summary>
        internal class Answer
        {
            internal StringWithFields value;

            /// <summary>
            /// Set at load when the answer contains no fields and its text equals one of
            /// myReferencedValues.
            /// </summary>
            internal bool isReferenced;

            /// <summary>
            /// When set, EditAvailableChoices puts this earlier object back into myAnswers with the
            /// new value, so identity-based selections survive an edit.
            /// </summary>
            internal Answer correspondingOldAnswer;

            internal Answer(StringWithFields p_value, bool p_referenced)
            {
                value = p_value;
                isReferenced = p_referenced;
            }

            /// <summary>
            /// Row text: the answer's string form, or EMPTY_VALUE when the answer has no content.
            /// </summary>
            internal string DisplayString
            {
                get
                {
                    if (!IsEmpty)
                    {
                        return value.ToString();
                    }

                    return EMPTY_VALUE;
                }
            }

            internal string DisplayTooltip
            {
                get
                {
                    if (!IsEmpty)
                    {
                        return value.ToString();
                    }

                    return EMPTY_TOOLTIP;
                }
            }

            /// <summary>
            /// True when the value has no elements at all or none of its elements is non-empty, so
            /// a value made only of empty pieces counts as empty.
            /// </summary>
            internal bool IsEmpty
            {
                get
                {
                    return value.Elements.Length == 0 || value.NonEmptyElements.Length == 0;
                }
            }

            /// <summary>
            /// Adds a blank row and lets UpdateListViewItem fill it, so text, tooltip, style and
            /// Tag are set in one place; the new row is returned so callers can select it.
            /// </summary>
            internal ListViewItem AddToListView(ListView v)
            {
                ListViewItem item = v.Items.Add("");

                UpdateListViewItem(item);

                return item;
            }

            internal void UpdateListViewItem(ListViewItem item)
            {
                item.Text = DisplayString;
                // Tag holds this Answer; GetCurrentDefaultAnswers, GetResults and
                // FillDefaultAnswerList map rows back to choices through it.
                item.Tag = this;
                item.ToolTipText = DisplayTooltip;
                if (IsEmpty)
                {
                    // Empty answers get an italic copy of the list view's own font; a non-empty
                    // answer leaves the row font unchanged.
                    item.Font = new Font(item.ListView.Font, FontStyle.Italic);
                }
                item.UseItemStyleForSubItems = true;
            }
        }

        /// <summary>
        /// Builds the controls, stores the form context and read-only flag, picks the starting
        /// validation mode and binds the text boxes to the form's field sets.
        /// </summary>
        public DialogQuestionTypeChoice(bool readOnly, ElementForm targetForm, bool qform, FormObject theFormObject)
        {
            InitializeComponent();
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            myForm = targetForm;
            myFormObject = theFormObject;
            myReferencedValues = new List<string>();
            amOnQForm = qform;
            amReadOnly = readOnly;

            // On a QForm the read-only option is cleared and hidden and validation starts as
            // Required; elsewhere validation starts as None. LoadQuestion may override both later.
            if (qform)
            {
                //when on QForm, no need to configure readonly
                readOnly_Required1.ReadOnly_Checked = false;
                readOnly_Required1.Hide();
                radioButtonAnswerValidation_required.Checked = true;
            }
            else
            {
                radioButtonAnswerValidation_none.Checked = true;
            }

            // Initialize text boxes
            textWithFieldsBox_QuestionText.Initialize(myFormObject.FieldSets);
            // All three text-with-fields boxes are bound to the same field sets, which are the
            // fields their insert-field buttons can offer.
            textWithFieldsBox_HelpText.Initialize(myFormObject.FieldSets);
            textWithFieldsBoxAnswerValidation_errorMessage.Initialize(myFormObject.FieldSets);
            textWithFieldsBox_QuestionText.Select();

            // Applies the read-only state and the first visibility pass before any question has
            // been loaded.
            EnableDisableControls();
        }

        /// <summary>
        /// Fills the three field combo boxes and sets the starting state to fixed choices with a
        /// selected-answers default; checking the fixed radio raises its CheckedChanged handler,
        /// which refreshes the default answer list.
        /// </summary>
        void IQuestionDialog.Initialize(Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews)
        {
            DialogHelper.AddFieldsToComboBox(comboBoxAnswerField, pFieldSets, false);
            DialogHelper.AddFieldsToComboBox(comboBoxDefaultAnswerField, pFieldSets, true);
            DialogHelper.AddFieldsToComboBox(comboBoxAvailableChoicesField, pFieldSets, true);
            radioButtonAvailableChoicesFixed.Checked = true;
            radioButtonDefaultAnswerAnswers.Checked = true;
        }

        /// <summary>
        /// Forwards the interface call to Form.ShowDialog with the given owner.
        /// </summary>
        DialogResult IQuestionDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        #region Loading logic

        // Load question from FormObject
        void IQuestionDialog.LoadQuestion(ElementQuestion pElement)
        {
            // Any exception while loading is shown in a message box and loading stops at that
            // point, leaving later controls as they were; EnableDisableControls still runs
            // afterwards.
            try
            {
                LoadAnswerField(pElement);

                if (pElement.QuestionText != null)
                {
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(pElement.QuestionText);
                }
                else
                {
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(new StringWithFields());
                }

                // myPreviousQuestionID is set only for a non-empty ID, so it stays null for a
                // question without one.
                if (pElement.QuestionID != null && pElement.QuestionID != "")
                {
                    myPreviousQuestionID = pElement.QuestionID;
                    textBoxQuestionID.Text = (pElement.QuestionID);
                }
                else
                {
                    textBoxQuestionID.Text = "";
                }

                isIDgenerated = pElement.GeneratedID;

                // Referencing values must be collected before LoadAnswers, which marks each answer
                // referenced by looking it up in myReferencedValues.
                amReferenced = pElement.IsReferenced();
                if (amReferenced)
                {
                    // Only ElementGroup referencers contribute; each of their toggle conditions
                    // adds its TextValue, so two groups toggling on Yes and No give the list Yes,
                    // No.
                    foreach (ElementBase otherBase in pElement.ReferencedByArray)
                    {
                        ElementGroup group = otherBase as ElementGroup;
                        if (group != null)
                        {
                            if (group.ToggleConditions.Count > 0)
                            {
                                foreach (Condition c in group.ToggleConditions)
                                    myReferencedValues.Add(c.TextValue);
                            }
                        }
                        else
                        {
                            continue;
                        }
                    }
                }

                // Recorded before the checkbox is set so validation can later tell whether the
                // user switched the mode.
                wasMultiselect = pElement.Multiselect;
                // Answers are loaded before the multiselect checkbox is set, because that
                // checkbox's handler rebuilds the default answer lists from myAnswers.
                LoadAnswers(pElement);
                UpdateAnswersPreview();
                checkBoxAllowMultipleAnswers.Checked = pElement.Multiselect;

                // Only the option that applies to the loaded mode is restored: answer order for
                // multi-select, radio button layout for single-select.
                if (pElement.Multiselect)
                    checkBoxAnswersOrder.Checked = pElement.Order;
                else
                    checkBoxAnswersAsRadioButtons.Checked = pElement.Radiobuttons;

                // Runs after the answers and multiselect state are loaded, since it matches saved
                // defaults against myAnswers and fills whichever list the current mode shows.
                LoadDefaultAnswer(pElement);

                if (pElement.Helptext != null)
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(pElement.Helptext);
                else
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(new StringWithFields());

                // The error message text is loaded only when validation is Required.
                if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation)
                    radioButtonAnswerValidation_none.Checked = true;
                if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED)
                {
                    radioButtonAnswerValidation_required.Checked = true;
                    textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(pElement.ErrorMessage);
                }

                readOnly_Required1.ReadOnly_Checked = pElement.ReadOnly;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message,
                    FormEditorGUI.Properties.Resources.MessageBoxTitle);
            }

            EnableDisableControls();
        }

        /// <summary>
        /// A non-empty fixed answer array takes precedence; an answers field is used only when that
        /// array is null or empty. With neither, the radios stay as Initialize left them.
        /// </summary>
        private void LoadAnswers(ElementQuestion pElement)
        {
            if (pElement.Answers != null && pElement.Answers.Length > 0)
            {
                radioButtonAvailableChoicesFixed.Checked = true;
                foreach (StringWithFields a in pElement.Answers)
                {
                    // An answer containing fields is never marked referenced, since only plain
                    // text is compared with the toggle values.
                    bool itemReferenced =
                        (!a.ContainsFields()
                            && myReferencedValues.Contains(a.ToString()));
                    myAnswers.Add(new Answer(a, itemReferenced));
                }
            }
            else if (pElement.AnswersField != null)
            {
                radioButtonAvailableChoicesFromField.Checked = true;
                comboBoxAvailableChoicesField.SelectedItem = pElement.AnswersField;
            }
        }

        /// <summary>
        /// Selects the stored answer field and remembers it; with no stored field the combo and
        /// myPreviousAnswerField stay as they were.
        /// </summary>
        private void LoadAnswerField(ElementQuestion pElement)
        {
            // Attempt to load Answer Field
            if (pElement.Answer != null)
            {
                comboBoxAnswerField.SelectedItem = pElement.Answer;
                myPreviousAnswerField = pElement.Answer;
            }
        }

        /// <summary>
        /// Turns the saved default type into a default-answer radio choice plus a list of Answer
        /// objects, found by comparing string forms with myAnswers.
        /// </summary>
        private void LoadDefaultAnswer(ElementQuestion pElement)
        {
            // Load selected default answers for multi-select
            List<Answer> defaultAnswers = new List<Answer>();
            switch (pElement.DefaultAnswerType)
            {
                // No default: the selected-answers radio when choices are fixed, otherwise the
                // plain default radio, since each is only visible for its own choice source.
                case ElementQuestion.DefaultAnswerTypes.None:
                    // Select 'Fixed answers choice' if there are fixed answer choices
                    if (radioButtonAvailableChoicesFixed.Checked)
                        radioButtonDefaultAnswerAnswers.Checked = true;
                    else
                        radioButtonDefaultAnswerDefault.Checked = true;
                    break;
                // Only the first answer whose text equals the saved default text is taken; a null
                // default text leaves the radios unchanged.
                case ElementQuestion.DefaultAnswerTypes.Text:
                    // Select the list of answers if there are fixed choices
                    if (pElement.DefaultAnswerText != null)
                    {
                        radioButtonDefaultAnswerAnswers.Checked = true;
                        foreach (Answer a in myAnswers)
                        {
                            if (a.value.ToString() == pElement.DefaultAnswerText.ToString())
                            {
                                defaultAnswers.Add(a);
                                break;
                            }
                        }
                    }
                    break;
                case ElementQuestion.DefaultAnswerTypes.Field:
                    // Select the default field choice
                    radioButtonDefaultAnswerField.Checked = true;
                    comboBoxDefaultAnswerField.SelectedItem = pElement.DefaultAnswerField;
                    break;
                // Each saved default is compared with every answer, and the Contains check keeps
                // an answer from being added twice when two saved entries have the same text; the
                // result follows DefaultAnswerList order.
                case ElementQuestion.DefaultAnswerTypes.List:
                    // Select the list of answer choices if there are fixed answer choices
                    radioButtonDefaultAnswerAnswers.Checked = true;
                    if (pElement.DefaultAnswerList != null && pElement.DefaultAnswerList.Length > 0)
                    {
                        foreach (StringWithFields element in pElement.DefaultAnswerList)
                        {
                            foreach (Answer a in myAnswers)
                            {
                                if (a.value.ToString() == element.ToString() && !defaultAnswers.Contains(a))
                                {
                                    defaultAnswers.Add(a);
                                }
                            }
                        }
                    }
                    break;
            }

            // The lists are filled only in selected-answers mode; for the other modes they are
            // filled later by the choice-source handlers.
            if (radioButtonDefaultAnswerAnswers.Checked)
                FillDefaultAnswerList(defaultAnswers);
        }

        #endregion

        #region Get results

        // Return answers to FormObject
        void IQuestionDialog.GetResults(ElementQuestion pElement)
        {
            // Set values in pElement
            pElement.QuestionType = ElementQuestion.QuestionTypes.MULTIPLECHOICE;
            // These values come from the FormClosing handler, so GetResults reads what was in the
            // boxes when the dialog closed.
            pElement.QuestionText = savedQuestionText;
            pElement.Helptext = savedHelpText;
            pElement.QuestionID = textBoxQuestionID.Text.Trim();
            pElement.GeneratedID = isIDgenerated;

            // When the question is referenced and its trimmed ID changed, referencing elements are
            // renamed from the old ID to the new one.
            if (amReferenced && (myPreviousQuestionID != textBoxQuestionID.Text.Trim()))
            {
                updateReferencedID(myPreviousQuestionID, textBoxQuestionID.Text.Trim());
            }

            pElement.Answer = comboBoxAnswerField.SelectedItem as Field;
            // On a QForm the previous answer field is released and the new one registered, so the
            // tally counts this question once even when the field did not change.
            if (amOnQForm)
            {
                if (myPreviousAnswerField != null)
                {
                    myFormObject.removeUsedField(myPreviousAnswerField);
                }
                myFormObject.addUsedField(pElement.Answer);
            }

            // Default answer
            if (radioButtonDefaultAnswerField.Checked)
            {
                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
                pElement.DefaultAnswerField = comboBoxDefaultAnswerField.SelectedItem as Field;
            }
            else if (radioButtonDefaultAnswerDefault.Checked)
            {
                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
            }
            else if (radioButtonDefaultAnswerAnswers.Checked)
            {
                // Multiple selections can be default selections
                if (checkBoxAllowMultipleAnswers.Checked)
                {
                    // With multi-select, an empty selected list means no default; otherwise the
                    // selected rows, in displayed order, become DefaultAnswerList.
                    if (listViewDefaultAnswersSelected.Items.Count < 1)
                        pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
                    else
                    {
                        pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.List;
                        if (listViewDefaultAnswersSelected.Items.Count > 0)
                        {
                            List<StringWithFields> stringArray = new List<StringWithFields>();
                            foreach (ListViewItem item in listViewDefaultAnswersSelected.Items)
                                stringArray.Add((item.Tag as Answer).value);
                            pElement.DefaultAnswerList = stringArray.ToArray();
                        }
                    }
                }
                // Single selection only
                else
                {
                    // With single select, the first selected row's answer becomes
                    // DefaultAnswerText, and no selection means no default.
                    if (listViewDefaultAnswer.SelectedItems.Count == 0)
                    {
                        pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
                    }
                    else
                    {
                        pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Text;
                        ListViewItem item = listViewDefaultAnswer.SelectedItems[0];
                        Answer selectedAnswer = item.Tag as Answer;
                        pElement.DefaultAnswerText = selectedAnswer.value;
                    }
                }
            }

            // The error message is written only for Required validation; with None the element
            // keeps its previous ErrorMessage.
            if (radioButtonAnswerValidation_required.Checked)
            {
                pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
                pElement.ErrorMessage = savedAnswerValidation_errorMessage;
            }
            else
                pElement.ValidationType = ElementQuestion.AnswerValidationTypes.NoValidation;

            // Radio button layout is stored only for single-select, so ticking both boxes stores
            // false.
            pElement.Radiobuttons = (checkBoxAnswersAsRadioButtons.Checked && !checkBoxAllowMultipleAnswers.Checked);

            // This block and the next compare the element's old Multiselect, still unchanged here,
            // with the checkbox, so they must stay before the Multiselect assignment below. Going
            // from multi to single sets referencing toggles to Equal, each with a warning box.
            if ((amReferenced) && (pElement.Multiselect) && (!checkBoxAllowMultipleAnswers.Checked))
            {
                GroupToggleOperator toggleOperator =
                    new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, FormEditorGUI.Properties.Resources.GRP_TOGGLE_EQUAL);
                myForm.changeToggle(myPreviousQuestionID, false, toggleOperator);
                MessageBox.Show(
                    FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_WarningContainsToEqual,
                    FormEditorGUI.Properties.Resources.MessageBoxTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Going from single to multi sets referencing toggles to Contains and warns the user.
            if ((amReferenced) && (!pElement.Multiselect) && (checkBoxAllowMultipleAnswers.Checked))
            {
                GroupToggleOperator toggleOperator =
                    new GroupToggleOperator(GroupToggleOperatorTypes.CONTAINS, FormEditorGUI.Properties.Resources.GRP_TOGGLE_CONTAINS);
                myForm.changeToggle(myPreviousQuestionID, true, toggleOperator);
                MessageBox.Show(
                    FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_WarningEqualToContains,
                    FormEditorGUI.Properties.Resources.MessageBoxTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            pElement.Multiselect = checkBoxAllowMultipleAnswers.Checked;
            // Answer order is stored only together with multi-select.
            pElement.Order = (checkBoxAnswersOrder.Checked && checkBoxAllowMultipleAnswers.Checked);
            // Fixed choices with an empty list write null answers; choices from a field write null
            // answers plus the selected field.
            if (radioButtonAvailableChoicesFixed.Checked)
            {
                if (myAnswers.Count > 0)
                {
                    List<StringWithFields> answerValues = new List<StringWithFields>();
                    foreach (Answer a in myAnswers)
                        answerValues.Add(a.value);
                    pElement.Answers = answerValues.ToArray();
                }
                else
                {
                    pElement.Answers = null;
                }
            }
            else
            {
                pElement.Answers = null;
                pElement.AnswersField = comboBoxAvailableChoicesField.SelectedItem as Field;
            }

            pElement.ReadOnly = readOnly_Required1.ReadOnly_Checked;
        }

        #endregion

        #region Validation

        // Sets focus on the appropriate control, displays an error message, and throws an exception to abort the validation
        private void ValidationError(string error, Control control, TabPage page)
        {
            // The tab is selected before focusing so the focused control is on the visible page.
            tabControl.SelectTab(page);
            control.Focus();
            MessageBox.Show(error, FormEditorGUI.Properties.Resources.MessageBoxTitle);
            // The throw unwinds out of the remaining checks to validateValues' catch, which turns
            // it into false.
            throw new AlreadyHandledValidationException();
        }

        // Tests the truth of an error condition, and throws an error if true
        private void ErrorIf(string error, Control control, TabPage page, bool condition)
        {
            // Raises the validation error only when the condition is true; otherwise validation
            // simply continues.
            if (condition)
                ValidationError(error, control, page);
        }

        // Uses exceptions to control execution
        private class AlreadyHandledValidationException : Exception
        {
        }

        // Validate all values before applying them
        private bool validateValues()
        {
            // Checks run in a fixed order and the first failure stops the rest; each failure has
            // already shown its message and moved focus, so the catch only returns false.
            try
            {
                // Do not attempt to set multiselect to true if there is a Contains toggle referring to this question
                if ((amReferenced) && (checkBoxAllowMultipleAnswers.Checked) && (!wasMultiselect))
                {
                    // myForm.checkToggle decides whether the referencing toggles allow switching
                    // this question to multi-select; a false result blocks it.
                    if (!myForm.checkToggle(myPreviousQuestionID, true))
                    {
                        MessageBox.Show(
                            FormEditorGUI.Properties.Resources.MSG_QUESTINDIALOG_CannotSetMultiselect,
                            FormEditorGUI.Properties.Resources.MessageBoxTitle);
                        checkBoxAllowMultipleAnswers.Select();
                        throw new AlreadyHandledValidationException();
                    }
                }

                // Do not attempt to set multiselect to false if there is an EqualTo toggle referring to this question
                if ((amReferenced) && (!checkBoxAllowMultipleAnswers.Checked) && (wasMultiselect))
                {
                    // Same check for switching from multi-select back to single select.
                    if (!myForm.checkToggle(myPreviousQuestionID, false))
                    {
                        MessageBox.Show(
                            FormEditorGUI.Properties.Resources.MSG_QUESTINDIALOG_CannotSetSingleselect,
                            FormEditorGUI.Properties.Resources.MessageBoxTitle);
                        checkBoxAllowMultipleAnswers.Select();
                        throw new AlreadyHandledValidationException();
                    }
                }

                // Do not allow keeping the answer order when this question is referenced
                if ((amReferenced) && (checkBoxAnswersOrder.Checked))
                {
                    // A referenced question cannot keep its answer order; validation stops as long
                    // as the order box is ticked.
                    MessageBox.Show(
                        FormEditorGUI.Properties.Resources.MSG_QUESTINDIALOG_CannotSetOrder,
                        FormEditorGUI.Properties.Resources.MessageBoxTitle);
                    checkBoxAnswersOrder.Select();
                    throw new AlreadyHandledValidationException();
                }

                // Only on a QForm, and only when the chosen answer field differs from the loaded
                // one and is already used at least once, does the warning appear.
                if (amOnQForm && comboBoxAnswerField.SelectedItem != null)
                {
                    Field newField = comboBoxAnswerField.SelectedItem as Field;

                    if (myPreviousAnswerField != newField
                        && myFormObject.findNumberUsedField(newField) >= 1)
                    {
                        String listOfQuestionsIDs = myFormObject.listQuestionsForUsedField(newField);
                        DialogResult result = MessageBox.Show(
                            WARNING_DOUBLE_ANSWER_FIELD.Replace("$1",
                                newField.Name).Replace("$2",
                                listOfQuestionsIDs) + "\n" + MESS_CONTINUE,
                            FormEditorGUI.Properties.Resources.MessageBoxTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        // Choosing Yes stops validation and returns focus to the answer field;
                        // choosing No lets validation continue with the shared field.
                        if (result == DialogResult.Yes)
                        {
                            tabControl.SelectTab(tabPageGeneral);
                            comboBoxAnswerField.Focus();
                            throw new AlreadyHandledValidationException();
                        }
                    }
                }

                // Need to select an answer field
                ErrorIf(ERROR_SPECIFY_ANSWER, comboBoxAnswerField, tabPageGeneral, comboBoxAnswerField.Text == "");
                // A default taken from a field needs a field picked, judged by the combo's text
                // being empty.
                ErrorIf(ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER, comboBoxDefaultAnswerField, tabPageGeneral,
                    radioButtonDefaultAnswerField.Checked && comboBoxDefaultAnswerField.Text == "");

                // Need to make sure the reference is unique
                if (!isIDgenerated && textBoxQuestionID.Text.Trim() != "")
                {
                    // Uniqueness is checked only for a typed ID that differs from the loaded one,
                    // so an unchanged ID does not collide with the question's own entry. The plain
                    // Exception ValidateQuestionID throws on a failed lookup is not caught here
                    // and leaves this method.
                    if (myPreviousQuestionID != (textBoxQuestionID.Text.Trim()) && !ValidateQuestionID(textBoxQuestionID.Text.Trim()))
                    {
                        MessageBox.Show(
                            ERROR_REFERENCE_NOT_UNIQUE,
                            FormEditorGUI.Properties.Resources.MessageBoxTitle);
                        textBoxQuestionID.Select();
                        throw new AlreadyHandledValidationException();
                    }
                }
                // Auto generate reference if blank
                else if (textBoxQuestionID.Text.Trim().Equals(""))
                {
                    // A blank ID gets a generated one; the TextChanged handler leaves
                    // isIDgenerated alone because the ID box is not focused at this point.
                    textBoxQuestionID.Text = generateNewID();
                    isIDgenerated = true;
                }

                // Need to specify either a list of answer or a field for the list of answers
                ErrorIf(ERROR_SPECIFY_ANSWERS, buttonModifyAvailableChoices, tabPageGeneral, radioButtonAvailableChoicesFixed.Checked && myAnswers.Count < 1);
                ErrorIf(ERROR_SPECIFY_ANSWERS_FIELD, comboBoxAvailableChoicesField, tabPageGeneral, radioButtonAvailableChoicesFromField.Checked && comboBoxAvailableChoicesField.SelectedItem == null);

                return true;
            }
            catch (AlreadyHandledValidationException)
            {
                return false;
            }
        }

        /// <summary>
        /// True when no named question in the form has the trimmed ID; the lookup includes this
        /// question under its old ID, which is why callers skip an unchanged ID.
        /// </summary>
        private bool ValidateQuestionID(string id)
        {
            Dictionary<string, ElementQuestion> qlist = new Dictionary<string, ElementQuestion>();
            // The question list is filled by reference; a false return from the lookup becomes an
            // exception with the load-failure text.
            if (!myForm.RetrieveNamedQuestions(ref qlist, null))
            {
                throw new Exception(ERROR_FAIL_RETRIEVE_QUESTION_IDS);
            }

            return !qlist.ContainsKey(id.Trim());
        }

        private string generateNewID()
        {
            string myReference = myForm.generateNewID();
            bool valid = false;
            int i = 0;

            // Asks myForm for new IDs until one is unique or ten retries have passed, so at most
            // eleven candidates are tried; the assignment inside the condition keeps valid in step
            // with the latest candidate, and that candidate is returned either way.
            while (!((valid = ValidateQuestionID(myReference)) || (i == 10)))
            {
                myReference = myForm.generateNewID();
                i++;
            }

            if (valid)
            {
                isIDgenerated = true;
            }

            return myReference;
        }

        private void updateReferencedID(string previousID, string newID)
        {
            myForm.updateReferencedID(previousID, newID);
        }

        #endregion

        #region GUI event handling

        private void buttonDefaultAnswersUp_Click(object sender, EventArgs e)
        {
            MoveDefaultItemUp();
        }

        private void buttonDefaultAnswersDown_Click(object sender, EventArgs e)
        {
            MoveDefaultItemDown();
        }

        private void buttonAddDefaultAnswer_Click(object sender, EventArgs e)
        {
            AddSelectedDefaultItems();
        }

        private void buttonRemoveDefaultAnswer_Click(object sender, EventArgs e)
        {
            RemoveSelectedDefaultItems();
        }

        /// <summary>
        /// Selection changes in either default list re-evaluate the Add, Remove, Up and Down
        /// buttons.
        /// </summary>
        private void listViewSelectAnswersFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void listViewAnswersSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void radioButtonDefaultAnswerField_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void radioButtonDefaultAnswerList_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        /// <summary>
        /// DialogResult is set only when validation passes, which closes the dialog; a failed
        /// validation leaves it open for correction.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (validateValues())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void listViewDefaultAnswers_DoubleClick(object sender, EventArgs e)
        {
            AddSelectedDefaultItems();
        }

        /// <summary>
        /// Ctrl+A selects every available answer; Alt+Right or Enter move the selected ones into
        /// the default list.
        /// </summary>
        private void listViewDefaultAnswers_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.A) && e.Control)
            {
                foreach (ListViewItem item in listViewDefaultAnswers.Items)
                    item.Selected = true;
            }
            if (e.KeyCode == Keys.Right && e.Alt)
            {
                AddSelectedDefaultItems();
            }
            if (e.KeyCode == Keys.Enter)
            {
                AddSelectedDefaultItems();
            }
        }

        private void listViewDefaultAnswersSelected_DoubleClick(object sender, EventArgs e)
        {
            RemoveSelectedDefaultItems();
        }

        /// <summary>
        /// Ctrl+A selects all; Alt+Left or Delete move rows back. Alt+Up and Alt+Down are honoured
        /// only while the matching button is enabled, so the keyboard obeys the same order rules.
        /// </summary>
        private void listViewDefaultAnswersSelected_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.A) && e.Control)
            {
                foreach (ListViewItem item in listViewDefaultAnswersSelected.Items)
                    item.Selected = true;
            }
            if (e.KeyCode == Keys.Left && e.Alt)
            {
                RemoveSelectedDefaultItems();
            }
            if (e.KeyCode == Keys.Up && e.Alt && buttonDefaultAnswersUp.Enabled)
            {
                MoveDefaultItemUp();
            }
            if (e.KeyCode == Keys.Down && e.Alt && buttonDefaultAnswersDown.Enabled)
            {
                MoveDefaultItemDown();
            }
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedDefaultItems();
            }
        }

        private void ButtonInsertField_QuestionText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_QuestionText.InsertFieldFromDialog(sender as Button);
        }

        private void ButtonInsertField_HelpText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_HelpText.InsertFieldFromDialog(sender as Button);
        }

        private void DialogQuestionTypeChoice_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, OK or Cancel, and captures the three text boxes for GetResults.
            savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
            savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields();
            savedAnswerValidation_errorMessage =
                textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields();
        }

        private void ButtonInsertFieldAnswerValidation_errorMessage_Click(object sender, EventArgs e)
        {
            textWithFieldsBoxAnswerValidation_errorMessage.InsertFieldFromDialog(sender as Button);
        }

        private void radioButtonAnswerValidation_none_CheckedChanged(object sender, EventArgs e)
        {
            // After the enabled state changes, the error message box is rebuilt from its own
            // current contents.
            EnableDisableControls();
            textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(
                textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
        }

        private void radioButtonAnswerValidation_required_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
            textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(
                textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
        }

        private void checkBoxAnswersOrder_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void textBoxQuestionID_TextChanged(object sender, EventArgs e)
        {
            // Only typing into the focused box marks the ID as hand-made; assignments from code
            // while the box is unfocused keep isIDgenerated.
            if (textBoxQuestionID.Focused)
                isIDgenerated = false;
        }

        private void checkBoxAllowMultipleAnswers_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the opposite of the new state, so the current defaults are read from the list
            // that was showing before the switch and then shown in the other; turning multi-select
            // on with B selected in the single list puts B into the selected list.
            List<Answer> defaultAnswers = GetCurrentDefaultAnswers(!checkBoxAllowMultipleAnswers.Checked);
            FillDefaultAnswerList(defaultAnswers);
            EnableDisableControls();
        }

        private void buttonModifyAvailableChoices_Click(object sender, EventArgs e)
        {
            EditAvailableChoices();
        }

        private void radioButtonAvailableChoicesFixed_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only on becoming checked; the plain default radio is hidden with fixed choices,
            // so it switches to selected answers before refilling the list.
            if (radioButtonAvailableChoicesFixed.Checked)
            {
                // If the default answer choice was default, switch to 'Selected answers'
                if (radioButtonDefaultAnswerDefault.Checked)
                {
                    radioButtonDefaultAnswerDefault.Checked = false;
                    radioButtonDefaultAnswerAnswers.Checked = true;
                }

                UpdateDefaultAnswerList();
                EnableDisableControls();
            }
        }

        private void radioButtonAvailableChoicesFromField_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the fixed-choices handler: the selected-answers radio is hidden with field
            // choices, so the plain default radio is checked instead.
            if (radioButtonAvailableChoicesFromField.Checked)
            {
                // If the default answer choice was 'Selected answers', switch to 'Default'
                if (radioButtonDefaultAnswerAnswers.Checked)
                {
                    radioButtonDefaultAnswerAnswers.Checked = false;
                    radioButtonDefaultAnswerDefault.Checked = true;
                }

                EnableDisableControls();
            }
        }

        private void radioButtonDefaultAnswerDefault_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }
        #endregion

        #region Helpers

        private void MoveDefaultItemUp()
        {
            // Moves only when exactly one row is selected; a row at index 2 is removed and
            // reinserted at index 1, between BeginUpdate and EndUpdate so the list repaints once.
            ListView.SelectedListViewItemCollection items = listViewDefaultAnswersSelected.SelectedItems;
            if (items.Count == 1)
            {
                ListViewItem item = items[0];
                int i = listViewDefaultAnswersSelected.Items.IndexOf(item);
                if (i > 0)
                {
                    listViewDefaultAnswersSelected.BeginUpdate();
                    listViewDefaultAnswersSelected.Items.Remove(item);
                    listViewDefaultAnswersSelected.Items.Insert(i - 1, item);
                    listViewDefaultAnswersSelected.EndUpdate();
                }
            }
        }

        private void MoveDefaultItemDown()
        {
            ListView.SelectedListViewItemCollection items = listViewDefaultAnswersSelected.SelectedItems;
            if (items.Count == 1)
            {
                ListViewItem item = items[0];
                int i = listViewDefaultAnswersSelected.Items.IndexOf(item);
                // The row moves only if a following row exists; the last of three rows, at index
                // 2, stays where it is.
                if (i + 1 < listViewDefaultAnswersSelected.Items.Count)
                {
                    listViewDefaultAnswersSelected.BeginUpdate();
                    listViewDefaultAnswersSelected.Items.Remove(item);
                    listViewDefaultAnswersSelected.Items.Insert(i + 1, item);
                    listViewDefaultAnswersSelected.EndUpdate();
                }
            }
        }

        private void AddSelectedDefaultItems()
        {
            // The first selected index is remembered so focus can land on the row that takes the
            // moved rows' place.
            int nextSelectedIndex = 0;

            ListView.SelectedIndexCollection indices = listViewDefaultAnswers.SelectedIndices;
            if (indices.Count > 0)
                nextSelectedIndex = indices[0];
            ListView.SelectedListViewItemCollection selectedItems = listViewDefaultAnswers.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Moved rows are appended to the end of the selected list in selection order,
                // which is the default order stored when answer order is on.
                foreach (ListViewItem item in selectedItems)
                {
                    listViewDefaultAnswers.Items.Remove(item);
                    listViewDefaultAnswersSelected.Items.Add(item);
                }
            }

            if (listViewDefaultAnswers.Items.Count > 0)
            {
                // If the remembered index now falls past the end it steps back one; with three
                // rows and index 2 moved, two remain and focus goes to index 1.
                if (nextSelectedIndex > 0 && nextSelectedIndex >= listViewDefaultAnswers.Items.Count)
                    nextSelectedIndex--;
                listViewDefaultAnswers.Items[nextSelectedIndex].Focused = true;
            }
        }

        private void RemoveSelectedDefaultItems()
        {
            listViewDefaultAnswersSelected.BeginUpdate();
            listViewDefaultAnswers.BeginUpdate();

            int nextSelectedIndex = 0;

            ListView.SelectedIndexCollection indices = listViewDefaultAnswersSelected.SelectedIndices;
            if (indices.Count > 0)
                nextSelectedIndex = indices[0];

            ListView.SelectedListViewItemCollection selectedItems = listViewDefaultAnswersSelected.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                foreach (ListViewItem item in selectedItems)
                {
                    listViewDefaultAnswersSelected.Items.Remove(item);
                    listViewDefaultAnswers.Items.Add(item);
                }
            }

            // Rebuilds both lists from myAnswers, so returned rows land in their original position
            // rather than at the end of the available list.
            UpdateDefaultAnswerList();

            listViewDefaultAnswers.EndUpdate();
            listViewDefaultAnswersSelected.EndUpdate();

            if (listViewDefaultAnswersSelected.Items.Count > 0)
            {
                // Focus follows the same rule as when adding, applied to the selected list.
                if (nextSelectedIndex > 0 && nextSelectedIndex >= listViewDefaultAnswersSelected.Items.Count)
                    nextSelectedIndex--;
                listViewDefaultAnswersSelected.Items[nextSelectedIndex].Focused = true;
            }
        }

        private void EditAvailableChoices()
        {
            // The answers dialog receives the current list; on Cancel nothing changes.
            DialogQuestionTypeChoice_Answers dialog = new DialogQuestionTypeChoice_Answers(this.myAnswers, myFormObject.FieldSets);
            DialogResult result = dialog.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                myAnswers = dialog.GetAnswers();
                // Each edited entry linked to an earlier object is replaced by that earlier object
                // carrying the new value; if Yes is edited to Yes please, the same Answer stays in
                // myAnswers, keeps its default selection and its isReferenced flag.
                for (int i = 0; i < myAnswers.Count; i++)
                {
                    if (myAnswers[i].correspondingOldAnswer != null)
                    {
                        myAnswers[i].correspondingOldAnswer.value = myAnswers[i].value;
                        myAnswers[i] = myAnswers[i].correspondingOldAnswer;
                    }
                }
                // The default list and the preview are refreshed only after myAnswers holds the
                // restored objects.
                UpdateDefaultAnswerList();
                UpdateAnswersPreview();
            }
        }

        private void EnableDisableControls()
        {
            // Derives all enabled and visible states from the current checkboxes, radios and
            // selections and keeps no state of its own, so it can be called after any change.
            if (amReadOnly)
            {
                DialogHelper.SetReadOnly(tabControl);
            }

            buttonOK.Enabled = !amReadOnly;

            radioButtonAnswerValidation_none.Enabled = !amReadOnly;

            // Radio button layout applies only to single select, answer order only to
            // multi-select.
            checkBoxAnswersAsRadioButtons.Enabled =
                (!checkBoxAllowMultipleAnswers.Checked) && !amReadOnly;
            checkBoxAnswersOrder.Enabled =
                (checkBoxAllowMultipleAnswers.Checked) && !amReadOnly;

            comboBoxDefaultAnswerField.Enabled = radioButtonDefaultAnswerField.Checked && !amReadOnly;

            // Enable/Disable Default Answer List controls
            listViewDefaultAnswers.Enabled = radioButtonDefaultAnswerAnswers.Checked && !amReadOnly;
            listViewDefaultAnswersSelected.Enabled = radioButtonDefaultAnswerAnswers.Checked && !amReadOnly;
            buttonAddDefaultAnswer.Enabled =
                radioButtonDefaultAnswerAnswers.Checked && listViewDefaultAnswers.Items.Count > 0 &&
                listViewDefaultAnswers.SelectedItems.Count > 0 && !amReadOnly;
            buttonRemoveDefaultAnswer.Enabled =
                radioButtonDefaultAnswerAnswers.Checked && listViewDefaultAnswersSelected.SelectedItems.Count > 0 &&
                !amReadOnly;
            // Up and Down need selected-answers mode, answer order on, exactly one selected row
            // and room to move; the Count check comes first so SelectedItems[0] is read only when
            // one row is selected.
            buttonDefaultAnswersUp.Enabled =
                radioButtonDefaultAnswerAnswers.Checked && checkBoxAnswersOrder.Checked &&
                listViewDefaultAnswersSelected.SelectedItems.Count == 1 &&
                listViewDefaultAnswersSelected.SelectedItems[0].Index > 0 && 
                !amReadOnly;
            buttonDefaultAnswersDown.Enabled =
                radioButtonDefaultAnswerAnswers.Checked && checkBoxAnswersOrder.Checked &&
                listViewDefaultAnswersSelected.SelectedItems.Count == 1 &&
                listViewDefaultAnswersSelected.SelectedItems[0].Index < listViewDefaultAnswersSelected.Items.Count - 1 &&
                !amReadOnly;

            ButtonInsertFieldAnswerValidation_errorMessage.Enabled = !radioButtonAnswerValidation_none.Checked && !amReadOnly;
            // The error message box is rebuilt from its own contents on each pass.
            textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(
                textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
            // The error box stays enabled and is made read-only instead when validation is None or
            // the dialog is read-only.
            textWithFieldsBoxAnswerValidation_errorMessage.Enabled = true;
            textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly =
                (radioButtonAnswerValidation_none.Checked || amReadOnly);

            // The two-list picker shows only for multi-select with fixed choices, and the single
            // list below only for single select with fixed choices; with choices from a field
            // neither list is shown.
            labelSelectanswersfrom.Visible =
                listViewDefaultAnswers.Visible =
                buttonAddDefaultAnswer.Visible =
                buttonRemoveDefaultAnswer.Visible =
                labelanswersselected.Visible =
                listViewDefaultAnswersSelected.Visible =
                buttonDefaultAnswersUp.Visible =
                buttonDefaultAnswersDown.Visible =
                (checkBoxAllowMultipleAnswers.Checked && radioButtonAvailableChoicesFixed.Checked);

            listViewDefaultAnswer.Visible =
                (!checkBoxAllowMultipleAnswers.Checked && radioButtonAvailableChoicesFixed.Checked);
            listViewDefaultAnswer.Enabled =
                radioButtonDefaultAnswerAnswers.Checked && !amReadOnly;

            // Exactly one of the selected-answers and plain default radios is visible, depending
            // on the choice source.
            radioButtonDefaultAnswerAnswers.Visible = radioButtonAvailableChoicesFixed.Checked;
            radioButtonDefaultAnswerDefault.Visible = !radioButtonAvailableChoicesFixed.Checked;

            // options panel
            textBoxAvailableChoicesPreview.ReadOnly = true;
            buttonModifyAvailableChoices.Enabled = radioButtonAvailableChoicesFixed.Checked && !amReadOnly;
            comboBoxAvailableChoicesField.Enabled = radioButtonAvailableChoicesFromField.Checked && !amReadOnly;

        }

        /// <summary>
        /// Reads the Answer objects from the selected list's rows when asked for the multi-select
        /// list, otherwise from the single list's first selected row; with nothing selected the
        /// result is empty.
        /// </summary>
        private List<Answer> GetCurrentDefaultAnswers(bool fromMultiselectList)
        {
            List<Answer> result = new List<Answer>();
            if (fromMultiselectList)
            {
                foreach (ListViewItem item in listViewDefaultAnswersSelected.Items)
                {
                    result.Add(item.Tag as Answer);
                }
            }
            else
            {
                if (listViewDefaultAnswer.SelectedItems.Count > 0)
                {
                    result.Add(listViewDefaultAnswer.SelectedItems[0].Tag as Answer);
                }
            }

            return result;
        }

        private void UpdateDefaultAnswerList()
        {
            // Reads the defaults from the list matching the current mode and rebuilds it, so a
            // selection survives a change to myAnswers as long as the Answer objects are the same.
            FillDefaultAnswerList(GetCurrentDefaultAnswers(checkBoxAllowMultipleAnswers.Checked));
        }

        private void FillDefaultAnswerList(List<Answer> defaultAnswers)
        {
            // Rebuilds the list for the current multiselect mode from myAnswers, or from an empty
            // list when choices come from a field, and reselects defaults by object identity; the
            // other mode's list is left untouched.
            List<Answer> answers = myAnswers;
            // if list of answers is external, don't show them
            if (!radioButtonAvailableChoicesFixed.Checked)
                answers = new List<Answer>();

            if (checkBoxAllowMultipleAnswers.Checked)
            {
                listViewDefaultAnswers.Items.Clear();
                listViewDefaultAnswersSelected.Items.Clear();

                foreach (Answer answer in answers)
                {
                    answer.AddToListView(listViewDefaultAnswers);
                }

                // Set default answers
                List<ListViewItem> itemsToAdd = new List<ListViewItem>();

                // Need to keep order in which default items were listed
                if (checkBoxAnswersOrder.Checked)
                {
                    // With order on, walking defaultAnswers first keeps the default order, so
                    // defaults C, A give C, A; without order the rows follow myAnswers, giving A,
                    // C.
                    foreach (Answer selectedAnswer in defaultAnswers)
                    {
                        foreach (ListViewItem item in listViewDefaultAnswers.Items)
                        {
                            if (item.Tag == selectedAnswer)
                            {
                                itemsToAdd.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    foreach (ListViewItem item in listViewDefaultAnswers.Items)
                    {
                        if (defaultAnswers.Contains(item.Tag as Answer))
                        {
                            itemsToAdd.Add(item);
                        }
                    }
                }

                // after the enumeration of existing items
                foreach (ListViewItem item in itemsToAdd)
                {
                    // Rows are gathered first and moved afterwards, so neither Items collection is
                    // changed while it is being enumerated.
                    listViewDefaultAnswers.Items.Remove(item);
                    listViewDefaultAnswersSelected.Items.Add(item);
                }
            }
            else
            {
                listViewDefaultAnswer.Items.Clear();
                foreach (Answer answer in answers)
                {
                    ListViewItem item = answer.AddToListView(listViewDefaultAnswer);
                    // In single select only defaultAnswers[0] is selected, compared by reference.
                    if ((defaultAnswers.Count > 0) && (answer == defaultAnswers[0]))
                    {
                        item.Selected = true;
                    }
                }
            }
        }

        private void UpdateAnswersPreview()
        {
            // Joins the display strings with a semicolon and a space, such as Yes; No; an empty
            // answer shows the EMPTY_VALUE text and no answers leave the box empty.
            string text = string.Empty;
            bool first = true;
            foreach (Answer answer in myAnswers)
            {
                if (!first)
                {
                    text += "; ";
                }
                text += answer.DisplayString;
                first = false;
            }
            textBoxAvailableChoicesPreview.Text = text;
        }

        #endregion

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The Help button raises ShowHelpEvent with the dialog's fixed topic identifier.
            if (ShowHelpEvent != null)
                ShowHelpEvent("22074");
        }

        private void DialogQuestionTypeChoice_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Help requested from the keyboard raises the same event with the same topic
            // identifier.
            if (ShowHelpEvent != null)
                ShowHelpEvent("22074");
        }
    }
}
