/*
 * Checks that question dialogs refuse to close with OK when their input breaks a rule, and which
 * message they then give. Each test builds a dialog over the shared Fixture, loads a question, may
 * change controls, and expects Cancel with the listed messages. The smart-form case also checks
 * how often an answer field counts as used after each outcome.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FormEditorGUI.Dialogs;
using FormEditorGUI.Dialogs.Component;
using FormObjectClass;
using Xunit;

namespace FormEditorGUI.Tests
{
    /// <summary>The checks the question dialogs make before they close with OK.</summary>
    public class DialogRuleTests
    {
        /// <summary>
        /// A fresh Fixture per test, since xUnit makes a new instance for each one.
        /// </summary>
        private readonly Fixture fx = new Fixture();

        /// <summary>
        /// Prepares the dialog as the main window does: field sets and views first, then the
        /// question if one is given. The answer argument matters for tests where a message box asks
        /// Yes or No.
        /// </summary>
        private DialogResult Ok(Form dialog, ElementQuestion q, System.Action change, List<string> messages, DialogResult answer = DialogResult.OK)
        {
            IQuestionDialog d = (IQuestionDialog)dialog;
            d.Initialize(fx.Fo.FieldSets, fx.Fo.Views);
            if (q != null) d.LoadQuestion(q);
            return Ui.OkThrough(dialog, () => d.ShowDialog(null), change, messages, answer);
        }

        [Fact]
        public void AnswerFieldIsRequired()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = new ElementQuestion(new StringWithFields("Name?"));
                List<string> messages = new List<string>();
                // The question has no answer field, so OK is refused with the answer-required
                // message.
                Assert.Equal(DialogResult.Cancel, Ok(new DialogQuestionTypeText(false, fx.Fo.formObject, false, fx.Fo), q, null, messages));
                Assert.Equal(new[] { Ui.Text("MSG_QUESTIONDIALOG_answer_required") }, messages);
            });
        }

        [Fact]
        public void Number_DigitsAtMost15_BoundsWithinDecimals()
        {
            Ui.Run(() =>
            {
                List<string> messages = new List<string>();
                ElementQuestion q = new ElementQuestion(new StringWithFields("How many?")) { Answer = fx.Age, IntegralDigits = 14, DecimalDigits = 2 };
                // 14 integral plus 2 decimal digits make 16, above the limit of 15.
                Assert.Equal(DialogResult.Cancel, Ok(new DialogQuestionTypeNumber(false, fx.Fo.formObject, false, fx.Fo), q, null, messages));
                Assert.Equal(new[] { Ui.Text("MSG_QUESTIONDIALOG_invalid_max_digits") }, messages);

                messages.Clear();
                // 3 plus 2 digits now pass, so the refusal comes from the bound: 1.125 has three
                // decimals where the question allows two.
                q.IntegralDigits = 3;
                // A new dialog is needed, because the first one has closed.
                Form dialog = new DialogQuestionTypeNumber(false, fx.Fo.formObject, false, fx.Fo);
                Assert.Equal(DialogResult.Cancel, Ok(dialog, q, () =>
                {
                    Ui.Get<RadioButton>(dialog, "radioButtonAnswerValidation_bounds").Checked = true;
                    Ui.Get<ComboBox>(dialog, "comboBoxAnswerValidation_operator_lower").SelectedIndex = 1;
                    Ui.Get<ComboBox>(dialog, "comboBoxAnswerValidation_fieldOrSpecifiedValue_lower").SelectedIndex = 0;
                    NumberWithDecimals lower = Ui.Get<NumberWithDecimals>(dialog, "lowerBoundNumber");
                    Ui.Get<TextBox>(lower, "myIntegralPartTextBox").Text = "1";
                    Ui.Get<TextBox>(lower, "myDecimalPartTextBox").Text = "125";
                }, messages));
                Assert.Equal(new[] { Ui.Text("MSG_QUESTIONDIALOG_invalid_number") }, messages);
            });
        }

        /// <summary>The digit boxes take digits only, so a typed letter never reaches the counts.</summary>
        [Fact]
        public void Number_DigitBoxesTakeDigitsOnly()
        {
            Ui.Run(() =>
            {
                MaskedTextBox box = Ui.Get<MaskedTextBox>(new DialogQuestionTypeNumber(false, fx.Fo.formObject, false, fx.Fo), "maskedTextBoxIntegralDigits");
                box.Text = "4x";
                // The mask keeps the digit and drops the letter; Trim discards any padding left in
                // the box.
                Assert.Equal("4", box.Text.Trim());
            });
        }

        /// <summary>
        /// In a smart form an answer field already used by another question is named with that
        /// question; Yes goes back to choose another field, No keeps it.
        /// </summary>
        [Fact]
        public void SmartForm_WarnsOfDoubleAnswerField()
        {
            Ui.Run(() =>
            {
                // Another question already answers with City, and the form counts that use once.
                ElementQuestion other = new ElementQuestion(new StringWithFields("Town?")) { QuestionID = "town", Answer = fx.City };
                fx.Fo.formObject.appendChild(other);
                fx.Fo.addUsedField(fx.City);
                List<string> messages = new List<string>();
                // The third argument is true here, unlike in the other tests, which makes this the
                // smart-form case.
                Form dialog = new DialogQuestionTypeText(false, fx.Fo.formObject, true, fx.Fo);
                // Yes sends the user back to pick another field, so the dialog is expected to end
                // with Cancel.
                Assert.Equal(DialogResult.Cancel, Ok(dialog, null, () => Ui.Get<ComboBox>(dialog, "comboBoxAnswerField").SelectedItem = fx.City, messages, DialogResult.Yes));
                string warning = Assert.Single(messages);
                Assert.Contains("City", warning);
                Assert.Contains("Town?", warning);
                // Closed without OK, the dialog gives the field's use back.
                Assert.Equal(1u, fx.Fo.findNumberUsedField(fx.City));

                messages.Clear();
                dialog = new DialogQuestionTypeText(false, fx.Fo.formObject, true, fx.Fo);
                // No keeps City and lets OK through, after the same single warning.
                Assert.Equal(DialogResult.OK, Ok(dialog, null, () => Ui.Get<ComboBox>(dialog, "comboBoxAnswerField").SelectedItem = fx.City, messages, DialogResult.No));
                Assert.Single(messages);
            });
        }
    }
}
