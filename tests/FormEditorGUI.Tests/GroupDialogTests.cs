/*
 * Tests the group dialog and its answer-condition dialog by driving them as a user would through
 * Ui's helpers. Each test runs on an STA thread, shows a dialog modally, works its controls once
 * it is up, presses OK and then writes the dialog's state back into form elements to check it.
 * LoadGroupWithToggle builds the shared starting state: a choice question and a group that toggles
 * on its answer "red", linked both ways. Nested dialogs are handled by Ui.WhenOpen, which is
 * registered before the Add button is pressed so that its timer is already polling when that
 * dialog appears. Message box texts are collected, so a box nobody expected fails the test.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FormEditorGUI.Dialogs;
using FormObjectClass;
using Xunit;

namespace FormEditorGUI.Tests
{
    public class GroupDialogTests
    {
        /// <summary>
        /// A form with the choice question "Colour?" and the group "Extra" that toggles on the
        /// answer "red", loaded into the group dialog as the main window does.
        /// </summary>
        private static DialogGroup LoadGroupWithToggle(Fixture fx, out ElementQuestion colour, out ElementGroup g)
        {
            // The question ID "colour" is what the toggle condition's ToggleId names, and its two
            // answers are the values the answer dialogs offer.
            colour = new ElementQuestion(new StringWithFields("Colour?"));
            colour.QuestionType = ElementQuestion.QuestionTypes.MULTIPLECHOICE;
            colour.QuestionID = "colour";
            colour.Answers = new[] { new StringWithFields("red"), new StringWithFields("green") };
            g = new ElementGroup(new StringWithFields("Extra"));
            // Both elements go into the form, the question first, so RetrieveSelectNamedQuestions
            // can find the question when it collects for g.
            fx.Fo.formObject.appendChild(colour);
            fx.Fo.formObject.appendChild(g);
            // As the converter reads it: operator from its XML text, question joined by ID.
            Condition toggle = new Condition { GroupToggleOperator = new GroupToggleOperator("="), TextValue = "red", ToggleId = "colour", QuestionValue = colour };
            // setGroup and addQuestionReference link the condition and question both ways, which
            // leaves g in colour.ReferencedByArray.
            toggle.setGroup(ref g);
            toggle.addQuestionReference();
            g.ToggleConditions.Add(toggle);
            g.GroupDynamicShow = true;

            // The dialog gets the fixture's field sets, which is where the field combo in the
            // hide-condition dialog finds fx.City.
            DialogGroup dialog = new DialogGroup(false, false, fx.Fo.FieldSets);
            Dictionary<string, ElementQuestion> questions = new Dictionary<string, ElementQuestion>();
            // The questions the group can toggle on are handed to the dialog before the group
            // itself is loaded.
            fx.Fo.formObject.RetrieveSelectNamedQuestions(ref questions, g);
            dialog.loadQuestionReferences(ref questions);
            dialog.loadElementGroup(g);
            return dialog;
        }

        /// <summary>
        /// A group that toggles on an earlier answer gets a field condition added through the
        /// condition dialog; both come back, the toggle one bound to its question.
        /// </summary>
        [Fact]
        public void Group_KeepsToggleCondition_AddsHideCondition()
        {
            Ui.Run(() =>
            {
                Fixture fx = new Fixture();
                ElementQuestion colour;
                ElementGroup g;
                DialogGroup dialog = LoadGroupWithToggle(fx, out colour, out g);
                List<string> messages = new List<string>();
                // OkThrough runs the lambda once the dialog is shown and then presses OK. Every
                // message box text lands in messages, so Assert.Empty below means none appeared.
                DialogResult result = Ui.OkThrough(dialog, () => dialog.ShowDialog(), () =>
                {
                    Control show = Ui.Get<Control>(dialog, "showCondition1");
                    // Ticking checkBoxUse turns on conditional showing, which is checked
                    // afterwards as GroupShowConditional.
                    Ui.Get<CheckBox>(show, "checkBoxUse").Checked = true;
                    Ui.WhenOpen("DialogHideCondition", h =>
                    {
                        // No operator is picked in the nested dialog, so the EQUAL checked later
                        // is what the dialog gives when the operator is left alone.
                        Ui.Get<ComboBox>(h, "ComboBoxFieldOperand1").SelectedItem = fx.City;
                        Ui.Get<TextBox>(h, "textBoxTextValue").Text = "Berlin";
                        Ui.Get<Button>(h, "buttonOk").PerformClick();
                    });
                    Ui.Get<Button>(show, "buttonAdd").PerformClick();
                }, messages);
                Assert.Equal(DialogResult.OK, result);
                Assert.Empty(messages);
                // getResults copies the dialog's state into g. Without it the asserts would only
                // see what LoadGroupWithToggle set up.
                dialog.getResults(g);

                Assert.Equal("Extra", g.GroupTitle.ToString());
                Assert.True(g.GroupShowConditional);
                Condition hide = Assert.Single(g.ShowConditions);
                Assert.Same(fx.City, hide.Operand1);
                Assert.Equal("text", hide.ConditionType);
                Assert.Equal(GroupToggleOperatorTypes.EQUAL, hide.GroupToggleOperator.OpType);
                Assert.Equal("Berlin", hide.TextValue);

                // The toggle side must come through untouched while only the show side was edited.
                Assert.True(g.GroupDynamicShow);
                Condition kept = Assert.Single(g.ToggleConditions);
                Assert.Same(colour, kept.QuestionValue);
                Assert.Equal("colour", kept.ToggleId);
                // "is" is the readable form of the "=" operator the condition was built with.
                Assert.Equal("is", kept.GroupToggleOperator.HumanReadableRepresentation);
                // Exactly one reference to g is expected, so the round trip through the dialog
                // must not add a second one.
                Assert.Equal(new ElementBase[] { g }, colour.ReferencedByArray);
            });
        }

        /// <summary>
        /// OK in a new answer condition before a question is chosen is refused with the project's
        /// message; the dialog stays open and the group keeps only the condition it had.
        /// </summary>
        [Fact]
        public void ToggleCondition_NoQuestionChosen_RefusesOk()
        {
            Ui.Run(() =>
            {
                Fixture fx = new Fixture();
                ElementQuestion colour;
                ElementGroup g;
                DialogGroup dialog = LoadGroupWithToggle(fx, out colour, out g);
                List<string> messages = new List<string>();
                bool stayedOpen = false;
                DialogResult result = Ui.OkThrough(dialog, () => dialog.ShowDialog(), () =>
                {
                    Control toggle = Ui.Get<Control>(dialog, "toggleCondition1");
                    // The nested answer dialog gets OK with no question chosen.
                    Ui.WhenOpen("DialogToggleCondition", t =>
                    {
                        Ui.Get<Button>(t, "buttonOk").PerformClick();
                        // Still visible with no result means OK was refused. It is then cancelled
                        // so the outer dialog can go on to its own OK.
                        stayedOpen = t.Visible && t.DialogResult == DialogResult.None;
                        t.DialogResult = DialogResult.Cancel;
                    });
                    Ui.Get<Button>(toggle, "buttonAdd").PerformClick();
                }, messages);
                Assert.Equal(DialogResult.OK, result);
                Assert.True(stayedOpen);
                // Exactly one box is expected, with the resource text read through Ui.Text.
                Assert.Equal(new[] { Ui.Text("ERR_GROUPDIALOG_specify_question") }, messages);
                dialog.getResults(g);
                Condition kept = Assert.Single(g.ToggleConditions);
                // The cancelled addition leaves only the original condition, still bound to colour
                // and "red".
                Assert.Equal(new object[] { colour, "red" }, new object[] { kept.QuestionValue, kept.TextValue });
            });
        }

        /// <summary>An "is one of" answer condition takes its values from the question's answers.</summary>
        [Fact]
        public void ToggleCondition_IsOneOf_TakesAnswersFromList()
        {
            Ui.Run(() =>
            {
                ElementQuestion colour = new ElementQuestion(new StringWithFields("Colour?"));
                colour.QuestionType = ElementQuestion.QuestionTypes.MULTIPLECHOICE;
                colour.QuestionID = "colour";
                colour.Answers = new[] { new StringWithFields("red"), new StringWithFields("green") };
                Dictionary<string, ElementQuestion> questions = new Dictionary<string, ElementQuestion> { { "colour", colour } };
                // The answer dialog is tested alone here, with only the question dictionary and no
                // group.
                DialogToggleCondition dialog = new DialogToggleCondition();
                dialog.InitializeQuestions(ref questions);
                List<string> messages = new List<string>();
                DialogResult result = Ui.OkThrough(dialog, () => dialog.ShowDialog(), () =>
                {
                    Ui.Get<ComboBox>(dialog, "comboBoxQuestion1").SelectedItem = colour;
                    ComboBox op = Ui.Get<ComboBox>(dialog, "comboBoxOperator");
                    // The test expects operator index 2 to yield the IN operator, the "is one of"
                    // choice.
                    op.SelectedIndex = 2;
                    Ui.WhenOpen("DialogAskCombo", ask =>
                    {
                        // The combo in DialogAskCombo offers the question's answers. Choosing
                        // "green" makes it the single entry of ListValue.
                        Ui.Get<ComboBox>(ask, "comboBoxValue").SelectedItem = "green";
                        Ui.Get<Button>(ask, "buttonOK").PerformClick();
                    });
                    Ui.Get<Button>(dialog, "buttonAddAnswer").PerformClick();
                }, messages);
                Assert.Equal(DialogResult.OK, result);
                Assert.Empty(messages);
                // A fresh Condition receives the results, so everything checked comes from the
                // dialog alone.
                Condition cond = new Condition();
                dialog.getResults(cond);
                Assert.Same(colour, cond.QuestionValue);
                Assert.Equal(GroupToggleOperatorTypes.IN, cond.GroupToggleOperator.OpType);
                Assert.Equal(new[] { "green" }, System.Array.ConvertAll(cond.ListValue, v => v.ToString()));
            });
        }

        /// <summary>
        /// An answer condition on a number question is listed with its number alone; one on a
        /// question of another type, such as a date, keeps its value box for "is".
        /// </summary>
        [Fact]
        public void ToggleCondition_NumberAndDateQuestions_ShowTheirValue()
        {
            Ui.Run(() =>
            {
                ElementQuestion age = new ElementQuestion(new StringWithFields("Age"));
                age.QuestionType = ElementQuestion.QuestionTypes.Number;
                ElementQuestion born = new ElementQuestion(new StringWithFields("Born"));
                born.QuestionType = ElementQuestion.QuestionTypes.Date;
                Dictionary<string, ElementQuestion> questions = new Dictionary<string, ElementQuestion> { { "age", age }, { "born", born } };
                List<string> messages = new List<string>();
                List<string> shown = new List<string>();
                foreach (ElementQuestion question in new[] { age, born })
                {
                    // A new dialog is made for each question over the same dictionary, so one run
                    // cannot leave state for the next.
                    DialogToggleCondition dialog = new DialogToggleCondition();
                    dialog.InitializeQuestions(ref questions);
                    Assert.Equal(DialogResult.OK, Ui.OkThrough(dialog, () => dialog.ShowDialog(), () =>
                    {
                        Ui.Get<ComboBox>(dialog, "comboBoxQuestion1").SelectedItem = question;
                        TextBox box = Ui.Get<TextBox>(dialog, "textBoxShowValue");
                        // The value box is filled only when it is shown. For the number question
                        // it stays unfilled and the condition reads "Age is 0". For the date it is
                        // filled and shown quoted.
                        if (box.Visible) box.Text = "2000-01-01";
                    }, messages));
                    Condition cond = new Condition();
                    dialog.getResults(cond);
                    shown.Add(cond.DisplayText("Error", "yes", "no"));
                }
                Assert.Empty(messages);
                Assert.Equal(new[] { "Age is 0", "Born is '2000-01-01'" }, shown);
            });
        }
    }
}
