using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using FormObjectClass;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FormEditorGUI.Tests
{
    /// <summary>
    /// Drives a dialog as a user would: shows it modally, works its controls, presses OK, and
    /// answers the message boxes it shows (their texts are collected).
    /// </summary>
    static class Ui
    {
        public static void Run(Action body)
        {
            Exception error = null;
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>A text of 006's Properties/Resources.</summary>
        public static string Text(string key)
        {
            return new System.Resources.ResourceManager("FormEditorGUI.Properties.Resources", typeof(FormEditorGUI.Dialogs.IQuestionDialog).Assembly).GetString(key);
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found");
            return (T)found[0];
        }

        /// <summary>
        /// Shows dlg through show, runs act once it is up, presses its OK button and returns the
        /// dialog result; a dialog that stays open after OK is cancelled. Each message box is
        /// answered with answer and its text added to messages.
        /// </summary>
        public static DialogResult OkThrough(Form dlg, Func<DialogResult> show, Action act, List<string> messages, DialogResult answer = DialogResult.OK)
        {
            System.Windows.Forms.Timer boxes = new System.Windows.Forms.Timer { Interval = 50 };
            boxes.Tick += delegate
            {
                foreach (Form f in new List<Form>(EnumerateOpen()))
                    if (f != dlg && f.GetType().Name.Contains("MessageBox"))
                    {
                        var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                        messages.Add(field != null ? (string)field.GetValue(f) : f.Text);
                        f.DialogResult = answer;
                        f.Close();
                    }
            };
            dlg.Shown += delegate
            {
                boxes.Start();
                dlg.BeginInvoke((Action)(() =>
                {
                    if (act != null) act();
                    Control[] ok = dlg.Controls.Find("buttonOK", true);
                    if (ok.Length > 0) ((Button)ok[0]).PerformClick(); else dlg.AcceptButton.PerformClick();
                    if (dlg.Visible && dlg.DialogResult == DialogResult.None) dlg.DialogResult = DialogResult.Cancel;
                }));
            };
            DialogResult result = show();
            boxes.Stop();
            return result;
        }

        /// <summary>Runs act once on the next dialog of the named class that opens (a nested modal dialog).</summary>
        public static void WhenOpen(string typeName, Action<Form> act)
        {
            System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 50 };
            poll.Tick += delegate
            {
                foreach (Form f in EnumerateOpen())
                    if (f.GetType().Name == typeName && f.Visible)
                    {
                        poll.Stop();
                        f.BeginInvoke((Action)(() => act(f)));
                        return;
                    }
            };
            poll.Start();
        }

        private static IEnumerable<Form> EnumerateOpen()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }
    }

    /// <summary>A form object with one field set (Customer: Name, City, Age) and one view.</summary>
    class Fixture
    {
        public FormObject Fo = new FormObject(1, "F", "", "1");
        public Field Name, City, Age;
        public FormObjectClass.View View = new FormObjectClass.View(7, "Letter", "", "P");

        public Fixture()
        {
            FieldSet fs = new FieldSet(1, "Customer", "", "P");
            fs.addField(1, "Name", "", false);
            fs.addField(2, "City", "", false);
            fs.addField(3, "Age", "", false);
            Fo.setFieldSets(new Dictionary<string, FieldSet> { { fs.AsKey, fs } });
            Fo.setViews(new Dictionary<string, FormObjectClass.View> { { "Letter", View } });
            Fo.formObject = new ElementForm(1, new StringWithFields("Form"));
            Name = fs.getField("Name"); City = fs.getField("City"); Age = fs.getField("Age");
        }

        /// <summary>A question text with a field inside: "Where does [Name] live?"</summary>
        public StringWithFields TextWithField()
        {
            StringWithFields s = new StringWithFields("Where does ");
            s.AddField(Name);
            s.AddString(" live?");
            return s;
        }

        /// <summary>A question with the parts every dialog shows.</summary>
        public ElementQuestion Question(ElementQuestion.QuestionTypes type)
        {
            ElementQuestion q = new ElementQuestion(TextWithField());
            q.QuestionType = type;
            q.QuestionID = "q1";
            q.Helptext = new StringWithFields("Some help");
            q.Answer = City;
            return q;
        }
    }
}
