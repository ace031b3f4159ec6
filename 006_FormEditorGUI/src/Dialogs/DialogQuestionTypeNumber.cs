/*
 * A modal WinForms editor for a number-type question covers its question and help text, answer
 * field, default answer, digit limits, answer validation (none, required or a lower/upper bound
 * range) and question ID. The caller builds it, calls IQuestionDialog.Initialize to fill the field
 * combo boxes, then LoadQuestion to copy an ElementQuestion into the controls, then ShowDialog.
 * The OK button updates smart-form field-usage counts in the FormObject and runs validateValues,
 * which may generate or rename the question ID and update references through the ElementForm.
 * FormClosing snapshots the three rich text boxes into the saved* fields, and on a non-OK close it
 * undoes any usage-count change. GetResults writes those snapshots and the control values back, so
 * it only gets the texts once the dialog has closed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FormObjectClass;
using FormEditorGUI.Dialogs.Component;
using FormEditorGUI.Properties;
using System;
using System.Text.RegularExpressions;
using System.Threading;
using System.Globalization;

namespace FormEditorGUI.Dialogs {
    /// <summary>
    /// Implements IQuestionDialog, so callers drive it through Initialize, LoadQuestion,
    /// GetResults, SetAvailableViews and ShowDialog.
    /// </summary>
    public class DialogQuestionTypeNumber : Form, IQuestionDialog {
        /// <summary>
        /// Read-only checkbox component; hidden and cleared for smart forms, otherwise its
        /// ReadOnly_Checked is copied to and from ElementQuestion.ReadOnly.
        /// </summary>
        FormEditorGUI.Dialogs.Component.ReadOnly_Required readOnly_Required1;
        #region Events
        /// <summary>
        /// Raised with a fixed topic id by both the Help button and the form's HelpRequested event;
        /// nothing happens when no handler is attached.
        /// </summary>
        public delegate void ShowHelpHandler(string topicId);
        public event ShowHelpHandler ShowHelpEvent;
        #endregion

        /// <summary>
        /// Form being edited; used to list named questions for uniqueness checks, to generate new
        /// IDs and to rename references to this question.
        /// </summary>
        private ElementForm myForm;
        /// <summary>
        /// Supplies the field sets for the text boxes and keeps per-field usage counts that
        /// buttonOK_Click and FormClosing adjust in smart forms.
        /// </summary>
        private FormObject myFormObject;
        /// <summary>
        /// ID the question had when loaded; stays null when the loaded ID was empty, so any
        /// non-empty typed ID counts as a change.
        /// </summary>
        private string previousName;
        /// <summary>
        /// True while the ID in textBoxQuestionID was produced by generateNewID or loaded as
        /// generated; typing in the ID box clears it, which turns on the uniqueness check in
        /// validateValues.
        /// </summary>
        private bool generatedID;
        /// <summary>
        /// Set from IsReferenced() on load; only when true does validateValues propagate an ID
        /// change to referencing elements.
        /// </summary>
        private bool amReferenced;
        private bool isSmartForm;
        private bool amReadOnly;
        /// <summary>
        /// Lazily filled cache of named questions from myForm; built on the first uniqueness check
        /// and reused for the rest of the dialog's life.
        /// </summary>
        private Dictionary<string, ElementQuestion> dict;
        /// <summary>
        /// Snapshots taken in FormClosing; null until the dialog has closed at least once.
        /// </summary>
        private StringWithFields savedQuestionText;
        private StringWithFields savedHelpText;
        private StringWithFields savedAnswerValidation_errorMessage;

        private string ERROR_WHILE_LOADING_QUESTION = FormEditorGUI.Properties.Resources.ERR_QUESTIONDIALOG_loading_question;
        private string ERROR_SPECIFY_ANSWER = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_answer_required;
        private string ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_specify_default_answer_field;
        private string ERROR_REFERENCE_NOT_UNIQUE = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_id_not_unique;
        private string ERROR_REFERENCE_REQUIRED = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_id_required;
        private string ERROR_SPECIFY_REFERENCE = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_specify_id;
        private string CAPTION_VALUE_DIALOG = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
        private string WARNING_DOUBLE_ANSWER_FIELD = FormEditorGUI.Properties.Resources.MSG_SMARTFORMDIALOG_double_answer_fields;
        private string WARNING_QUESTION_CHANGED = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_question_changed;
        private string MESS_CONTINUE = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_continue;
        private string ERROR_INVALID_MAX_DIGITS = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_invalid_max_digits;
        private string ERROR_ENTER_NUMBER = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_invalid_number;
        private string ERROR_ENTER_AT_LEAST_ONE_BOUND = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_one_bound_required;
        /// <summary>
        /// Applied by loadAnswer when the loaded question has both digit counts zero, i.e. none
        /// were ever set.
        /// </summary>
        private int DEFAULT_FORM_MAX_INTEGRAL_DIGITS = 10;
        private int DEFAULT_FORM_MAX_DECIMAL_DIGITS = 2;
        /// <summary>
        /// Index in comboBoxAnswerField of the field currently counted as used in myFormObject; -1
        /// means none.
        /// </summary>
        private int lastSelectedAnswerIndex = -1;
        /// <summary>
        /// Index of the answer field loaded with the question; -1 when none was loaded.
        /// </summary>
        private int loadedAnswerIndex = -1;

        /// <summary>
        /// Item positions in the two fieldOrSpecifiedValue combo boxes: index 0 means a typed
        /// number operand, index 1 a field operand.
        /// </summary>
        private enum AnswerValidationOperandType : int {
            Number = 0,
            Field = 1,
        }

        /// <summary>
        /// InitializeComponent must run first because every later line touches designer controls;
        /// ReadOnly is set before the validation setup because ShowHideValidationElements reads it.
        /// </summary>
        public DialogQuestionTypeNumber(bool readOnly, ElementForm targetForm, bool smart, FormObject theFormObject) {
            InitializeComponent();

            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            myForm = targetForm;
            myFormObject = theFormObject;
            ReadOnly = readOnly;
            this.isSmartForm = smart;
            if (smart) {
                this.readOnly_Required1.ReadOnly_Checked = false;
                this.readOnly_Required1.Hide();
                this.radioButtonAnswerValidation_required.Checked = true;
                this.radioButtonAnswerValidation_required_CheckedChanged(null, null);
            }
            else {
                this.radioButtonAnswerValidation_none.Checked = true;
                this.radioButtonAnswerValidation_none_CheckedChanged(null, null);
            }
            textWithFieldsBox_QuestionText.Initialize(myFormObject.FieldSets);
            textWithFieldsBox_HelpText.Initialize(myFormObject.FieldSets);
            this.textWithFieldsBoxAnswerValidation_errorMessage.Initialize(myFormObject.FieldSets);
            textWithFieldsBox_QuestionText.Select();
            // Operator indexes mean 0 no bound, 1 inclusive, 2 exclusive (see GetResults), so a
            // new question starts with an exclusive lower bound of 0 and no upper bound.
            comboBoxAnswerValidation_operator_lower.SelectedIndex = 2;
            comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndex = 0;
            this.lowerBoundNumber.Value = 0;
            comboBoxAnswerValidation_operator_upper.SelectedIndex = 0;
            comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndex = 0;
            this.upperBoundNumber.Value = 0;
            ShowHideValidationElements();
        }

        /// <summary>
        /// Must run before LoadQuestion, since selecting loaded fields by SelectedItem needs the
        /// items present; the four combos are Sorted, so indexes follow sorted order, not insertion
        /// order.
        /// </summary>
        void IQuestionDialog.Initialize(Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews) {
            DialogHelper.AddFieldsToComboBox(comboBoxAnswerField, pFieldSets, false);
            DialogHelper.AddFieldsToComboBox(comboBoxDefaultAnswerField, pFieldSets, true);
            DialogHelper.AddFieldsToComboBox(comboBoxAnswerValidation_selectField_lower, pFieldSets, true);
            DialogHelper.AddFieldsToComboBox(comboBoxAnswerValidation_selectField_upper, pFieldSets, true);
        }

        /// <summary>
        /// Formats with the UI culture, so 1.5 shows as "1,5" under a culture whose decimal
        /// separator is a comma.
        /// </summary>
        private string LocalizedDecimal(decimal d)
        {
            return d.ToString(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Any exception is shown in a message box and loading stops at that point, but
        /// ShowHideValidationElements still runs afterwards so enabled and visible states match
        /// whatever was loaded.
        /// </summary>
        void IQuestionDialog.LoadQuestion(ElementQuestion pElement) {
            try {
                if (pElement.QuestionText != null)
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(pElement.QuestionText);
                else
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(new StringWithFields());
                // previousName is only set for a non-empty ID, which makes validateValues treat a
                // first ID as new.
                if (pElement.QuestionID != null && pElement.QuestionID != "") {
                    previousName = pElement.QuestionID;
                    textBoxQuestionID.Text = pElement.QuestionID;
                } else
                    textBoxQuestionID.Text = "";
                generatedID = pElement.GeneratedID;
                if (pElement.Helptext != null)
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(pElement.Helptext);
                else
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(new StringWithFields());
                // Must follow the ID and text loading only in the sense of the try block; it also
                // sets the digit boxes, whose TextChanged handlers push the counts into the three
                // number controls.
                loadAnswer(pElement);
                amReferenced = pElement.IsReferenced();
                // The three checks are independent; for NoValidation the error-message box keeps
                // whatever it held.
                if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation)
                    radioButtonAnswerValidation_none.Checked = true;
                if(pElement.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED) {
                    radioButtonAnswerValidation_required.Checked = true;
                    textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(pElement.ErrorMessage);
                }
                if(pElement.ValidationType == ElementQuestion.AnswerValidationTypes.ValueRangeValidation) {
                    radioButtonAnswerValidation_bounds.Checked = true;
                    textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(pElement.ErrorMessage);
                    // Maps the stored flags back to operator indexes: absent gives 0, inclusive 1,
                    // exclusive 2, the inverse of GetResults.
                    if(!pElement.LowerBoundPresent)
                        this.comboBoxAnswerValidation_operator_lower.SelectedIndex = 0;
                    else if(pElement.LowerBoundInclusive)
                        this.comboBoxAnswerValidation_operator_lower.SelectedIndex = 1;
                    else
                        this.comboBoxAnswerValidation_operator_lower.SelectedIndex = 2;
                    if(!pElement.UpperBoundPresent)
                        this.comboBoxAnswerValidation_operator_upper.SelectedIndex = 0;
                    else if(pElement.UpperBoundInclusive)
                        this.comboBoxAnswerValidation_operator_upper.SelectedIndex = 1;
                    else
                        this.comboBoxAnswerValidation_operator_upper.SelectedIndex = 2;

                    // Any operand type other than Field, including None, loads the stored number
                    // into the number control.
                    if(pElement.LowerBoundOperandType == ElementQuestion.DefaultAnswerTypes.Field) {
                        this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndex = (int)AnswerValidationOperandType.Field;
                        this.comboBoxAnswerValidation_selectField_lower.SelectedItem = pElement.LowerBoundOperandField;
                    } else {
                        this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndex = (int)AnswerValidationOperandType.Number;
                        this.lowerBoundNumber.Value = pElement.LowerBoundOperandNumber;
                    }
                    if(pElement.UpperBoundOperandType == ElementQuestion.DefaultAnswerTypes.Field) {
                        this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndex = (int)AnswerValidationOperandType.Field;
                        this.comboBoxAnswerValidation_selectField_upper.SelectedItem = pElement.UpperBoundOperandField;
                    } else {
                        this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndex = (int)AnswerValidationOperandType.Number;
                        this.upperBoundNumber.Value = pElement.UpperBoundOperandNumber;
                    }
                }
                this.readOnly_Required1.ReadOnly_Checked = pElement.ReadOnly;
            }
            catch (Exception err) { MessageBox.Show(err.Message, Resources.MessageBoxTitle); }
            ShowHideValidationElements();
        }

        /// <summary>
        /// Records the loaded answer index twice: lastSelectedAnswerIndex moves with later OK
        /// clicks, while loadedAnswerIndex stays fixed so FormClosing can restore usage counts on
        /// cancel.
        /// </summary>
        private void loadAnswer(ElementQuestion pElement) {
            if (pElement.Answer != null) {
                comboBoxAnswerField.SelectedItem = pElement.Answer;
                lastSelectedAnswerIndex = comboBoxAnswerField.SelectedIndex;
                loadedAnswerIndex = lastSelectedAnswerIndex;
            }
            switch (pElement.DefaultAnswerType) {
                case ElementQuestion.DefaultAnswerTypes.None: radioButtonDefaultAnswerNone.Checked = true;
                    break;
                case ElementQuestion.DefaultAnswerTypes.Number:
                    radioButtonDefaultAnswerNumber.Checked = true;
                    myDefaultAnswerNumber.Value = pElement.DefaultAnswerNumber;
                    break;
                case ElementQuestion.DefaultAnswerTypes.Field:
                    radioButtonDefaultAnswerField.Checked = true;
                    comboBoxDefaultAnswerField.SelectedItem = pElement.DefaultAnswerField;
                    break;
            }
            // Both zero is read as unset; e.g. 0 and 0 load as 10 and 2, while 0 and 3 load as
            // given.
            if (pElement.IntegralDigits == 0 && pElement.DecimalDigits == 0) {
                maskedTextBoxIntegralDigits.Text = DEFAULT_FORM_MAX_INTEGRAL_DIGITS.ToString();
                maskedTextBoxDecimalDigits.Text = DEFAULT_FORM_MAX_DECIMAL_DIGITS.ToString();
            }
            else {
                maskedTextBoxIntegralDigits.Text = pElement.IntegralDigits.ToString();
                maskedTextBoxDecimalDigits.Text = pElement.DecimalDigits.ToString();
            }
        }

        /// <summary>
        /// Swaps comma for point and parses with en-GB rules allowing only a leading sign and a
        /// decimal point, so " -3,25 " gives -3.25 and "1,000.5" becomes "1.000.5" and throws
        /// FormatException.
        /// </summary>
        private decimal ParseDecimal(string t)
        {
            return Decimal.Parse(t.Replace(',', '.').Trim(),
                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.GetCultureInfo("en-GB"));
        }

        /// <summary>
        /// Uses the saved* snapshots from FormClosing, so call it after the dialog closes;
        /// exceptions are swallowed, leaving any properties after the failing line unchanged.
        /// </summary>
        public void GetResults(ElementQuestion pElement) {
            try {
                pElement.QuestionText = savedQuestionText;
                pElement.QuestionType = ElementQuestion.QuestionTypes.Number;
                pElement.QuestionID = textBoxQuestionID.Text.Trim();
                pElement.GeneratedID = generatedID;
                // Runs on every call, with previousName possibly null for a question loaded
                // without an ID.
                updateReferencedID(previousName, pElement.QuestionID);
                pElement.Answer = comboBoxAnswerField.SelectedItem as Field;
                if (radioButtonDefaultAnswerNone.Checked)
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
                if (radioButtonDefaultAnswerNumber.Checked) {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Number;
                    pElement.DefaultAnswerNumber = myDefaultAnswerNumber.Value;
                }
                if (radioButtonDefaultAnswerField.Checked) {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
                    pElement.DefaultAnswerField = comboBoxDefaultAnswerField.SelectedItem as Field;
                }

                // Empty digit boxes store 0; non-numeric text makes Int32.Parse throw into the
                // empty catch.
                pElement.IntegralDigits = maskedTextBoxIntegralDigits.Text.Trim() == "" ? 0 : Int32.Parse(maskedTextBoxIntegralDigits.Text.Trim());
                pElement.DecimalDigits = maskedTextBoxDecimalDigits.Text.Trim() == "" ? 0 : Int32.Parse(maskedTextBoxDecimalDigits.Text.Trim());
                pElement.Helptext = savedHelpText;
                // For NoValidation the element's ErrorMessage is left as it was.
                if (radioButtonAnswerValidation_none.Checked) {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.NoValidation;
                }
                if (radioButtonAnswerValidation_required.Checked) {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
                    pElement.ErrorMessage = savedAnswerValidation_errorMessage;
                }
                if (radioButtonAnswerValidation_bounds.Checked) {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;
                    // Index 0 means no bound, and inclusive is true for every index but 2, so an
                    // absent bound is stored as present=false, inclusive=true.
                    pElement.LowerBoundPresent = (comboBoxAnswerValidation_operator_lower.SelectedIndex != 0);
                    pElement.UpperBoundPresent = (comboBoxAnswerValidation_operator_upper.SelectedIndex != 0);
                    pElement.LowerBoundInclusive = (comboBoxAnswerValidation_operator_lower.SelectedIndex != 2);
                    pElement.UpperBoundInclusive = (comboBoxAnswerValidation_operator_upper.SelectedIndex != 2);

                    // An absent bound stores operand type None and leaves the operand field and
                    // number unchanged.
                    if (comboBoxAnswerValidation_operator_lower.SelectedIndex == 0)
                        pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.None;
                    else if (comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndex == (int)AnswerValidationOperandType.Field) {
                        pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
                        pElement.LowerBoundOperandField = comboBoxAnswerValidation_selectField_lower.SelectedItem as Field;
                    }
                    else { 
                        pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Number;
                        pElement.LowerBoundOperandNumber = lowerBoundNumber.Value;
                    }
                    if (comboBoxAnswerValidation_operator_upper.SelectedIndex == 0)
                        pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.None;
                    else if (comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndex == (int)AnswerValidationOperandType.Field) {
                        pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
                        pElement.UpperBoundOperandField = comboBoxAnswerValidation_selectField_upper.SelectedItem as Field;
                    }
                    else { 
                        pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Number;
                        pElement.UpperBoundOperandNumber = upperBoundNumber.Value;
                    }
                    pElement.ErrorMessage = savedAnswerValidation_errorMessage;
                }
                pElement.ReadOnly = this.readOnly_Required1.ReadOnly_Checked;
            }
            catch (Exception) { }
        }

        public void SetAvailableViews(Dictionary<string, FormObjectClass.View> pViews) {
            //numbers do not use this
        }

        /// <summary>
        /// Setting true makes the whole tab control read-only through DialogHelper and disables OK;
        /// setting false only enables OK and does not undo an earlier read-only pass.
        /// </summary>
        private bool ReadOnly {
            set {
                amReadOnly = value;
                if (value) {
                    DialogHelper.SetReadOnly(this.tabControl);
                }
                buttonOK.Enabled = !value;
            }
            get { return amReadOnly; }
        }

        /// <summary>
        /// Shows the error on the right tab with focus on the offending control (NumberWithDecimals
        /// through SelectFirst), then throws a bare Exception that validateValues catches and turns
        /// into false.
        /// </summary>
        private void ValidationError(string error, Control control, TabPage page) {
            tabControl.SelectTab(page);
            if (control is NumberWithDecimals)
                (control as NumberWithDecimals).SelectFirst();
            else
                control.Focus();
            MessageBox.Show(error, Resources.MessageBoxTitle);
            throw new Exception();
        }
        /// <summary>
        /// Because ValidationError throws, the first true condition ends validation, so the order
        /// of ErrorIf calls decides which single message the user sees.
        /// </summary>
        private void ErrorIf(string error, Control control, TabPage page, bool condition) {
            if (condition)
                ValidationError(error, control, page);
        }

        /*
            check if all values are correct: max number of digits is entered
            check if default answer is entered and valid
            check if default answer field has been specified
            check if bound values are valid
            check if question id does not already exists
        */
        private bool validateValues() {
            // Non-numeric digit text makes Int32.Parse throw; the catch below then returns false
            // with no message shown.
            try {
                int intD = 0;
                int decD = 0;
                if (maskedTextBoxIntegralDigits.Text.Trim() != "")
                    intD = Int32.Parse(maskedTextBoxIntegralDigits.Text.Trim());
                if (maskedTextBoxDecimalDigits.Text.Trim() != "")
                    decD = Int32.Parse(maskedTextBoxDecimalDigits.Text.Trim());

                // Integral plus decimal digits must total 1 to 15; e.g. 10 and 2 pass, 0 and 0 or
                // 12 and 4 fail.
                ErrorIf(ERROR_INVALID_MAX_DIGITS, maskedTextBoxIntegralDigits, tabPageGeneral, intD + decD < 1 || intD + decD > 15);

                string digitRegex = "[0-9]{1," + intD.ToString() + "}";
                if (intD == 0) digitRegex = "0";
                string regexString = "^[-+]?" + digitRegex;
                if (decD > 0) regexString += "([\\.,][0-9]{1," + decD.ToString() + "})?$";

                Regex regex = new Regex(regexString);
                ErrorIf(ERROR_ENTER_NUMBER, myDefaultAnswerNumber, tabPageGeneral, radioButtonDefaultAnswerNumber.Checked && (
                    !myDefaultAnswerNumber.IsValid));

                // Range validation needs at least one operator other than index 0 (no bound).
                ErrorIf(ERROR_ENTER_AT_LEAST_ONE_BOUND, comboBoxAnswerValidation_operator_lower, tabPageValidation, radioButtonAnswerValidation_bounds.Checked &&
                    comboBoxAnswerValidation_operator_lower.SelectedIndex == 0 && comboBoxAnswerValidation_operator_upper.SelectedIndex == 0);
                // A number operand is only checked when its bound is present and the operand combo
                // is on Number; field operands are not checked here.
                ErrorIf(ERROR_ENTER_NUMBER, lowerBoundNumber, tabPageValidation, radioButtonAnswerValidation_bounds.Checked &&
                    comboBoxAnswerValidation_operator_lower.SelectedIndex != 0 && comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndex == (int)AnswerValidationOperandType.Number && !lowerBoundNumber.IsValid);
                ErrorIf(ERROR_ENTER_NUMBER, upperBoundNumber, tabPageValidation, radioButtonAnswerValidation_bounds.Checked &&
                    comboBoxAnswerValidation_operator_upper.SelectedIndex != 0 && comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndex == (int)AnswerValidationOperandType.Number && !upperBoundNumber.IsValid);

                // The answer combo is a DropDownList, so empty Text means no field is selected.
                ErrorIf(ERROR_SPECIFY_ANSWER, comboBoxAnswerField, tabPageGeneral, comboBoxAnswerField.Text == "");

                ErrorIf(ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER, comboBoxDefaultAnswerField, tabPageGeneral, radioButtonDefaultAnswerField.Checked && (
                    comboBoxDefaultAnswerField.Text == ""));

                // check if new question id is specified and check if it is unique (if not continue edit)
                if (!generatedID && textBoxQuestionID.Text.Trim() != "") {

                    // The uniqueness check only runs when the ID differs from the loaded one, so
                    // keeping an existing ID never conflicts with itself.
                    if (previousName != textBoxQuestionID.Text.Trim() && !validateQuestionID(textBoxQuestionID.Text.Trim())) {
                        MessageBox.Show(ERROR_REFERENCE_NOT_UNIQUE, Resources.MessageBoxTitle);
                        textBoxQuestionID.Select();
                        return false;
                    }
                }
                else if (textBoxQuestionID.Text.Trim().Equals("")) { // else generate an id for this question
                    textBoxQuestionID.Text = generateNewID();
                    generatedID = true;
                }
                // update all references
                if (amReferenced && previousName != textBoxQuestionID.Text.Trim()) {
                    updateReferencedID(previousName, textBoxQuestionID.Text.Trim());
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Regenerates the ID only when the current one was generated; it returns true in every
        /// case.
        /// </summary>
        private bool questionChanged() {
            if (generatedID) {
                textBoxQuestionID.Text = generateNewID();
                generatedID = true;
                return true;
            }
            return true;
        }

        /// <summary>
        /// In smart forms, usage counts are moved to the newly chosen answer field before
        /// validation, and lastSelectedAnswerIndex is updated so repeated OK clicks don't count the
        /// same change twice.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            bool continueEditing = true;
            if (isSmartForm && comboBoxAnswerField.Text != "") {
                int index = comboBoxAnswerField.SelectedIndex;
                Field f = comboBoxAnswerField.SelectedItem as Field;
                if (lastSelectedAnswerIndex != index) {
                    if (lastSelectedAnswerIndex >= 0) {
                        Field old = comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field;
                        myFormObject.removeUsedField(old);
                    }
                    lastSelectedAnswerIndex = index;
                    myFormObject.addUsedField(f);
                }
                // When more than one question uses the field, the warning fills $1 with the field
                // name and $2 with the list of questions; answering Yes keeps the dialog open with
                // the answer combo selected, while No goes on to validation.
                if (myFormObject.findNumberUsedField(f) > 1) {
                    string count = myFormObject.listQuestionsForUsedField(f);
                    DialogResult result = MessageBox.Show(WARNING_DOUBLE_ANSWER_FIELD.Replace("$1", f.Name).Replace("$2", count) + "\n" + MESS_CONTINUE, FormEditorGUI.Properties.Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    continueEditing = result == DialogResult.No;
                    if (!continueEditing)
                        comboBoxAnswerField.Select();
                }
            }
            // DialogResult is only set to OK after validation passes; otherwise the dialog stays
            // open.
            if (continueEditing && validateValues()) {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Returns true when no named question in the form already has the trimmed name, using the
        /// cached dictionary.
        /// </summary>
        private bool validateQuestionID(string name) {
            if (dict == null) {
                dict = new Dictionary<string, ElementQuestion>();
                myForm.RetrieveNamedQuestions(ref dict, null);
            }
            return !dict.ContainsKey(name.Trim());
        }

        /// <summary>
        /// Checks up to 11 candidates (the first plus 10 retries); if all are taken it still
        /// returns the last one and leaves generatedID unchanged here.
        /// </summary>
        private string generateNewID() {
            // generate new ID until id is valid (generated ID might already be used)
            string newID = myForm.generateNewID();
            bool isValid = false;
            int counter = 0;
            while (!(isValid = validateQuestionID(newID)) && counter < 10) { // if 10 times no valid generated id is found -> break loop
                newID = myForm.generateNewID();
                counter++;
            }
            if (isValid) this.generatedID = true;
            return newID;
        }
        private void updateReferencedID(string previousID, string newID) {
            myForm.updateReferencedID(previousID, newID);
        }

        /// <summary>
        /// The three default-answer handlers act only for the button becoming checked; the number
        /// box is editable only for the Number option in an editable dialog, and the field combo
        /// only for the Field option.
        /// </summary>
        private void radioButtonDefaultAnswerNone_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonDefaultAnswerNone.Checked) {
                this.myDefaultAnswerNumber.ReadOnly = true;
                this.comboBoxDefaultAnswerField.Enabled = false;
            }
        }
        private void radioButtonDefaultAnswerNumber_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonDefaultAnswerNumber.Checked) {
                this.myDefaultAnswerNumber.ReadOnly = this.ReadOnly;
                this.comboBoxDefaultAnswerField.Enabled = false;
            }
        }
        private void radioButtonDefaultAnswerField_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonDefaultAnswerField.Checked) {
                this.myDefaultAnswerNumber.ReadOnly = true;
                this.comboBoxDefaultAnswerField.Enabled = true;
            }
        }

        /// <summary>
        /// Delegates to the text box, passing the clicked button; the two handlers below do the
        /// same for help text and error message.
        /// </summary>
        private void ButtonInsertField_QuestionText_Click(object sender, EventArgs e) {
            textWithFieldsBox_QuestionText.InsertFieldFromDialog(sender as Button);
        }

        private void ButtonInsertField_HelpText_Click(object sender, EventArgs e) {
            textWithFieldsBox_HelpText.InsertFieldFromDialog(sender as Button);
        }

        /// <summary>
        /// Runs for every close, including Cancel and the close box, so the text snapshots used by
        /// GetResults always exist after the dialog is shown.
        /// </summary>
        private void DialogQuestionTypeNumber_FormClosing(object sender, FormClosingEventArgs e) {
            savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
            savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields();
            savedAnswerValidation_errorMessage = textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields();
            // Closing without OK gives the usage count back to the loaded field.
            if (DialogResult != DialogResult.OK && lastSelectedAnswerIndex != loadedAnswerIndex) {
                if (lastSelectedAnswerIndex >= 0)
                    myFormObject.removeUsedField(comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field);
                if (loadedAnswerIndex >= 0)
                    myFormObject.addUsedField(comboBoxAnswerField.Items[loadedAnswerIndex] as Field);
                lastSelectedAnswerIndex = loadedAnswerIndex;
            }
        }
        private void ButtonInsertFieldAnswerValidation_errorMessage_Click(object sender, EventArgs e) {
            this.textWithFieldsBoxAnswerValidation_errorMessage.InsertFieldFromDialog(sender as Button);
        }

        /// <summary>
        /// Recomputes enabled and visible states from the validation mode, the operators, the
        /// operand types and ReadOnly; each handler below that changes one of these calls it.
        /// </summary>
        private void ShowHideValidationElements() {

            this.ButtonInsertFieldAnswerValidation_errorMessage.Enabled = !this.radioButtonAnswerValidation_none.Checked && !this.ReadOnly;
            this.textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = this.radioButtonAnswerValidation_none.Checked || this.ReadOnly;

            // All eight bound controls are enabled together, only for range validation in an
            // editable dialog.
            this.comboBoxAnswerValidation_operator_lower.Enabled =
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.Enabled =
            this.comboBoxAnswerValidation_selectField_lower.Enabled = this.lowerBoundNumber.Enabled = 
            this.comboBoxAnswerValidation_operator_upper.Enabled =
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.Enabled =
            this.comboBoxAnswerValidation_selectField_upper.Enabled = this.upperBoundNumber.Enabled =
            this.radioButtonAnswerValidation_bounds.Checked && !this.ReadOnly;

            bool boundLower = this.comboBoxAnswerValidation_operator_lower.SelectedIndex != 0;
            bool boundUpper = this.comboBoxAnswerValidation_operator_upper.SelectedIndex != 0;

            // Operand choice shows only for a present bound; e.g. lower operator 1 with operand
            // index 1 shows the field combo and hides lowerBoundNumber.
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.Visible = boundLower;
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.Visible = boundUpper;
            this.lowerBoundNumber.Visible = boundLower && this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndex == (int)AnswerValidationOperandType.Number;
            this.upperBoundNumber.Visible = boundUpper && this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndex == (int)AnswerValidationOperandType.Number;
            this.comboBoxAnswerValidation_selectField_lower.Visible = boundLower && this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndex == (int)AnswerValidationOperandType.Field;
            this.comboBoxAnswerValidation_selectField_upper.Visible = boundUpper && this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndex == (int)AnswerValidationOperandType.Field;

        }

        /// <summary>
        /// After refreshing states, each of these three handlers passes the error-message box's own
        /// contents back through GetContentsAsStringWithFields and
        /// BuildContentsFromStringWithFields.
        /// </summary>
        private void radioButtonAnswerValidation_none_CheckedChanged(object sender, EventArgs e) {
            if (this.radioButtonAnswerValidation_none.Checked) {
                this.ShowHideValidationElements();
                this.textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(this.textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());

            }
        }
        private void radioButtonAnswerValidation_required_CheckedChanged(object sender, EventArgs e) {
            if (this.radioButtonAnswerValidation_required.Checked) {
                this.ShowHideValidationElements();
                this.textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(this.textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
            }
        }
        private void radioButtonAnswerValidation_condition_CheckedChanged(object sender, EventArgs e) {
            if (this.radioButtonAnswerValidation_bounds.Checked) {
                this.ShowHideValidationElements();
                this.textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(this.textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
            }
        }
        /// <summary>
        /// Shared by the lower and upper operand combos, so either change refreshes both bounds.
        /// </summary>
        private void comboBoxAnswerValidation_fieldOrSpecifiedValue_SelectedIndexChanged(object sender, EventArgs e) {
            this.ShowHideValidationElements();
        }
        /// <summary>
        /// Also wired to the upper operator combo in InitializeComponent, despite the name.
        /// </summary>
        private void comboBoxAnswerValidation_operator_lower_SelectedIndexChanged(object sender, EventArgs e) {
            this.ShowHideValidationElements();
        }

        /// <summary>
        /// Empty text counts as 0; the count goes to the default-answer and both bound controls so
        /// all three accept the same precision.
        /// </summary>
        private void maskedTextBoxIntegralDigits_TextChanged(object sender, EventArgs e) {
            int digits = 0;
            if (maskedTextBoxIntegralDigits.Text.Trim() != "")
                digits = Int32.Parse(maskedTextBoxIntegralDigits.Text.Trim());
            myDefaultAnswerNumber.IntegralDigits = digits;
            lowerBoundNumber.IntegralDigits = digits;
            upperBoundNumber.IntegralDigits = digits;
        }
        private void maskedTextBoxDecimalDigits_TextChanged(object sender, EventArgs e) {
            int digits = 0;
            if (maskedTextBoxDecimalDigits.Text.Trim() != "")
                digits = Int32.Parse(maskedTextBoxDecimalDigits.Text.Trim());
            myDefaultAnswerNumber.DecimalDigits = digits;
            lowerBoundNumber.DecimalDigits = digits;
            upperBoundNumber.DecimalDigits = digits;
        }

        /// <summary>
        /// Only edits made while the box has focus clear generatedID, so text set from code while
        /// the box is not focused keeps the flag.
        /// </summary>
        private void textBoxQuestionID_TextChanged(object sender, EventArgs e) {
            if (textBoxQuestionID.Focused)
                generatedID = false;
        }
        private void buttonHelp_Click(object sender, EventArgs e) {
            if (ShowHelpEvent != null) ShowHelpEvent("22077");
        }

        private void DialogQuestionTypeNumber_HelpRequested(object sender, HelpEventArgs hlpevent) {
            if (ShowHelpEvent != null) ShowHelpEvent("22077");
        }

        /// <summary>
        /// Explicit interface member that forwards to Form.ShowDialog with the given owner.
        /// </summary>
        DialogResult IQuestionDialog.ShowDialog(IWin32Window owner) {
            return ShowDialog(owner);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: it creates and nests the controls, loads texts and positions from
        /// resources, checks the none options by default, starts the number controls at 10 integral
        /// and 2 decimal digits, and wires the event handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeNumber));
            this.radioButtonDefaultAnswerNumber = new System.Windows.Forms.RadioButton();
            this.comboBoxDefaultAnswerField = new System.Windows.Forms.ComboBox();
            this.radioButtonDefaultAnswerField = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelAnswer = new System.Windows.Forms.Label();
            this.labelMaxDigits = new System.Windows.Forms.Label();
            this.maskedTextBoxIntegralDigits = new System.Windows.Forms.MaskedTextBox();
            this.radioButtonDefaultAnswerNone = new System.Windows.Forms.RadioButton();
            this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
            this.labelHelptext = new System.Windows.Forms.Label();
            this.panelContentGeneral = new System.Windows.Forms.Panel();
            this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
            this.textWithFieldsBox_HelpText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
            this.textWithFieldsBox_QuestionText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
            this.labelMaxDecimals = new System.Windows.Forms.Label();
            this.maskedTextBoxDecimalDigits = new System.Windows.Forms.MaskedTextBox();
            this.groupBoxDefaultAnswer = new System.Windows.Forms.GroupBox();
            this.myDefaultAnswerNumber = new FormEditorGUI.Dialogs.Component.NumberWithDecimals();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower = new System.Windows.Forms.ComboBox();
            this.ButtonInsertFieldAnswerValidation_errorMessage = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxAnswerValidation_operator_lower = new System.Windows.Forms.ComboBox();
            this.radioButtonAnswerValidation_bounds = new System.Windows.Forms.RadioButton();
            this.radioButtonAnswerValidation_required = new System.Windows.Forms.RadioButton();
            this.radioButtonAnswerValidation_none = new System.Windows.Forms.RadioButton();
            this.comboBoxAnswerValidation_selectField_lower = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageValidation = new System.Windows.Forms.TabPage();
            this.panelContentValidation = new System.Windows.Forms.Panel();
            this.upperBoundNumber = new FormEditorGUI.Dialogs.Component.NumberWithDecimals();
            this.lowerBoundNumber = new FormEditorGUI.Dialogs.Component.NumberWithDecimals();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxAnswerValidation_selectField_upper = new System.Windows.Forms.ComboBox();
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper = new System.Windows.Forms.ComboBox();
            this.comboBoxAnswerValidation_operator_upper = new System.Windows.Forms.ComboBox();
            this.textWithFieldsBoxAnswerValidation_errorMessage = new TextWithFieldsBox(this.components);
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.panelContentAdvanced = new System.Windows.Forms.Panel();
            this.labelQuestionID = new System.Windows.Forms.Label();
            this.textBoxQuestionID = new System.Windows.Forms.TextBox();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelContentGeneral.SuspendLayout();
            this.groupBoxDefaultAnswer.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageValidation.SuspendLayout();
            this.panelContentValidation.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.panelContentAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonDefaultAnswerNumber
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerNumber, "radioButtonDefaultAnswerNumber");
            this.radioButtonDefaultAnswerNumber.Name = "radioButtonDefaultAnswerNumber";
            this.radioButtonDefaultAnswerNumber.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerNumber.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerNumber_CheckedChanged);
            // 
            // comboBoxDefaultAnswerField
            // 
            this.comboBoxDefaultAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxDefaultAnswerField, "comboBoxDefaultAnswerField");
            this.comboBoxDefaultAnswerField.FormattingEnabled = true;
            this.comboBoxDefaultAnswerField.Name = "comboBoxDefaultAnswerField";
            this.comboBoxDefaultAnswerField.Sorted = true;
            // 
            // radioButtonDefaultAnswerField
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerField, "radioButtonDefaultAnswerField");
            this.radioButtonDefaultAnswerField.Name = "radioButtonDefaultAnswerField";
            this.radioButtonDefaultAnswerField.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerField.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerField_CheckedChanged);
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
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelAnswer
            // 
            resources.ApplyResources(this.labelAnswer, "labelAnswer");
            this.labelAnswer.Name = "labelAnswer";
            // 
            // labelMaxDigits
            // 
            resources.ApplyResources(this.labelMaxDigits, "labelMaxDigits");
            this.labelMaxDigits.Name = "labelMaxDigits";
            // 
            // maskedTextBoxIntegralDigits
            // 
            this.maskedTextBoxIntegralDigits.HidePromptOnLeave = true;
            resources.ApplyResources(this.maskedTextBoxIntegralDigits, "maskedTextBoxIntegralDigits");
            this.maskedTextBoxIntegralDigits.Name = "maskedTextBoxIntegralDigits";
            this.maskedTextBoxIntegralDigits.ValidatingType = typeof(int);
            this.maskedTextBoxIntegralDigits.TextChanged += new System.EventHandler(this.maskedTextBoxIntegralDigits_TextChanged);
            // 
            // radioButtonDefaultAnswerNone
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerNone, "radioButtonDefaultAnswerNone");
            this.radioButtonDefaultAnswerNone.Checked = true;
            this.radioButtonDefaultAnswerNone.Name = "radioButtonDefaultAnswerNone";
            this.radioButtonDefaultAnswerNone.TabStop = true;
            this.radioButtonDefaultAnswerNone.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerNone.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerNone_CheckedChanged);
            // 
            // comboBoxAnswerField
            // 
            this.comboBoxAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnswerField.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAnswerField, "comboBoxAnswerField");
            this.comboBoxAnswerField.Name = "comboBoxAnswerField";
            this.comboBoxAnswerField.Sorted = true;
            // 
            // labelHelptext
            // 
            resources.ApplyResources(this.labelHelptext, "labelHelptext");
            this.labelHelptext.Name = "labelHelptext";
            // 
            // panelContentGeneral
            // 
            this.panelContentGeneral.Controls.Add(this.readOnly_Required1);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_HelpText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_HelpText);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_QuestionText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_QuestionText);
            this.panelContentGeneral.Controls.Add(this.labelMaxDecimals);
            this.panelContentGeneral.Controls.Add(this.maskedTextBoxDecimalDigits);
            this.panelContentGeneral.Controls.Add(this.comboBoxAnswerField);
            this.panelContentGeneral.Controls.Add(this.labelHelptext);
            this.panelContentGeneral.Controls.Add(this.groupBoxDefaultAnswer);
            this.panelContentGeneral.Controls.Add(this.labelQuestion);
            this.panelContentGeneral.Controls.Add(this.labelAnswer);
            this.panelContentGeneral.Controls.Add(this.labelMaxDigits);
            this.panelContentGeneral.Controls.Add(this.maskedTextBoxIntegralDigits);
            resources.ApplyResources(this.panelContentGeneral, "panelContentGeneral");
            this.panelContentGeneral.Name = "panelContentGeneral";
            // 
            // readOnly_Required1
            // 
            resources.ApplyResources(this.readOnly_Required1, "readOnly_Required1");
            this.readOnly_Required1.Name = "readOnly_Required1";
            this.readOnly_Required1.ReadOnly_Checked = false;
            this.readOnly_Required1.ReadOnly_Visible = true;
            // 
            // textWithFieldsBox_HelpText
            // 
            this.textWithFieldsBox_HelpText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBox_HelpText, "textWithFieldsBox_HelpText");
            this.textWithFieldsBox_HelpText.Name = "textWithFieldsBox_HelpText";
            this.textWithFieldsBox_HelpText.Text = "";
            // 
            // ButtonInsertField_HelpText
            // 
            resources.ApplyResources(this.ButtonInsertField_HelpText, "ButtonInsertField_HelpText");
            this.ButtonInsertField_HelpText.Name = "ButtonInsertField_HelpText";
            this.ButtonInsertField_HelpText.UseVisualStyleBackColor = true;
            this.ButtonInsertField_HelpText.Click += new System.EventHandler(this.ButtonInsertField_HelpText_Click);
            // 
            // textWithFieldsBox_QuestionText
            // 
            this.textWithFieldsBox_QuestionText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBox_QuestionText, "textWithFieldsBox_QuestionText");
            this.textWithFieldsBox_QuestionText.Name = "textWithFieldsBox_QuestionText";
            this.textWithFieldsBox_QuestionText.Text = "";
            // 
            // ButtonInsertField_QuestionText
            // 
            resources.ApplyResources(this.ButtonInsertField_QuestionText, "ButtonInsertField_QuestionText");
            this.ButtonInsertField_QuestionText.Name = "ButtonInsertField_QuestionText";
            this.ButtonInsertField_QuestionText.UseVisualStyleBackColor = true;
            this.ButtonInsertField_QuestionText.Click += new System.EventHandler(this.ButtonInsertField_QuestionText_Click);
            // 
            // labelMaxDecimals
            // 
            resources.ApplyResources(this.labelMaxDecimals, "labelMaxDecimals");
            this.labelMaxDecimals.Name = "labelMaxDecimals";
            // 
            // maskedTextBoxDecimalDigits
            // 
            this.maskedTextBoxDecimalDigits.HidePromptOnLeave = true;
            resources.ApplyResources(this.maskedTextBoxDecimalDigits, "maskedTextBoxDecimalDigits");
            this.maskedTextBoxDecimalDigits.Name = "maskedTextBoxDecimalDigits";
            this.maskedTextBoxDecimalDigits.ValidatingType = typeof(int);
            this.maskedTextBoxDecimalDigits.TextChanged += new System.EventHandler(this.maskedTextBoxDecimalDigits_TextChanged);
            // 
            // groupBoxDefaultAnswer
            // 
            this.groupBoxDefaultAnswer.Controls.Add(this.myDefaultAnswerNumber);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerNone);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerNumber);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerField);
            this.groupBoxDefaultAnswer.Controls.Add(this.comboBoxDefaultAnswerField);
            resources.ApplyResources(this.groupBoxDefaultAnswer, "groupBoxDefaultAnswer");
            this.groupBoxDefaultAnswer.Name = "groupBoxDefaultAnswer";
            this.groupBoxDefaultAnswer.TabStop = false;
            // 
            // myDefaultAnswerNumber
            // 
            this.myDefaultAnswerNumber.DecimalDigits = 2;
            this.myDefaultAnswerNumber.IntegralDigits = 10;
            resources.ApplyResources(this.myDefaultAnswerNumber, "myDefaultAnswerNumber");
            this.myDefaultAnswerNumber.Name = "myDefaultAnswerNumber";
            this.myDefaultAnswerNumber.ReadOnly = true;
            this.myDefaultAnswerNumber.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
            // 
            // comboBoxAnswerValidation_fieldOrSpecifiedValue_lower
            // 
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower, "comboBoxAnswerValidation_fieldOrSpecifiedValue_lower");
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.FormattingEnabled = true;
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.Items"),
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.Items1")});
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.Name = "comboBoxAnswerValidation_fieldOrSpecifiedValue_lower";
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_fieldOrSpecifiedValue_SelectedIndexChanged);
            // 
            // ButtonInsertFieldAnswerValidation_errorMessage
            // 
            resources.ApplyResources(this.ButtonInsertFieldAnswerValidation_errorMessage, "ButtonInsertFieldAnswerValidation_errorMessage");
            this.ButtonInsertFieldAnswerValidation_errorMessage.Name = "ButtonInsertFieldAnswerValidation_errorMessage";
            this.ButtonInsertFieldAnswerValidation_errorMessage.UseVisualStyleBackColor = true;
            this.ButtonInsertFieldAnswerValidation_errorMessage.Click += new System.EventHandler(this.ButtonInsertFieldAnswerValidation_errorMessage_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxAnswerValidation_operator_lower
            // 
            this.comboBoxAnswerValidation_operator_lower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAnswerValidation_operator_lower, "comboBoxAnswerValidation_operator_lower");
            this.comboBoxAnswerValidation_operator_lower.FormattingEnabled = true;
            this.comboBoxAnswerValidation_operator_lower.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_operator_lower.Items"),
            resources.GetString("comboBoxAnswerValidation_operator_lower.Items1"),
            resources.GetString("comboBoxAnswerValidation_operator_lower.Items2")});
            this.comboBoxAnswerValidation_operator_lower.Name = "comboBoxAnswerValidation_operator_lower";
            this.comboBoxAnswerValidation_operator_lower.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_operator_lower_SelectedIndexChanged);
            // 
            // radioButtonAnswerValidation_bounds
            // 
            resources.ApplyResources(this.radioButtonAnswerValidation_bounds, "radioButtonAnswerValidation_bounds");
            this.radioButtonAnswerValidation_bounds.Name = "radioButtonAnswerValidation_bounds";
            this.radioButtonAnswerValidation_bounds.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_bounds.CheckedChanged += new System.EventHandler(this.radioButtonAnswerValidation_condition_CheckedChanged);
            // 
            // radioButtonAnswerValidation_required
            // 
            resources.ApplyResources(this.radioButtonAnswerValidation_required, "radioButtonAnswerValidation_required");
            this.radioButtonAnswerValidation_required.Name = "radioButtonAnswerValidation_required";
            this.radioButtonAnswerValidation_required.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_required.CheckedChanged += new System.EventHandler(this.radioButtonAnswerValidation_required_CheckedChanged);
            // 
            // radioButtonAnswerValidation_none
            // 
            resources.ApplyResources(this.radioButtonAnswerValidation_none, "radioButtonAnswerValidation_none");
            this.radioButtonAnswerValidation_none.Checked = true;
            this.radioButtonAnswerValidation_none.Name = "radioButtonAnswerValidation_none";
            this.radioButtonAnswerValidation_none.TabStop = true;
            this.radioButtonAnswerValidation_none.UseVisualStyleBackColor = true;
            this.radioButtonAnswerValidation_none.CheckedChanged += new System.EventHandler(this.radioButtonAnswerValidation_none_CheckedChanged);
            // 
            // comboBoxAnswerValidation_selectField_lower
            // 
            this.comboBoxAnswerValidation_selectField_lower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAnswerValidation_selectField_lower, "comboBoxAnswerValidation_selectField_lower");
            this.comboBoxAnswerValidation_selectField_lower.FormattingEnabled = true;
            this.comboBoxAnswerValidation_selectField_lower.Name = "comboBoxAnswerValidation_selectField_lower";
            this.comboBoxAnswerValidation_selectField_lower.Sorted = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageValidation);
            this.tabControl.Controls.Add(this.tabPageAdvanced);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panelContentGeneral);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tabPageValidation
            // 
            this.tabPageValidation.Controls.Add(this.panelContentValidation);
            resources.ApplyResources(this.tabPageValidation, "tabPageValidation");
            this.tabPageValidation.Name = "tabPageValidation";
            this.tabPageValidation.UseVisualStyleBackColor = true;
            // 
            // panelContentValidation
            // 
            this.panelContentValidation.Controls.Add(this.upperBoundNumber);
            this.panelContentValidation.Controls.Add(this.lowerBoundNumber);
            this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_required);
            this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_none);
            this.panelContentValidation.Controls.Add(this.label2);
            this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_selectField_upper);
            this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper);
            this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_operator_upper);
            this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_selectField_lower);
            this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_fieldOrSpecifiedValue_lower);
            this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_bounds);
            this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_operator_lower);
            this.panelContentValidation.Controls.Add(this.textWithFieldsBoxAnswerValidation_errorMessage);
            this.panelContentValidation.Controls.Add(this.label1);
            this.panelContentValidation.Controls.Add(this.ButtonInsertFieldAnswerValidation_errorMessage);
            resources.ApplyResources(this.panelContentValidation, "panelContentValidation");
            this.panelContentValidation.Name = "panelContentValidation";
            // 
            // upperBoundNumber
            // 
            this.upperBoundNumber.DecimalDigits = 2;
            this.upperBoundNumber.IntegralDigits = 10;
            resources.ApplyResources(this.upperBoundNumber, "upperBoundNumber");
            this.upperBoundNumber.Name = "upperBoundNumber";
            this.upperBoundNumber.ReadOnly = false;
            this.upperBoundNumber.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lowerBoundNumber
            // 
            this.lowerBoundNumber.DecimalDigits = 2;
            this.lowerBoundNumber.IntegralDigits = 10;
            resources.ApplyResources(this.lowerBoundNumber, "lowerBoundNumber");
            this.lowerBoundNumber.Name = "lowerBoundNumber";
            this.lowerBoundNumber.ReadOnly = false;
            this.lowerBoundNumber.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxAnswerValidation_selectField_upper
            // 
            this.comboBoxAnswerValidation_selectField_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAnswerValidation_selectField_upper, "comboBoxAnswerValidation_selectField_upper");
            this.comboBoxAnswerValidation_selectField_upper.FormattingEnabled = true;
            this.comboBoxAnswerValidation_selectField_upper.Name = "comboBoxAnswerValidation_selectField_upper";
            this.comboBoxAnswerValidation_selectField_upper.Sorted = true;
            // 
            // comboBoxAnswerValidation_fieldOrSpecifiedValue_upper
            // 
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper, "comboBoxAnswerValidation_fieldOrSpecifiedValue_upper");
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.FormattingEnabled = true;
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.Items"),
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.Items1")});
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.Name = "comboBoxAnswerValidation_fieldOrSpecifiedValue_upper";
            this.comboBoxAnswerValidation_fieldOrSpecifiedValue_upper.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_fieldOrSpecifiedValue_SelectedIndexChanged);
            // 
            // comboBoxAnswerValidation_operator_upper
            // 
            this.comboBoxAnswerValidation_operator_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAnswerValidation_operator_upper, "comboBoxAnswerValidation_operator_upper");
            this.comboBoxAnswerValidation_operator_upper.FormattingEnabled = true;
            this.comboBoxAnswerValidation_operator_upper.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_operator_upper.Items"),
            resources.GetString("comboBoxAnswerValidation_operator_upper.Items1"),
            resources.GetString("comboBoxAnswerValidation_operator_upper.Items2")});
            this.comboBoxAnswerValidation_operator_upper.Name = "comboBoxAnswerValidation_operator_upper";
            this.comboBoxAnswerValidation_operator_upper.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_operator_lower_SelectedIndexChanged);
            // 
            // textWithFieldsBoxAnswerValidation_errorMessage
            // 
            this.textWithFieldsBoxAnswerValidation_errorMessage.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBoxAnswerValidation_errorMessage, "textWithFieldsBoxAnswerValidation_errorMessage");
            this.textWithFieldsBoxAnswerValidation_errorMessage.Name = "textWithFieldsBoxAnswerValidation_errorMessage";
            this.textWithFieldsBoxAnswerValidation_errorMessage.Text = "";
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.panelContentAdvanced);
            resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // panelContentAdvanced
            // 
            this.panelContentAdvanced.Controls.Add(this.labelQuestionID);
            this.panelContentAdvanced.Controls.Add(this.textBoxQuestionID);
            resources.ApplyResources(this.panelContentAdvanced, "panelContentAdvanced");
            this.panelContentAdvanced.Name = "panelContentAdvanced";
            // 
            // labelQuestionID
            // 
            resources.ApplyResources(this.labelQuestionID, "labelQuestionID");
            this.labelQuestionID.Name = "labelQuestionID";
            // 
            // textBoxQuestionID
            // 
            resources.ApplyResources(this.textBoxQuestionID, "textBoxQuestionID");
            this.textBoxQuestionID.Name = "textBoxQuestionID";
            this.textBoxQuestionID.TextChanged += new System.EventHandler(this.textBoxQuestionID_TextChanged);
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // DialogQuestionTypeNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogQuestionTypeNumber";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogQuestionTypeNumber_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogQuestionTypeNumber_HelpRequested);
            this.panelContentGeneral.ResumeLayout(false);
            this.panelContentGeneral.PerformLayout();
            this.groupBoxDefaultAnswer.ResumeLayout(false);
            this.groupBoxDefaultAnswer.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageValidation.ResumeLayout(false);
            this.panelContentValidation.ResumeLayout(false);
            this.panelContentValidation.PerformLayout();
            this.tabPageAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerNumber;
        private System.Windows.Forms.ComboBox comboBoxDefaultAnswerField;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerField;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelAnswer;
        private System.Windows.Forms.Label labelMaxDigits;
        /// <summary>
        /// Holds the maximum integral digits; its text also drives the IntegralDigits of the three
        /// number controls.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox maskedTextBoxIntegralDigits;
        private System.Windows.Forms.RadioButton radioButtonDefaultAnswerNone;
        /// <summary>
        /// Answer field list, sorted; its indexes are what lastSelectedAnswerIndex and
        /// loadedAnswerIndex refer to.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxAnswerField;
        private System.Windows.Forms.Label labelHelptext;
        private System.Windows.Forms.Panel panelContentGeneral;
        private System.Windows.Forms.GroupBox groupBoxDefaultAnswer;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.Label labelMaxDecimals;
        private System.Windows.Forms.MaskedTextBox maskedTextBoxDecimalDigits;
        private TextWithFieldsBox textWithFieldsBox_HelpText;
        private System.Windows.Forms.Button ButtonInsertField_HelpText;
        private TextWithFieldsBox textWithFieldsBox_QuestionText;
        private System.Windows.Forms.Button ButtonInsertField_QuestionText;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_fieldOrSpecifiedValue_lower;
        private TextWithFieldsBox textWithFieldsBoxAnswerValidation_errorMessage;
        private System.Windows.Forms.Button ButtonInsertFieldAnswerValidation_errorMessage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_operator_lower;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_bounds;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_required;
        private System.Windows.Forms.RadioButton radioButtonAnswerValidation_none;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_selectField_lower;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageValidation;
        private System.Windows.Forms.Panel panelContentValidation;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_selectField_upper;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_fieldOrSpecifiedValue_upper;
        private System.Windows.Forms.ComboBox comboBoxAnswerValidation_operator_upper;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Default-answer number; starts read-only and becomes editable only when the Number
        /// default option is checked.
        /// </summary>
        private FormEditorGUI.Dialogs.Component.NumberWithDecimals myDefaultAnswerNumber;
        private System.Windows.Forms.FontDialog fontDialog1;
        /// <summary>
        /// Bound numbers; shown only when their bound is present and its operand combo is on
        /// Number.
        /// </summary>
        private FormEditorGUI.Dialogs.Component.NumberWithDecimals upperBoundNumber;
        private FormEditorGUI.Dialogs.Component.NumberWithDecimals lowerBoundNumber;
        private System.Windows.Forms.TabPage tabPageAdvanced;
        private System.Windows.Forms.TextBox textBoxQuestionID;
        private System.Windows.Forms.Label labelQuestionID;
        private System.Windows.Forms.Panel panelContentAdvanced;
        private System.Windows.Forms.Button buttonHelp;
    }
}
