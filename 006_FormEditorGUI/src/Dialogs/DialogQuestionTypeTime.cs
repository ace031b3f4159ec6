/*
 * Edits one time-type question of a form in a modal dialog. The caller first fills the field combo
 * boxes through Initialize, then copies an ElementQuestion into the controls with LoadQuestion,
 * shows the dialog, and writes the controls back with GetResults. FormClosing copies the three
 * text-with-fields boxes into the saved fields that GetResults reads, so GetResults has to run
 * after the dialog has closed. On smart forms, the OK handler keeps per-field usage counts on the
 * FormObject for the chosen answer field, and FormClosing undoes those count changes when the
 * dialog closes without OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using FormEditorGUI;
using FormObjectClass;

namespace FormEditorGUI.Dialogs
{
	public class DialogQuestionTypeTime : System.Windows.Forms.Form, IQuestionDialog
	{
		/// <summary>
		/// Raised with the time-question help topic by both the help button and the form's
		/// HelpRequested event; nothing happens when no handler is attached.
		/// </summary>
		public event ShowHelpHandler ShowHelpEvent;

		public delegate void ShowHelpHandler(string topicId);

		private const string C_TODAY = "today";
		/// <summary>
		/// Written to DefaultAnswerExternal when the "now" default answer is chosen.
		/// </summary>
		private const string C_NOW = "now";
		/// <summary>
		/// Topic id passed to ShowHelpEvent handlers.
		/// </summary>
		private const string C_HELPTOPIC_TIME_QUESTION = "22073";

		private ElementForm myForm;
		private FormObject myFormObject;
		/// <summary>
		/// Question ID as loaded. validateValues skips the uniqueness check when the edited ID
		/// still equals it, and GetResults compares against it before renaming references. It stays
		/// null when the loaded ID was empty.
		/// </summary>
		private string previousName;
		/// <summary>
		/// Taken from IsReferenced at load; only when it is true does a changed ID get pushed to
		/// referencing elements.
		/// </summary>
		private bool amReferenced;
		/// <summary>
		/// True while the ID came from the generator. validateValues does not check generated IDs
		/// for uniqueness, and typing in the ID box clears the flag.
		/// </summary>
		private bool generatedID;
		/// <summary>
		/// Turns on the used-field accounting in buttonOK_Click and, in the constructor, hides the
		/// read-only control and forces Required validation.
		/// </summary>
		private bool isSmartForm;
		private bool amReadOnly;
		/// <summary>
		/// Lazily built cache of named questions, filled on the first uniqueness check and reused
		/// for every later check in this dialog.
		/// </summary>
		private Dictionary<string, ElementQuestion> dict;
		/// <summary>
		/// This and the next two fields stay null until FormClosing fills them; GetResults assigns
		/// them to the element as they are.
		/// </summary>
		private StringWithFields savedQuestionText;
		private StringWithFields savedHelpText;
		private StringWithFields savedAnswerValidation_errorMessage;
	

		#region Messages
		
		private string ERROR_WHILE_LOADING_QUESTION                         = FormEditorGUI.Properties.Resources.ERR_QUESTIONDIALOG_loading_question;
		private string ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER               = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_specify_default_answer_field;
		private string ERROR_SPECIFY_ANSWER                                 = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_answer_required;
		private string ERROR_REFERENCE_NOT_UNIQUE                           = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_id_not_unique;
		private string CAPTION_VALUE_DIALOG                                 = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
		/// <summary>
		/// Contains $1 and $2 placeholders, which buttonOK_Click replaces with the field name and
		/// the list of question IDs.
		/// </summary>
		private string WARNING_DOUBLE_ANSWER_FIELD                          = FormEditorGUI.Properties.Resources.MSG_SMARTFORMDIALOG_double_answer_fields;
		private string WARNING_QUESTION_CHANGED                             = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_question_changed;
		private string MESS_CONTINUE                                        = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_continue;
		private string ERROR_ENTER_AT_LEAST_ONE_BOUND                       = FormEditorGUI.Properties.Resources.MSG_QUESTIONDIALOG_one_bound_required;
		#endregion Messages


		#region Constructor, Dispose

		/// <summary>
		/// Position in comboBoxAnswerField of the field this question currently counts as used, or
		/// -1 when no field is counted. The combo is sorted, so this is the sorted position of the
		/// field.
		/// </summary>
		int lastSelectedAnswerIndex = -1;

		/// <summary>
		/// Index of the answer field loaded with the question; -1 when none was loaded.
		/// </summary>
		int loadedAnswerIndex = -1;

		/// <summary>
		/// InitializeComponent must come first because every later step touches designer controls.
		/// ReadOnly is set before the radio handlers and ShowHideValidationElements run, because
		/// they read it to decide what is enabled.
		/// </summary>
		public DialogQuestionTypeTime(bool readOnly, ElementForm targetForm, bool smart, FormObject theFormObject)
		{
			InitializeComponent();
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			myForm = targetForm;
			myFormObject = theFormObject;
			ReadOnly = readOnly;

			isSmartForm = smart;

			// set default values
			if (smart)
			{
				readOnly_Required1.ReadOnly_Checked = false;
				readOnly_Required1.Hide();
				radioButtonAnswerValidation_required.Checked = true;
				// The handler is called directly because setting Checked to the value it already
				// has raises no CheckedChanged event, and the enabled state must still be applied.
				radioButtonAnswerValidation_required_CheckedChanged(null, null);
			}
			else
			{
				radioButtonAnswerValidation_none.Checked = true;
				radioButtonAnswerValidation_none_CheckedChanged(null, null);
			}

			// The boxes receive the field sets here, before LoadQuestion builds any contents into
			// them.
			textWithFieldsBox_QuestionText.Initialize(myFormObject.FieldSets);
			textWithFieldsBox_HelpText.Initialize(myFormObject.FieldSets);
			textWithFieldsBoxAnswerValidation_errorMessage.Initialize(myFormObject.FieldSets);

			textWithFieldsBox_QuestionText.Select();
			// The operator combos map index 0 to no bound, 1 to an inclusive bound and 2 to an
			// exclusive bound, the same mapping LoadQuestion and GetResults use. The operand
			// combos map 0 to a time from the picker and 1 to a field.
			comboBoxAnswerValidation_operator_lower.SelectedIndex = 1;  // >=
			comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndex = 0; // value
			// The lower and upper pickers start at 0:00:00 and 23:59:59, so a new range with both
			// bounds inclusive covers the whole day.
			dateTimePickerAnswerValidation_lower.Value = new DateTime(1900, 1, 1, 0, 0, 0); // empty value

			comboBoxAnswerValidation_operator_upper.SelectedIndex = 1;  // <=
			comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndex = 0; // value
			dateTimePickerAnswerValidation_upper.Value = new DateTime(1900, 1, 1, 23, 59, 59); // empty value

			// Syncs visibility and enabled state once, after all the defaults above are in place.
			ShowHideValidationElements();
		}

		// IQuestionDialog
		void IQuestionDialog.Initialize(Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews)
		{
			// LoadQuestion selects items by Field object, so the combos must be filled before it
			// runs. The answer combo is filled with a different flag than the three optional-field
			// combos.
			DialogHelper.AddFieldsToComboBox(comboBoxAnswerField, pFieldSets, false);
			DialogHelper.AddFieldsToComboBox(comboBoxDefaultAnswerField, pFieldSets, true);

			DialogHelper.AddFieldsToComboBox(comboBoxAnswerValidation_selectField_lower, pFieldSets, true);
			DialogHelper.AddFieldsToComboBox(comboBoxAnswerValidation_selectField_upper, pFieldSets, true);
		}
		
		// IQuestionDialog
		void IQuestionDialog.LoadQuestion(ElementQuestion pElement)
		{
			// Any exception is shown in a message box and ends loading at that point; controls not
			// yet set keep their constructor defaults.
			try
			{
				// A null text is replaced by an empty StringWithFields so the box is cleared
				// rather than left unchanged.
				if (pElement.QuestionText != null)
					textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(pElement.QuestionText);
				else
					textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(new StringWithFields());

				loadAnswer(pElement);

				if (pElement.Helptext != null)
					textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(pElement.Helptext);
				else
					textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(new StringWithFields());

				// previousName is set only for a non-empty ID. If the loaded ID was empty, any ID
				// typed later differs from it and is checked for uniqueness.
				if ((pElement.QuestionID != null) && (pElement.QuestionID != ""))
				{
					previousName = pElement.QuestionID;
					textBoxQuestionID.Text = pElement.QuestionID;
				}
				else
					textBoxQuestionID.Text = "";

				generatedID = pElement.GeneratedID;
				amReferenced = pElement.IsReferenced();

				// A ValidationType that matches none of these three checks leaves the radio button
				// chosen in the constructor.
				if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation)
				{
					radioButtonAnswerValidation_none.Checked = true;
				}
				if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED)
				{
					radioButtonAnswerValidation_required.Checked = true;
					textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(pElement.ErrorMessage);
				}
				if (pElement.ValidationType == ElementQuestion.AnswerValidationTypes.ValueRangeValidation)
				{
					// Checking this radio raises its handler, which updates the validation
					// controls. The operator changes below raise SelectedIndexChanged, which
					// updates visibility again.
					radioButtonAnswerValidation_bounds.Checked = true;
					textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(pElement.ErrorMessage);

					// lower

					if (!pElement.LowerBoundPresent)
						comboBoxAnswerValidation_operator_lower.SelectedIndex = 0; // no lower bound
					else if (pElement.LowerBoundInclusive)
						comboBoxAnswerValidation_operator_lower.SelectedIndex = 1; // >=
					else
						comboBoxAnswerValidation_operator_lower.SelectedIndex = 2; // >

					// upper

					if (!pElement.UpperBoundPresent)
						comboBoxAnswerValidation_operator_upper.SelectedIndex = 0; // no upper bound
					else if (pElement.UpperBoundInclusive)
						comboBoxAnswerValidation_operator_upper.SelectedIndex = 1; // <=
					else
						comboBoxAnswerValidation_operator_upper.SelectedIndex = 2; // <

					// lower operand
					if (pElement.LowerBoundOperandType == ElementQuestion.DefaultAnswerTypes.Field)
					{
						// A Field operand is restored even when its bound is absent; because the
						// operator index is 0 in that case, the field combo stays hidden.
						comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndex = 1;
						comboBoxAnswerValidation_selectField_lower.SelectedItem = pElement.LowerBoundOperandField;
					}
					else if (pElement.LowerBoundPresent)
					{
						comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndex = 0;
						// The stored time is restored only for a present time bound; an absent
						// bound gets the day-start placeholder below.
						dateTimePickerAnswerValidation_lower.Value = pElement.LowerBoundOperandTime;
					}
					else
					{
						comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndex = 0;
						dateTimePickerAnswerValidation_lower.Value = new DateTime(1900, 1, 1, 0, 0, 0);
					}

					// upper operand
					if (pElement.UpperBoundOperandType == ElementQuestion.DefaultAnswerTypes.Field)
					{
						comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndex = 1;
						comboBoxAnswerValidation_selectField_upper.SelectedItem = pElement.UpperBoundOperandField;
					}
					else if (pElement.UpperBoundPresent)
					{
						comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndex = 0;
						dateTimePickerAnswerValidation_upper.Value = pElement.UpperBoundOperandTime;
					}
					else
					{
						comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndex = 0;
						dateTimePickerAnswerValidation_upper.Value = new DateTime(1900, 1, 1, 23, 59, 59);
					}
				}

				readOnly_Required1.ReadOnly_Checked = pElement.ReadOnly;
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message, FormEditorGUI.Properties.Resources.MessageBoxTitle);
			}
		}

		/// <summary>
		/// Loading an answer seeds both indices with the same position, so no count change is
		/// pending after load. For example, if the loaded field sits at index 3 and the user then
		/// picks index 5 and clicks OK, the count for 3 is removed, the count for 5 is added and
		/// lastSelectedAnswerIndex becomes 5. A null answer leaves both indices at -1.
		/// </summary>
		void loadAnswer(ElementQuestion pElement)
		{
			if (pElement.Answer != null)
			{
				comboBoxAnswerField.SelectedItem = pElement.Answer;
				lastSelectedAnswerIndex = comboBoxAnswerField.SelectedIndex;
				loadedAnswerIndex = lastSelectedAnswerIndex;
			}

			switch (pElement.DefaultAnswerType)
			{
				case ElementQuestion.DefaultAnswerTypes.None:
					{
						radioButtonDefaultAnswerNone.Checked = true;
						break;
					}
				case ElementQuestion.DefaultAnswerTypes.Time:
					{
						radioButtonDefaultAnswerTime.Checked = true;
						dateTimePicker1.Value = pElement.DefaultAnswerTime;
						break;
					}
				case ElementQuestion.DefaultAnswerTypes.External:
					{
						// External defaults are shown as "now", matching GetResults, which writes
						// C_NOW for this radio. The stored external string is not read back here.
						radioButtonDefaultAnswerNow.Checked = true;
						break;
					}
				case ElementQuestion.DefaultAnswerTypes.Field:
					{
						radioButtonDefaultAnswerField.Checked = true;
						comboBoxDefaultAnswerField.SelectedItem = pElement.DefaultAnswerField;
						break;
					}
			}
		}

		// IQuestionDialog
		public void GetResults(ElementQuestion pElement)
		{
			try
			{
				pElement.QuestionType = ElementQuestion.QuestionTypes.Time;
				pElement.Time = true;
				// Question text
				pElement.QuestionText = savedQuestionText;

				// Helptext 
				pElement.Helptext = savedHelpText;

				// Name
				pElement.QuestionID = textBoxQuestionID.Text.Trim();
				pElement.GeneratedID = generatedID;
				// Rename references only when the question was referenced at load and the trimmed
				// ID changed. For example, previous "Q1" and new "Q2" leads to
				// updateReferencedID("Q1", "Q2").
				if (amReferenced && (previousName != textBoxQuestionID.Text.Trim()))
				{
					updateReferencedID(previousName, textBoxQuestionID.Text.Trim());
				}

				// Answer
				pElement.Answer = comboBoxAnswerField.SelectedItem as Field;

				// default answer
				if (radioButtonDefaultAnswerNone.Checked)
				{
					pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
				}
				// The default-answer radios share one group box, so at most one of these branches
				// applies.
				if (radioButtonDefaultAnswerNow.Checked)
				{
					pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.External;
					pElement.DefaultAnswerExternal = C_NOW;
				}
				if (radioButtonDefaultAnswerTime.Checked)
				{
					pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Time;
					pElement.DefaultAnswerTime = dateTimePicker1.Value;
				}
				if (radioButtonDefaultAnswerField.Checked)
				{
					pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
					pElement.DefaultAnswerField = comboBoxDefaultAnswerField.SelectedItem as Field;
				}

				// validation
				if (radioButtonAnswerValidation_none.Checked)
					pElement.ValidationType = ElementQuestion.AnswerValidationTypes.NoValidation;

				// The error message is written for Required and range validation. With no
				// validation, the element keeps the message it already had.
				if (radioButtonAnswerValidation_required.Checked)
				{
					pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
					pElement.ErrorMessage = savedAnswerValidation_errorMessage;
				}

				if (radioButtonAnswerValidation_bounds.Checked)
				{
					pElement.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;

					// lower
					pElement.LowerBoundPresent = !(comboBoxAnswerValidation_operator_lower.SelectedIndex == 0);
					// Index 0 means the bound is absent, 1 means present and inclusive, and 2
					// means present and exclusive. For example, lower index 2 and upper index 1
					// store answer > lower and answer <= upper.
					pElement.UpperBoundPresent = !(comboBoxAnswerValidation_operator_upper.SelectedIndex == 0);
					pElement.LowerBoundInclusive = (comboBoxAnswerValidation_operator_lower.SelectedIndex == 1);
					pElement.UpperBoundInclusive = (comboBoxAnswerValidation_operator_upper.SelectedIndex == 1);

					// lower operand
					if (comboBoxAnswerValidation_operator_lower.SelectedIndex == 0)  // no lower bound
					{
						// An absent bound is stored as a Time operand holding a default DateTime,
						// so no field operand is left on that side.
						pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Time;
						pElement.LowerBoundOperandTime = new DateTime();
					}
					else if (comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndex == 1)
					{
						pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
						pElement.LowerBoundOperandField = comboBoxAnswerValidation_selectField_lower.SelectedItem as Field;
					}
					else
					{
						pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Time;
						pElement.LowerBoundOperandTime = dateTimePickerAnswerValidation_lower.Value;
					}

					// upper operand
					if (comboBoxAnswerValidation_operator_upper.SelectedIndex == 0)  // no upper bound
					{
						pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Time;
						pElement.UpperBoundOperandTime = new DateTime();
					}
					else if (comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndex == 1)
					{
						pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
						pElement.UpperBoundOperandField = comboBoxAnswerValidation_selectField_upper.SelectedItem as Field;
					}
					else
					{
						pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Time;
						pElement.UpperBoundOperandTime = dateTimePickerAnswerValidation_upper.Value;
					}

					pElement.ErrorMessage = savedAnswerValidation_errorMessage;
				}
				pElement.ReadOnly = readOnly_Required1.ReadOnly_Checked;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Switches to the tab that holds the offending control, focuses it, shows the message, and
		/// then throws. The throw stops the chain of ErrorIf calls, and validateValues turns it
		/// into a false result.
		/// </summary>
		private void ValidationError(string error, Control control, TabPage page)
		{
			tabControl.SelectTab(page);
			// Controls of this type are focused through SelectFirst instead of Focus.
			if (control is FormEditorGUI.Dialogs.Component.NumberWithDecimals)
				(control as FormEditorGUI.Dialogs.Component.NumberWithDecimals).SelectFirst();
			else
				control.Focus();
			MessageBox.Show(error, FormEditorGUI.Properties.Resources.MessageBoxTitle);
			throw (new Exception());
		}

		private void ErrorIf(string error, Control control, TabPage page, bool condition)
		{
			if (condition)
				ValidationError(error, control, page);
		}

		/// <summary>
		/// The checks run in a fixed order and the first failure stops the rest: answer field,
		/// default-answer field, then bounds. The ID rules come last.
		/// </summary>
		private bool validateValues()
		{
			try
			{
				// These combos use DropDownList style, so empty Text means nothing is selected.
				ErrorIf(ERROR_SPECIFY_ANSWER, comboBoxAnswerField, tabPageGeneral, comboBoxAnswerField.Text == "");
				ErrorIf(ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER, comboBoxDefaultAnswerField, tabPageGeneral, radioButtonDefaultAnswerField.Checked && (comboBoxDefaultAnswerField.Text == ""));
				// Range validation needs at least one operator other than "no bound"; index 0 on
				// both sides fails.
				ErrorIf(ERROR_ENTER_AT_LEAST_ONE_BOUND, comboBoxAnswerValidation_operator_lower, tabPageValidation, radioButtonAnswerValidation_bounds.Checked && (comboBoxAnswerValidation_operator_lower.SelectedIndex == 0) && (comboBoxAnswerValidation_operator_upper.SelectedIndex == 0));
				
				// A user-typed ID is checked only when it differs from the loaded one. A
				// generated, non-empty ID passes through neither branch and is accepted as it is.
				if (!generatedID && textBoxQuestionID.Text.Trim() != "")
				{
					if ((previousName != textBoxQuestionID.Text.Trim()) && !validateQuestionID(textBoxQuestionID.Text.Trim()))
					{
						MessageBox.Show(ERROR_REFERENCE_NOT_UNIQUE, FormEditorGUI.Properties.Resources.MessageBoxTitle);
						textBoxQuestionID.Select();
						return false;
					}
				}
				else if (textBoxQuestionID.Text.Trim().Equals(""))
				{
					// Setting Text here raises TextChanged while the box is unfocused, so the
					// handler leaves generatedID true.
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
		/// Check for existing questions
		/// </summary>
		/// <param name="name">string </param>
		/// <returns>false if name is already used</returns>
		private bool validateQuestionID(string name)
		{
			// The caller checks only IDs that differ from previousName, so this question's own
			// loaded name in the cache cannot cause a false clash. The method returns true when
			// the trimmed name is unused.
			if (dict == null)
			{
				dict = new Dictionary<string, ElementQuestion>();
				myForm.RetrieveNamedQuestions(ref dict, null);
			}
			return !(dict.ContainsKey(name.Trim()));
		}

		private string generateNewID()
		{
			generatedID = true;
			return myForm.generateNewID();
		}

		private void updateReferencedID(string previousID, string newID)
		{
			myForm.updateReferencedID(previousID, newID);
		}

		/// <summary>
		/// Setting true disables the tab contents through DialogHelper and disables OK. Setting
		/// false re-enables only OK. The radio and validation handlers also consult this value so
		/// they never enable editors in read-only mode.
		/// </summary>
		private bool ReadOnly
		{
			get
			{
				return amReadOnly;
			}

			set
			{
				amReadOnly = value;
				if (value)
					DialogHelper.SetReadOnly(tabControl);
				buttonOK.Enabled = !value;
			}
		}

		// catch regenerating id in case the question statement changed
		private bool questionChanged()
		{
			if (generatedID)
			{
				textBoxQuestionID.Text = generateNewID();
				generatedID = true;
				return true;
			}
			return true;
		}

		#endregion Constructor, Dispose

		#region Event Handlers

		/// <summary>
		/// check stays true unless the duplicate-field prompt keeps the dialog open. validateValues
		/// runs only when check is true.
		/// </summary>
		void buttonOK_Click(object sender, System.EventArgs e)
		{
			bool check = true;

			if (isSmartForm && comboBoxAnswerField.Text != "")
			{
				// check if answer field drop down selection has been changed already
				// the first time this is true as lastSelectedAnswerIndex is initialized to -1

				int selected = comboBoxAnswerField.SelectedIndex;
				Field selectedField = comboBoxAnswerField.SelectedItem as Field;
				// Counts change only when the selection differs from the field already counted, so
				// pressing OK again with the same field adds nothing.
				if (lastSelectedAnswerIndex != selected)
				{
					if (lastSelectedAnswerIndex >= 0)
					{
						// unmark the last selected field of this question as used
						Field lastSelectedField = comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field;
						myFormObject.removeUsedField(lastSelectedField);
					}
					lastSelectedAnswerIndex = selected;
					// mark the freshly selected field of this question as used
					myFormObject.addUsedField(selectedField);
				}
				
				// check whether the freshly selected field of this question is used more that once
				if (myFormObject.findNumberUsedField(selectedField) > 1)
				{
					string questionIDs = myFormObject.listQuestionsForUsedField(selectedField);
					// The warning gets the field name for $1 and the question IDs for $2, followed
					// by the continue prompt, and is shown with Yes and No buttons.
					DialogResult result = MessageBox.Show(
							WARNING_DOUBLE_ANSWER_FIELD.Replace("$1", selectedField.Name).Replace("$2", questionIDs)
							+ "\n"
							+ MESS_CONTINUE, FormEditorGUI.Properties.Resources.MessageBoxTitle,
							MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

					// Answering No lets validation and closing go ahead. Answering Yes keeps the
					// dialog open and focuses the answer combo. The count changes made above stay
					// in place either way.
					check = result == DialogResult.No;
					if (!check)
						comboBoxAnswerField.Select();
				}
			}


			// Setting DialogResult to OK closes the modal dialog. FormClosing then sees OK and
			// keeps the new counts.
			if (check && validateValues())
				DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// CheckedChanged fires both on the button losing its check and on the one gaining it. Each
		/// of these handlers acts only for the newly checked button.
		/// </summary>
		void radioButtonDefaultAnswerNone_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonDefaultAnswerNone.Checked)
			{
				dateTimePicker1.Enabled = false;
				comboBoxDefaultAnswerField.Enabled = false;
			}
		}

		void radioButtonDefaultAnswerToday_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonDefaultAnswerNow.Checked)
			{
				dateTimePicker1.Enabled = false;
				comboBoxDefaultAnswerField.Enabled = false;
			}
		}
		
		void radioButtonDefaultAnswerTime_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonDefaultAnswerTime.Checked)
			{
				// The picker is enabled only when the dialog is not read-only.
				dateTimePicker1.Enabled = !ReadOnly;
				comboBoxDefaultAnswerField.Enabled = false;
			}
		}

		void radioButtonDefaultAnswerField_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonDefaultAnswerField.Checked)
			{
				dateTimePicker1.Enabled = false;
				comboBoxDefaultAnswerField.Enabled = !ReadOnly;
			}
		}


		void ButtonInsertField_QuestionText_Click(object sender, EventArgs e)
		{
			textWithFieldsBox_QuestionText.InsertFieldFromDialog(sender as Button);
		}

		void ButtonInsertField_HelpText_Click(object sender, EventArgs e)
		{
			textWithFieldsBox_HelpText.InsertFieldFromDialog(sender as Button);
		}

		/// <summary>
		/// Runs on every close, including Cancel, so the saved texts always reflect the boxes.
		/// </summary>
		private void DialogQuestionTypeTime_FormClosing(object sender, FormClosingEventArgs e)
		{
			savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
			savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields();
			savedAnswerValidation_errorMessage = textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields();
			// Closing without OK gives the usage count back to the loaded field.
			if (DialogResult != DialogResult.OK && lastSelectedAnswerIndex != loadedAnswerIndex)
			{
				if (lastSelectedAnswerIndex >= 0)
					myFormObject.removeUsedField(comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field);
				if (loadedAnswerIndex >= 0)
					myFormObject.addUsedField(comboBoxAnswerField.Items[loadedAnswerIndex] as Field);
				lastSelectedAnswerIndex = loadedAnswerIndex;
			}
		}

		private void ButtonInsertFieldAnswerValidation_errorMessage_Click(object sender, EventArgs e)
		{
			textWithFieldsBoxAnswerValidation_errorMessage.InsertFieldFromDialog(sender as Button);
		}

		private enum AnswerValidationOperandType { Time, Field };
		
		/// <summary>
		/// The error box is editable unless no validation is chosen or the dialog is read-only.
		/// Bound controls are enabled only with range validation, and visibility follows the
		/// operator and operand choices. For example, a lower operator at index 0 hides all lower
		/// operand controls, while index 2 with operand 1 shows the operand chooser and the field
		/// combo and hides the picker.
		/// </summary>
		private void ShowHideValidationElements()
		{
			ButtonInsertFieldAnswerValidation_errorMessage.Enabled = !radioButtonAnswerValidation_none.Checked && !ReadOnly;
			textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = radioButtonAnswerValidation_none.Checked || ReadOnly;

			comboBoxAnswerValidation_operator_lower.Enabled =
			comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.Enabled =
			comboBoxAnswerValidation_selectField_lower.Enabled =
			dateTimePickerAnswerValidation_lower.Enabled =
			comboBoxAnswerValidation_operator_upper.Enabled =
			comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.Enabled =
			comboBoxAnswerValidation_selectField_upper.Enabled =
			dateTimePickerAnswerValidation_upper.Enabled =
				radioButtonAnswerValidation_bounds.Checked && !ReadOnly;

			bool loweBoundSet = comboBoxAnswerValidation_operator_lower.SelectedIndex != 0;
			bool upperBoundSet = comboBoxAnswerValidation_operator_upper.SelectedIndex != 0;

			comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.Visible = loweBoundSet;
			comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.Visible = upperBoundSet;
					dateTimePickerAnswerValidation_lower.Visible = loweBoundSet && (comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndex == 0);
					dateTimePickerAnswerValidation_upper.Visible = upperBoundSet && (comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndex == 0);
					comboBoxAnswerValidation_selectField_lower.Visible = loweBoundSet && (comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndex == 1);
					comboBoxAnswerValidation_selectField_upper.Visible = upperBoundSet && (comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndex == 1);
		}

		private void radioButtonAnswerValidation_none_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonAnswerValidation_none.Checked)
			{
				ShowHideValidationElements();
				// The error box is rebuilt from its own current contents after its ReadOnly flag
				// has changed; the text is kept.
				textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
			}
		}

		private void radioButtonAnswerValidation_required_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonAnswerValidation_required.Checked)
			{
				ShowHideValidationElements();
				textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
			}
		}

		private void radioButtonAnswerValidation_bounds_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonAnswerValidation_bounds.Checked)
			{
				ShowHideValidationElements();
				textWithFieldsBoxAnswerValidation_errorMessage.BuildContentsFromStringWithFields(textWithFieldsBoxAnswerValidation_errorMessage.GetContentsAsStringWithFields());
			}
		}

		/// <summary>
		/// Shared by the lower and upper operand combos.
		/// </summary>
		private void comboBoxAnswerValidation_fieldOrSpecifiedDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowHideValidationElements();
		}

		/// <summary>
		/// Shared by the lower and upper operator combos.
		/// </summary>
		private void comboBoxAnswerValidation_operator_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowHideValidationElements();
		}
		
		/// <summary>
		/// Only typing while the box has focus clears generatedID; text set from code during load
		/// or validation does not.
		/// </summary>
		void textBoxQuestionID_TextChanged(object sender, EventArgs e)
		{
			if (textBoxQuestionID.Focused)
				generatedID = false;
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			if (ShowHelpEvent != null)
				ShowHelpEvent(C_HELPTOPIC_TIME_QUESTION);
		}

		private void DialogQuestionTypeTime_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			if (ShowHelpEvent != null)
				ShowHelpEvent(C_HELPTOPIC_TIME_QUESTION);
		}
		
		#endregion Event Handlers

		#region Windows Forms Designer generated code
		/// <summary>
		/// Disposes the designer container, which owns the components created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Windows Forms Designer generated code


		#region Windows Forms Designer generated code
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// Designer setup. Text and layout come from the resource file, handlers are wired here,
		/// and the "now" radio is wired to radioButtonDefaultAnswerToday_CheckedChanged. The field
		/// combos are sorted, so stored indices refer to sorted positions.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeTime));
      this.panelContentGeneral = new System.Windows.Forms.Panel();
      this.textWithFieldsBox_HelpText = new TextWithFieldsBox(this.components);
      this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
      this.textWithFieldsBox_QuestionText = new TextWithFieldsBox(this.components);
      this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
      this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
      this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
      this.labelHelptext = new System.Windows.Forms.Label();
      this.groupBoxDefaultAnswer = new System.Windows.Forms.GroupBox();
      this.comboBoxDefaultAnswerField = new System.Windows.Forms.ComboBox();
      this.radioButtonDefaultAnswerField = new System.Windows.Forms.RadioButton();
      this.radioButtonDefaultAnswerNow = new System.Windows.Forms.RadioButton();
      this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
      this.radioButtonDefaultAnswerNone = new System.Windows.Forms.RadioButton();
      this.radioButtonDefaultAnswerTime = new System.Windows.Forms.RadioButton();
      this.labelAnswer = new System.Windows.Forms.Label();
      this.labelQuestion = new System.Windows.Forms.Label();
      this.dateTimePickerAnswerValidation_lower = new System.Windows.Forms.DateTimePicker();
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower = new System.Windows.Forms.ComboBox();
      this.ButtonInsertFieldAnswerValidation_errorMessage = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.comboBoxAnswerValidation_operator_lower = new System.Windows.Forms.ComboBox();
      this.radioButtonAnswerValidation_bounds = new System.Windows.Forms.RadioButton();
      this.radioButtonAnswerValidation_required = new System.Windows.Forms.RadioButton();
      this.radioButtonAnswerValidation_none = new System.Windows.Forms.RadioButton();
      this.comboBoxAnswerValidation_selectField_lower = new System.Windows.Forms.ComboBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.tabControl = new System.Windows.Forms.TabControl();
      this.tabPageGeneral = new System.Windows.Forms.TabPage();
      this.tabPageValidation = new System.Windows.Forms.TabPage();
      this.panelContentValidation = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.dateTimePickerAnswerValidation_upper = new System.Windows.Forms.DateTimePicker();
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper = new System.Windows.Forms.ComboBox();
      this.comboBoxAnswerValidation_selectField_upper = new System.Windows.Forms.ComboBox();
      this.comboBoxAnswerValidation_operator_upper = new System.Windows.Forms.ComboBox();
      this.textWithFieldsBoxAnswerValidation_errorMessage = new TextWithFieldsBox(this.components);
      this.tabPageAdvanced = new System.Windows.Forms.TabPage();
      this.panelContentAdvanced = new System.Windows.Forms.Panel();
      this.labelQuestionID = new System.Windows.Forms.Label();
      this.textBoxQuestionID = new System.Windows.Forms.TextBox();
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
      // panelContentGeneral
      // 
      resources.ApplyResources(this.panelContentGeneral, "panelContentGeneral");
      this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_HelpText);
      this.panelContentGeneral.Controls.Add(this.ButtonInsertField_HelpText);
      this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_QuestionText);
      this.panelContentGeneral.Controls.Add(this.ButtonInsertField_QuestionText);
      this.panelContentGeneral.Controls.Add(this.readOnly_Required1);
      this.panelContentGeneral.Controls.Add(this.comboBoxAnswerField);
      this.panelContentGeneral.Controls.Add(this.labelHelptext);
      this.panelContentGeneral.Controls.Add(this.groupBoxDefaultAnswer);
      this.panelContentGeneral.Controls.Add(this.labelAnswer);
      this.panelContentGeneral.Controls.Add(this.labelQuestion);
      this.panelContentGeneral.Name = "panelContentGeneral";
      // 
      // textWithFieldsBox_HelpText
      // 
      resources.ApplyResources(this.textWithFieldsBox_HelpText, "textWithFieldsBox_HelpText");
      this.textWithFieldsBox_HelpText.BackColor = System.Drawing.SystemColors.Window;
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
      resources.ApplyResources(this.textWithFieldsBox_QuestionText, "textWithFieldsBox_QuestionText");
      this.textWithFieldsBox_QuestionText.BackColor = System.Drawing.SystemColors.Window;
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
      // readOnly_Required1
      // 
      resources.ApplyResources(this.readOnly_Required1, "readOnly_Required1");
      this.readOnly_Required1.Name = "readOnly_Required1";
      this.readOnly_Required1.ReadOnly_Checked = false;
      this.readOnly_Required1.ReadOnly_Visible = true;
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
      // groupBoxDefaultAnswer
      // 
      resources.ApplyResources(this.groupBoxDefaultAnswer, "groupBoxDefaultAnswer");
      this.groupBoxDefaultAnswer.Controls.Add(this.comboBoxDefaultAnswerField);
      this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerField);
      this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerNow);
      this.groupBoxDefaultAnswer.Controls.Add(this.dateTimePicker1);
      this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerNone);
      this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerTime);
      this.groupBoxDefaultAnswer.Name = "groupBoxDefaultAnswer";
      this.groupBoxDefaultAnswer.TabStop = false;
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
      // radioButtonDefaultAnswerNow
      // 
      resources.ApplyResources(this.radioButtonDefaultAnswerNow, "radioButtonDefaultAnswerNow");
      this.radioButtonDefaultAnswerNow.Name = "radioButtonDefaultAnswerNow";
      this.radioButtonDefaultAnswerNow.UseVisualStyleBackColor = true;
      this.radioButtonDefaultAnswerNow.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerToday_CheckedChanged);
      // 
      // dateTimePicker1
      // 
      resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
      this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.ShowUpDown = true;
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
      // radioButtonDefaultAnswerTime
      // 
      resources.ApplyResources(this.radioButtonDefaultAnswerTime, "radioButtonDefaultAnswerTime");
      this.radioButtonDefaultAnswerTime.Name = "radioButtonDefaultAnswerTime";
      this.radioButtonDefaultAnswerTime.UseVisualStyleBackColor = true;
      this.radioButtonDefaultAnswerTime.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerTime_CheckedChanged);
      // 
      // labelAnswer
      // 
      resources.ApplyResources(this.labelAnswer, "labelAnswer");
      this.labelAnswer.Name = "labelAnswer";
      // 
      // labelQuestion
      // 
      resources.ApplyResources(this.labelQuestion, "labelQuestion");
      this.labelQuestion.Name = "labelQuestion";
      // 
      // dateTimePickerAnswerValidation_lower
      // 
      resources.ApplyResources(this.dateTimePickerAnswerValidation_lower, "dateTimePickerAnswerValidation_lower");
      this.dateTimePickerAnswerValidation_lower.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerAnswerValidation_lower.Name = "dateTimePickerAnswerValidation_lower";
      this.dateTimePickerAnswerValidation_lower.ShowUpDown = true;
      // 
      // comboBoxAnswerValidation_fieldOrSpecifiedTime_lower
      // 
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.FormattingEnabled = true;
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.Items"),
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.Items1")});
      resources.ApplyResources(this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower, "comboBoxAnswerValidation_fieldOrSpecifiedTime_lower");
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.Name = "comboBoxAnswerValidation_fieldOrSpecifiedTime_lower";
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_fieldOrSpecifiedDate_SelectedIndexChanged);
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
      this.comboBoxAnswerValidation_operator_lower.FormattingEnabled = true;
      this.comboBoxAnswerValidation_operator_lower.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_operator_lower.Items"),
            resources.GetString("comboBoxAnswerValidation_operator_lower.Items1"),
            resources.GetString("comboBoxAnswerValidation_operator_lower.Items2")});
      resources.ApplyResources(this.comboBoxAnswerValidation_operator_lower, "comboBoxAnswerValidation_operator_lower");
      this.comboBoxAnswerValidation_operator_lower.Name = "comboBoxAnswerValidation_operator_lower";
      this.comboBoxAnswerValidation_operator_lower.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_operator_SelectedIndexChanged);
      // 
      // radioButtonAnswerValidation_bounds
      // 
      resources.ApplyResources(this.radioButtonAnswerValidation_bounds, "radioButtonAnswerValidation_bounds");
      this.radioButtonAnswerValidation_bounds.Name = "radioButtonAnswerValidation_bounds";
      this.radioButtonAnswerValidation_bounds.UseVisualStyleBackColor = true;
      this.radioButtonAnswerValidation_bounds.CheckedChanged += new System.EventHandler(this.radioButtonAnswerValidation_bounds_CheckedChanged);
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
      this.comboBoxAnswerValidation_selectField_lower.FormattingEnabled = true;
      resources.ApplyResources(this.comboBoxAnswerValidation_selectField_lower, "comboBoxAnswerValidation_selectField_lower");
      this.comboBoxAnswerValidation_selectField_lower.Name = "comboBoxAnswerValidation_selectField_lower";
      this.comboBoxAnswerValidation_selectField_lower.Sorted = true;
      // 
      // buttonOK
      // 
      resources.ApplyResources(this.buttonOK, "buttonOK");
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // tabControl
      // 
      resources.ApplyResources(this.tabControl, "tabControl");
      this.tabControl.Controls.Add(this.tabPageGeneral);
      this.tabControl.Controls.Add(this.tabPageValidation);
      this.tabControl.Controls.Add(this.tabPageAdvanced);
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedIndex = 0;
      // 
      // tabPageGeneral
      // 
      resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
      this.tabPageGeneral.Controls.Add(this.panelContentGeneral);
      this.tabPageGeneral.Name = "tabPageGeneral";
      this.tabPageGeneral.UseVisualStyleBackColor = true;
      // 
      // tabPageValidation
      // 
      resources.ApplyResources(this.tabPageValidation, "tabPageValidation");
      this.tabPageValidation.Controls.Add(this.panelContentValidation);
      this.tabPageValidation.Name = "tabPageValidation";
      this.tabPageValidation.UseVisualStyleBackColor = true;
      // 
      // panelContentValidation
      // 
      resources.ApplyResources(this.panelContentValidation, "panelContentValidation");
      this.panelContentValidation.Controls.Add(this.label2);
      this.panelContentValidation.Controls.Add(this.dateTimePickerAnswerValidation_upper);
      this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper);
      this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_selectField_upper);
      this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_operator_upper);
      this.panelContentValidation.Controls.Add(this.dateTimePickerAnswerValidation_lower);
      this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_fieldOrSpecifiedTime_lower);
      this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_none);
      this.panelContentValidation.Controls.Add(this.textWithFieldsBoxAnswerValidation_errorMessage);
      this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_selectField_lower);
      this.panelContentValidation.Controls.Add(this.ButtonInsertFieldAnswerValidation_errorMessage);
      this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_required);
      this.panelContentValidation.Controls.Add(this.label1);
      this.panelContentValidation.Controls.Add(this.radioButtonAnswerValidation_bounds);
      this.panelContentValidation.Controls.Add(this.comboBoxAnswerValidation_operator_lower);
      this.panelContentValidation.Name = "panelContentValidation";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // dateTimePickerAnswerValidation_upper
      // 
      resources.ApplyResources(this.dateTimePickerAnswerValidation_upper, "dateTimePickerAnswerValidation_upper");
      this.dateTimePickerAnswerValidation_upper.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerAnswerValidation_upper.Name = "dateTimePickerAnswerValidation_upper";
      this.dateTimePickerAnswerValidation_upper.ShowUpDown = true;
      // 
      // comboBoxAnswerValidation_fieldOrSpecifiedTime_upper
      // 
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.FormattingEnabled = true;
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.Items"),
            resources.GetString("comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.Items1")});
      resources.ApplyResources(this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper, "comboBoxAnswerValidation_fieldOrSpecifiedTime_upper");
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.Name = "comboBoxAnswerValidation_fieldOrSpecifiedTime_upper";
      this.comboBoxAnswerValidation_fieldOrSpecifiedTime_upper.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_fieldOrSpecifiedDate_SelectedIndexChanged);
      // 
      // comboBoxAnswerValidation_selectField_upper
      // 
      this.comboBoxAnswerValidation_selectField_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAnswerValidation_selectField_upper.FormattingEnabled = true;
      resources.ApplyResources(this.comboBoxAnswerValidation_selectField_upper, "comboBoxAnswerValidation_selectField_upper");
      this.comboBoxAnswerValidation_selectField_upper.Name = "comboBoxAnswerValidation_selectField_upper";
      this.comboBoxAnswerValidation_selectField_upper.Sorted = true;
      // 
      // comboBoxAnswerValidation_operator_upper
      // 
      this.comboBoxAnswerValidation_operator_upper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxAnswerValidation_operator_upper.FormattingEnabled = true;
      this.comboBoxAnswerValidation_operator_upper.Items.AddRange(new object[] {
            resources.GetString("comboBoxAnswerValidation_operator_upper.Items"),
            resources.GetString("comboBoxAnswerValidation_operator_upper.Items1"),
            resources.GetString("comboBoxAnswerValidation_operator_upper.Items2")});
      resources.ApplyResources(this.comboBoxAnswerValidation_operator_upper, "comboBoxAnswerValidation_operator_upper");
      this.comboBoxAnswerValidation_operator_upper.Name = "comboBoxAnswerValidation_operator_upper";
      this.comboBoxAnswerValidation_operator_upper.SelectedIndexChanged += new System.EventHandler(this.comboBoxAnswerValidation_operator_SelectedIndexChanged);
      // 
      // textWithFieldsBoxAnswerValidation_errorMessage
      // 
      resources.ApplyResources(this.textWithFieldsBoxAnswerValidation_errorMessage, "textWithFieldsBoxAnswerValidation_errorMessage");
      this.textWithFieldsBoxAnswerValidation_errorMessage.BackColor = System.Drawing.SystemColors.Control;
      this.textWithFieldsBoxAnswerValidation_errorMessage.Name = "textWithFieldsBoxAnswerValidation_errorMessage";
      this.textWithFieldsBoxAnswerValidation_errorMessage.ReadOnly = true;
      this.textWithFieldsBoxAnswerValidation_errorMessage.Text = "";
      // 
      // tabPageAdvanced
      // 
      resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
      this.tabPageAdvanced.Controls.Add(this.panelContentAdvanced);
      this.tabPageAdvanced.Name = "tabPageAdvanced";
      this.tabPageAdvanced.UseVisualStyleBackColor = true;
      // 
      // panelContentAdvanced
      // 
      resources.ApplyResources(this.panelContentAdvanced, "panelContentAdvanced");
      this.panelContentAdvanced.Controls.Add(this.labelQuestionID);
      this.panelContentAdvanced.Controls.Add(this.textBoxQuestionID);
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
      // DialogQuestionTypeTime
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.tabControl);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DialogQuestionTypeTime";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogQuestionTypeTime_FormClosing);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogQuestionTypeTime_HelpRequested);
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
		private System.Windows.Forms.Panel panelContentGeneral;
		private System.Windows.Forms.GroupBox groupBoxDefaultAnswer;
		/// <summary>
		/// Time picker for the fixed default answer; it is enabled only when the time default is
		/// chosen.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.RadioButton radioButtonDefaultAnswerNone;
		/// <summary>
		/// Answer field combo whose positions are tracked by lastSelectedAnswerIndex and
		/// loadedAnswerIndex.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxAnswerField;
		private System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Label labelAnswer;
		private System.Windows.Forms.RadioButton radioButtonDefaultAnswerNow;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ComboBox comboBoxDefaultAnswerField;
		private System.Windows.Forms.RadioButton radioButtonDefaultAnswerField;
		private System.Windows.Forms.RadioButton radioButtonDefaultAnswerTime;
		private System.Windows.Forms.Label labelHelptext;
		private FormEditorGUI.Dialogs.Component.ReadOnly_Required readOnly_Required1;
    private TextWithFieldsBox textWithFieldsBox_HelpText;
		private System.Windows.Forms.Button ButtonInsertField_HelpText;
    private TextWithFieldsBox textWithFieldsBox_QuestionText;
		private System.Windows.Forms.Button ButtonInsertField_QuestionText;

    private TextWithFieldsBox textWithFieldsBoxAnswerValidation_errorMessage;
		private System.Windows.Forms.Button ButtonInsertFieldAnswerValidation_errorMessage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxAnswerValidation_operator_lower;
		private System.Windows.Forms.RadioButton radioButtonAnswerValidation_bounds;
		private System.Windows.Forms.RadioButton radioButtonAnswerValidation_required;
		private System.Windows.Forms.RadioButton radioButtonAnswerValidation_none;
		private System.Windows.Forms.DateTimePicker dateTimePickerAnswerValidation_lower;
		private System.Windows.Forms.ComboBox comboBoxAnswerValidation_fieldOrSpecifiedTime_lower;
		private System.Windows.Forms.ComboBox comboBoxAnswerValidation_selectField_lower;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.TabPage tabPageValidation;
		private System.Windows.Forms.Panel panelContentValidation;
		private System.Windows.Forms.DateTimePicker dateTimePickerAnswerValidation_upper;
		private System.Windows.Forms.ComboBox comboBoxAnswerValidation_fieldOrSpecifiedTime_upper;
		private System.Windows.Forms.ComboBox comboBoxAnswerValidation_selectField_upper;
		private System.Windows.Forms.ComboBox comboBoxAnswerValidation_operator_upper;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPageAdvanced;
		private System.Windows.Forms.Label labelQuestionID;
		private System.Windows.Forms.TextBox textBoxQuestionID;
		private System.Windows.Forms.Panel panelContentAdvanced;
    private System.Windows.Forms.Button buttonHelp;
		#endregion Windows Forms Designer generated code
	}
}
