/*
 * Edits one condition: the user picks a question, an operator suited to that question's type and a
 * value, and the choice is written back into a Condition. InitializeQuestions fills the question
 * list, loadCondition can preset the controls from an existing Condition, and getResults copies
 * them out again. getResults needs both a question and an operator to be selected, which holds
 * once buttonOk_Click has accepted the input. Choosing a question runs LoadQuestion, which sets
 * the three flags and shows one value control. Choosing an operator switches between that single
 * value and the answer list used by IN, whose rows carry Answer objects in their Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using FormObjectClass;
using FormEditorGUI.Dialogs.Component;

namespace FormEditorGUI.Dialogs
{
    public partial class DialogToggleCondition : Form
    {
        #region Field declaration

        /// <summary>
        /// Set only by LoadQuestion, for multiple-choice and yes/no questions. It is passed on to
        /// DialogAskCombo when a list answer is added or edited.
        /// </summary>
        bool answerFromCombo = false;
        /// <summary>
        /// True only for a yes/no question. It makes loadCondition and getResults translate between
        /// the stored "true"/"false" text and the localized yes/no entries in comboBoxShowValue.
        /// </summary>
        bool hasBool = false;
        /// <summary>
        /// True only for a Number question. It makes ValidateCondition check
        /// numberWithDecimalsShowValue, which would otherwise be ignored while hidden.
        /// </summary>
        bool hasNumber = false;

        #endregion

        #region Constructor


        /// <summary>
        /// Starts in the free-text layout with only the text box and the operator combo shown,
        /// until a question is chosen.
        /// </summary>
        public DialogToggleCondition()
        {
            InitializeComponent();

            textBoxShowValue.Visible = true;
            textBoxShowValue.Enabled = true;
            comboBoxOperator.Enabled = true;
            comboBoxOperator.Visible = true;
            // The designer fills this combo with six plain resource strings. Every handler here
            // casts operator items to GroupToggleOperator, so those strings have to go.
            // LoadQuestion later refills the combo with typed operators.
            comboBoxOperator.Items.Clear();

            listViewAnswer.Items.Clear();
            // The answer list and its three buttons are used only with the IN operator, so they
            // start hidden and disabled.
            listViewAnswer.Enabled = false;
            listViewAnswer.Visible = false;

            comboBoxShowValue.Enabled = false;
            comboBoxShowValue.Visible = false;

            numberWithDecimalsShowValue.Enabled = false;
            numberWithDecimalsShowValue.Visible = false;

            buttonAddAnswer.Enabled = false;
            buttonAddAnswer.Visible = false;

            buttonChangeAnswer.Enabled = false;
            buttonChangeAnswer.Visible = false;

            buttonDeleteAnswer.Enabled = false;
            buttonDeleteAnswer.Visible = false;


            textBoxShowValue.Text = "";

        }

        /// <summary>
        /// Adds every question from the dictionary's values to the question combo. The dictionary
        /// itself is only read, never replaced. Because the combo is Sorted, the entries appear
        /// ordered by their display text rather than in dictionary order.
        /// </summary>
        public void InitializeQuestions(ref Dictionary<string, ElementQuestion> pQuestionsList)
        {

            //Fill all Questions the combobox
            Dictionary<string, FormObjectClass.ElementQuestion>.ValueCollection valueColl = pQuestionsList.Values;
            foreach (FormObjectClass.ElementQuestion value in valueColl)
            {
                comboBoxQuestion1.Items.Add(value);
            }

            if ((comboBoxQuestion1.Items != null) && (comboBoxQuestion1.Items.Count > 0))
            {
                // Leaves no question selected, so no SelectedIndexChanged runs and LoadQuestion is
                // not called until the user or loadCondition picks one.
                comboBoxQuestion1.SelectedIndex = -1;
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the value controls and the operator list for one question. It resets the three
        /// flags, hides all three value inputs, then shows what the type needs: free text, or any
        /// unlisted type, gets the text box plus EQUAL, NOT_EQUAL and IN. Single-select multiple
        /// choice gets the answer combo with the same three operators, and multiselect gets
        /// CONTAINS only. Yes/no gets a yes/no combo with EQUAL and NOT_EQUAL, and Number gets the
        /// numeric box with six comparisons. Every branch clears listViewAnswer, so entries from an
        /// earlier question never carry over.
        /// </summary>
        private void LoadQuestion(ElementQuestion question)
        {
            hasNumber = false;
            hasBool = false;
            answerFromCombo = false;

            textBoxShowValue.Visible = false;
            comboBoxShowValue.Visible = false;
            numberWithDecimalsShowValue.Visible = false;


            if (question.QuestionType == ElementQuestion.QuestionTypes.RmOpen)
            {
                textBoxShowValue.Visible = true;
                textBoxShowValue.Enabled = true;
                comboBoxOperator.Enabled = true;
                comboBoxOperator.Visible = true;
                comboBoxOperator.Items.Clear();
                // For free text the IN operator sits third, at index 2. Index 0 is then selected
                // explicitly, which also runs comboBoxOperator_SelectedIndexChanged for EQUAL.
                comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_TOGGLE_EQUAL));
                comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_TOGGLE_NOT_EQUAL));
                comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.IN, Properties.Resources.GRP_TOGGLE_IN));
                comboBoxOperator.Text = Properties.Resources.GRP_TOGGLE_EQUAL;
                comboBoxOperator.SelectedIndex = 0;

                listViewAnswer.Items.Clear();
                listViewAnswer.Enabled = false;
                listViewAnswer.Visible = false;
                comboBoxShowValue.Enabled = false;
                comboBoxShowValue.Visible = false;
                numberWithDecimalsShowValue.Enabled = false;
                numberWithDecimalsShowValue.Visible = false;
                buttonAddAnswer.Enabled = false;
                buttonAddAnswer.Visible = false;

                buttonChangeAnswer.Enabled = false;
                buttonChangeAnswer.Visible = false;

                buttonDeleteAnswer.Enabled = false;
                buttonDeleteAnswer.Visible = false;
                textBoxShowValue.Text = "";
            }
            else
                if (question.QuestionType == ElementQuestion.QuestionTypes.MULTIPLECHOICE)
                {
                    answerFromCombo = true;

                    // A multiselect question can hold several answers at once, so it is offered
                    // only CONTAINS rather than an equality test.
                    if (!question.Multiselect)
                    {
                        comboBoxOperator.Items.Clear();
                        comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_TOGGLE_EQUAL));
                        comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_TOGGLE_NOT_EQUAL));
                        comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.IN, Properties.Resources.GRP_TOGGLE_IN));
                        comboBoxOperator.Text = Properties.Resources.GRP_TOGGLE_EQUAL;
                    }
                    else
                    {
                        comboBoxOperator.Items.Clear();
                        comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.CONTAINS, Properties.Resources.GRP_TOGGLE_CONTAINS));
                        comboBoxOperator.Text = Properties.Resources.GRP_TOGGLE_CONTAINS;
                    }
                    comboBoxShowValue.Items.Clear();

                    // Only answers without embedded fields are offered as values. For example, if
                    // the answers are "Red", "Blue" and one containing a field, the combo lists
                    // just "Blue" and "Red".
                    foreach (StringWithFields entry in question.Answers)
                    {
                        /*dont use answers with fields*/
                        if (!entry.ContainsFields())
                            comboBoxShowValue.Items.Add(entry.ToString());
                    }
                    if (comboBoxShowValue.Items.Count > 0)
                    {
                        // The combo is Sorted, so index 0 is the alphabetically first answer, not
                        // the first one in question.Answers.
                        comboBoxShowValue.SelectedIndex = 0;
                    }
                    comboBoxOperator.Enabled = true;
                    comboBoxOperator.Visible = true;
                    comboBoxShowValue.Visible = true;
                    comboBoxShowValue.Enabled = true;

                    listViewAnswer.Items.Clear();
                    listViewAnswer.Enabled = false;
                    listViewAnswer.Visible = false;

                    buttonAddAnswer.Enabled = false;
                    buttonAddAnswer.Visible = false;

                    buttonChangeAnswer.Enabled = false;
                    buttonChangeAnswer.Visible = false;

                    buttonDeleteAnswer.Enabled = false;

                    buttonDeleteAnswer.Visible = false;
                }
                else
                    if (question.QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion)
                    {
                        hasBool = true;
                        answerFromCombo = true;

                        comboBoxShowValue.Items.Clear();
                        // A yes/no question offers only the two localized words. getResults turns
                        // them into "true" or "false".
                        comboBoxShowValue.Items.Add(Properties.Resources.BOOLEAN_YES);
                        comboBoxShowValue.Items.Add(Properties.Resources.BOOLEAN_NO);
                        comboBoxShowValue.Visible = true;
                        comboBoxShowValue.Enabled = true;
                        comboBoxOperator.Enabled = true;
                        comboBoxOperator.Visible = true;
                        comboBoxOperator.Items.Clear();
                        comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_TOGGLE_EQUAL));
                        comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_TOGGLE_NOT_EQUAL));
                        comboBoxOperator.Text = Properties.Resources.GRP_TOGGLE_EQUAL;

                        listViewAnswer.Items.Clear();
                        listViewAnswer.Enabled = false;
                        listViewAnswer.Visible = false;

                        buttonAddAnswer.Enabled = false;
                        buttonAddAnswer.Visible = false;

                        buttonChangeAnswer.Enabled = false;
                        buttonChangeAnswer.Visible = false;

                        buttonDeleteAnswer.Enabled = false;
                        buttonDeleteAnswer.Visible = false;
                    }
                    else
                        if (question.QuestionType == ElementQuestion.QuestionTypes.Number)
                        {
                            numberWithDecimalsShowValue.Enabled = true;
                            numberWithDecimalsShowValue.Visible = true;

                            hasBool = false;
                            answerFromCombo = false;
                            hasNumber = true;


                            // The numeric box takes its digit limits from the question, and its
                            // value is reset to 0 so an earlier question's number does not remain.
                            numberWithDecimalsShowValue.IntegralDigits = question.IntegralDigits;
                            numberWithDecimalsShowValue.DecimalDigits = question.DecimalDigits;
                            numberWithDecimalsShowValue.Value = 0;

                            comboBoxOperator.Enabled = true;
                            comboBoxOperator.Visible = true;
                            comboBoxOperator.Items.Clear();
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_TOGGLE_EQUAL));
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_TOGGLE_NOT_EQUAL));
                            // Only Number questions get the ordering operators. IN is not offered
                            // here, so the answer list never appears for a number.
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.r_gt, Properties.Resources.GRP_TOGGLE_GREATER));
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.r_geq, Properties.Resources.GRP_TOGGLE_GREATER_EQUAL));
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.r_lt, Properties.Resources.GRP_TOGGLE_LESS));
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.r_leq, Properties.Resources.GRP_TOGGLE_LESS_EQUAL));
                            comboBoxOperator.Text = Properties.Resources.GRP_TOGGLE_EQUAL;


                            listViewAnswer.Items.Clear();
                            listViewAnswer.Enabled = false;
                            listViewAnswer.Visible = false;

                            buttonAddAnswer.Enabled = false;
                            buttonAddAnswer.Visible = false;

                            buttonChangeAnswer.Enabled = false;
                            buttonChangeAnswer.Visible = false;

                            buttonDeleteAnswer.Enabled = false;
                            buttonDeleteAnswer.Visible = false;

                            textBoxShowValue.Enabled = false;
                            textBoxShowValue.Visible = false;

                        }
                        else
                        {
                            // Any type not handled above is treated like a free-text question:
                            // text box, EQUAL/NOT_EQUAL/IN, and EQUAL selected at index 0.
                            textBoxShowValue.Visible = true;
                            textBoxShowValue.Enabled = true;
                            comboBoxOperator.Enabled = true;
                            comboBoxOperator.Visible = true;

                            comboBoxOperator.Items.Clear();
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Properties.Resources.GRP_TOGGLE_EQUAL));
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Properties.Resources.GRP_TOGGLE_NOT_EQUAL));
                            comboBoxOperator.Items.Add(new GroupToggleOperator(GroupToggleOperatorTypes.IN, Properties.Resources.GRP_TOGGLE_IN));
                            comboBoxOperator.Text = Properties.Resources.GRP_TOGGLE_EQUAL;
                            comboBoxOperator.SelectedIndex = 0;


                            listViewAnswer.Items.Clear();
                            listViewAnswer.Enabled = false;
                            listViewAnswer.Visible = false;
                            comboBoxShowValue.Enabled = false;
                            comboBoxShowValue.Visible = false;
                            numberWithDecimalsShowValue.Enabled = false;
                            numberWithDecimalsShowValue.Visible = false;
                            buttonAddAnswer.Enabled = false;
                            buttonAddAnswer.Visible = false;

                            buttonChangeAnswer.Enabled = false;
                            buttonChangeAnswer.Visible = false;

                            buttonDeleteAnswer.Enabled = false;
                            buttonDeleteAnswer.Visible = false;
                            textBoxShowValue.Text = "";
                        }
        }

        /// <summary>
        /// Returns false and shows one message for the first problem found: no question chosen, IN
        /// chosen with an empty answer list, or an unparsable number. buttonOk_Click relies on it
        /// to decide whether the dialog may close with OK.
        /// </summary>
        private bool ValidateCondition()
        {
            // The `is` test rejects both an empty selection (null) and any item that is not an
            // ElementQuestion.
            if (!(comboBoxQuestion1.SelectedItem is ElementQuestion))
            {
                MessageBox.Show(Properties.Resources.ERR_GROUPDIALOG_specify_question, Properties.Resources.MessageBoxTitle);
                return false;
            }
            // Only a selection above index 0 is examined. In every operator list that LoadQuestion
            // builds, IN sits at index 2 or is absent, so the IN check is still reached.
            if (comboBoxOperator.SelectedIndex > 0)
            {
                GroupToggleOperator cond = (GroupToggleOperator)comboBoxOperator.Items[comboBoxOperator.SelectedIndex];
                if (cond.OpType == GroupToggleOperatorTypes.IN)
                {
                    // IN compares against the entries of listViewAnswer, so at least one entry is
                    // required.
                    if (listViewAnswer.Items.Count <= 0)
                    {
                        MessageBox.Show(Properties.Resources.MSG_GROUPDIALOG_value_in, Properties.Resources.MessageBoxTitle);
                        return false;
                    }
                }
            }
            //if one of the number fields are incorrect, eg consists of only a "." or "-. with a message
            if (hasNumber && !numberWithDecimalsShowValue.IsValid)
            {
                // Focus moves to the number field before the message appears, so the user lands on
                // the value to correct.
                numberWithDecimalsShowValue.SelectFirst();
                MessageBox.Show(Properties.Resources.MSG_GROUPDIALOG_invalid_number, Properties.Resources.MessageBoxTitle);
                return false;
            }
            return true;

        }

        /// <summary>
        /// search thru a combobox for a field
        /// </summary>
        /// <param name="selfield">to search for</param>
        /// <param name="myComboBox">combobox to search thru</param>
        /// <returns>index of the item found</returns>
        public int FindSelectedField(FormObjectClass.Field selfield,ComboBox myComboBox)
        {
            // counter tracks the position of each item during the loop. selectedIndex keeps 0
            // unless a later item matches, so 0 is also the result for a null field or no match.
            int counter = 0;
            int selectedIndex = 0;
            if (myComboBox.Items != null)
            {
                if (selfield != null)
                {
                    foreach (Field tempField in myComboBox.Items)
                    {
                        // The item at index 0 is never compared, so a match there is not reported
                        // separately from "not found". For example, with items A, B, C and a field
                        // whose FullName equals C's, the result is 2. If B and C both match, the
                        // later one wins and the result is still 2.
                        if (counter != 0)
                        {
                            if (tempField.FullName.Equals(selfield.FullName))
                                selectedIndex = counter;

                        }
                        counter++;

                    }
                }
            }
            return selectedIndex;
        }



        /// <summary>
        /// Presets the controls from an existing condition. It selects the question, lets
        /// LoadQuestion rebuild the controls, then fills in the value, the matching operator, the
        /// number and the answer list. Nothing happens when the condition has no question.
        /// </summary>
        public void loadCondition(Condition cond)
        {
            if (cond.QuestionValue != null)
            {
                ElementQuestion question = cond.QuestionValue as ElementQuestion;
                if (cond.QuestionValue != null)
                {

                    // Setting SelectedItem raises SelectedIndexChanged when the index changes,
                    // which already runs LoadQuestion. The direct call below also covers the case
                    // where the same question was already selected and no event fired.
                    comboBoxQuestion1.SelectedItem = cond.QuestionValue;
                    LoadQuestion(question);

                    if (cond.QuestionValue != null)
                    {
                        // Choice-type questions show their value in comboBoxShowValue. Every other
                        // type falls through to the text box, even a Number question whose text
                        // box stays hidden.
                        if ((question.QuestionType == ElementQuestion.QuestionTypes.MULTIPLECHOICE) || (question.QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion))
                        {


                            if (hasBool)
                            {
                                // Only the exact text "true" maps to the yes entry. Any other
                                // stored text, such as "false" or "", shows as no.
                                if (cond.TextValue.Equals("true"))
                                {
                                    comboBoxShowValue.Text = Properties.Resources.BOOLEAN_YES;
                                }
                                else
                                {
                                    comboBoxShowValue.Text = Properties.Resources.BOOLEAN_NO;
                                }
                            }
                            else
                            {
                                comboBoxShowValue.Text = cond.TextValue;
                            }
                        }
                        else
                            textBoxShowValue.Text = cond.TextValue;
                        bool foundCond = false;
                        // Selects the first operator of the rebuilt list whose OpType matches the
                        // stored one. Setting SelectedIndex runs
                        // comboBoxOperator_SelectedIndexChanged, which reveals the answer list
                        // when the operator is IN. If none matches, the selection that
                        // LoadQuestion left stays.
                        for (int i = 0; !foundCond && i < comboBoxOperator.Items.Count; ++i)
                        {
                            foundCond = ((GroupToggleOperator)comboBoxOperator.Items[i]).OpType == cond.GroupToggleOperator.OpType;
                            if (foundCond)
                                comboBoxOperator.SelectedIndex = i;
                        }

                        // The number is copied back for every question type. It only shows when
                        // LoadQuestion made the numeric box visible.
                        numberWithDecimalsShowValue.Value = cond.NumberValue;
                        // The list is appended to the one that LoadQuestion just cleared. Each row
                        // shows the value's ToString and carries a new, unreferenced Answer in its
                        // Tag, which getResults reads back.
                        if (cond.ListValue != null)
                        {
                            ListViewItem item;
                            Answer ans;
                            foreach (StringWithFields o in cond.ListValue)
                            {
                                item = new ListViewItem(o.ToString());
                                ans = new Answer(o, false);
                                item.Tag = ans;
                                listViewAnswer.Items.Add(item);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This requires both a selected question and a selected operator. buttonOk_Click calls it
        /// only after ValidateCondition has found a question, and LoadQuestion selects an operator.
        /// </summary>
        public void getResults(Condition cond)
        {
            // Valid is set before any field is copied. The operator line below reads Items at
            // SelectedIndex and needs an operator to be selected.
            cond.Valid = true;

            cond.QuestionValue = comboBoxQuestion1.SelectedItem as ElementBase;

            cond.GroupToggleOperator = (GroupToggleOperator)comboBoxOperator.Items[comboBoxOperator.SelectedIndex];


            if (((comboBoxQuestion1.SelectedItem as ElementQuestion).QuestionType == ElementQuestion.QuestionTypes.MULTIPLECHOICE) || ((comboBoxQuestion1.SelectedItem as ElementQuestion).QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion))
            {

                if (hasBool)
                {
                    // For yes/no, the displayed localized word is turned back into the stored
                    // form. The yes entry becomes "true" and anything else becomes "false", which
                    // mirrors loadCondition.
                    if (comboBoxShowValue.Text.Equals(Properties.Resources.BOOLEAN_YES))
                    {
                        cond.TextValue = "true";
                    }
                    else
                    {
                        cond.TextValue = "false";
                    }

                }
                else
                {
                    cond.TextValue = comboBoxShowValue.Text;
                }
            }
            else
                cond.TextValue = textBoxShowValue.Text;
            // The number and the list are always written, whatever the question type, so a text
            // condition also carries the numeric box's value.
            cond.NumberValue = numberWithDecimalsShowValue.Value;
            if (listViewAnswer.Items != null)
            {
                // Rebuilds the list value from the Tag of each row in display order. Every row
                // added in this dialog, by AddToListView or by loadCondition, holds an Answer.
                List<StringWithFields> tempList = new List<StringWithFields>();
                foreach (ListViewItem item in listViewAnswer.Items)
                {
                    tempList.Add(((item.Tag as Answer).value));
                }
                cond.ListValue = tempList.ToArray();
            }
            else
                cond.ListValue = null;
        }

        #region Events and Eventhandlers


        /// <summary>
        /// When validation fails, DialogResult is left unset, so the modal dialog stays open with
        /// the user's input intact. The Cancel button closes it through its designer-set
        /// DialogResult.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (ValidateCondition())
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void ComboBoxQuestion1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the index is -1, as after InitializeQuestions. In that
            // case the controls are left as they are.
            if (comboBoxQuestion1.SelectedItem != null)   //actually an index bigger 0 should be enough...but better check for null
            {
                ElementQuestion tempQuestion = comboBoxQuestion1.SelectedItem as ElementQuestion;
                if (tempQuestion != null)
                {
                    LoadQuestion(tempQuestion);
                }
            }
        }

        /// <summary>
        /// Here we have a cases-differentiation, what items are visible,
        /// depending of the selected operator and the selected question type
        /// </summary>
        private void comboBoxOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both the question and the operator must be selected, because the question's type is
            // read and Items is indexed at SelectedIndex. The first `if` governs the whole if/else
            // chain below it. EQUAL and NOT_EQUAL restore the single-value control for the
            // question type, IN switches to the answer list, and other operators (CONTAINS and the
            // ordering ones) change nothing.
            ElementQuestion tempQuestion = comboBoxQuestion1.SelectedItem as ElementQuestion;

            if (((GroupToggleOperator)comboBoxOperator.Items[comboBoxOperator.SelectedIndex]).OpType == GroupToggleOperatorTypes.EQUAL
                || ((GroupToggleOperator)comboBoxOperator.Items[comboBoxOperator.SelectedIndex]).OpType == GroupToggleOperatorTypes.NOT_EQUAL)

                if (tempQuestion.QuestionType == ElementQuestion.QuestionTypes.RmOpen)
                {
                    listViewAnswer.Enabled = false;
                    listViewAnswer.Visible = false;
                    textBoxShowValue.Enabled = true;
                    textBoxShowValue.Visible = true;
                    buttonAddAnswer.Enabled = false;
                    buttonAddAnswer.Visible = false;
                    buttonChangeAnswer.Enabled = false;
                    buttonChangeAnswer.Visible = false;
                    buttonDeleteAnswer.Enabled = false;
                    buttonDeleteAnswer.Visible = false;
                    comboBoxShowValue.Visible = false;
                    comboBoxShowValue.Enabled = false;
                }
                else
                    if ((tempQuestion.QuestionType == ElementQuestion.QuestionTypes.MULTIPLECHOICE) || (tempQuestion.QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion))
                    {
                        listViewAnswer.Enabled = false;
                        listViewAnswer.Visible = false;
                        textBoxShowValue.Enabled = false;
                        textBoxShowValue.Visible = false;
                        buttonAddAnswer.Enabled = false;
                        buttonAddAnswer.Visible = false;
                        buttonChangeAnswer.Enabled = false;
                        buttonChangeAnswer.Visible = false;
                        buttonDeleteAnswer.Enabled = false;
                        buttonDeleteAnswer.Visible = false;
                        comboBoxShowValue.Visible = true;
                        comboBoxShowValue.Enabled = true;
                    }
                    else
                        if (tempQuestion.QuestionType != ElementQuestion.QuestionTypes.Number)
                        {
                            listViewAnswer.Enabled = false;
                            listViewAnswer.Visible = false;
                            textBoxShowValue.Enabled = true;
                            textBoxShowValue.Visible = true;
                            buttonAddAnswer.Enabled = false;
                            buttonAddAnswer.Visible = false;
                            buttonChangeAnswer.Enabled = false;
                            buttonChangeAnswer.Visible = false;
                            buttonDeleteAnswer.Enabled = false;
                            buttonDeleteAnswer.Visible = false;
                            comboBoxShowValue.Visible = false;
                            comboBoxShowValue.Enabled = false;
                            numberWithDecimalsShowValue.Visible = false;
                            numberWithDecimalsShowValue.Enabled = false;
                        }
            // IN replaces the single value with the editable answer list. Change and Delete are
            // made visible here, but EnableDisableControls decides from the current selection
            // whether they are enabled.
            if (((GroupToggleOperator)comboBoxOperator.Items[comboBoxOperator.SelectedIndex]).OpType == GroupToggleOperatorTypes.IN)
            {
                listViewAnswer.Enabled = true;
                listViewAnswer.Visible = true;
                textBoxShowValue.Enabled = false;
                textBoxShowValue.Visible = false;
                comboBoxShowValue.Enabled = false;
                comboBoxShowValue.Visible = false;
                buttonAddAnswer.Enabled = true;
                buttonAddAnswer.Visible = true;
                buttonChangeAnswer.Visible = true;
                buttonDeleteAnswer.Visible = true;

                EnableDisableControls();
            }
        }

        /// <summary>
        /// Asks for one new value through DialogAskCombo, starting from an empty StringWithFields
        /// and the question's answers. On OK it appends an unreferenced Answer row. The buttons are
        /// re-evaluated even after Cancel.
        /// </summary>
        private void AddItem(bool answerfromcombo, StringWithFields[] answers)
        {
            DialogAskCombo dialog = new DialogAskCombo(Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption, Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_text, new StringWithFields(), answerfromcombo, answers);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Answer ansNew = new Answer(dialog.getResult(), false);
                ansNew.AddToListView(listViewAnswer);
            }
            EnableDisableControls();
        }

        /// <summary>
        /// Edits the first selected row in place, so its position in the list is kept. The Change
        /// button is enabled only when exactly one row is selected.
        /// </summary>
        private void EditItem(bool answerfromcombo, StringWithFields[] answers)
        {
            ListViewItem item = listViewAnswer.SelectedItems[0];
            Answer ansOld = item.Tag as Answer;
            StringWithFields ansTextOld = ansOld.value;
            DialogAskCombo dialog = new DialogAskCombo(Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption, Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_text, ansTextOld, answerfromcombo, answers);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                StringWithFields ansTextNew = dialog.getResult();
                Answer ansNew = new Answer(ansTextNew, false);
                // Each replacement points back to the answer the row held originally, not to the
                // previous edit. For example, if A is edited to B, B points to A; if B is then
                // edited to C, C points to A as well.
                ansNew.correspondingOldAnswer = ansOld.correspondingOldAnswer ?? ansOld;
                ansNew.UpdateListViewItem(item);
            }
        }

        /// <summary>
        /// Asks for confirmation before removing rows. For one row the prompt's "$1" becomes that
        /// row's text, and for several it becomes the count, so three rows show "3". Nothing is
        /// removed when nothing is selected or the user answers No.
        /// </summary>
        private void DeleteItems()
        {
            ListView.SelectedListViewItemCollection sel = listViewAnswer.SelectedItems;
            if (sel.Count == 1)
            {
                DialogResult ret = MessageBox.Show(Properties.Resources.MSG_QUESTIONDIALOG_delete_item_text.Replace("$1", sel[0].Text), Properties.Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                    listViewAnswer.Items.Remove(sel[0]);
            }
            else if (sel.Count > 1)
            {
                DialogResult ret = MessageBox.Show(Properties.Resources.MSG_QUESTIONDIALOG_delete_multiple_items_text.Replace("$1", sel.Count.ToString()), Properties.Resources.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    foreach (ListViewItem item in sel)
                    {
                        listViewAnswer.Items.Remove(item);
                    }
                }
            }
            EnableDisableControls();
        }

        /// <summary>
        /// Delete needs at least one selected row and Change exactly one. For example, 0 selected
        /// disables both, 1 enables both, and 3 enables only Delete.
        /// </summary>
        private void EnableDisableControls()
        {
            ListView.SelectedIndexCollection sel = listViewAnswer.SelectedIndices;
            buttonDeleteAnswer.Enabled = sel.Count > 0;
            buttonChangeAnswer.Enabled = sel.Count == 1;
        }

        private void buttonChangeAnswer_Click(object sender, EventArgs e)
        {
            if (comboBoxQuestion1.SelectedItem != null)
            {
                ElementQuestion tempQuestion = comboBoxQuestion1.SelectedItem as ElementQuestion;
                // The question's answers and answerFromCombo go to the edit dialog, so choice-type
                // questions can offer their answers for selection.
                EditItem(answerFromCombo, tempQuestion.Answers);
            }
        }

        private void buttonDeleteAnswer_Click(object sender, EventArgs e)
        {
            DeleteItems();
        }

        private void buttonAddAnswer_Click_1(object sender, EventArgs e)
        {
            if (comboBoxQuestion1.SelectedItem != null)
            {
                ElementQuestion tempQuestion = comboBoxQuestion1.SelectedItem as ElementQuestion;
                // A new entry is offered the same answers and mode as an edit.
                AddItem(answerFromCombo, tempQuestion.Answers);
            }
        }

        private void listViewAnswer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes keep Change and Delete in step with how many rows are selected.
            EnableDisableControls();
        }

        private void listViewAnswer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click with a question chosen opens the edit dialog for the
            // selected row.
            if ((e.Button == MouseButtons.Left) && (comboBoxQuestion1.SelectedItem != null))
            {
                ElementQuestion tempQuestion = comboBoxQuestion1.SelectedItem as ElementQuestion;
                EditItem(answerFromCombo, tempQuestion.Answers);
            }
        }

        private void listViewAnswer_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key goes through the same confirmation path as the Delete button.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteItems();
            }
        }

        #endregion
        #region Answer

        /// <summary>
        /// A row's value in listViewAnswer. UpdateListViewItem stores the instance in the row's
        /// Tag, so getResults can read the StringWithFields back without parsing the displayed
        /// text.
        /// </summary>
        internal class Answer
        {
            /// <summary>
            /// Value (i.e. Text of a possible answer)
            /// </summary>
            internal FormObjectClass.StringWithFields value;

            /// <summary>
            /// True if we know that there is a corresponding instance in Form
            /// (as you probably know, we do not use foreign references in Form
            /// to other Form-parts. The answers aren't object instances as well).
            /// Empty answers are aways free.
            /// </summary>		
            internal bool isReferenced;

            /// <summary>
            /// Since most fields in a DialogCondition are non-editable, we
            /// reuse the old value objects when in a listview.
            /// </summary>

            internal Answer correspondingOldAnswer = null;

            /// <summary>
            /// Every Answer built in this dialog passes false for the referenced flag.
            /// </summary>
            internal Answer(FormObjectClass.StringWithFields p_value, bool p_referenced)
            {
                value = p_value;
                isReferenced = p_referenced;
            }

            internal string DisplayString
            {
                get
                {
                    // An empty value is shown as the localized placeholder text instead of its
                    // own, blank, ToString.
                    return IsEmpty ? Properties.Resources.MSG_QUESTIONDIALOG_empty_value : value.ToString();
                }
            }

            internal string DisplayTooltip
            {
                get
                {
                    return IsEmpty ? Properties.Resources.MSG_QUESTIONDIALOG_empty_tooltip : value.ToString();
                }
            }

            internal bool IsEmpty
            {
                get
                {
                    // A value counts as empty when it has no elements at all, or when none of its
                    // elements is non-empty.
                    return value.Elements.Length == 0 || value.NonEmptyElements.Length == 0;
                }
            }

            internal ListViewItem AddToListView(ListView v)
            {
                // The row is added blank and then filled through UpdateListViewItem, so text, Tag,
                // tooltip and font are set in one place for both adding and editing.
                ListViewItem t = v.Items.Add("");
                UpdateListViewItem(t);
                return t;
            }

            internal void UpdateListViewItem(ListViewItem item)
            {
                item.Text = DisplayString;
                item.Tag = this;
                item.ToolTipText = DisplayTooltip;
                if (IsEmpty)
                {
                    // Empty values are drawn in italics from the list's own font, so they stand
                    // out from real entries. UseItemStyleForSubItems applies that style to the
                    // whole row.
                    item.Font = new System.Drawing.Font(item.ListView.Font, FontStyle.Italic);
                }
                item.UseItemStyleForSubItems = true;
            }
        }
        #endregion
    }
}
