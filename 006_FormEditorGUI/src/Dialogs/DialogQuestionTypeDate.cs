/*
 * Edits a date question in a modal dialog with General, Validation and Advanced tabs, moving data
 * between an ElementQuestion and the controls. IQuestionDialog.Initialize must fill the field
 * combo boxes before LoadQuestion, because LoadQuestion selects fields by object. GetResults reads
 * the question, help and error texts from snapshots taken in FormClosing, so it gives useful text
 * only after the dialog has closed. Pressing OK validates the input, checks a typed question ID
 * against the form's named questions, and generates an ID when the box is empty. In smart forms
 * the dialog also keeps the used-field counts on the FormObject in step with the chosen answer
 * field, and undoes them when the dialog closes without OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using FormObjectClass;
using FormEditorGUI.Dialogs.Component;
using FormEditorGUI.Properties;

namespace FormEditorGUI.Dialogs
{
    public partial class DialogQuestionTypeDate : Form, IQuestionDialog
    {
        #region Constants

        /// <summary>
        /// Written to DefaultAnswerExternal when the "today" default is chosen; loadAnswer maps
        /// every External default back to that radio button without reading this string.
        /// </summary>
        private const string C_TODAY = "today";

        #endregion

        #region Data members

        /// <summary>
        /// Supplies the named questions for the uniqueness check, new IDs, and renaming references
        /// when a referenced question's ID changes.
        /// </summary>
        private ElementForm myForm;
        /// <summary>
        /// Supplies the field sets for the three text boxes and holds the used-field counts that
        /// the smart-form bookkeeping changes.
        /// </summary>
        private FormObject myFormObject;

        /// <summary>
        /// Set only when the loaded ID is non-empty, so for a new question it stays null and any
        /// typed ID differs from it and gets checked for uniqueness.
        /// </summary>
        private string previousName;
        /// <summary>
        /// Taken from IsReferenced at load time; when true and the ID has changed, GetResults asks
        /// the form to rename the references.
        /// </summary>
        private bool amReferenced;
        /// <summary>
        /// True while the ID came from generateNewID. Typing in the ID box clears it, and while it
        /// is true validateValues skips the uniqueness check.
        /// </summary>
        private bool generatedID;

        /// <summary>
        /// In smart mode the read-only option is hidden, "required" validation is preselected and
        /// buttonOK_Click tracks used answer fields.
        /// </summary>
        private bool isSmartForm;
        private bool amReadOnly;

        /// <summary>
        /// Built on the first uniqueness check and reused for the rest of this dialog instance; it
        /// is never refreshed.
        /// </summary>
        private Dictionary<string, ElementQuestion> dict;

        /// <summary>
        /// Snapshots of the text boxes taken in FormClosing; they stay null until the dialog has
        /// closed once.
        /// </summary>
        private StringWithFields savedQuestionText;
        private StringWithFields savedHelpText;
        private StringWithFields savedAnswerValidation_errorMessage;

        /// <summary>
        /// Index in comboBoxAnswerField whose field is currently counted as used on myFormObject;
        /// -1 means no field is counted.
        /// </summary>
        private int lastSelectedAnswerIndex = -1;
        /// <summary>
        /// Index of the answer field loaded with the question; -1 when none was loaded.
        /// </summary>
        private int loadedAnswerIndex = -1;
        #endregion

        #region Event handlers

        public delegate void ShowHelpHandler( string topicId );
        /// <summary>
        /// Raised with a help topic id by the help button and by F1; with no subscriber nothing
        /// happens.
        /// </summary>
        public event ShowHelpHandler ShowHelpEvent;

        #endregion

        // Error Messages
        private String ERROR_WHILE_LOADING_QUESTION = Resources.ERR_QUESTIONDIALOG_loading_question;
        private string ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER = Resources.MSG_QUESTIONDIALOG_specify_default_answer_field;
        private string ERROR_SPECIFY_ANSWER = Resources.MSG_QUESTIONDIALOG_answer_required;
        private string ERROR_REFERENCE_NOT_UNIQUE = Resources.MSG_QUESTIONDIALOG_id_not_unique;

        private string CAPTION_VALUE_DIALOG = Resources.MSG_QUESTIONDIALOG_value_dialog_caption;

        /// <summary>
        /// Holds the placeholders $1 and $2, which buttonOK_Click replaces with the field name and
        /// the list of questions using it.
        /// </summary>
        private string WARNING_DOUBLE_ANSWER_FIELD = Resources.MSG_SMARTFORMDIALOG_double_answer_fields;
        private string WARNING_QUESTION_CHANGED = Resources.MSG_QUESTIONDIALOG_question_changed;
        private string MESS_CONTINUE = Resources.MSG_QUESTIONDIALOG_continue;
        private string ERROR_ENTER_AT_LEAST_ONE_BOUND = Resources.MSG_QUESTIONDIALOG_one_bound_required;

        public DialogQuestionTypeDate( bool readOnly, ElementForm targetForm, bool smart, FormObject theFormObject )
        {
            // Has to run first, since every later line uses controls created by the designer code.
            this.InitializeComponent();

            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;

            this.myForm = targetForm;
            this.myFormObject = theFormObject;

            // Set before the radio handlers below run, because they read ReadOnly to decide what
            // to enable.
            this.ReadOnly = readOnly;

            this.isSmartForm = smart;

            // The designer already checks the "none" radio, so setting it again raises no
            // CheckedChanged; both branches therefore call the handler directly so the enable and
            // read-only state of the validation controls is applied.
            if ( smart )
            {
                this.readOnly_Required1.ReadOnly_Checked = false;
                this.readOnly_Required1.Hide();

                radioButtonAnswerValidation_required.Checked = true;
                this.radioButtonAnswerValidation_required_CheckedChanged( null, null );
            }
            else
            {
                radioButtonAnswerValidation_none.Checked = true;
                this.radioButtonAnswerValidation_none_CheckedChanged( null, null );
            }

            // Gives each text box the field sets it offers when a field is inserted.
            textWithFieldsBox_QuestionText.Initialize( myFormObject.FieldSets );
            textWithFieldsBox_HelpText.Initialize( myFormObject.FieldSets );
            textWithFieldsBoxAnswerValidation_errorMessage.Initialize( myFormObject.FieldSets );

            textWithFieldsBox_QuestionText.Select();

            // Initial values: validation tab
            comboBoxAnswerValidation_operator_lower.SelectedIndex = 1;
            comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndex = 0;
            // A bound starts at 1900-01-01 and an upper bound at 2099-12-31, so these dates are
            // shown when the user first enables a specified-date bound. Each SelectedIndex set
            // here raises the matching SelectedIndexChanged handler.
            dateTimePickerAnswerValidation_lower.Value = new DateTime( 1900, 1, 1 );
            comboBoxAnswerValidation_operator_upper.SelectedIndex = 1;
            comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndex = 0;
            dateTimePickerAnswerValidation_upper.Value = new DateTime( 2099, 12, 31 );

            // Applied once more after all indices are set, so visibility matches the final
            // combination.
            ShowHideValidationElements();
        }

        public void SetAvailableViews( Dictionary<string, FormObjectClass.View> pViews ) { }

        # region IQuestionDialog

        /// <summary>
        /// The answer combo is filled with false and the three optional field combos with true,
        /// each from the same field sets.
        /// </summary>
        void IQuestionDialog.Initialize( Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews )
        {
            DialogHelper.AddFieldsToComboBox( comboBoxAnswerField, pFieldSets, false );
            DialogHelper.AddFieldsToComboBox( comboBoxDefaultAnswerField, pFieldSets, true );
            DialogHelper.AddFieldsToComboBox( comboBoxAnswerValidation_selectField_lower, pFieldSets, true );
            DialogHelper.AddFieldsToComboBox( comboBoxAnswerValidation_selectField_upper, pFieldSets, true );
        }

        /// <summary>
        /// Forwards to Form.ShowDialog so the interface caller gets the modal result.
        /// </summary>
        DialogResult IQuestionDialog.ShowDialog( IWin32Window owner )
        {
            return ShowDialog( owner );
        }

        /// <summary>
        /// Any exception stops loading, is shown to the user and is not rethrown, so controls set
        /// before the failure keep their new values.
        /// </summary>
        void IQuestionDialog.LoadQuestion( ElementQuestion pElement )
        {
            try
            {
                // A null text is replaced by an empty StringWithFields, so the box is cleared
                // rather than left with earlier content.
                if ( pElement.QuestionText != null )
                {
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields( pElement.QuestionText );
                }
                else
                {
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields( new StringWithFields() );
                }
                loadAnswer( pElement );

                if ( pElement.Helptext != null )
                {
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields( pElement.Helptext );
                }
                else
                {
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields( new StringWithFields() );
                }

                // A null or empty ID leaves previousName untouched and clears the ID box.
                if ( pElement.QuestionID != null && pElement.QuestionID != "" )
                {
                    previousName = pElement.QuestionID;
                    textBoxQuestionID.Text = pElement.QuestionID;
                }
                else
                    textBoxQuestionID.Text = "";

                generatedID = pElement.GeneratedID;
                amReferenced = pElement.IsReferenced();

                // Choose validation type
                if ( pElement.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation )
                {
                    radioButtonAnswerValidation_none.Checked = true;
                }
                // Checking a radio raises its CheckedChanged handler, which rebuilds the error
                // text box from its own contents, so the stored error message is loaded only after
                // the check.
                if ( pElement.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED )
                {
                    radioButtonAnswerValidation_required.Checked = true;

                    // Load error message
                    textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields( pElement.ErrorMessage );
                }
                if ( pElement.ValidationType == ElementQuestion.AnswerValidationTypes.ValueRangeValidation )
                {
                    radioButtonAnswerValidation_bounds.Checked = true;

                    // Load error message
                    textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields( pElement.ErrorMessage );

                    // Set inclusive operators
                    if ( !pElement.LowerBoundPresent )
                    {
                        // Operator index 0 means no bound, 1 an inclusive bound and 2 an exclusive
                        // bound; GetResults reads the indices back with the same mapping.
                        comboBoxAnswerValidation_operator_lower.SelectedIndex = 0;
                    }
                    else if ( pElement.LowerBoundInclusive )
                    {
                        comboBoxAnswerValidation_operator_lower.SelectedIndex = 1;
                    }
                    else
                    {
                        comboBoxAnswerValidation_operator_lower.SelectedIndex = 2;
                    }
                    if ( !pElement.UpperBoundPresent )
                    {
                        comboBoxAnswerValidation_operator_upper.SelectedIndex = 0;
                    }
                    else if ( pElement.UpperBoundInclusive )
                    {
                        comboBoxAnswerValidation_operator_upper.SelectedIndex = 1;
                    }
                    else
                    {
                        comboBoxAnswerValidation_operator_upper.SelectedIndex = 2;
                    }

                    // Load lower bound
                    if ( pElement.LowerBoundOperandType == ElementQuestion.DefaultAnswerTypes.Field )
                    {
                        // Operand index 1 is "field" and 0 is "specified date". The Field test
                        // comes first, so a field operand is shown as a field whatever
                        // LowerBoundPresent says.
                        comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndex = 1;
                        comboBoxAnswerValidation_selectField_lower.SelectedItem = pElement.LowerBoundOperandField;
                    }
                    else if ( pElement.LowerBoundPresent )
                    {
                        comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndex = 0;
                        dateTimePickerAnswerValidation_lower.Value = pElement.LowerBoundOperandDate;
                    }
                    else
                    {
                        // An absent bound shows the constructor's default date, so the
                        // DateTime.MinValue that GetResults stores for absent bounds never reaches
                        // the picker.
                        comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndex = 0;
                        dateTimePickerAnswerValidation_lower.Value = new DateTime( 1900, 1, 1 );
                    }

                    // Load upper bound
                    if ( pElement.UpperBoundOperandType == ElementQuestion.DefaultAnswerTypes.Field )
                    {
                        comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndex = 1;
                        comboBoxAnswerValidation_selectField_upper.SelectedItem = pElement.UpperBoundOperandField;
                    }
                    else if ( pElement.UpperBoundPresent )
                    {
                        comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndex = 0;
                        dateTimePickerAnswerValidation_upper.Value = pElement.UpperBoundOperandDate;
                    }
                    else
                    {
                        comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndex = 0;
                        dateTimePickerAnswerValidation_upper.Value = new DateTime( 2099, 12, 31 );
                    }
                }

                readOnly_Required1.ReadOnly_Checked = pElement.ReadOnly;
            }
            catch ( Exception ex )
            {
                // Only the message is shown; the dialog stays usable with what was loaded so far.
                MessageBox.Show( ex.Message, Resources.MessageBoxTitle );
            }
        }

        /// <summary>
        /// Selects the answer field and records its index as both the counted and the loaded index.
        /// For example, a loaded answer at index 3 sets both to 3, so pressing OK without changing
        /// it adds no extra usage.
        /// </summary>
        private void loadAnswer( ElementQuestion pElement )
        {
            if ( pElement.Answer != null )
            {
                comboBoxAnswerField.SelectedItem = pElement.Answer;
                lastSelectedAnswerIndex = comboBoxAnswerField.SelectedIndex;
                loadedAnswerIndex = lastSelectedAnswerIndex;
            }

            // Checking a radio raises its handler, which enables the date picker or the field
            // combo for that option only. A default type not listed here leaves the designer's
            // "none" choice in place.
            switch ( pElement.DefaultAnswerType )
            {
                case ElementQuestion.DefaultAnswerTypes.None:
                    radioButtonDefaultAnswerNone.Checked = true;
                    break;
                case ElementQuestion.DefaultAnswerTypes.Date:
                    radioButtonDefaultAnswerDate.Checked = true;
                    dateTimePicker1.Value = pElement.DefaultAnswerDate;
                    break;
                case ElementQuestion.DefaultAnswerTypes.External:
                    radioButtonDefaultAnswerToday.Checked = true;
                    break;
                case ElementQuestion.DefaultAnswerTypes.Field:
                    radioButtonDefaultAnswerField.Checked = true;
                    comboBoxDefaultAnswerField.SelectedItem = pElement.DefaultAnswerField;
                    break;
            }
        }

        /// <summary>
        /// Writes every tab back into pElement, including the snapshot texts taken when the dialog
        /// closed. An exception inside is swallowed, so the properties set before it keep their new
        /// values.
        /// </summary>
        public void GetResults( ElementQuestion pElement )
        {
            try
            {
                pElement.QuestionType = ElementQuestion.QuestionTypes.Date;
                pElement.Date = true;

                pElement.QuestionText = savedQuestionText;
                pElement.Helptext = savedHelpText;
                pElement.QuestionID = textBoxQuestionID.Text.Trim();
                pElement.GeneratedID = generatedID;
                // Renames the references only for a referenced question whose trimmed ID now
                // differs from the loaded one.
                if ( amReferenced && previousName != textBoxQuestionID.Text.Trim() ) // Update refers to this question
                {
                    updateReferencedID( previousName, textBoxQuestionID.Text.Trim() );
                }

                // Get answer field
                pElement.Answer = comboBoxAnswerField.SelectedItem as Field;

                // Get default answer type
                if ( radioButtonDefaultAnswerNone.Checked )
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
                }
                // The four default radios share groupBoxDefaultAnswer, so only one branch sets
                // DefaultAnswerType; the other default properties keep whatever values they had.
                if ( radioButtonDefaultAnswerToday.Checked )
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.External;
                    pElement.DefaultAnswerExternal = C_TODAY;
                }
                if ( radioButtonDefaultAnswerDate.Checked )
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Date;
                    pElement.DefaultAnswerDate = dateTimePicker1.Value;
                }
                if ( radioButtonDefaultAnswerField.Checked )
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
                    // validateValues has already refused an empty field combo when this option is
                    // checked, so OK only gets here with a field chosen.
                    pElement.DefaultAnswerField = comboBoxDefaultAnswerField.SelectedItem as Field;
                }

                // Get validation type
                if ( radioButtonAnswerValidation_none.Checked )
                {
                    // Choosing no validation leaves the stored error message and bound properties
                    // untouched.
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.NoValidation;
                }
                if ( radioButtonAnswerValidation_required.Checked )
                {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
                    pElement.ErrorMessage = savedAnswerValidation_errorMessage;
                }
                if ( radioButtonAnswerValidation_bounds.Checked )
                {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;

                    // Set inclusive operators
                    pElement.LowerBoundPresent = ( comboBoxAnswerValidation_operator_lower.SelectedIndex != 0 );
                    pElement.UpperBoundPresent = ( comboBoxAnswerValidation_operator_upper.SelectedIndex != 0 );
                    // Example: lower index 2 gives LowerBoundPresent true and LowerBoundInclusive
                    // false, an exclusive bound; index 0 gives both false.
                    pElement.LowerBoundInclusive = ( comboBoxAnswerValidation_operator_lower.SelectedIndex == 1 );
                    pElement.UpperBoundInclusive = ( comboBoxAnswerValidation_operator_upper.SelectedIndex == 1 );

                    // Set lower bound operand
                    if ( comboBoxAnswerValidation_operator_lower.SelectedIndex == 0 )
                    {
                        // An absent bound is stored as a Date operand of DateTime.MinValue.Date;
                        // LoadQuestion ignores that date because LowerBoundPresent is false.
                        pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Date;
                        pElement.LowerBoundOperandDate = DateTime.MinValue.Date;
                    }
                    else if ( comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndex == 1 ) // Selected field
                    {
                        pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
                        pElement.LowerBoundOperandField = comboBoxAnswerValidation_selectField_lower.SelectedItem as Field;
                    }
                    else // User-specified date
                    {
                        pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Date;
                        pElement.LowerBoundOperandDate = dateTimePickerAnswerValidation_lower.Value;
                    }

                    // Set upper bound operand
                    if ( comboBoxAnswerValidation_operator_upper.SelectedIndex == 0 )
                    {
                        pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Date;
                        pElement.UpperBoundOperandDate = DateTime.MinValue.Date;
                    }
                    else if ( comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndex == 1 ) // Selected field
                    {
                        pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
                        pElement.UpperBoundOperandField = comboBoxAnswerValidation_selectField_upper.SelectedItem as Field;
                    }
                    else // User-specified date
                    {
                        pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Date;
                        pElement.UpperBoundOperandDate = dateTimePickerAnswerValidation_upper.Value;
                    }

                    // Set error message
                    pElement.ErrorMessage = savedAnswerValidation_errorMessage;
                }

                // In smart mode this control is hidden and forced unchecked by the constructor, so
                // false is stored unless LoadQuestion set it.
                pElement.ReadOnly = readOnly_Required1.ReadOnly_Checked;
            }
            catch ( Exception ) { }
        }

        #endregion

        #region Validation
        /// <summary>
        /// Switches to the tab holding the bad control, focuses it (a NumberWithDecimals gets
        /// SelectFirst instead), shows the message, then throws. The exception is caught in
        /// validateValues, so the checks stop at the first failure and false is returned.
        /// </summary>
        private void ValidationError( string error, Control control, TabPage page )
        {
            tabControl.SelectTab( page );
            if ( control is NumberWithDecimals )
            {
                ( control as NumberWithDecimals ).SelectFirst();
            }
            else
            {
                control.Focus();
            }

            MessageBox.Show( error, Resources.MessageBoxTitle );

            throw new Exception();
        }

        /// <summary>
        /// Lets each check in validateValues stay a single call with its condition.
        /// </summary>
        private void ErrorIf( string error, Control control, TabPage page, bool condition )
        {
            if ( condition )
            {
                ValidationError( error, control, page );
            }
        }

        /// <summary>
        /// Runs the checks in order: answer field, default field, at least one bound, then the
        /// question ID. As a side effect it may fill the ID box with a generated ID.
        /// </summary>
        private bool validateValues()
        {
            try
            {
                // Check specified answer
                ErrorIf( ERROR_SPECIFY_ANSWER, comboBoxAnswerField, tabPageGeneral, ( comboBoxAnswerField.Text == "" ) );

                // Check default field
                ErrorIf( ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER, comboBoxDefaultAnswerField, tabPageGeneral, radioButtonDefaultAnswerField.Checked && comboBoxDefaultAnswerField.Text == "" );

                // Check at least one bound
                ErrorIf( ERROR_ENTER_AT_LEAST_ONE_BOUND, comboBoxAnswerValidation_operator_lower, tabPageValidation, radioButtonAnswerValidation_bounds.Checked && comboBoxAnswerValidation_operator_lower.SelectedIndex == 0 && comboBoxAnswerValidation_operator_upper.SelectedIndex == 0 );

                // Check question id
                if ( !generatedID && textBoxQuestionID.Text.Trim() != "" )
                {
                    // Only a typed, non-generated ID that differs from the loaded one is checked,
                    // so keeping a question's own ID never counts as a duplicate.
                    if ( previousName != textBoxQuestionID.Text.Trim() && !validateQuestionID( textBoxQuestionID.Text.Trim() ) )
                    {
                        // Returns false directly, with no tab switch, focusing the ID box so the
                        // user can correct it.
                        MessageBox.Show( ERROR_REFERENCE_NOT_UNIQUE, Resources.MessageBoxTitle );
                        textBoxQuestionID.Select();
                        return false;
                    }
                }
                else
                    if ( textBoxQuestionID.Text.Trim().Equals( "" ) )
                    {
                        // Reached when the ID is generated or empty; only an empty box gets a new
                        // ID, so an existing generated ID is kept.
                        textBoxQuestionID.Text = generateNewID();
                        generatedID = true;
                    }

                return true;
            }
            catch ( System.Exception ) { return false; }
        }

        /// <summary>
        /// Returns true when the trimmed name is not yet a key among the form's named questions.
        /// </summary>
        private bool validateQuestionID( string name )
        {
            if ( dict == null )
            {
                dict = new Dictionary<string, ElementQuestion>();
                myForm.RetrieveNamedQuestions( ref dict, null );
            }
            return !dict.ContainsKey( name.Trim() );
        }

        /// <summary>
        /// Tries the form's generator once plus up to 10 more times until a candidate is unique. If
        /// every try is taken, the last candidate is still returned and generatedID is left as it
        /// was.
        /// </summary>
        private string generateNewID()
        {
            String newID = myForm.generateNewID();
            bool valid = false;
            int cnt = 0;
            while ( !( valid = validateQuestionID( newID ) ) && cnt < 10 )
            {
                newID = myForm.generateNewID();
                cnt++;
            }
            if ( valid ) generatedID = true;
            return newID;
        }

        /// <summary>
        /// The form performs the rename of references; this dialog only passes the old and new IDs.
        /// </summary>
        private void updateReferencedID( string previousID, string newID )
        {
            myForm.updateReferencedID( previousID, newID );
        }


        #endregion

        /// <summary>
        /// Setting true makes the tab contents read-only and disables OK; setting false only
        /// enables OK.
        /// </summary>
        private bool ReadOnly
        {
            set
            {
                amReadOnly = value;
                if ( value )
                {
                    DialogHelper.SetReadOnly( tabControl );
                }
                buttonOK.Enabled = !value;
            }
            get { return amReadOnly; }
        }

        private bool questionChanged()
        {
            if ( generatedID )
            {
                textBoxQuestionID.Text = generateNewID();
                generatedID = true;
                return true;
            }
            return true;
        }

        # region Events

        private void buttonOK_Click( object sender, EventArgs e )
        {
            Boolean valid = true;
            // In a smart form this keeps the used-field counts on myFormObject in step with the
            // chosen answer field. lastSelectedAnswerIndex holds the index already counted, so
            // pressing OK again without changing the answer counts nothing twice. The counts are
            // changed before validateValues runs, so they stay changed if validation then fails,
            // until the dialog closes without OK.
            if ( isSmartForm && comboBoxAnswerField.Text != "" )
            {
                // Example: with index 2 counted and the user now choosing index 5, the field at 2
                // loses one use, the field at 5 gains one and lastSelectedAnswerIndex becomes 5.
                int index = comboBoxAnswerField.SelectedIndex;
                Field f = comboBoxAnswerField.SelectedItem as Field;
                if ( lastSelectedAnswerIndex != index )
                {
                    if ( lastSelectedAnswerIndex >= 0 )
                    {
                        Field old = comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field;
                        myFormObject.removeUsedField( old );
                    }
                    lastSelectedAnswerIndex = index;
                    myFormObject.addUsedField( f );
                }

                // A count above 1 means another question also uses this field as its answer.
                if ( myFormObject.findNumberUsedField( f ) > 1 )
                {
                    String qs = myFormObject.listQuestionsForUsedField( f );
                    // The warning names the field and the questions using it, then asks whether to
                    // continue.
                    DialogResult ar = MessageBox.Show( WARNING_DOUBLE_ANSWER_FIELD.Replace( "$1", f.Name ).Replace( "$2", qs ) + "\n" + MESS_CONTINUE, Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning );
                    // valid becomes true only when the user answers No; a Yes returns focus to the
                    // answer combo and leaves the dialog open.
                    valid = ar == DialogResult.No;
                    if ( !valid ) comboBoxAnswerField.Select();
                }
            }

            // Setting DialogResult on a modal form closes it; a failed check leaves DialogResult
            // unset, so the dialog stays open.
            if ( valid && validateValues() )
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Both the radio being checked and the one being unchecked raise CheckedChanged; the
        /// Checked test makes only the newly checked one act.
        /// </summary>
        private void radioButtonDefaultAnswerNone_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonDefaultAnswerNone.Checked )
            {
                dateTimePicker1.Enabled = false;
                comboBoxDefaultAnswerField.Enabled = false;
            }
        }

        private void radioButtonDefaultAnswerToday_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonDefaultAnswerToday.Checked )
            {
                dateTimePicker1.Enabled = false;
                comboBoxDefaultAnswerField.Enabled = false;
            }
        }

        private void radioButtonDefaultAnswerDate_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonDefaultAnswerDate.Checked )
            {
                // The picker is enabled only for the specified-date option and only when the
                // dialog is editable.
                dateTimePicker1.Enabled = !ReadOnly;
                comboBoxDefaultAnswerField.Enabled = false;
            }
        }

        private void radioButtonDefaultAnswerField_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonDefaultAnswerField.Checked )
            {
                dateTimePicker1.Enabled = false;
                comboBoxDefaultAnswerField.Enabled = !ReadOnly;
            }
        }

        private void ButtonInsertField_QuestionText_Click( object sender, EventArgs e )
        {
            textWithFieldsBox_QuestionText.InsertFieldFromDialog( sender as Button );
        }

        private void ButtonInsertField_HelpText_Click( object sender, EventArgs e )
        {
            textWithFieldsBox_HelpText.InsertFieldFromDialog( sender as Button );
        }

        /// <summary>
        /// Runs on every close, including Cancel, so the snapshots always hold the last text typed.
        /// </summary>
        private void DialogQuestionTypeDate_FormClosing( object sender, FormClosingEventArgs e )
        {
            savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
            savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields(); ;
            savedAnswerValidation_errorMessage = textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields();
            // Closing without OK gives the usage count back to the loaded field.
            if ( DialogResult != DialogResult.OK && lastSelectedAnswerIndex != loadedAnswerIndex )
            {
                // Example: loaded index 3, the user picked 5 and pressed OK (counts moved to 5),
                // validation failed, then Cancel: the field at 5 loses a use, the field at 3
                // regains one and both indices become 3 again.
                if ( lastSelectedAnswerIndex >= 0 )
                    myFormObject.removeUsedField( comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field );
                if ( loadedAnswerIndex >= 0 )
                    myFormObject.addUsedField( comboBoxAnswerField.Items[loadedAnswerIndex] as Field );
                lastSelectedAnswerIndex = loadedAnswerIndex;
            }
        }

        private void ButtonInsertFieldAnswerValidation_errorMessage_Click( object sender, EventArgs e )
        {
            textWithFieldsBoxAnswerValidation_errorMessage.InsertFieldFromDialog( sender as Button );
        }

        /// <summary>
        /// Enabling depends on the validation radio and the read-only state; visibility depends on
        /// the operator and operand choices. Example: lower operator 1 with operand index 0 shows
        /// only the lower date picker, while operator 0 hides the operand combo, picker and field
        /// combo.
        /// </summary>
        private void ShowHideValidationElements()        
        {
            ButtonInsertFieldAnswerValidation_errorMessage.Enabled = !radioButtonAnswerValidation_none.Checked && !ReadOnly;
            // The error message can be edited only when some validation is chosen and the dialog
            // is not read-only.
            textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = radioButtonAnswerValidation_none.Checked || ReadOnly;

            comboBoxAnswerValidation_operator_lower.Enabled =
                comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.Enabled =
                comboBoxAnswerValidation_selectField_lower.Enabled =
                dateTimePickerAnswerValidation_lower.Enabled =

                comboBoxAnswerValidation_operator_upper.Enabled =
                comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.Enabled =
                comboBoxAnswerValidation_selectField_upper.Enabled =
                dateTimePickerAnswerValidation_upper.Enabled =
                radioButtonAnswerValidation_bounds.Checked;

            Boolean hasOperatorLower = comboBoxAnswerValidation_operator_lower.SelectedIndex != 0;
            Boolean hasOperatorUpper = comboBoxAnswerValidation_operator_upper.SelectedIndex != 0;

            comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.Visible = hasOperatorLower; // Only show if an operator is chosen
            comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.Visible = hasOperatorUpper;

            dateTimePickerAnswerValidation_lower.Visible = hasOperatorLower && comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndex == 0;
            dateTimePickerAnswerValidation_upper.Visible = hasOperatorUpper && comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndex == 0;
            
            comboBoxAnswerValidation_selectField_lower.Visible = hasOperatorLower && comboBoxAnswerValidation_fieldOrSpecifiedDate_lower.SelectedIndex == 1;
            comboBoxAnswerValidation_selectField_upper.Visible = hasOperatorUpper && comboBoxAnswerValidation_fieldOrSpecifiedDate_upper.SelectedIndex == 1;
        }

        private void radioButtonAnswerValidation_none_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonAnswerValidation_none.Checked )
            {
                ShowHideValidationElements();
                // Rebuilds the error text box from its own current contents right after its
                // read-only state changes.
                textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields( textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields() );
            }
        }

        private void radioButtonAnswerValidation_required_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonAnswerValidation_required.Checked )
            {
                ShowHideValidationElements();
                textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields( textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields() );
            }
        }

        private void radioButtonAnswerValidation_bounds_CheckedChanged( object sender, EventArgs e )
        {
            if ( radioButtonAnswerValidation_bounds.Checked )
            {
                ShowHideValidationElements();
                textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields( textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields() );
            }
        }

        /// <summary>
        /// Shared by the lower and upper operand combos; the full refresh handles both sides.
        /// </summary>
        private void comboBoxAnswerValidation_fieldOrSpecifiedDate_SelectedIndexChanged( object sender, EventArgs e )
        {
            ShowHideValidationElements();
        }

        /// <summary>
        /// Shared by the lower and upper operator combos, since an operator change decides which
        /// operand controls are visible.
        /// </summary>
        private void comboBoxAnswerValidation_operator_SelectedIndexChanged( object sender, EventArgs e )
        {
            ShowHideValidationElements();
        }

        private void textBoxQuestionID_TextChanged( object sender, EventArgs e )
        {
            // TextChanged also fires when code sets the text; the Focused test makes only text set
            // while the box has focus clear generatedID. If validateValues fills an ID while the
            // box has focus, this clears the flag and validateValues sets it back right after.
            if ( textBoxQuestionID.Focused )
            {
                generatedID = false;
            }
        }

        private void buttonHelp_Click( object sender, EventArgs e )
        {
            // The same topic id is sent from the help button and from F1.
            if ( ShowHelpEvent != null )
                ShowHelpEvent( "22072" );
        }


        private void DialogQuestionTypeDate_HelpRequested( object sender, HelpEventArgs hlpevent )
        {
            if ( ShowHelpEvent != null )
                ShowHelpEvent( "22072" );
        }
        private enum AnswerValidationOperandType
        {
            Date,
            Field
        }
        # endregion

    }
}
