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
        private readonly Fixture fx = new Fixture();

        /// <summary>Loads q, shows the dialog, runs change, presses OK; returns the results written into a fresh question.</summary>
        private ElementQuestion RoundTrip(Form dialog, ElementQuestion q, Action<Form> change, List<string> messages = null)
        {
            IQuestionDialog d = (IQuestionDialog)dialog;
            d.Initialize(fx.Fo.FieldSets, fx.Fo.Views);
            if (q != null) d.LoadQuestion(q);
            messages = messages ?? new List<string>();
            Assert.Equal(DialogResult.OK, Ui.OkThrough(dialog, () => d.ShowDialog(null), () => change(dialog), messages));
            Assert.Empty(messages);
            ElementQuestion r = new ElementQuestion(null);
            d.GetResults(r);
            return r;
        }

        /// <summary>The question text keeps its field, and help text, ID and answer field stay.</summary>
        private void AssertKept(ElementQuestion r, QT type)
        {
            Assert.Equal(type, r.QuestionType);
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
    }
}
