/*
 * Builds a small fixed dialog in code: a TextWithFieldsBox loaded from value, a button that
 * inserts a field, and OK and Cancel. The text is captured on FormClosing into result, and
 * getResult hands it back after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FormObjectClass;

namespace FormEditorGUI.Dialogs
{
    /// <summary>
    /// Asks for one text that may hold fields, such as an answer of a choice question.
    /// </summary>
    public class DialogAskText : Form
    {
        private TextWithFieldsBox textWithFieldsBox = new TextWithFieldsBox();
        private Button buttonInsertField = new Button();
        /// <summary>
        /// Stays null until the dialog starts closing.
        /// </summary>
        private StringWithFields result;

        public DialogAskText(string caption, string text, StringWithFields value, Dictionary<string, FieldSet> fieldSets)
        {
            Label label = new Label();
            Button buttonOK = new Button();
            Button buttonCancel = new Button();
            SuspendLayout();
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);
            label.Text = text;
            label.Bounds = new Rectangle(12, 12, 396, 18);
            textWithFieldsBox.Name = "textWithFieldsBox";
            textWithFieldsBox.Bounds = new Rectangle(12, 34, 360, 70);
            buttonInsertField.Name = "buttonInsertField";
            buttonInsertField.Text = "...";
            buttonInsertField.Bounds = new Rectangle(378, 34, 30, 23);
            // The button itself is passed to InsertFieldFromDialog.
            buttonInsertField.Click += delegate { textWithFieldsBox.InsertFieldFromDialog(buttonInsertField); };
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Bounds = new Rectangle(252, 116, 75, 23);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Bounds = new Rectangle(333, 116, 75, 23);
            Controls.AddRange(new Control[] { label, textWithFieldsBox, buttonInsertField, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ResumeLayout(false);

            textWithFieldsBox.Initialize(fieldSets);
            // The insert button is off when fieldSets is null or empty.
            buttonInsertField.Enabled = fieldSets != null && fieldSets.Count > 0;
            // A null value starts the box with an empty StringWithFields.
            textWithFieldsBox.BuildContentsFromStringWithFields(value ?? new StringWithFields());
            // The text is read while the box still stands, as the question dialogs do.
            FormClosing += delegate { result = textWithFieldsBox.GetContentsAsStringWithFields(); };
        }

        /// <summary>The text as it was when the dialog closed.</summary>
        public StringWithFields getResult()
        {
            // FormClosing also runs on Cancel, so result is filled either way, and the caller
            // tells OK from Cancel by ShowDialog's return value. Before the dialog closes, the box
            // is read directly.
            return result ?? textWithFieldsBox.GetContentsAsStringWithFields();
        }
    }
}
