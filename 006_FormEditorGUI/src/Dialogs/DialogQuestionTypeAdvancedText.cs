/*
 * Provides a modal WinForms dialog for editing a text-block question: its question text, help
 * text, reference ID, answer field, read-only flag and default answer, which can be none, a field,
 * or a rich-text textblock picked from a tree. A caller fills the field combo boxes through
 * Initialize, loads an ElementQuestion with LoadQuestion, shows the dialog, and reads the edits
 * back with GetResults once the dialog has closed. The OK handler keeps the FormObject's
 * used-field counts in step with the chosen answer field on smart forms, warns when a field
 * answers several questions, and runs validation before it sets DialogResult. Selecting a
 * rich-text node raises GetTextblockContentsEvent to get an HTML preview file, which is shown in
 * an embedded WebBrowser and deleted after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using FormEditorGUI.Dialogs.Component;
using FormObjectClass;

namespace FormEditorGUI.Dialogs
{
    /// <summary>
    /// Callers use it through IQuestionDialog. Initialize must run before LoadQuestion, because
    /// loadAnswer selects combo box items that must already be in the lists.
    /// </summary>
    public class DialogQuestionTypeAdvancedText : Form, IQuestionDialog
    {
        public event GetTextblockContentsHandler GetTextblockContentsEvent;
        /// <summary>
        /// The subscriber receives the language, the resources folder and the textblock number, and
        /// may replace HtmlFile by ref with the path of the HTML it wrote. If it does not, the
        /// browser navigates to the dialog's own temp path.
        /// </summary>
        public delegate void GetTextblockContentsHandler(string language, string pResourcesFolder, uint textblock, ref string HtmlFile, string htmlDir);
        public event ShowHelpHandler ShowHelpEvent;
        /// <summary>
        /// Raised with a fixed topic id from both the Help button and F1.
        /// </summary>
        public delegate void ShowHelpHandler(string topicId);

        private string ERROR_WHILE_LOADING_QUESTION = Properties.Resources.ERR_QUESTIONDIALOG_loading_question;
        private string ERROR_SPECIFY_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_answer_required;
        private string ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_specify_default_answer_field;
        private string ERROR_SPECIFY_TEXTBLOCK_FOR_DEFAULT_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_specify_default_answer_tb;
        private string ERROR_INVALID_MAX_ANSWER = Properties.Resources.MSG_QUESTIONDIALOG_invalid_max_lenght;
        private string ERROR_REFERENCE_NOT_UNIQUE = Properties.Resources.MSG_QUESTIONDIALOG_id_not_unique;
        private string ERROR_REFERENCE_REQUIRED = Properties.Resources.MSG_QUESTIONDIALOG_id_required;
        private string ERROR_SPECIFY_REFERENCE = Properties.Resources.MSG_QUESTIONDIALOG_specify_id;
        private string CAPTION_VALUE_DIALOG = Properties.Resources.MSG_QUESTIONDIALOG_value_dialog_caption;
        /// <summary>
        /// The text holds $1 and $2, which buttonOK_Click replaces with the field name and the list
        /// of questions that use the field.
        /// </summary>
        private string WARNING_DOUBLE_ANSWER_FIELD = Properties.Resources.MSG_SMARTFORMDIALOG_double_answer_fields;
        private string WARNING_QUESTION_CHANGED = Properties.Resources.MSG_QUESTIONDIALOG_question_changed;
        private string MESS_CONTINUE = Properties.Resources.MSG_QUESTIONDIALOG_continue;

        private ElementForm myForm;
        private FormObject myFormObject;
        /// <summary>
        /// The ID the question had when it was loaded. It stays null if the question had no ID. It
        /// lets an unchanged ID skip the uniqueness check, and it is the old name handed on when
        /// references are renamed.
        /// </summary>
        private string previousName;
        /// <summary>
        /// True when the current ID came from generateNewID rather than from the user. While it is
        /// set, validateValues skips the uniqueness check.
        /// </summary>
        private bool generatedID = false;
        /// <summary>
        /// When set, GetResults renames references to this question if its ID changed.
        /// </summary>
        private bool amReferenced = false;
        private bool isSmartForm = false;
        /// <summary>
        /// myHtmlFile is the preview file the WebBrowser shows. myHtmlDir comes from the same temp
        /// name with the extension changed. Both are passed to the preview handler.
        /// </summary>
        private string myHtmlFile;
        private string myHtmlDir;
        private string myResourcesFolder;
        private string myLanguageId;
        /// <summary>
        /// A lazily built snapshot of the form's named questions, keyed by ID. It is filled on the
        /// first uniqueness check and never refreshed while the dialog lives.
        /// </summary>
        private Dictionary<string, ElementQuestion> dict;
        /// <summary>
        /// These three are captured in FormClosing and read by GetResults.
        /// </summary>
        private StringWithFields savedQuestionText;
        private StringWithFields savedHelpText;
        private TreeNode savedTextblockNode;
        /// <summary>
        /// The answer-combo index whose used-field count this dialog currently holds in
        /// myFormObject, or -1 for none. It is stable only because the combo box items do not
        /// change while the dialog is open.
        /// </summary>
        private int lastSelectedAnswerIndex = -1;
        // Index of the answer field loaded with the question; -1 when none was loaded.
        private int loadedAnswerIndex = -1;

        private System.ComponentModel.IContainer components;
        private Button buttonCancel;
        private Button buttonOK;
        private TabControl tabControl;
        private TabPage tabPageGeneral;
        private TabPage tabPageAdvanced;
        private TextBox textBoxQuestionID;
        private Label labelQuestionID;
        private Panel panelContentAdvanced;
        private Panel panelContentGeneral;
        private TextWithFieldsBox textWithFieldsBox_HelpText;
        private Button ButtonInsertField_HelpText;
        private TextWithFieldsBox textWithFieldsBox_QuestionText;
        private Button ButtonInsertField_QuestionText;
        private ComboBox comboBoxAnswerField;
        private Label labelHelptext;
        private GroupBox groupBoxDefaultAnswer;
        private SplitContainer splitContainerTB;
        private RadioButton radioButtonDefaultAnswerNone;
        private RadioButton radioButtonDefaultAnswerTextblock;
        private RadioButton radioButtonDefaultAnswerField;
        private ComboBox comboBoxDefaultAnswerField;
        private Label labelQuestion;
        private Label labelAnswer;
        private Panel panelDefaultTextBlockAnswer;
        private TreeView treeViewDefaultTextBlockAnswer;
        private CheckBox checkBoxPreview;
        private Panel panelPreview;
        private WebBrowser webBrowserPreview;
        private Label labelPreview;
        private ImageList imageList1;
        private ReadOnly_Required readOnly_Required1;
        private Button buttonHelp;

        /// <summary>
        /// The order matters: the text boxes need the field sets before content is built, and the
        /// tree must be filled before LoadQuestion tries to select a node in it.
        /// </summary>
        public DialogQuestionTypeAdvancedText(bool readOnly, ElementForm targetForm, bool smart, FormObject theFormObject, TreeNodeCollection TBCollection, string pResourcesFolder, string pLanguageId)
        {
            InitializeComponent();
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            myForm = targetForm;
            myFormObject = theFormObject;
            ReadOnly = readOnly;
            isSmartForm = smart;
            textWithFieldsBox_QuestionText.Initialize(myFormObject.FieldSets);
            textWithFieldsBox_HelpText.Initialize(myFormObject.FieldSets);
            textWithFieldsBox_QuestionText.Select();
            // Only the temp name is used as a base. The .html path and the directory path are both
            // derived from it by changing the extension.
            myHtmlFile = Path.GetTempFileName();
            myHtmlDir = myHtmlFile;
            myHtmlDir = Path.ChangeExtension(myHtmlDir, "");
            myHtmlFile = Path.ChangeExtension(myHtmlFile, "html");
            myResourcesFolder = pResourcesFolder;
            myLanguageId = pLanguageId;
            // Copies the caller's textblock nodes into this dialog's tree and sets the node fonts.
            RefreshTextblockCollection(TBCollection);
            // Restores the last preview choice. If the stored value is false, the CheckedChanged
            // handler collapses the preview panel.
            checkBoxPreview.Checked = RegistrySettings.Read("FormTextBlockSelectionPreview", true);
        }

        /// <summary>
        /// Fills both field combo boxes. The last argument differs between the answer combo and the
        /// default-answer combo.
        /// </summary>
        void IQuestionDialog.Initialize(Dictionary<string, FieldSet> pFieldSets, Dictionary<string, FormObjectClass.View> pViews)
        {
            DialogHelper.AddFieldsToComboBox(comboBoxAnswerField, pFieldSets, false);
            DialogHelper.AddFieldsToComboBox(comboBoxDefaultAnswerField, pFieldSets, true);
        }

        /// <summary>
        /// Null texts become an empty StringWithFields, so the editors are always rebuilt. Any
        /// exception is shown in a message box, and the controls are left as far as loading got.
        /// </summary>
        void IQuestionDialog.LoadQuestion(ElementQuestion question)
        {
            try
            {
                if (question.QuestionText != null)
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(question.QuestionText);
                else
                    textWithFieldsBox_QuestionText.BuildContentsFromStringWithFields(new StringWithFields());
                // An empty or null ID leaves previousName unset. validateValues will then give the
                // question a generated ID on OK.
                if (question.QuestionID != null && question.QuestionID != "")
                {
                    this.previousName = question.QuestionID;
                    textBoxQuestionID.Text = question.QuestionID;
                }
                else textBoxQuestionID.Text = "";
                generatedID = question.GeneratedID;
                if (question.Helptext != null)
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(question.Helptext);
                else
                    textWithFieldsBox_HelpText.BuildContentsFromStringWithFields(new StringWithFields());
                // loadAnswer records which answer field this question already counts as using, for
                // the used-field bookkeeping.
                loadAnswer(question);
                amReferenced = question.IsReferenced();
                readOnly_Required1.ReadOnly_Checked = question.ReadOnly;
            }
            catch (Exception f) { MessageBox.Show(f.Message, Properties.Resources.MessageBoxTitle); }
        }

        DialogResult IQuestionDialog.ShowDialog(IWin32Window owner)
        {
            return ShowDialog(owner);
        }

        /// <summary>
        /// Selects the stored answer field and records its index both as the current holder of the
        /// usage count and as the value restored on cancel. A null Answer leaves both indexes at
        /// -1.
        /// </summary>
        private void loadAnswer(ElementQuestion pElement)
        {
            if (pElement.Answer != null)
            {
                comboBoxAnswerField.SelectedItem = pElement.Answer;
                lastSelectedAnswerIndex = comboBoxAnswerField.SelectedIndex;
                loadedAnswerIndex = lastSelectedAnswerIndex;
            }
           switch ((pElement).DefaultAnswerType) {
                case ElementQuestion.DefaultAnswerTypes.None:
                    radioButtonDefaultAnswerNone.Checked = true;
                    break;
                case ElementQuestion.DefaultAnswerTypes.TB:
                    radioButtonDefaultAnswerTextblock.Checked = true;
                    // Searches the whole tree for the stored textblock. Selecting it raises
                    // AfterSelect, which paints the node and loads the preview.
                    setSelectedNode(treeViewDefaultTextBlockAnswer.Nodes, pElement.SelObj);
                    break;
                case ElementQuestion.DefaultAnswerTypes.Field:
                    radioButtonDefaultAnswerField.Checked = true;
                    comboBoxDefaultAnswerField.SelectedItem = pElement.DefaultAnswerField;
                    break;
            }
        }

        /// <summary>
        /// Copies the dialog state into pElement. The question type is always TextBlock. Any
        /// exception is swallowed, so pElement may be only partly updated.
        /// </summary>
        public void GetResults(ElementQuestion pElement)
        {
            try
            {
                // savedQuestionText, savedHelpText and savedTextblockNode are filled only in
                // FormClosing, so GetResults must run after the dialog has closed. Called earlier,
                // they would be null or stale.
                pElement.QuestionText = savedQuestionText;
                pElement.Text_Block = true;
                pElement.QuestionType = ElementQuestion.QuestionTypes.TextBlock;
                pElement.QuestionID = textBoxQuestionID.Text.Trim();
                pElement.GeneratedID = generatedID;
                // Example: loaded as "Q1", renamed to "Q2", and referenced, so references to "Q1"
                // are rewritten to "Q2".
                if(amReferenced == true && previousName != textBoxQuestionID.Text.Trim())
                {
                    updateReferencedID(previousName, textBoxQuestionID.Text.Trim());
                }
                pElement.Answer = comboBoxAnswerField.SelectedItem as Field;
                // The three radio buttons are exclusive, so only one of these branches sets
                // DefaultAnswerType.
                if (radioButtonDefaultAnswerNone.Checked)
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
                }
                if (radioButtonDefaultAnswerTextblock.Checked)
                {
                    // Use a textblock.
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.TB;
                    // If the saved node is missing or carries no SelectionObject, the element
                    // keeps its previous SelObj.
                    if (savedTextblockNode != null && savedTextblockNode.Tag is SelectionObject)
                        pElement.SelObj = savedTextblockNode.Tag as SelectionObject;
                }
                if (radioButtonDefaultAnswerField.Checked)
                {
                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
                    pElement.DefaultAnswerField = comboBoxDefaultAnswerField.SelectedItem as Field;
                }
                pElement.Helptext = savedHelpText;
                pElement.ReadOnly = readOnly_Required1.ReadOnly_Checked;
                pElement.HasError = false;
            }
            catch (Exception) { }
            }//end GetResults

        /// <summary>
        /// true makes the tab contents read-only and disables OK, so the dialog can only be
        /// cancelled. Setting false only re-enables OK and does not undo SetReadOnly.
        /// </summary>
        private bool ReadOnly
        {
            set
            {
                if (value == true)
                    DialogHelper.SetReadOnly(tabControl);
                buttonOK.Enabled = !value;
            }
        }

        /// <summary>
        /// Shows the offending tab and control, reports the message, and then throws. The exception
        /// aborts validateValues at its first failing check, where it is caught and turned into
        /// false.
        /// </summary>
        private void ValidationError(string error, Control control, TabPage page)
        {
            tabControl.SelectTab(page);
            if (control is NumberWithDecimals)
                (control as NumberWithDecimals).SelectFirst();
            else
                control.Focus();
            MessageBox.Show(error, Properties.Resources.MessageBoxTitle);
            throw new Exception();
        }

        private void ErrorIf(string error, Control control, TabPage page, Boolean condition)
        {
            if (condition == true)
                ValidationError(error, control, page);
        }

        /// <summary>
        /// Returns false after the first failure, having already shown a message. It can also
        /// change the ID text box, by filling in a generated ID when the box is empty.
        /// </summary>
        private bool validateValues()
        {
            try
            {
                // Check valid answer field.
                ErrorIf(ERROR_SPECIFY_ANSWER, comboBoxAnswerField, tabPageGeneral, comboBoxAnswerField.Text == "");
                ErrorIf(ERROR_SPECIFY_FIELD_FOR_DEFAULT_ANSWER, comboBoxDefaultAnswerField, tabPageGeneral, radioButtonDefaultAnswerField.Checked && comboBoxDefaultAnswerField.Text == "");
                // A textblock default passes only when the selected node is a RichText or
                // ParameterizedRichText SelectionObject. These are the same nodes that setNodeType
                // shows in bold.
                ErrorIf(ERROR_SPECIFY_TEXTBLOCK_FOR_DEFAULT_ANSWER, treeViewDefaultTextBlockAnswer, tabPageGeneral,
                radioButtonDefaultAnswerTextblock.Checked && (treeViewDefaultTextBlockAnswer.SelectedNode == null ||
                !(treeViewDefaultTextBlockAnswer.SelectedNode.Tag is SelectionObject) ||
                (((treeViewDefaultTextBlockAnswer.SelectedNode.Tag as SelectionObject).SelectionType != SelectionObject.SelectionTypes.RichText) &&
                ((treeViewDefaultTextBlockAnswer.SelectedNode.Tag as SelectionObject).SelectionType != SelectionObject.SelectionTypes.ParameterizedRichText)))
                );

               // Check question reference.
                    //-value changed
                    //-empty field
                    //-not generated before
                if(generatedID == false && textBoxQuestionID.Text.Trim() != "")
                {
                    // Uniqueness is checked only when the user-entered ID differs from the loaded
                    // one. Example: loaded "Q1", typed "Q7", with "Q7" already in dict, shows the
                    // not-unique message and returns false.
                    if(this.previousName != textBoxQuestionID.Text.Trim() && this.validateQuestionID(textBoxQuestionID.Text.Trim()) == false)
                    {
                        MessageBox.Show(ERROR_REFERENCE_NOT_UNIQUE, Properties.Resources.MessageBoxTitle);
                        textBoxQuestionID.Select();
                        return false;
                    }
                }
                else if(textBoxQuestionID.Text.Trim().Equals(""))
                {
                    // An empty ID is replaced silently. generatedID is set even when generateNewID
                    // found no unique candidate.
                    textBoxQuestionID.Text = this.generateNewID();
                    generatedID = true;
                }
                   return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Each of the three radio handlers enables only the input that belongs to its option and
        /// disables the other.
        /// </summary>
        private void radioButtonDefaultAnswerNone_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDefaultAnswerNone.Checked)
            {
                panelDefaultTextBlockAnswer.Enabled = false;
                comboBoxDefaultAnswerField.Enabled = false;
            }
        }

        private void radioButtonDefaultAnswerText_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDefaultAnswerTextblock.Checked)
            {
                panelDefaultTextBlockAnswer.Enabled = true;
                comboBoxDefaultAnswerField.Enabled = false;
            }
        }

        private void radioButtonDefaultAnswerField_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonDefaultAnswerField.Checked)
            {
                panelDefaultTextBlockAnswer.Enabled = false;
                comboBoxDefaultAnswerField.Enabled = true;
            }
        }

        /// <summary>
        /// Regenerates the ID only when the current one was generated. It returns true in both
        /// cases.
        /// </summary>
        private bool questionChanged()
        {
            if (generatedID == true)
            {
                textBoxQuestionID.Text = this.generateNewID();
                generatedID = true;
                return true;
            }
            return true;
        }

        /// <summary>
        /// Validation runs only on smart forms with an answer selected, and only if the
        /// duplicate-field warning does not stop it. The dialog closes only when validateValues
        /// passes and DialogResult is set here, because the OK button has no DialogResult of its
        /// own.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        { 
            bool ans = true;
            if(isSmartForm && comboBoxAnswerField.Text != "")
            {
                int index = comboBoxAnswerField.SelectedIndex;
                Field field = comboBoxAnswerField.SelectedItem as Field;
                // Moves the used-field count from the previous answer field to the new one.
                // lastSelectedAnswerIndex is updated at once, so a second OK click after a failed
                // validation does not count the same field twice. The bookkeeping is kept if
                // validation then fails, until the dialog closes without OK.
                if(lastSelectedAnswerIndex != index)
                {
                    if (lastSelectedAnswerIndex >= 0)
                    {
                        Field oldField = comboBoxAnswerField.Items[lastSelectedAnswerIndex] as Field;
                        myFormObject.removeUsedField(oldField);
                    }
                    lastSelectedAnswerIndex = index;
                    myFormObject.addUsedField(field);
                }
                // Example: a field answering this question and one other has a count of 2, so the
                // user is asked whether to go on.
                if(myFormObject.findNumberUsedField(field) > 1)
                {                    
                    string questions = myFormObject.listQuestionsForUsedField(field);
                    var confirmationResult = System.Windows.Forms.MessageBox.Show(WARNING_DOUBLE_ANSWER_FIELD.Replace("$1",field.Name).Replace("$2", questions) + "\n" + MESS_CONTINUE,
                    FormEditorGUI.Properties.Resources.MessageBoxTitle,
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
                    // Answering No lets the OK go ahead. Answering Yes stays in the dialog with
                    // the answer combo box focused.
                    ans = confirmationResult == System.Windows.Forms.DialogResult.No ? true : false;
                    if (!ans)
                    {
                        comboBoxAnswerField.Select();
                    }
                }
            }
            if (ans && validateValues())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Returns true when the trimmed name is not yet used by any named question in the
        /// snapshot.
        /// </summary>
        private bool validateQuestionID(string name)
        {
            if (dict == null)
            {
                dict = new Dictionary<string, ElementQuestion>();
                myForm.RetrieveNamedQuestions(ref dict, null);
            }
            return dict.ContainsKey(name.Trim()) == false;
        }

        /// <summary>
        /// Tries one candidate and up to 10 more, 11 in all. It returns the last candidate even if
        /// none was unique, and in that case it leaves generatedID unchanged.
        /// </summary>
        private string generateNewID()
        {
            string newID = myForm.generateNewID();
            bool found = false;
            int i = 0;
            // found keeps the result of the last check, so after the loop it tells whether newID
            // is unique.
            while (((found = validateQuestionID(newID)) == false) && i < 10)
            {
                newID = myForm.generateNewID();
                i++;
            }
            if (found)
            {
                generatedID = true;
            }
            return newID;
        }

        /// <summary>
        /// Hands the rename to the form, which owns the question references.
        /// </summary>
        private void updateReferencedID(string previousID, string newID)
        {
            myForm.updateReferencedID(previousID, newID);
        }       

        /// <summary>
        /// Both insert handlers pass the clicked button on to the matching text box.
        /// </summary>
        private void ButtonInsertField_QuestionText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_QuestionText.InsertFieldFromDialog(sender as Button);
        }

        private void ButtonInsertField_HelpText_Click(object sender, EventArgs e)
        {
            textWithFieldsBox_HelpText.InsertFieldFromDialog(sender as Button);
        }

        /// <summary>
        /// The texts and the tree selection are copied here because GetResults reads only the saved
        /// copies. On any close other than OK, the usage count is moved back. Example: loaded at
        /// index 2, OK moved the count to index 5 and validation then failed, so on cancel index 5
        /// loses its count and index 2 gets it back.
        /// </summary>
        private void DialogQuestionTypeAdvancedText_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono clears the tree's selection once the dialog has closed.
            savedTextblockNode = treeViewDefaultTextBlockAnswer.SelectedNode;
            savedQuestionText = textWithFieldsBox_QuestionText.GetContentsAsStringWithFields();
            savedHelpText = textWithFieldsBox_HelpText.GetContentsAsStringWithFields();
            RegistrySettings.Write("FormTextBlockSelectionPreview", checkBoxPreview.Checked);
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
        
        /// <summary>
        /// Raises the event only when there is a subscriber. Otherwise htmlFile keeps the path
        /// passed in.
        /// </summary>
        private void showTBPreview(uint textblock, ref string htmlFile, string htmlDir)
        {
            if (GetTextblockContentsEvent != null)
            {
                GetTextblockContentsEvent(myLanguageId, myResourcesFolder, textblock, ref htmlFile, htmlDir);
            }
        }

         /// <summary>
         /// Selecting a rich-text node shows the browser and, when preview is on, loads that
         /// textblock's HTML. Any other node hides the browser.
         /// </summary>
         private void treeViewDefaultTextBlockAnswer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // A disabled panel or an unfocused tree would not show the native highlight, as
                // when a node is selected from code during load, so the selected node is painted
                // by hand.
                if (!panelContentGeneral.Enabled)
                {
                    treeViewDefaultTextBlockAnswer.SelectedNode.ForeColor = SystemColors.ControlText;
                    treeViewDefaultTextBlockAnswer.SelectedNode.BackColor = SystemColors.ControlDark;
                }
                else if (!treeViewDefaultTextBlockAnswer.Focused)
                {
                    treeViewDefaultTextBlockAnswer.SelectedNode.BackColor = SystemColors.ControlDark;
                    treeViewDefaultTextBlockAnswer.SelectedNode.ForeColor = SystemColors.HighlightText;
                }
                SelectionObject selectObj = e.Node.Tag as SelectionObject;
                if ((selectObj.SelectionType == SelectionObject.SelectionTypes.RichText) ||
                    (selectObj.SelectionType == SelectionObject.SelectionTypes.ParameterizedRichText))
                {
                    webBrowserPreview.Visible = true;
                    if (checkBoxPreview.Checked == true)
                    {
                        // The textblock number comes from the node's SelectionObject Id.
                        uint textblockNo = Convert.ToUInt32(selectObj.Id);
                        string htmlFile = myHtmlFile;

                        showTBPreview(textblockNo, ref htmlFile, myHtmlDir);
                        webBrowserPreview.Navigate(htmlFile);
                    }
                }
                else
                {
                    webBrowserPreview.Visible = false;
                }
            }
        }

        /// <summary>
        /// Rich-text nodes, the only ones validateValues accepts as a default answer, are shown in
        /// bold and all other nodes in regular type. It recurses through every level of the tree.
        /// </summary>
        private void setNodeType(TreeNodeCollection pNodeCollection)
        {
            Font fontBold = new Font(treeViewDefaultTextBlockAnswer.Font, System.Drawing.FontStyle.Bold);
            Font fontRegular = new Font(treeViewDefaultTextBlockAnswer.Font, System.Drawing.FontStyle.Regular);
            SelectionObject tmpObject;
            foreach (TreeNode pNode in pNodeCollection)
            {
                tmpObject = pNode.Tag as SelectionObject;
                if ((tmpObject.SelectionType == SelectionObject.SelectionTypes.RichText) ||
                     (tmpObject.SelectionType == SelectionObject.SelectionTypes.ParameterizedRichText))
                    pNode.NodeFont = fontBold;
                else
                    pNode.NodeFont = fontRegular;

                if (pNode.Nodes != null)
                    setNodeType(pNode.Nodes);
            }


        }

        /// <summary>
        /// Each top-level node is cloned together with its subtree and expanded, so this dialog
        /// never adds to or changes the caller's collection.
        /// </summary>
        private void RefreshTextblockCollection(TreeNodeCollection myTBCollection)
        {
            if ((myTBCollection != null) && (myTBCollection.Count > 0))
            {
                Font fontRegular = new Font(treeViewDefaultTextBlockAnswer.Font, System.Drawing.FontStyle.Regular);
                TreeNode childed;
                foreach (TreeNode NodeChild in myTBCollection)
                {
                    childed = NodeChild.Clone() as TreeNode;
                    childed.Expand();
                    treeViewDefaultTextBlockAnswer.Nodes.Add(childed);

                }
                
            }
            if (treeViewDefaultTextBlockAnswer.Nodes != null)            
                setNodeType(treeViewDefaultTextBlockAnswer.Nodes);            
        }

        /// <summary>
        /// Matches on both Name and Path and scans the whole tree without stopping, so if several
        /// nodes match, the last one found stays selected. A null target selects nothing.
        /// </summary>
        private void setSelectedNode(TreeNodeCollection pNodeCollection, SelectionObject matchtofind)
        {
            SelectionObject tmpObject;
            foreach (TreeNode pNode in pNodeCollection)
            {
                tmpObject = pNode.Tag as SelectionObject;
                if (matchtofind != null)
                {
                    if (tmpObject.Name.Equals(matchtofind.Name) && tmpObject.Path.Equals(matchtofind.Path))
                    {
                         treeViewDefaultTextBlockAnswer.SelectedNode = pNode as TreeNode;                        
                    }
                }
                // Call recursively.
                if (pNode.Nodes.Count > 0)
                {
                    setSelectedNode(pNode.Nodes, matchtofind);
                }
            }
        }

        /// <summary>
        /// Removes the HTML preview file once the dialog has closed.
        /// </summary>
        private void DialogQuestionTypeAdvancedText_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (File.Exists(myHtmlFile))
            {
                File.Delete(myHtmlFile);
            }
        }

        /// <summary>
        /// Resets the hand-painted colours so the native selection highlight shows while the tree
        /// has focus. MouseDown does the same.
        /// </summary>
        private void treeViewDefaultTextBlockAnswer_Enter(object sender, EventArgs e)
        {
            if (treeViewDefaultTextBlockAnswer.SelectedNode != null)
            {
                treeViewDefaultTextBlockAnswer.SelectedNode.BackColor = treeViewDefaultTextBlockAnswer.BackColor;
                treeViewDefaultTextBlockAnswer.SelectedNode.ForeColor = treeViewDefaultTextBlockAnswer.ForeColor;
            }
        }

        /// <summary>
        /// Repaints the selected node when focus leaves the tree, so the choice stays visible.
        /// </summary>
        private void treeViewDefaultTextBlockAnswer_Leave(object sender, EventArgs e)
        {
            if (treeViewDefaultTextBlockAnswer.SelectedNode != null)
            {
                treeViewDefaultTextBlockAnswer.SelectedNode.BackColor = SystemColors.ControlDark;
                treeViewDefaultTextBlockAnswer.SelectedNode.ForeColor = SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// Shows or collapses the preview pane. When the pane is turned on, the preview is reloaded
        /// for the node that is already selected, because no AfterSelect event follows.
        /// </summary>
        private void checkBoxPreview_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPreview.Checked == true)
            {
                splitContainerTB.Panel2Collapsed = false;
                if (treeViewDefaultTextBlockAnswer.SelectedNode != null)
                {
                    SelectionObject selObj = treeViewDefaultTextBlockAnswer.SelectedNode.Tag as SelectionObject;
                    if (selObj.SelectionType == SelectionObject.SelectionTypes.RichText ||
                        selObj.SelectionType == SelectionObject.SelectionTypes.ParameterizedRichText)
                    {
                        webBrowserPreview.Visible = true;
                        uint textblockNo = Convert.ToUInt32(selObj.Id);
                        string htmlFile = myHtmlFile;

                        showTBPreview(textblockNo, ref htmlFile, myHtmlDir);
                        webBrowserPreview.Navigate(htmlFile);
                    }
                }
            }
            else
            {
                splitContainerTB.Panel2Collapsed = true;
            }
        }

        private void treeViewDefaultTextBlockAnswer_MouseDown(object sender, MouseEventArgs e)
        {
            if (treeViewDefaultTextBlockAnswer.SelectedNode != null)
            {
                treeViewDefaultTextBlockAnswer.SelectedNode.BackColor = treeViewDefaultTextBlockAnswer.BackColor;
                treeViewDefaultTextBlockAnswer.SelectedNode.ForeColor = treeViewDefaultTextBlockAnswer.ForeColor;
            }
        }

        /// <summary>
        /// The Help button and F1, on the button or on the form, raise the same topic.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            if (ShowHelpEvent != null)
            {
                ShowHelpEvent("22075");
            }
        }

        private void buttonHelp_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (ShowHelpEvent != null)
            {
                ShowHelpEvent("22075");
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the image list and the
        /// text-with-fields boxes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Cancel closes through its DialogResult, while OK closes only through
        /// buttonOK_Click. Both field combo boxes are sorted drop-down lists, so the stored indexes
        /// refer to the sorted order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogQuestionTypeAdvancedText));
            this.splitContainerTB = new System.Windows.Forms.SplitContainer();
            this.panelDefaultTextBlockAnswer = new System.Windows.Forms.Panel();
            this.treeViewDefaultTextBlockAnswer = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.labelPreview = new System.Windows.Forms.Label();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.webBrowserPreview = new System.Windows.Forms.WebBrowser();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.panelContentGeneral = new System.Windows.Forms.Panel();
            this.readOnly_Required1 = new FormEditorGUI.Dialogs.Component.ReadOnly_Required();
            this.textWithFieldsBox_HelpText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_HelpText = new System.Windows.Forms.Button();
            this.textWithFieldsBox_QuestionText = new TextWithFieldsBox(this.components);
            this.ButtonInsertField_QuestionText = new System.Windows.Forms.Button();
            this.comboBoxAnswerField = new System.Windows.Forms.ComboBox();
            this.labelHelptext = new System.Windows.Forms.Label();
            this.groupBoxDefaultAnswer = new System.Windows.Forms.GroupBox();
            this.checkBoxPreview = new System.Windows.Forms.CheckBox();
            this.radioButtonDefaultAnswerNone = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultAnswerTextblock = new System.Windows.Forms.RadioButton();
            this.radioButtonDefaultAnswerField = new System.Windows.Forms.RadioButton();
            this.comboBoxDefaultAnswerField = new System.Windows.Forms.ComboBox();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.labelAnswer = new System.Windows.Forms.Label();
            this.tabPageAdvanced = new System.Windows.Forms.TabPage();
            this.panelContentAdvanced = new System.Windows.Forms.Panel();
            this.labelQuestionID = new System.Windows.Forms.Label();
            this.textBoxQuestionID = new System.Windows.Forms.TextBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.splitContainerTB.Panel1.SuspendLayout();
            this.splitContainerTB.Panel2.SuspendLayout();
            this.splitContainerTB.SuspendLayout();
            this.panelDefaultTextBlockAnswer.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panelContentGeneral.SuspendLayout();
            this.groupBoxDefaultAnswer.SuspendLayout();
            this.tabPageAdvanced.SuspendLayout();
            this.panelContentAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerTB
            // 
            this.splitContainerTB.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainerTB, "splitContainerTB");
            this.splitContainerTB.Name = "splitContainerTB";
            // 
            // splitContainerTB.Panel1
            // 
            this.splitContainerTB.Panel1.Controls.Add(this.panelDefaultTextBlockAnswer);
            // 
            // splitContainerTB.Panel2
            // 
            this.splitContainerTB.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainerTB.Panel2.Controls.Add(this.labelPreview);
            this.splitContainerTB.Panel2.Controls.Add(this.panelPreview);
            // 
            // panelDefaultTextBlockAnswer
            // 
            this.panelDefaultTextBlockAnswer.Controls.Add(this.treeViewDefaultTextBlockAnswer);
            resources.ApplyResources(this.panelDefaultTextBlockAnswer, "panelDefaultTextBlockAnswer");
            this.panelDefaultTextBlockAnswer.Name = "panelDefaultTextBlockAnswer";
            // 
            // treeViewDefaultTextBlockAnswer
            // 
            this.treeViewDefaultTextBlockAnswer.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.treeViewDefaultTextBlockAnswer, "treeViewDefaultTextBlockAnswer");
            this.treeViewDefaultTextBlockAnswer.ImageList = this.imageList1;
            this.treeViewDefaultTextBlockAnswer.Name = "treeViewDefaultTextBlockAnswer";
            this.treeViewDefaultTextBlockAnswer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewDefaultTextBlockAnswer_AfterSelect);
            this.treeViewDefaultTextBlockAnswer.Enter += new System.EventHandler(this.treeViewDefaultTextBlockAnswer_Enter);
            this.treeViewDefaultTextBlockAnswer.Leave += new System.EventHandler(this.treeViewDefaultTextBlockAnswer_Leave);
            this.treeViewDefaultTextBlockAnswer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewDefaultTextBlockAnswer_MouseDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "richtextblock.ico");
            this.imageList1.Images.SetKeyName(4, "richtextblock_selected.ico");
            // 
            // labelPreview
            // 
            this.labelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.labelPreview, "labelPreview");
            this.labelPreview.Name = "labelPreview";
            // 
            // panelPreview
            // 
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.BackColor = System.Drawing.SystemColors.Control;
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPreview.Controls.Add(this.webBrowserPreview);
            this.panelPreview.Name = "panelPreview";
            // 
            // webBrowserPreview
            // 
            this.webBrowserPreview.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowserPreview, "webBrowserPreview");
            this.webBrowserPreview.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserPreview.Name = "webBrowserPreview";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageAdvanced);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panelContentGeneral);
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // panelContentGeneral
            // 
            this.panelContentGeneral.Controls.Add(this.readOnly_Required1);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_HelpText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_HelpText);
            this.panelContentGeneral.Controls.Add(this.textWithFieldsBox_QuestionText);
            this.panelContentGeneral.Controls.Add(this.ButtonInsertField_QuestionText);
            this.panelContentGeneral.Controls.Add(this.comboBoxAnswerField);
            this.panelContentGeneral.Controls.Add(this.labelHelptext);
            this.panelContentGeneral.Controls.Add(this.groupBoxDefaultAnswer);
            this.panelContentGeneral.Controls.Add(this.labelQuestion);
            this.panelContentGeneral.Controls.Add(this.labelAnswer);
            resources.ApplyResources(this.panelContentGeneral, "panelContentGeneral");
            this.panelContentGeneral.Name = "panelContentGeneral";
            // 
            // readOnly_Required1
            // 
            resources.ApplyResources(this.readOnly_Required1, "readOnly_Required1");
            this.readOnly_Required1.Name = "readOnly_Required1";
            this.readOnly_Required1.ReadOnly_Checked = false;
            this.readOnly_Required1.ReadOnly_Visible = true;
            // 
            // textWithFieldsBox_HelpText
            // 
            this.textWithFieldsBox_HelpText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBox_HelpText, "textWithFieldsBox_HelpText");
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
            this.textWithFieldsBox_QuestionText.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textWithFieldsBox_QuestionText, "textWithFieldsBox_QuestionText");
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
            this.groupBoxDefaultAnswer.Controls.Add(this.checkBoxPreview);
            this.groupBoxDefaultAnswer.Controls.Add(this.splitContainerTB);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerNone);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerTextblock);
            this.groupBoxDefaultAnswer.Controls.Add(this.radioButtonDefaultAnswerField);
            this.groupBoxDefaultAnswer.Controls.Add(this.comboBoxDefaultAnswerField);
            resources.ApplyResources(this.groupBoxDefaultAnswer, "groupBoxDefaultAnswer");
            this.groupBoxDefaultAnswer.Name = "groupBoxDefaultAnswer";
            this.groupBoxDefaultAnswer.TabStop = false;
            // 
            // checkBoxPreview
            // 
            resources.ApplyResources(this.checkBoxPreview, "checkBoxPreview");
            this.checkBoxPreview.Checked = true;
            this.checkBoxPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPreview.Name = "checkBoxPreview";
            this.checkBoxPreview.UseVisualStyleBackColor = true;
            this.checkBoxPreview.CheckedChanged += new System.EventHandler(this.checkBoxPreview_CheckedChanged);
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
            // radioButtonDefaultAnswerTextblock
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerTextblock, "radioButtonDefaultAnswerTextblock");
            this.radioButtonDefaultAnswerTextblock.Name = "radioButtonDefaultAnswerTextblock";
            this.radioButtonDefaultAnswerTextblock.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerTextblock.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerText_CheckedChanged);
            // 
            // radioButtonDefaultAnswerField
            // 
            resources.ApplyResources(this.radioButtonDefaultAnswerField, "radioButtonDefaultAnswerField");
            this.radioButtonDefaultAnswerField.Name = "radioButtonDefaultAnswerField";
            this.radioButtonDefaultAnswerField.UseVisualStyleBackColor = true;
            this.radioButtonDefaultAnswerField.CheckedChanged += new System.EventHandler(this.radioButtonDefaultAnswerField_CheckedChanged);
            // 
            // comboBoxDefaultAnswerField
            // 
            this.comboBoxDefaultAnswerField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxDefaultAnswerField, "comboBoxDefaultAnswerField");
            this.comboBoxDefaultAnswerField.FormattingEnabled = true;
            this.comboBoxDefaultAnswerField.Name = "comboBoxDefaultAnswerField";
            this.comboBoxDefaultAnswerField.Sorted = true;
            // 
            // labelQuestion
            // 
            resources.ApplyResources(this.labelQuestion, "labelQuestion");
            this.labelQuestion.Name = "labelQuestion";
            // 
            // labelAnswer
            // 
            resources.ApplyResources(this.labelAnswer, "labelAnswer");
            this.labelAnswer.Name = "labelAnswer";
            // 
            // tabPageAdvanced
            // 
            this.tabPageAdvanced.Controls.Add(this.panelContentAdvanced);
            resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
            this.tabPageAdvanced.Name = "tabPageAdvanced";
            this.tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // panelContentAdvanced
            // 
            this.panelContentAdvanced.Controls.Add(this.labelQuestionID);
            this.panelContentAdvanced.Controls.Add(this.textBoxQuestionID);
            resources.ApplyResources(this.panelContentAdvanced, "panelContentAdvanced");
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
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.buttonHelp_HelpRequested);
            // 
            // DialogQuestionTypeAdvancedText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogQuestionTypeAdvancedText";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogQuestionTypeAdvancedText_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogQuestionTypeAdvancedText_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.buttonHelp_HelpRequested);
            this.splitContainerTB.Panel1.ResumeLayout(false);
            this.splitContainerTB.Panel2.ResumeLayout(false);
            this.splitContainerTB.ResumeLayout(false);
            this.panelDefaultTextBlockAnswer.ResumeLayout(false);
            this.panelPreview.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.panelContentGeneral.ResumeLayout(false);
            this.panelContentGeneral.PerformLayout();
            this.groupBoxDefaultAnswer.ResumeLayout(false);
            this.groupBoxDefaultAnswer.PerformLayout();
            this.tabPageAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.ResumeLayout(false);
            this.panelContentAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
