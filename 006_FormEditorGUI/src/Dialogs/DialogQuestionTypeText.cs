#region Using Directives

using System.Windows.Forms;
using System.Collections.Generic;

using FormObjectClass;
using FormEditorGUI.Dialogs.Component;

#endregion

namespace FormEditorGUI.Dialogs
{
	/// <summary>
	/// Dialog for TEXT type question <see cref="FormObjectClass.ElementQuestion"/> 
	/// </summary>
    public partial class DialogQuestionTypeText : Form, IQuestionDialog
	{
		// ERRORMESSAGES ===========================================================================================================
		// Simple description: "Errormessage displayed when trying to load a question that fails."
		private string ERROR_WHILE_LOADING_QUESTION = Properties.Resources.ERR_QUESTIONDIALOG_loading_question;
		// Simple description: "Errormessage displayed when user doesn't specify an answer."
		private string ERROR_SPECIFY_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_answer_required;
		private string ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_specify_default_answer_field;
		private string ERROR_INVALID_MAX_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_invalid_max_lenght;
		private string ERROR_REFERENCE_NOT_UNIQUE = Properties.Resources.MSG_QUESTIONDIALOG_id_not_unique;
		private string ERROR_REFERENCE_REQUIRED = Properties.Resources.MSG_QUESTIONDIALOG_id_required;
		private string ERROR_SPECIFY_REFERENCE = Properties.Resources.MSG_QUESTIONDIALOG_specify_id;
		private string CAPTION_VALUE_DIALOG = Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
		private string WARNING_DOUBLE_ANSWER_FIELD = Properties.Resources.MSG_SMARTFORMDIALOG_double_answer_fields;
		private string WARNING_QUESTION_CHANGED = Properties.Resources.MSG_QUESTIONDIALOG_question_changed;
		private string MESS_CONTINUE = Properties.Resources.MSG_QUESTIONDIALOG_continue;


		/// <summary>
		/// This default is also shown when a loaded question stores 0 as its length.
		/// </summary>
		private int DEFAULT_FORM_MAX_LENGTH = 50;  // Default maximum number of chars. for the answer when none is set.

		private ElementForm myForm;
		private FormObject myFormObject;
		private string previousName;
		private bool generatedID, amReferenced, isSmartForm, amReadOnly;

		/// <summary>
		/// -1 means no answer field is registered as used by this dialog yet.
		/// </summary>
		private int lastSelectedAnswerIndex = -1;  // Stores the index of the last answer field
		private int loadedAnswerIndex = -1;  // Index of the answer field registered when the dialog opened

		private Dictionary<string, ElementQuestion> dict = null;  // holds the questions / sections that has a name

		// the save fields are to be used when a dialog is closed, cannot get the 
		// teext from within the text box, must be retreived at close time
		private StringWithFields savedQuestionText = null;
		private StringWithFields savedHelpText = null;
		private StringWithFields savedDefaultAnswer = null;
		private StringWithFields savedAnswerValidation_errorMessage = null;


		// to handle callback to the caller
		public delegate void ShowHelpHandler(string topicId);
		public event ShowHelpHandler ShowHelpEvent;


		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="readOnly">If readOnly mode is true all controls will be ReadOnly</param>
		/// <param name="targetForm">Required for naming the ID of the question</param>
		/// <param name="smart">True if the question belongs to a smart form</param>
		/// <param name="theFormObject">Form object holding the FieldSets and the used fields</param>
		public DialogQuestionTypeText(bool readOnly, ElementForm targetForm, bool smart, FormObject theFormObject)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

            // Enter runs buttonOK_Click and therefore validation; Escape closes with Cancel,
            // skipping validation but still passing through FormClosing.
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

			myForm = targetForm;
			myFormObject = theFormObject;
			// ReadOnly must be set before the validation handlers below run, because they read it
			// to decide whether the error message box is editable.
			ReadOnly = readOnly;

			isSmartForm = smart;

			// insert fields list on instanciation ==========================
			textWithFieldsBoxAnswerValidation_errorMessage.Initialize(myFormObject.FieldSets);
			// ==============================================================

			if (smart)
			{
				// A smart form cannot have a read-only question, so the option is cleared and
				// hidden, and the answer defaults to required.
				readOnly_Required1.ReadOnly_Checked = false;
				readOnly_Required1.Hide(); // can not have readonly question in smart form
				radioButtonAnswerValidation_required.Checked = true;
				// The handler may already have run from the Checked change; running it again only
				// reapplies the enable states and content.
				radioButtonAnswerValidation_required_CheckedChanged(null, null);
			}
			else
			{
				radioButtonAnswerValidation_none.Checked = true;
				// The designer already checks this button, so the assignment raises no
				// CheckedChanged; the direct call applies the read-only state to the error message
				// box.
				radioButtonAnswerValidation_none_CheckedChanged(null, null);
			}


			// insert fields list on instanciation ==========================
			textWithFieldsBox_QuestionText.Initialize(myFormObject.FieldSets);
			textWithFieldsBox_HelpText.Initialize(myFormObject.FieldSets);
			textWithFieldsBox_DefaultAnswerText.Initialize(myFormObject.FieldSets);
			// ==============================================================


			// grap the focus ...
			textWithFieldsBox_QuestionText.Select();
		}

		/// <summary>
		/// Initialize dialog.
		/// Adds all fieldsets to the combobox.
		/// </summary>
		/// <param name="pFieldSets">Dictionary containing all FieldSets</param>
		/// <param name="pViews">Not used</param>        
        void IQuestionDialog.Initialize(Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews)
		{
			DialogHelper.AddFieldsToComboBox(comboBoxAnswerField, pFieldSets, false);
			DialogHelper.AddFieldsToComboBox(comboBoxDefaultAnswerField, pFieldSets, true);
		}

		/// <summary>
		/// Loads a specified question when the dialog is opened.
		/// </summary>
		/// <param name="question">Question</param>
        void IQuestionDialog.LoadQuestion(ElementQuestion question)
		{
			// Any failure shows its message and leaves the controls not yet loaded at their
			// current values.
			try
			{
				// Question text ============================================
				if (question.QuestionText != null)
					textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(question.QuestionText);
				else
					textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(new StringWithFields());
				// =======================================================
				
				if (question.QuestionID != null && question.QuestionID != "")
				{
					// previousName stays null for a question without an ID, so any ID typed later
					// counts as changed and gets checked.
					previousName = question.QuestionID;
					textBoxQuestionID.Text = question.QuestionID;
				}
				else
				{
					textBoxQuestionID.Text = "";
				}
				generatedID = question.GeneratedID;

				// Helptext ============================================
				if (question.Helptext != null)
					textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(question.Helptext);
				else
					textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(new StringWithFields());
				// =======================================================
				
				loadAnswer(question);

				amReferenced = question.IsReferenced();

				// No radio button here stands for ADVANCED, so for that type the selection made in
				// the constructor remains, and only the message is loaded.
				if (question.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation)
				{
					radioButtonAnswerValidation_none.Checked = true;
				}
				if (question.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED)
				{
					radioButtonAnswerValidation_required.Checked = true;
					textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(question.ErrorMessage);
				}
				if (question.ValidationType == ElementQuestion.AnswerValidationTypes.ValueRangeValidation)
				{
					textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(question.ErrorMessage);
				}


				readOnly_Required1.ReadOnly_Checked = question.ReadOnly;
			}
			catch (System.Exception err)
			{
				MessageBox.Show(err.Message, Properties.Resources.MessageBoxTitle);
			}
		}

		/// <summary>
		/// Loads elements of the answer for the question.
		/// </summary>
		/// <param name="pElement">ElementQuestion</param>
		/// <exception cref="System.Exception">Something went wrong.</exception>
		private void loadAnswer(ElementQuestion pElement)
		{
			if (pElement.Answer != null)
			{
				comboBoxAnswerField.SelectedItem = pElement.Answer;
				// Remembering the loaded answer's index stops OK from registering an unchanged
				// answer field as newly used in a smart form.
				lastSelectedAnswerIndex = comboBoxAnswerField.SelectedIndex;
				loadedAnswerIndex = lastSelectedAnswerIndex;
			}

			switch (pElement.DefaultAnswerType)
			{
				case ElementQuestion.DefaultAnswerTypes.None:
					radioButtonDefaultAnswerNone.Checked = true;
					break;
				case ElementQuestion.DefaultAnswerTypes.Text:
					radioButtonDefaultAnswerText.Checked = true;
					textWithFieldsBox_DefaultAnswerText.BuildContentsFromStringWithFields(pElement.DefaultAnswerText);
					break;
				case ElementQuestion.DefaultAnswerTypes.Field:
					radioButtonDefaultAnswerField.Checked = true;
					comboBoxDefaultAnswerField.SelectedItem = pElement.DefaultAnswerField;
					break;
				default:
					break;
			}

			if (pElement.MaxTextLength == 0)  // If 0 no maxLength is set, but the form default should be used
				maskedTextBoxLength.Text = DEFAULT_FORM_MAX_LENGTH.ToString();
			else
				maskedTextBoxLength.Text = pElement.MaxTextLength.ToString();
		}

		/// <summary>
		/// Modifys a given question with the answers from the dialog.
		/// </summary>
		/// <param name="pElement">ElementQuestion</param>
		public void GetResults(ElementQuestion pElement)
		{
			try
			{
				// The saved values are filled only in FormClosing, so GetResults must be called
				// after the dialog has closed; before that, all four are null.
				pElement.QuestionText = savedQuestionText;

				pElement.QuestionType = ElementQuestion.QuestionTypes.RmOpen;

				pElement.QuestionID = textBoxQuestionID.Text.Trim();
				pElement.GeneratedID = generatedID;

				// update references for referenced ref or list question
				if (amReferenced && previousName != textBoxQuestionID.Text.Trim())
				{
					// Other parts of the form that refer to this question are renamed only if the
					// question is referenced and its trimmed ID actually changed.
					updateReferencedID(previousName, textBoxQuestionID.Text.Trim());
				}

				// Answer =============================================
				pElement.Answer = comboBoxAnswerField.SelectedItem as Field;

				if (radioButtonDefaultAnswerNone.Checked) 
					pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;

				if (radioButtonDefaultAnswerText.Checked)
				{
					pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Text;
					pElement.DefaultAnswerText = savedDefaultAnswer;
				}

				if (radioButtonDefaultAnswerField.Checked)
				{
					pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
					pElement.DefaultAnswerField = comboBoxDefaultAnswerField.SelectedItem as Field;
				}

				// By this point validateValues has replaced an empty box with the default. If
				// parsing still throws, the catch below swallows it, and every assignment after
				// this line is skipped.
				pElement.MaxTextLength = int.Parse(maskedTextBoxLength.Text.Trim());
				// =======================================================

				// Helptext =======================================
				pElement.Helptext = savedHelpText;
				// =======================================================


				pElement.ReadOnly = readOnly_Required1.ReadOnly_Checked; 


				if (radioButtonAnswerValidation_none.Checked)
				{
					pElement.ValidationType = ElementQuestion.AnswerValidationTypes.NoValidation;
				}
				if (radioButtonAnswerValidation_required.Checked)
				{
					pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
					pElement.ErrorMessage = savedAnswerValidation_errorMessage;
				}
			}
			catch (System.Exception)
			{ }
		}

		/// <summary>
		/// Sets all components in the tab control to readonly.
		/// </summary>
		private bool ReadOnly
		{
			get { return amReadOnly; }
			set
			{
				if (value)
					DialogHelper.SetReadOnly(tabControl);

				// Only the true case touches the controls; setting false afterwards does not make
				// them editable again, it only re-enables OK.
				buttonOK.Enabled = !value;
				amReadOnly = value;
			}
		}

		/// <summary>
		/// Handles errors
		/// </summary>
		private void ValidationError(string error, System.Windows.Forms.Control control, TabPage page)
		{
			// Show the correct tab
			tabControl.SelectTab(page);

			// Mark the componenet
			if (control is NumberWithDecimals)
			{
				(control as NumberWithDecimals).SelectFirst();
			}
			else
			{
				control.Focus();
			}
			MessageBox.Show(error, Properties.Resources.MessageBoxTitle);
			// The throw is how validation stops: validateValues catches it and returns false, so
			// checks after the first failing one never run and the dialog stays open.
			throw new System.Exception();
		}

		private void ErrorIf(string error, System.Windows.Forms.Control control, TabPage page, bool condition)
		{
			if (condition)
				ValidationError(error, control, page);
		}

		/// <summary>
		/// Validate if values are correctly
		/// </summary>
		private bool validateValues()
		{
			try
			{
				//question
				ErrorIf(ERROR_SPECIFY_ANSWER, comboBoxAnswerField, tabPageGeneral, comboBoxAnswerField.Text.Equals(""));
				ErrorIf(ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER, comboBoxDefaultAnswerField, tabPageGeneral, radioButtonDefaultAnswerField.Checked && comboBoxDefaultAnswerField.Text.Equals(""));

				if (maskedTextBoxLength.Text.Trim() != "")
				{
					try
					{
						int max = int.Parse(maskedTextBoxLength.Text.Trim());
						// The allowed length is 1 to 65535 characters; a value that does not parse
						// as an int takes the catch below with the same message.
						ErrorIf(ERROR_INVALID_MAX_ANSWER, maskedTextBoxLength, tabPageGeneral, max < 1 || max > 65535);
					}
					catch (System.Exception)
					{
						ValidationError(ERROR_INVALID_MAX_ANSWER, maskedTextBoxLength, tabPageGeneral);
					}
				}
				else
				{
					// An empty length becomes the default, so GetResults can parse the box without
					// failing.
					maskedTextBoxLength.Text = DEFAULT_FORM_MAX_LENGTH.ToString();
				}

				// Uniqueness is checked only for a typed ID that differs from the loaded one. An
				// empty box gets a fresh generated ID. A non-empty generated ID is kept as is.
				if (!generatedID && (textBoxQuestionID.Text.Trim() != ""))
				{
					if (previousName != textBoxQuestionID.Text.Trim())
					{
						if (!validateQuestionID(textBoxQuestionID.Text.Trim()))
						{
							MessageBox.Show(ERROR_REFERENCE_NOT_UNIQUE, Properties.Resources.MessageBoxTitle);
							textBoxQuestionID.Select();
							return false;
						}
					}
				}
				else
				{
					if (textBoxQuestionID.Text.Trim().Equals(""))
					{
						// A generated ID is checked against existing names before use, and the
						// flag marks it so a later question change can regenerate it.
						textBoxQuestionID.Text = generateNewID();
						generatedID = true;
					}
				}
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		private void radioButtonDefaultAnswerNone_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked
			if (radioButtonDefaultAnswerNone.Checked)
			{
				textWithFieldsBox_DefaultAnswerText.ReadOnly = true;
				ButtonInsertField_DefaultAnswerText.Enabled = false;
				textWithFieldsBox_DefaultAnswerText.BuildContentsFromStringWithFields(textWithFieldsBox_DefaultAnswerText.GetContentsAsStringWithFields());
				comboBoxDefaultAnswerField.Enabled = false;
			}
		}

		private void radioButtonDefaultAnswerText_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked
			if (radioButtonDefaultAnswerText.Checked)
			{
				// In a read-only dialog the default answer text stays locked even when text is
				// chosen.
				textWithFieldsBox_DefaultAnswerText.ReadOnly = this.ReadOnly;
				ButtonInsertField_DefaultAnswerText.Enabled = !this.ReadOnly;
				textWithFieldsBox_DefaultAnswerText.BuildContentsFromStringWithFields(textWithFieldsBox_DefaultAnswerText.GetContentsAsStringWithFields());
				comboBoxDefaultAnswerField.Enabled = false;
			}
		}

		private void radioButtonDefaultAnswerField_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked
			if (radioButtonDefaultAnswerField.Checked)
			{
				textWithFieldsBox_DefaultAnswerText.ReadOnly = true;
				ButtonInsertField_DefaultAnswerText.Enabled = false;
				textWithFieldsBox_DefaultAnswerText.BuildContentsFromStringWithFields(textWithFieldsBox_DefaultAnswerText.GetContentsAsStringWithFields());
				// The field choice is editable only while this option is selected and the dialog
				// is not read-only.
				comboBoxDefaultAnswerField.Enabled = !this.ReadOnly;
			}
		}


		private bool questionChanged()
		{
			if (generatedID)
			{
				textBoxQuestionID.Text = generateNewID();
				generatedID = true;

				return true;
			}

			// Always true
			return true;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			bool ok = true;

			if (isSmartForm && comboBoxAnswerField.Text != "") // check if there's any use of a used field
			{
				// The index is valid against Items only as long as the combo's item list is not
				// changed after Initialize.
				int curIndex = comboBoxAnswerField.SelectedIndex;
				Field curField = comboBoxAnswerField.SelectedItem as Field;

				// Has changed ? 
				if (lastSelectedAnswerIndex != curIndex)
				{
					// remove field ?
					if (lastSelectedAnswerIndex >= 0)
					{
						// Swapping answer fields removes the earlier field's use before adding the
						// new one, so each question counts once per field.
						Field lastField = comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field;
						myFormObject.removeUsedField(lastField);
					}

					// add new field
					lastSelectedAnswerIndex = curIndex;
					myFormObject.addUsedField(curField);
				}

				// check double usages?
				if (myFormObject.findNumberUsedField(curField) > 1)
				{
					string theQuestions = myFormObject.listQuestionsForUsedField(curField);
					// $1 becomes the field name and $2 the list of questions that use it.
					DialogResult result = System.Windows.Forms.MessageBox.Show(WARNING_DOUBLE_ANSWER_FIELD.Replace("$1", curField.Name).Replace("$2", theQuestions) + "\n" + MESS_CONTINUE, 
						Properties.Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					// Answering No lets the dialog close; Yes keeps it open. The new field stays
					// registered either way, and because lastSelectedAnswerIndex already points at
					// it, a second OK does not add it again.
					ok = (result == DialogResult.No);

					if (!ok) // Do not close the dialog 
					{
						comboBoxAnswerField.Select();
					}
				}
			}

			if (ok && validateValues())
			{
				// Setting DialogResult closes the modal dialog, which raises FormClosing and
				// captures the texts with their embedded fields.
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Check if Name is OK.
		/// Checks if name is already in use.
		/// </summary>
		/// <param name="name">New name.</param>
		private bool validateQuestionID(string name)
		{
			// The name lookup is built once per dialog, on first use. Questions named after that
			// point are not in it.
			if (dict == null)
			{
				dict = new Dictionary<string, ElementQuestion>();
				myForm.RetrieveNamedQuestions(ref dict, null);
			}
			// Names are trimmed before lookup, so surrounding spaces cannot make a taken name look
			// unique.
			return (!dict.ContainsKey(name.Trim()));
		}

		/// <summary>
		/// Generates a new ref. number
		/// After 10 tries the last generated name is returned
		/// </summary>
		private string generateNewID()
		{
			string newName = myForm.generateNewID();

			bool reuseOldName = false;
			int nrLoops = 0;
			// generateNewID is called at most 11 times: once above and up to 10 retries. If every
			// name is taken, the last one is returned anyway.
			while (!(reuseOldName = validateQuestionID(newName)) && (nrLoops < 10))
			{
				newName = myForm.generateNewID();
				nrLoops++;
			}

			// generatedID is set here only when a unique name was found.
			if (reuseOldName)
				generatedID = true;

			return newName;
		}

		/// <summary>
		/// Updates all references in the complete form.
		/// </summary>
		/// <param name="previousID">Old refnum.</param>
		/// <param name="newID">New refnum.</param>
		private void updateReferencedID(string previousID, string newID)
		{
			myForm.updateReferencedID(previousID, newID);
		}

		private void ButtonInsertField_QuestionText_Click(object sender, System.EventArgs e)
		{
			textWithFieldsBox_QuestionText.InsertFieldFromDialog(sender as Button);
		}

		private void ButtonInsertField_HelpText_Click(object sender, System.EventArgs e)
		{
			textWithFieldsBox_HelpText.InsertFieldFromDialog(sender as Button);
		}

		private void ButtonInsertField_DefaultAnswerText_Click(object sender, System.EventArgs e)
		{
			textWithFieldsBox_DefaultAnswerText.InsertFieldFromDialog(sender as Button);
		}

		private void DialogQuestionTypeNormal_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Preserve this:  the contents of text_with_fields box is returned in .ToString() which does not carry the template field elements !!!
			// hence: if the text is to be retrieved at a later stage, the embedded field elements would be lost ....
			// hence: save it at closing time .....
			savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
			savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields();
			savedDefaultAnswer = textWithFieldsBox_DefaultAnswerText.GetContentsAsStringWithFields();
			savedAnswerValidation_errorMessage = textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields();

			// Closing without OK restores the used-field registration made when the dialog opened.
			if (DialogResult != DialogResult.OK && lastSelectedAnswerIndex != loadedAnswerIndex)
			{
				if (lastSelectedAnswerIndex >= 0)
					myFormObject.removeUsedField(comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field);
				if (loadedAnswerIndex >= 0)
					myFormObject.addUsedField(comboBoxAnswerField.Items[loadedAnswerIndex] as Field);
				lastSelectedAnswerIndex = loadedAnswerIndex;
			}
		}

		private void radioButtonAnswerValidation_none_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked
			if (radioButtonAnswerValidation_none.Checked)
			{
				ButtonInsertFieldAnswerValidation_errorMessage.Enabled = false;
				textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = true;
				textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
			}
		}

		private void radioButtonAnswerValidation_required_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked
			if (radioButtonAnswerValidation_required.Checked)
			{
				ButtonInsertFieldAnswerValidation_errorMessage.Enabled = !this.ReadOnly;
				textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = this.ReadOnly;
				textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
			}
		}

		private void ButtonInsertFieldAnswerValidation_errorMessage_Click(object sender, System.EventArgs e)
		{
			textWithFieldsBoxAnswerValidation_errorMessage.InsertFieldFromDialog(sender as Button);
		}

		private void textBoxQuestionID_TextChanged(object sender, System.EventArgs e)
		{
			// Only typing by the user clears generatedID. Assignments made while the box lacks
			// focus, from LoadQuestion or ID generation, keep the flag.
			if (textBoxQuestionID.Focused)
				this.generatedID = false;
		}

		/// <summary>
		/// Callback - event to be caught by whoever is interested.
		/// </summary>
		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			if (ShowHelpEvent != null) 
				ShowHelpEvent("22070");
		}


		/// <summary>
		/// Intercepts the pressing of F1, if pressed in the dialog window, and raises the help event
		/// so the caller can show the help topic.
		/// </summary>
		private void DialogQuestionTypeText_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// F1 and the help button raise the same topic. Nothing happens unless a caller has
			// subscribed.
			if (ShowHelpEvent != null) 
				ShowHelpEvent("22070");
		}

		DialogResult IQuestionDialog.ShowDialog(IWin32Window owner)
		{
			return ShowDialog(owner);
		}
    }
}
