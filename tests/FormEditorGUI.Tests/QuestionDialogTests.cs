/*
 * Checks each question type's dialog: values loaded from a question come back unchanged from
 * GetResults, and the control a test changes is taken. RoundTrip drives a dialog as the main
 * window does and requires OK with no message. It writes the results into a fresh question, so
 * only what the dialog wrote is seen. AssertKept checks the parts the Fixture's question carries,
 * and each test then checks its own type's settings. The last tests check control states after
 * loading and build a choice answer through nested dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FormEditorGUI.Dialogs;
using FormObjectClass;
using Xunit;
using QT = FormObjectClass.ElementQuestion.QuestionTypes;
using DA = FormObjectClass.ElementQuestion.DefaultAnswerTypes;

namespace FormEditorGUI.Tests
{
    /// <summary>
    /// Each question dialog, driven as the main window does (Initialize, LoadQuestion, ShowDialog,
    /// GetResults), keeps what was loaded and takes what was changed.
    /// </summary>
    public class QuestionDialogTests
    {
        /// <summary>
        /// A fresh Fixture per test, so added questions or counted fields do not carry over.
        /// </summary>
        private readonly Fixture fx = new Fixture();

        /// <summary>Loads q, shows the dialog, runs change, presses OK; returns the results written into a fresh question.</summary>
        private ElementQuestion RoundTrip(Form dialog, ElementQuestion q, Action<Form> change, List<string> messages = null)
        {
            IQuestionDialog d = (IQuestionDialog)dialog;
            d.Initialize(fx.Fo.FieldSets, fx.Fo.Views);
            if (q != null) d.LoadQuestion(q);
            messages = messages ?? new List<string>();
            // Any message means a rule refused OK, which these tests treat as a failure.
            Assert.Equal(DialogResult.OK, Ui.OkThrough(dialog, () => d.ShowDialog(null), () => change(dialog), messages));
            Assert.Empty(messages);
            // Built with null text so no value in it comes from q; everything asserted afterwards
            // was written by GetResults.
            ElementQuestion r = new ElementQuestion(null);
            d.GetResults(r);
            return r;
        }

        /// <summary>The question text keeps its field, and help text, ID and answer field stay.</summary>
        private void AssertKept(ElementQuestion r, QT type)
        {
            Assert.Equal(type, r.QuestionType);
            // The question text is split around its field: the literal pieces go in Strings and
            // the field in Fields, here Name between "Where does " and " live?".
            Assert.Equal(new[] { "Where does ", " live?" }, r.QuestionText.Strings);
            Assert.Equal(new[] { fx.Name }, r.QuestionText.Fields);
            Assert.Equal("Some help", r.Helptext.ToString());
            Assert.Equal("q1", r.QuestionID);
            Assert.Same(fx.City, r.Answer);
        }

        [Fact]
        public void Text_KeepsDefaultText_TakesNewLength()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.RmOpen);
                q.DefaultAnswerType = DA.Text;
                q.DefaultAnswerText = new StringWithFields("unknown");
                q.MaxTextLength = 80;
                q.ReadOnly = true;
                ElementQuestion r = RoundTrip(new DialogQuestionTypeText(false, fx.Fo.formObject, false, fx.Fo), q,
                    d => Ui.Get<MaskedTextBox>(d, "maskedTextBoxLength").Text = "120");
                AssertKept(r, QT.RmOpen);
                Assert.Equal(DA.Text, r.DefaultAnswerType);
                Assert.Equal("unknown", r.DefaultAnswerText.ToString());
                Assert.True(r.ReadOnly);
                Assert.Equal(120, r.MaxTextLength);
            });
        }

        [Fact]
        public void Boolean_KeepsDefaultYes_TakesReadOnly()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.YesNoQuestion);
                q.DefaultAnswerType = DA.Boolean;
                q.DefaultAnswerBoolean = true;
                ElementQuestion r = RoundTrip(new DialogQuestionTypeBoolean(false, fx.Fo.formObject, false, fx.Fo), q,
                    d => Ui.Get<FormEditorGUI.Dialogs.Component.ReadOnly_Required>(d, "readOnly_Required1").ReadOnly_Checked = true);
                AssertKept(r, QT.YesNoQuestion);
                Assert.Equal(DA.Boolean, r.DefaultAnswerType);
                Assert.True(r.DefaultAnswerBoolean);
                Assert.True(r.ReadOnly);
            });
        }

        [Fact]
        public void Choice_KeepsAnswersAndDefault_TakesRadioButtons()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.MULTIPLECHOICE);
                q.Answers = new[] { new StringWithFields("red"), new StringWithFields("green"), new StringWithFields("blue") };
                q.DefaultAnswerType = DA.Text;
                // The default is the second answer, so green must come back as the default.
                q.DefaultAnswerText = q.Answers[1];
                ElementQuestion r = RoundTrip(new DialogQuestionTypeChoice(false, fx.Fo.formObject, false, fx.Fo), q,
                    d => Ui.Get<CheckBox>(d, "checkBoxAnswersAsRadioButtons").Checked = true);
                AssertKept(r, QT.MULTIPLECHOICE);
                Assert.Equal(new[] { "red", "green", "blue" }, Array.ConvertAll(r.Answers, a => a.ToString()));
                Assert.False(r.Multiselect);
                Assert.Equal(DA.Text, r.DefaultAnswerType);
                Assert.Equal("green", r.DefaultAnswerText.ToString());
                Assert.True(r.Radiobuttons);
            });
        }

        [Fact]
        public void Date_KeepsLowerBoundAndToday_TakesUpperBound()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.Date);
                q.DefaultAnswerType = DA.External;
                q.DefaultAnswerExternal = "today";
                q.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;
                q.ErrorMessage = new StringWithFields("out of range");
                q.LowerBoundPresent = true;
                q.LowerBoundInclusive = true;
                q.LowerBoundOperandType = DA.Date;
                // The lower bound is set up on the question; the upper bound is added only through
                // the controls.
                q.LowerBoundOperandDate = new DateTime(2020, 1, 1);
                ElementQuestion r = RoundTrip(new DialogQuestionTypeDate(false, fx.Fo.formObject, false, fx.Fo), q, d =>
                {
                    // Operator index 2 is expected to give an exclusive upper bound; in the number
                    // test, index 1 gives an inclusive one.
                    Ui.Get<ComboBox>(d, "comboBoxAnswerValidation_operator_upper").SelectedIndex = 2;
                    Ui.Get<DateTimePicker>(d, "dateTimePickerAnswerValidation_upper").Value = new DateTime(2030, 12, 31);
                });
                AssertKept(r, QT.Date);
                Assert.Equal(DA.External, r.DefaultAnswerType);
                Assert.Equal("today", r.DefaultAnswerExternal);
                Assert.Equal(ElementQuestion.AnswerValidationTypes.ValueRangeValidation, r.ValidationType);
                Assert.Equal("out of range", r.ErrorMessage.ToString());
                Assert.True(r.LowerBoundPresent && r.LowerBoundInclusive);
                // Only the date part is compared, so any time of day is ignored.
                Assert.Equal(new DateTime(2020, 1, 1), r.LowerBoundOperandDate.Date);
                Assert.True(r.UpperBoundPresent);
                Assert.False(r.UpperBoundInclusive);
                Assert.Equal(new DateTime(2030, 12, 31), r.UpperBoundOperandDate.Date);
            });
        }

        [Fact]
        public void Time_KeepsFieldBound_TakesNowAsDefault()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.Time);
                q.DefaultAnswerType = DA.Time;
                q.DefaultAnswerTime = new DateTime(2000, 1, 1, 9, 30, 0);
                q.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;
                q.ErrorMessage = new StringWithFields("too early");
                q.LowerBoundPresent = true;
                q.LowerBoundInclusive = true;
                q.LowerBoundOperandType = DA.Field;
                q.LowerBoundOperandField = fx.Age;
                ElementQuestion r = RoundTrip(new DialogQuestionTypeTime(false, fx.Fo.formObject, false, fx.Fo), q,
                    d => Ui.Get<RadioButton>(d, "radioButtonDefaultAnswerNow").Checked = true);
                AssertKept(r, QT.Time);
                Assert.Equal(DA.External, r.DefaultAnswerType);
                Assert.Equal("now", r.DefaultAnswerExternal);
                Assert.True(r.LowerBoundPresent && r.LowerBoundInclusive);
                Assert.Equal(DA.Field, r.LowerBoundOperandType);
                Assert.Same(fx.Age, r.LowerBoundOperandField);
                // No upper bound was loaded or set, so none comes back.
                Assert.False(r.UpperBoundPresent);
            });
        }

        [Fact]
        public void Number_KeepsDigitsAndDefault_TakesUpperBound()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.Number);
                q.IntegralDigits = 5;
                q.DecimalDigits = 2;
                q.DefaultAnswerType = DA.Number;
                q.DefaultAnswerNumber = 12.5m;
                ElementQuestion r = RoundTrip(new DialogQuestionTypeNumber(false, fx.Fo.formObject, false, fx.Fo), q, d =>
                {
                    Ui.Get<RadioButton>(d, "radioButtonAnswerValidation_bounds").Checked = true;
                    Ui.Get<ComboBox>(d, "comboBoxAnswerValidation_operator_upper").SelectedIndex = 1;
                    // Source index 0 is expected to pick a typed value, which the number box below
                    // then holds.
                    Ui.Get<ComboBox>(d, "comboBoxAnswerValidation_fieldOrSpecifiedValue_upper").SelectedIndex = 0;
                    Ui.Get<FormEditorGUI.Dialogs.Component.NumberWithDecimals>(d, "upperBoundNumber").Value = 100.25m;
                });
                AssertKept(r, QT.Number);
                Assert.Equal(5, r.IntegralDigits);
                Assert.Equal(2, r.DecimalDigits);
                Assert.Equal(DA.Number, r.DefaultAnswerType);
                Assert.Equal(12.5m, r.DefaultAnswerNumber);
                Assert.Equal(ElementQuestion.AnswerValidationTypes.ValueRangeValidation, r.ValidationType);
                Assert.True(r.UpperBoundPresent && r.UpperBoundInclusive);
                // 100.25 fits within 5 integral and 2 decimal digits, so no rule message blocks
                // OK.
                Assert.Equal(100.25m, r.UpperBoundOperandNumber);

                // An empty integral-digits box counts as 0, and the settings read after it are kept.
                q.DefaultAnswerType = DA.None;
                r = RoundTrip(new DialogQuestionTypeNumber(false, fx.Fo.formObject, false, fx.Fo), q,
                    d => Ui.Get<MaskedTextBox>(d, "maskedTextBoxIntegralDigits").Text = "");
                Assert.Equal(0, r.IntegralDigits);
                Assert.Equal("Some help", r.Helptext?.ToString());
            });
        }

        [Fact]
        public void Textblock_KeepsViewAndMultiselect_TakesOrder()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.View);
                q.View = fx.View;
                q.Multiselect = true;
                q.Order = true;
                ElementQuestion r = RoundTrip(new DialogQuestionTypeTextblock(false, fx.Fo.formObject), q,
                    d => Ui.Get<CheckBox>(d, "checkBoxOrder").Checked = false);
                AssertKept(r, QT.View);
                Assert.Same(fx.View, r.View);
                Assert.True(r.Multiselect);
                Assert.False(r.Order);
            });
        }

        /// <summary>The text block chosen in place of the loaded one is taken once the dialog has closed.</summary>
        [Fact]
        public void AdvancedText_TakesChosenTextBlock_TakesReadOnly()
        {
            Ui.Run(() =>
            {
                // The text block tree given to the dialog: one folder holding Greeting (id 17) and
                // Terms (id 18), each node carrying its SelectionObject in Tag.
                TreeView textBlocks = new TreeView();
                SelectionObject letters = new SelectionObject(SelectionObject.SelectionTypes.FolderTBTextOnly, "1", "Letters", "");
                SelectionObject greeting = new SelectionObject(SelectionObject.SelectionTypes.RichText, "17", "Greeting", "Letters");
                SelectionObject terms = new SelectionObject(SelectionObject.SelectionTypes.RichText, "18", "Terms", "Letters");
                TreeNode folder = new TreeNode("Letters") { Tag = letters };
                folder.Nodes.Add(new TreeNode("Greeting") { Tag = greeting });
                folder.Nodes.Add(new TreeNode("Terms") { Tag = terms });
                textBlocks.Nodes.Add(folder);
                ElementQuestion q = fx.Question(QT.TextBlock);
                q.DefaultAnswerType = DA.TB;
                q.SelObj = greeting;
                ElementQuestion r = RoundTrip(new DialogQuestionTypeAdvancedText(false, fx.Fo.formObject, false, fx.Fo, textBlocks.Nodes, "", "en"), q, d =>
                {
                    Ui.Get<FormEditorGUI.Dialogs.Component.ReadOnly_Required>(d, "readOnly_Required1").ReadOnly_Checked = true;
                    TreeView tree = Ui.Get<TreeView>(d, "treeViewDefaultTextBlockAnswer");
                    // Picks Terms, the folder's second child, in place of the loaded Greeting.
                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                });
                AssertKept(r, QT.TextBlock);
                Assert.Equal(DA.TB, r.DefaultAnswerType);
                // The result holds the very object from the node's Tag, not a copy.
                Assert.Same(terms, r.SelObj);
                Assert.True(r.ReadOnly);
            });
        }

        /// <summary>A new question opens with "None" as default answer and the field list and text block tree off.</summary>
        [Fact]
        public void AdvancedText_NewQuestion_DefaultAnswerControlsOff()
        {
            Ui.Run(() =>
            {
                // An empty text block tree is enough, since only control states are read.
                DialogQuestionTypeAdvancedText dialog = new DialogQuestionTypeAdvancedText(false, fx.Fo.formObject, false, fx.Fo, new TreeView().Nodes, "", "en");
                IQuestionDialog d = dialog;
                d.Initialize(fx.Fo.FieldSets, fx.Fo.Views);
                // No ShowDialog here: the states are read right after LoadQuestion.
                d.LoadQuestion(new ElementQuestion(new StringWithFields()) { QuestionType = QT.TextBlock });
                Assert.True(Ui.Get<RadioButton>(dialog, "radioButtonDefaultAnswerNone").Checked);
                Assert.False(Ui.Get<ComboBox>(dialog, "comboBoxDefaultAnswerField").Enabled);
                Assert.False(Ui.Get<Panel>(dialog, "panelDefaultTextBlockAnswer").Enabled);
                // Switching to the Field default enables the field list.
                Ui.Get<RadioButton>(dialog, "radioButtonDefaultAnswerField").Checked = true;
                Assert.True(Ui.Get<ComboBox>(dialog, "comboBoxDefaultAnswerField").Enabled);
            });
        }

        /// <summary>
        /// A new answer is typed in the answers dialog with a field picked from the field list;
        /// it comes back after the loaded ones, field included.
        /// </summary>
        [Fact]
        public void Choice_AddsAnswerWithFieldThroughAnswersDialog()
        {
            Ui.Run(() =>
            {
                ElementQuestion q = fx.Question(QT.MULTIPLECHOICE);
                q.Answers = new[] { new StringWithFields("red"), new StringWithFields("green") };
                ElementQuestion r = RoundTrip(new DialogQuestionTypeChoice(false, fx.Fo.formObject, false, fx.Fo), q, d =>
                {
                    // Each handler is set up before the click that opens its dialog, because the
                    // click blocks until that dialog closes. The order is the answers dialog, then
                    // the text dialog, then the field picker.
                    Ui.WhenOpen("DialogQuestionTypeChoice_Answers", answers =>
                    {
                        Ui.WhenOpen("DialogAskText", ask =>
                        {
                            TextWithFieldsBox box = Ui.Get<TextWithFieldsBox>(ask, "textWithFieldsBox");
                            box.Text = "near ";
                            // The caret goes to the end, so the field is inserted after "near ".
                            box.SelectionStart = box.TextLength;
                            Ui.WhenOpen("InsertFieldDialog", pick =>
                            {
                                TreeView fields = Ui.Get<TreeView>(pick, "treeViewFields");
                                // The fields sit under the picker's first root node; City is found
                                // by its Tag.
                                foreach (TreeNode n in fields.Nodes[0].Nodes)
                                    if (n.Tag == fx.City) fields.SelectedNode = n;
                                Ui.Get<Button>(pick, "buttonOK").PerformClick();
                            });
                            Ui.Get<Button>(ask, "buttonInsertField").PerformClick();
                            Ui.Get<Button>(ask, "buttonOK").PerformClick();
                        });
                        Ui.Get<Button>(answers, "buttonAnswersAddText").PerformClick();
                        Ui.Get<Button>(answers, "buttonOK").PerformClick();
                    });
                    Ui.Get<Button>(d, "buttonModifyAvailableChoices").PerformClick();
                });
                // The new answer follows red and green. Its text shows the field as [City], while
                // Fields holds the City object itself.
                Assert.Equal(new[] { "red", "green", "near [City]" }, Array.ConvertAll(r.Answers, a => a.ToString()));
                Assert.Equal(new[] { fx.City }, r.Answers[2].Fields);
            });
        }
    }
}
