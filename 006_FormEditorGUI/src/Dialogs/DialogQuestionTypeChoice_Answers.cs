/*
 * Shows a list of choice answers that the user can add, edit, delete and reorder, then hands the
 * edited list back through GetAnswers. Each list row carries its Answer object in its Tag, so the
 * list view itself is the only store of the working answers. Button clicks, double-click and keys
 * all go to the same helpers. EnableDisableControls runs after selection changes and list edits so
 * that buttons are only enabled when their helper can act on the current selection.
 */
namespace FormEditorGUI.Dialogs {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Dictionary = System.Collections.Generic.Dictionary<string, FormObjectClass.FieldSet>;

    internal partial class DialogQuestionTypeChoice_Answers: Form {
        /// <summary>
        /// Field sets passed on to every text dialog opened for adding or editing an answer.
        /// </summary>
        Dictionary myAvailableFieldSets;

        /// <summary>
        /// Each answer builds its own row, which GetAnswers later reads back through the row's Tag.
        /// </summary>
        internal DialogQuestionTypeChoice_Answers(List<DialogQuestionTypeChoice.Answer> answers, Dictionary fieldSets) {
            this.InitializeComponent();
            this.myAvailableFieldSets = fieldSets;
            foreach (DialogQuestionTypeChoice.Answer a in answers) a.AddToListView(this.listViewAnswers);
        }

        /// <summary>
        /// Answers come back in the list's current display order, so moves made in the dialog
        /// decide the returned order; a Tag that is not an Answer yields a null entry.
        /// </summary>
        internal List<DialogQuestionTypeChoice.Answer> GetAnswers() {
            List<DialogQuestionTypeChoice.Answer> answers = new List<DialogQuestionTypeChoice.Answer>();
            foreach (ListViewItem item in this.listViewAnswers.Items) answers.Add(item.Tag as DialogQuestionTypeChoice.Answer);
            return answers;
        }

        private void buttonAnswersUp_Click(object sender, EventArgs e) {
            this.MoveItemUp();
        }

        private void buttonAnswersDown_Click(object sender, EventArgs e) {
            this.MoveItemDown();
        }

        private void buttonAnswersDelete_Click(object sender, EventArgs e) {
            this.DeleteItems();
        }

        private void buttonAnswersChange_Click(object sender, EventArgs e) {
            this.EditItem();
        }

        private void buttonAnswersAddText_Click(object sender, EventArgs e) {
            this.AddItem();
        }

        private void listViewAnswers_SelectedIndexChanged(object sender, EventArgs e) {
            this.EnableDisableControls();
        }

        private void listViewAnswers_DoubleClick(object sender, EventArgs e) {
            if (this.listViewAnswers.SelectedItems.Count == 1) {
                this.EditItem();
            }
        }

        /// <summary>
        /// The Enabled checks stand in for selection checks: the buttons are only enabled with a
        /// suitable selection, which keeps SelectedItems[0] valid in the helpers.
        /// </summary>
        private void listViewAnswers_KeyDown(object sender, KeyEventArgs e) {
            if (e.Alt) {
                if (e.KeyCode == Keys.Up && this.buttonAnswersUp.Enabled) {
                    this.MoveItemUp();
                }
                if (e.KeyCode == Keys.Down && this.buttonAnswersDown.Enabled) {
                    this.MoveItemDown();
                }
            }
            if (e.KeyCode == Keys.Return && this.buttonAnswersChange.Enabled) {
                this.EditItem();
            }
            if (e.KeyCode == Keys.Delete && this.buttonAnswersDelete.Enabled) {
                this.DeleteItems();
            }
        }

        /// <summary>
        /// Callers must ensure exactly one item is selected, since SelectedItems[0] is read
        /// unchecked.
        /// </summary>
        private void MoveItemUp() {
            ListViewItem item = this.listViewAnswers.SelectedItems[0];
            int i = this.listViewAnswers.Items.IndexOf(item);
            if (i > 0) {
                this.listViewAnswers.BeginUpdate();
                // Removing first shrinks the list, so inserting at i - 1 moves the item up one
                // place: an item at index 2 ends at index 1. BeginUpdate stops a redraw between
                // the two steps.
                this.listViewAnswers.Items.Remove(item);
                this.listViewAnswers.Items.Insert(i - 1, item);
                this.listViewAnswers.EndUpdate();
            }
        }

        private void MoveItemDown() {
            ListViewItem item = this.listViewAnswers.SelectedItems[0];
            int i = this.listViewAnswers.Items.IndexOf(item);
            // The item moves only if it is not last: with 4 items, index 3 gives 4 < 4 and nothing
            // happens; index 1 is removed and reinserted at 2.
            if (i + 1 < this.listViewAnswers.Items.Count) {
                this.listViewAnswers.BeginUpdate();
                this.listViewAnswers.Items.Remove(item);
                this.listViewAnswers.Items.Insert(i + 1, item);
                this.listViewAnswers.EndUpdate();
            }
        }

        private void DeleteItems() {
            ListView.SelectedListViewItemCollection selectedItems = this.listViewAnswers.SelectedItems;
            if (selectedItems.Count == 1) {
                // "$1" in the message is replaced with the item's text for one item, or with the
                // item count for several.
                DialogResult drr = MessageBox.Show(TEXT_DELETE_ITEM.Replace("$1", selectedItems[0].Text),
                                                   Properties.Resources.MessageBoxTitle,
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Question);
                if (drr == DialogResult.Yes) {
                    this.listViewAnswers.Items.Remove(selectedItems[0]);
                }
            } else if (selectedItems.Count > 1) {
                DialogResult drr = MessageBox.Show(TEXT_DELETE_MULTIPLE_ITEMS.Replace("$1", selectedItems.Count.ToString()),
                                                   Properties.Resources.MessageBoxTitle,
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Question);
                if (drr == DialogResult.Yes) {
                    foreach (ListViewItem item in selectedItems) {
                        this.listViewAnswers.Items.Remove(item);
                    }
                }
            }
            // Runs whether or not anything was deleted, because removal changes the selection and
            // the item count.
            this.EnableDisableControls();
        }

        private void AddItem() {
            // A new answer starts from an empty StringWithFields.
            DialogAskText dlg = new DialogAskText(CAPTION_VALUE_DIALOG, TEXT_VALUE_DIALOG, new FormObjectClass.StringWithFields(), this.myAvailableFieldSets);
            if (dlg.ShowDialog() == DialogResult.OK) {
                DialogQuestionTypeChoice.Answer newElement = new DialogQuestionTypeChoice.Answer(dlg.getResult(), false);
                newElement.AddToListView(this.listViewAnswers);
            }
            this.EnableDisableControls();
        }

        private void EditItem() {
            ListViewItem item = this.listViewAnswers.SelectedItems[0];
            DialogQuestionTypeChoice.Answer oldAnswer = item.Tag as DialogQuestionTypeChoice.Answer;
            FormObjectClass.StringWithFields value = oldAnswer.value;
            // Referenced answers cannot be edited; the Change button and Return key are already
            // disabled for them.
            if (oldAnswer.isReferenced) {
                return;
            }
            DialogAskText dlg = new DialogAskText(CAPTION_VALUE_DIALOG, TEXT_VALUE_DIALOG, value, this.myAvailableFieldSets);
            if (dlg.ShowDialog() == DialogResult.OK) {
                FormObjectClass.StringWithFields newValue = dlg.getResult();
                DialogQuestionTypeChoice.Answer newAnswer = new DialogQuestionTypeChoice.Answer(newValue, false);
                // The link always points to the first answer from before editing: if A is edited
                // into B, B links to A; if B is then edited into C, C links to A as well, not to
                // B.
                newAnswer.correspondingOldAnswer = oldAnswer.correspondingOldAnswer == null ? oldAnswer : oldAnswer.correspondingOldAnswer;
                // The existing row is updated in place, so the answer keeps its position in the
                // list.
                newAnswer.UpdateListViewItem(item);
            }
        }
        private void EnableDisableControls() {
            ListView.SelectedIndexCollection selection = this.listViewAnswers.SelectedIndices;
            // Down needs one selected item that is not last: with 3 items, index 2 gives 3 < 3, so
            // the button is disabled.
            this.buttonAnswersDown.Enabled = selection.Count == 1 && selection[selection.Count - 1] + 1 < this.listViewAnswers.Items.Count;
            this.buttonAnswersUp.Enabled = selection.Count == 1 && selection[0] > 0;
            bool referenced = false;
            // If any selected answer is referenced, both Delete and Change are disabled for the
            // whole selection.
            foreach (ListViewItem item in this.listViewAnswers.SelectedItems) {
                if ((item.Tag as DialogQuestionTypeChoice.Answer).isReferenced) { referenced = true; break; }
            }
            this.buttonAnswersDelete.Enabled = selection.Count > 0 && !referenced;
            this.buttonAnswersChange.Enabled = selection.Count == 1 && !referenced;
        }
    }
}
