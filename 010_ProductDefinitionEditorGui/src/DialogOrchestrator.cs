/*
 * Shows editor dialogs through one static entry point: in the XBAP calling context as a single
 * modeless dialog with the main form disabled, otherwise modally. Either way the caller's callback
 * gets the main form and the DialogResult, and any post-processing action it returns is run.
 * RegisterMainForm must run first, since both paths use the stored form.
 */
using System;
using System.Windows.Forms;

namespace ProductDefinitionEditorGui {
  public class DialogOrchestrator {

    public delegate void DialogPostProc();
    public delegate DialogPostProc DialogCallback(MainProductDefinitionEditorForm mainForm, DialogResult result);

    public static void RegisterMainForm(MainProductDefinitionEditorForm mainForm) {
      currentMainForm = mainForm;
    }

    public static void ShowDialog(string id, Form dialog, DialogCallback callback) {
      if (currentMainForm.callingContext == MainProductDefinitionEditorForm.CallingContext.XBAP) {
        if (currentDialog != null) {
          // Only one modeless dialog exists at a time; a repeat request with the same id
          // (case-insensitive) brings it forward, and a request with any other id is dropped.
          if (id.Equals(currentId, System.StringComparison.OrdinalIgnoreCase))
            currentDialog.Activate();
        }
        else {
          currentId = id;

          currentDialog = dialog;
          currentCallback = callback;

          currentMainForm.disable();

          currentDialog.FormClosed += CurrentDialog_FormClosed;

          currentDialog.Show();
        }
      }
      else {
        DialogPostProc postProc = callback(currentMainForm, dialog.ShowDialog());
        if (postProc != null)
          postProc();
      }
    }

    static void CurrentDialog_FormClosed(object sender, FormClosedEventArgs e) {
      currentMainForm.enable();
      DialogPostProc postProc = currentCallback(currentMainForm, currentDialog.DialogResult);
      if (postProc != null)
        postProc();
      // State is cleared only after the post-processing action has run, so a ShowDialog call made
      // from it still sees this dialog as current.
      currentId = null;
      currentDialog = null;
      currentCallback = null;
    }

    static MainProductDefinitionEditorForm currentMainForm;
    static string currentId;
    static Form currentDialog;
    static DialogCallback currentCallback;
  }
}
