/*
 * Edits one section element in a modal WinForms dialog with three tabs: general settings, include
 * conditions and an advanced answer field. The constructor sets which controls are enabled from
 * the read-only flag, the parent-group flag and the main form's DB-B login, then fills the field
 * lists. loadSection copies an ElementSection into the controls and keeps its QForm identifiers
 * and section ID in private strings. The QForm picker can replace those strings. OK closes only
 * when the conditions are valid, and getResults writes every value back to an element, raising the
 * caller's dirty flag on each difference.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using ProductDefinitionObjectClass;
using ProductDefinitionEditorGui.Dialogues.Component;
using ProductDefinitionEditorGui.Properties;

namespace ProductDefinitionEditorGui.Dialogues
{
  /// <summary>
  /// Content Wizard Section Element Dialogue Form 
  /// </summary>
  public class DialogueSection : Form
  {

    #region Private Section Variables

    /// <summary>
    /// Owns the error provider; Dispose releases it through this container.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Supplies help topics, the field collection, the selected element's answer-field error flag
    /// and the DB-B login check.
    /// </summary>
    private MainProductDefinitionEditorForm mainForm;
    /// <summary>
    /// Null until loadSection runs; buttonSelQForm_Click uses it to preset the picker.
    /// </summary>
    private ElementSection myElement;

    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.ErrorProvider errorProviderSections;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonOk;
    private TabControl tabControlSection;
    private TabPage tabPageGeneral;
    private Panel panelsection;
    private CheckBox checkBoxOptional;
    private CheckBox checkBoxSelected;
    private Label ErrorQFormLabel;
    private Button buttonSelQForm;
    private TextBox textBoxQForm;
    private Label labelQForm;
    private TextBox sectionTitleTextBox;
    private Label labelSectionName;
    /// <summary>
    /// The QForm text box shows only the display name, so the gid, id and path live here between
    /// loadSection or the picker and getResults.
    /// </summary>
    private string qformgid = "";
    private string qformid = "";
    private string qformpath = "";
    /// <summary>
    /// An empty value marks a section without an ID, and getResults then generates one.
    /// </summary>
    private string sectionID = "";
    private TabPage tabPageCondition;
    private Panel panelConditions;
    private GroupBox groupBoxDisplay;
    private TextBox textBoxQuestion;
    private Label labelQuestionText;
    private IncludeCondition includeConditionSection;
    private TabPage tabPageAdvanced;
    private ChooseFieldVariable chooseFieldVariableSection;
    private Label labelError;
    /// <summary>
    /// When true, the section is forced optional with the checkbox locked, and the display group
    /// stays disabled.
    /// </summary>
    private bool parent_group ;
    #endregion

    #region Constructor

    /// <summary>
    /// Type DialogueSection constructor. 
    /// </summary>
    /// <param name="readOnly">Controls whether this </param>
    /// <param name="_mainForm">Calling applications Main Form class instance.</param>
    public DialogueSection(bool readOnly, MainProductDefinitionEditorForm _mainForm, bool parentgroup)
    {
      mainForm = _mainForm;
      InitializeComponent();
      // Replaces the designer's default condition captions with the localized resource strings.
      includeConditionSection.ConditionText = Resources.Condition_Dialog_Section;
      includeConditionSection.CheckBoxConditionText = Resources.ConditionCB_Dialog_Section;
      panelsection.Enabled = !readOnly;
      panelConditions.Enabled = !readOnly;
      // The title box is still empty at this point, so OK starts disabled until ValidateSection
      // runs on a title change.
      this.buttonOk.Enabled = (!readOnly && !sectionTitleTextBox.Text.Equals(string.Empty));
      // If this changes the box, CheckedChanged fires while parent_group is still false, which is
      // why groupBoxDisplay is recomputed below.
      checkBoxOptional.Checked = parentgroup;
      checkBoxOptional.Enabled = !parentgroup;
      // When the box is locked by a parent group, checkBoxSelected keeps its designer state.
      if (checkBoxOptional.Enabled)
      {
        checkBoxSelected.Enabled = checkBoxOptional.Checked;
      }
      // Overrides the value set by the CheckedChanged handler, which ran before parent_group was
      // assigned.
      groupBoxDisplay.Enabled = !parentgroup && checkBoxOptional.Checked;
      buttonCancel.Enabled = true;
      if (!readOnly)
      {
        // Puts the cursor in the title box so an editable dialog can be typed into at once.
        sectionTitleTextBox.Select();
      }
      parent_group = parentgroup;
      // enable advanced DB-B answer fields only when logged in to DB-B
      if (!mainForm.HasDBB())
      {
        // Index 2 is tabPageAdvanced, the third page added to the tab control.
        this.tabControlSection.TabPages[2].Enabled = false;
      }
      this.chooseFieldVariableSection.Enabled = !readOnly;
      // The constructor casts parentNode.Tag to ElementBase below, so it needs a selected node
      // whose parent carries an ElementBase tag.
      TreeNode parentNode = mainForm.findParent(mainForm.mySelectedTreeNode);
      // New projects take condition fields from the parent element's own list; other projects use
      // the whole refreshed field collection.
      if (mainForm.MyIsNewProject())
      {
        this.FillFieldListsForConditionsNew(parentNode);
      }
      else
      {
        this.FillFieldListsForConditions();
      }
      this.chooseFieldVariableSection.FillFieldList((parentNode.Tag as ElementBase).availableFieldsSF);
    }

    #endregion

    #region Public Section Methods

    /// <summary>
    /// Sets the display of the control as general or conditions.
    /// </summary>
    /// <param name="tabnr">The tab to display.</param>
    public void SetActiveTab(int tabnr)
    {
      // Ignores indexes past the last tab, so with three tabs a value of 3 leaves the current tab
      // selected.
      if (tabControlSection.TabCount > tabnr)
        tabControlSection.SelectedIndex = tabnr;
    }

    /// <summary>
    /// Validates that the conditions are populated if the IncludeCondition control is checked.
    /// </summary>
    /// <returns>Boolean indicated whether the include condition fields are valid.</returns>
    private Boolean ValidateConditions()
    {
      // The condition checkbox is on but no rows were entered, so the dialog stays open after the
      // message.
      if (includeConditionSection.UseCondition && includeConditionSection.NumberOfConditions() == 0)
      {
        System.Windows.Forms.MessageBox.Show(Resources.ConditionError, Resources.CONTENT_WIZARD);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Validate section title and enable Ok button if appropriate
    /// </summary>
    private void ValidateSection()
    {
      // enable OK button
      this.buttonOk.Enabled = true;

      // check editor fields
      if (sectionTitleTextBox.Text.Contains("\\"))
      {
        // Warns about a backslash in the title and disables OK; the TextChanged handler then
        // removes the character.
        MessageBox.Show(Resources.ERROR_section_title, Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        this.buttonOk.Enabled = false;
      }
      if (sectionTitleTextBox.Text.Equals(String.Empty))
      {
        this.buttonOk.Enabled = false;
      }
    }


    /// <summary>
    /// This function refills the fieldlists for the Conditions.
    /// All Fields before the current row are listet in the editiert.
    /// </summary>
    public void FillFieldListsForConditions()
    {            
      // Refreshes the field collection first so the list matches the current tree.
      mainForm.RefreshFieldCollection();
      includeConditionSection.fillfields(this.mainForm.myFieldCollection);
    }

    /// <summary>
    /// Fill field list
    /// </summary>
    /// <param name="parentNode"></param>
    private void FillFieldListsForConditionsNew(TreeNode parentNode)
    {
      mainForm.RefreshFieldCollection();
      // Leaves the condition field list untouched when the parent node or its field list is
      // missing.
      if (parentNode != null && parentNode.Tag is ElementBase)
      {
        if ((parentNode.Tag as ElementBase).availableFieldsForCond != null)
        {
          includeConditionSection.fillfieldsNew((parentNode.Tag as ElementBase).availableFieldsForCond);
        }
      }
    }

    #endregion

    #region Private Event Methods

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      // buttonCancel also has DialogResult.Cancel set in the designer; Close ends the modal loop.
      DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
      // Clears the stale answer-field error as soon as the user picks a field, before conditions
      // are validated.
      if (chooseFieldVariableSection.AmDirty)
      {
        mainForm.mySelectedElement.HasAnswerFieldErrors = false;
      }
      // If validation fails, the dialog stays open and DialogResult is not set.
      if (this.ValidateConditions())
      {
        DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    #endregion

    #region Public Section Methods

    /// <summary>
    /// Get the tuple results of this Dialog and insert them into the passed value object
    /// </summary>
    /// <param name="pElement">Passed value object to be modified</param>
    /// <param name="dirty">Boolean value indicating if the value object was modified</param>
    /// <returns>void</returns>
    public void getResults(ElementSection pElement, ref bool dirty)
    {
      // Each value is compared before it is overwritten, and dirty is only ever set to true, so
      // the caller's starting value survives when nothing differs.
      try
      {
        // Title
        if (!pElement.SectionTitle.Equals(sectionTitleTextBox.Text))
        {
          dirty = true;
        }
        pElement.SectionTitle = sectionTitleTextBox.Text;

        // optional
        if (pElement.Mandatory == checkBoxOptional.Checked)
        {
          dirty = true;
        }
        pElement.Mandatory = (!checkBoxOptional.Checked);

        // selected
        if (pElement.DefaultSelect != checkBoxSelected.Checked)
        {
          dirty = true;
        }
        pElement.DefaultSelect = checkBoxSelected.Checked;

        // qform
        // if changed, clear error flag
        if (!pElement.QForm.Equals(this.textBoxQForm.Text))
        {
          // A new QForm name or path makes any earlier QForm error state obsolete, so it is reset.
          pElement.ErrorState = 0;
          dirty = true;
        }
        pElement.QForm = this.textBoxQForm.Text;

        // qform guid
        if (!pElement.QFormGid.Equals(qformgid))
        {
          dirty = true;
        }
        pElement.QFormGid = qformgid;

        // qform id
        pElement.QFormId = qformid;

        // qform path
        // if changed, clear error flag
        if (!pElement.QFormPath.Equals(qformpath))
        {
          pElement.ErrorState = 0;
          dirty = true;
        }
        pElement.QFormPath = qformpath;

        // if new, generate section ID
        if (sectionID.Equals(""))
        {
          // A section loaded without an ID gets a new one, and it is also stored in sectionID for
          // later calls.
          sectionID = pElement.generateNewID();
        }
        pElement.SectionID = sectionID;

        // conditions
        if (pElement.UseCondition != this.includeConditionSection.UseCondition)
        {
          dirty = true;
        }
        pElement.UseCondition = this.includeConditionSection.UseCondition;

        // The question text is copied even when the display group is disabled.
        if (!pElement.QuestionText.Equals(textBoxQuestion.Text))
        {
          dirty = true;
        }
        pElement.QuestionText = textBoxQuestion.Text;

        if (includeConditionSection.AmDirty)
        {
          dirty = true;
        }
        // AnswerField is written only when the picker changed; otherwise the element keeps its
        // previous field.
        if (chooseFieldVariableSection.AmDirty)
        {
          dirty = true;
          pElement.AnswerField = chooseFieldVariableSection.SelectedField;
        }
        if (pElement.ConditionAnd != this.includeConditionSection.ConditionAnd)
        { // order of conditions changed
          dirty = true;
        }
        // == binds tighter than !=, so (ShowHide == 0) is compared with ConditionInclude: ShowHide
        // 1 with include checked gives false != true, which sets dirty.
        if (pElement.ShowHide == 0 != this.includeConditionSection.ConditionInclude)
        {// include/exclude changed
          dirty = true;
        }
        // Stores 0 for include and 1 for exclude, matching how loadSection reads it back.
        pElement.ShowHide = (this.includeConditionSection.ConditionInclude) ? 0 : 1;
        pElement.ConditionAnd = this.includeConditionSection.ConditionAnd;

        // save condition list
        this.includeConditionSection.getConditionList(ref pElement.ConditionList);

      }

      catch (Exception)
      {
      }

    }

    /// <summary>
    /// Load the tuple values of the value object passed.
    /// </summary>
    /// <param name="pElement">Passed value object to be modified</param>
    /// <returns>void</returns>
    public void loadSection(ElementSection pElement)
    {
      // Title
      sectionTitleTextBox.Text = pElement.SectionTitle;
      // optional
      checkBoxOptional.Checked = (!pElement.Mandatory);
      // The Selected option applies only to optional sections.
      checkBoxSelected.Enabled = checkBoxOptional.Checked;
      checkBoxSelected.Checked = pElement.DefaultSelect;
      textBoxQuestion.Text = pElement.QuestionText;
      // Uses the stored parent_group so a loaded element cannot re-enable the group under a parent
      // group.
      groupBoxDisplay.Enabled = !parent_group && checkBoxOptional.Checked;
      // Flags a QForm error recorded on the element until the user picks a new QForm.
      ErrorQFormLabel.Visible = ((pElement.ErrorState != 0) ? true : false);
      // qform
      this.textBoxQForm.Text = pElement.QForm;
      // These hidden identifiers go back unchanged in getResults unless the picker replaces them.
      qformgid = pElement.QFormGid;
      qformid = pElement.QFormId;
      qformpath = pElement.QFormPath;
      myElement = pElement;
      // section ID
      sectionID = pElement.SectionID;

      // conditions
      this.includeConditionSection.UseCondition = pElement.UseCondition;
      // ShowHide 0 means include, the same encoding getResults writes.
      this.includeConditionSection.ConditionInclude = (pElement.ShowHide == 0);
      this.includeConditionSection.ConditionAnd = pElement.ConditionAnd;
      this.includeConditionSection.setConditionList(ref pElement.ConditionList);

      // status field
      this.chooseFieldVariableSection.SelectedField = pElement.AnswerField;
      // Reads the error flag from the main form's selected element, not from pElement.
      if (mainForm.mySelectedElement.HasAnswerFieldErrors)
      {
        labelError.ForeColor = Color.Red;
        labelError.Text = "Status field " + pElement.AnswerField + " is no longer available. Please choose another field.";
      }
      else
      {
        labelError.Text = String.Empty;
      }
      myElement = pElement;
    }

    #endregion

    #region Windows Designer Implementations

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only managed components in the container are disposed, and only on an explicit dispose.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogueSection));
      this.panelButtons = new System.Windows.Forms.Panel();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonOk = new System.Windows.Forms.Button();
      this.errorProviderSections = new System.Windows.Forms.ErrorProvider(this.components);
      this.tabControlSection = new System.Windows.Forms.TabControl();
      this.tabPageGeneral = new System.Windows.Forms.TabPage();
      this.panelsection = new System.Windows.Forms.Panel();
      this.groupBoxDisplay = new System.Windows.Forms.GroupBox();
      this.textBoxQuestion = new System.Windows.Forms.TextBox();
      this.labelQuestionText = new System.Windows.Forms.Label();
      this.checkBoxOptional = new System.Windows.Forms.CheckBox();
      this.checkBoxSelected = new System.Windows.Forms.CheckBox();
      this.ErrorQFormLabel = new System.Windows.Forms.Label();
      this.buttonSelQForm = new System.Windows.Forms.Button();
      this.textBoxQForm = new System.Windows.Forms.TextBox();
      this.labelQForm = new System.Windows.Forms.Label();
      this.sectionTitleTextBox = new System.Windows.Forms.TextBox();
      this.labelSectionName = new System.Windows.Forms.Label();
      this.tabPageCondition = new System.Windows.Forms.TabPage();
      this.panelConditions = new System.Windows.Forms.Panel();
      this.includeConditionSection = new ProductDefinitionEditorGui.Dialogues.Component.IncludeCondition();
      this.tabPageAdvanced = new System.Windows.Forms.TabPage();
      this.labelError = new System.Windows.Forms.Label();
      this.chooseFieldVariableSection = new ProductDefinitionEditorGui.Dialogues.Component.ChooseFieldVariable();
      this.panelButtons.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderSections)).BeginInit();
      this.tabControlSection.SuspendLayout();
      this.tabPageGeneral.SuspendLayout();
      this.panelsection.SuspendLayout();
      this.groupBoxDisplay.SuspendLayout();
      this.tabPageCondition.SuspendLayout();
      this.panelConditions.SuspendLayout();
      this.tabPageAdvanced.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelButtons
      // 
      this.panelButtons.Controls.Add(this.buttonHelp);
      this.panelButtons.Controls.Add(this.buttonCancel);
      this.panelButtons.Controls.Add(this.buttonOk);
      resources.ApplyResources(this.panelButtons, "panelButtons");
      this.panelButtons.Name = "panelButtons";
      // 
      // buttonHelp
      // 
      resources.ApplyResources(this.buttonHelp, "buttonHelp");
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // buttonCancel
      // 
      resources.ApplyResources(this.buttonCancel, "buttonCancel");
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonOk
      // 
      resources.ApplyResources(this.buttonOk, "buttonOk");
      this.buttonOk.Name = "buttonOk";
      this.buttonOk.UseVisualStyleBackColor = true;
      this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
      // 
      // errorProviderSections
      // 
      this.errorProviderSections.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.errorProviderSections.ContainerControl = this;
      // 
      // tabControlSection
      // 
      resources.ApplyResources(this.tabControlSection, "tabControlSection");
      this.tabControlSection.Controls.Add(this.tabPageGeneral);
      this.tabControlSection.Controls.Add(this.tabPageCondition);
      this.tabControlSection.Controls.Add(this.tabPageAdvanced);
      this.tabControlSection.Name = "tabControlSection";
      this.tabControlSection.SelectedIndex = 0;
      // 
      // tabPageGeneral
      // 
      this.tabPageGeneral.Controls.Add(this.panelsection);
      resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
      this.tabPageGeneral.Name = "tabPageGeneral";
      this.tabPageGeneral.UseVisualStyleBackColor = true;
      // 
      // panelsection
      // 
      this.panelsection.Controls.Add(this.groupBoxDisplay);
      this.panelsection.Controls.Add(this.checkBoxOptional);
      this.panelsection.Controls.Add(this.checkBoxSelected);
      this.panelsection.Controls.Add(this.ErrorQFormLabel);
      this.panelsection.Controls.Add(this.buttonSelQForm);
      this.panelsection.Controls.Add(this.textBoxQForm);
      this.panelsection.Controls.Add(this.labelQForm);
      this.panelsection.Controls.Add(this.sectionTitleTextBox);
      this.panelsection.Controls.Add(this.labelSectionName);
      resources.ApplyResources(this.panelsection, "panelsection");
      this.panelsection.Name = "panelsection";
      // 
      // groupBoxDisplay
      // 
      this.groupBoxDisplay.Controls.Add(this.textBoxQuestion);
      this.groupBoxDisplay.Controls.Add(this.labelQuestionText);
      resources.ApplyResources(this.groupBoxDisplay, "groupBoxDisplay");
      this.groupBoxDisplay.Name = "groupBoxDisplay";
      this.groupBoxDisplay.TabStop = false;
      // 
      // textBoxQuestion
      // 
      resources.ApplyResources(this.textBoxQuestion, "textBoxQuestion");
      this.textBoxQuestion.Name = "textBoxQuestion";
      // 
      // labelQuestionText
      // 
      resources.ApplyResources(this.labelQuestionText, "labelQuestionText");
      this.labelQuestionText.Name = "labelQuestionText";
      // 
      // checkBoxOptional
      // 
      resources.ApplyResources(this.checkBoxOptional, "checkBoxOptional");
      this.checkBoxOptional.Name = "checkBoxOptional";
      this.checkBoxOptional.UseVisualStyleBackColor = true;
      this.checkBoxOptional.CheckedChanged += new System.EventHandler(this.checkBoxOptional_CheckedChanged);
      // 
      // checkBoxSelected
      // 
      resources.ApplyResources(this.checkBoxSelected, "checkBoxSelected");
      this.checkBoxSelected.Name = "checkBoxSelected";
      this.checkBoxSelected.UseVisualStyleBackColor = true;
      // 
      // ErrorQFormLabel
      // 
      this.ErrorQFormLabel.BackColor = System.Drawing.Color.Red;
      resources.ApplyResources(this.ErrorQFormLabel, "ErrorQFormLabel");
      this.ErrorQFormLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ErrorQFormLabel.Name = "ErrorQFormLabel";
      // 
      // buttonSelQForm
      // 
      resources.ApplyResources(this.buttonSelQForm, "buttonSelQForm");
      this.buttonSelQForm.Name = "buttonSelQForm";
      this.buttonSelQForm.UseVisualStyleBackColor = true;
      this.buttonSelQForm.Click += new System.EventHandler(this.buttonSelQForm_Click);
      // 
      // textBoxQForm
      // 
      resources.ApplyResources(this.textBoxQForm, "textBoxQForm");
      this.textBoxQForm.Name = "textBoxQForm";
      this.textBoxQForm.ReadOnly = true;
      this.textBoxQForm.TabStop = false;
      // 
      // labelQForm
      // 
      resources.ApplyResources(this.labelQForm, "labelQForm");
      this.labelQForm.Name = "labelQForm";
      // 
      // sectionTitleTextBox
      // 
      resources.ApplyResources(this.sectionTitleTextBox, "sectionTitleTextBox");
      this.sectionTitleTextBox.Name = "sectionTitleTextBox";
      this.sectionTitleTextBox.TextChanged += new System.EventHandler(this.sectionTitleTextBox_TextChanged);
      // 
      // labelSectionName
      // 
      resources.ApplyResources(this.labelSectionName, "labelSectionName");
      this.labelSectionName.Name = "labelSectionName";
      // 
      // tabPageCondition
      // 
      this.tabPageCondition.Controls.Add(this.panelConditions);
      resources.ApplyResources(this.tabPageCondition, "tabPageCondition");
      this.tabPageCondition.Name = "tabPageCondition";
      this.tabPageCondition.UseVisualStyleBackColor = true;
      // 
      // panelConditions
      // 
      this.panelConditions.Controls.Add(this.includeConditionSection);
      resources.ApplyResources(this.panelConditions, "panelConditions");
      this.panelConditions.Name = "panelConditions";
      this.panelConditions.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelConditions_HelpRequested);
      // 
      // includeConditionSection
      // 
      this.includeConditionSection.CheckBoxConditionText = "Element is not always included";
      this.includeConditionSection.ConditionAnd = true;
      this.includeConditionSection.ConditionInclude = true;
      this.includeConditionSection.ConditionText = "this section when";
      resources.ApplyResources(this.includeConditionSection, "includeConditionSection");
      this.includeConditionSection.Name = "includeConditionSection";
      this.includeConditionSection.UseCondition = false;
      // 
      // tabPageAdvanced
      // 
      this.tabPageAdvanced.Controls.Add(this.labelError);
      this.tabPageAdvanced.Controls.Add(this.chooseFieldVariableSection);
      resources.ApplyResources(this.tabPageAdvanced, "tabPageAdvanced");
      this.tabPageAdvanced.Name = "tabPageAdvanced";
      this.tabPageAdvanced.UseVisualStyleBackColor = true;
      // 
      // labelError
      // 
      resources.ApplyResources(this.labelError, "labelError");
      this.labelError.Name = "labelError";
      // 
      // chooseFieldVariableSection
      // 
      resources.ApplyResources(this.chooseFieldVariableSection, "chooseFieldVariableSection");
      this.chooseFieldVariableSection.Name = "chooseFieldVariableSection";
      this.chooseFieldVariableSection.SelectedField = "";
      // 
      // DialogueSection
      // 
      this.AcceptButton = this.buttonOk;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
      this.CancelButton = this.buttonCancel;
      this.Controls.Add(this.tabControlSection);
      this.Controls.Add(this.panelButtons);
      this.Name = "DialogueSection";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogueSection_HelpRequested);
      this.panelButtons.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderSections)).EndInit();
      this.tabControlSection.ResumeLayout(false);
      this.tabPageGeneral.ResumeLayout(false);
      this.panelsection.ResumeLayout(false);
      this.panelsection.PerformLayout();
      this.groupBoxDisplay.ResumeLayout(false);
      this.groupBoxDisplay.PerformLayout();
      this.tabPageCondition.ResumeLayout(false);
      this.panelConditions.ResumeLayout(false);
      this.tabPageAdvanced.ResumeLayout(false);
      this.tabPageAdvanced.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Make selection
    /// </summary>
    private void buttonSelQForm_Click(object sender, EventArgs e)
    {
      // Stays null when no element was loaded, so the picker opens with no preset selection.
      SelectionObject selectQForm = null;

      if (this.myElement != null)
      {
        selectQForm = new SelectionObject(SelectionObject.SelectionTypes.QFORM, myElement.QFormGid, myElement.QFormId, myElement.QForm, myElement.QFormPath);
      }

      MakeSelection SelectQForms = new MakeSelection(SelectionObject.SelectionTypes.QFORM, selectQForm, mainForm);

      // Values are copied only on OK; on cancel the previous QForm stays.
      if (SelectQForms.ShowDialog(this) == DialogResult.OK)
      {
        this.textBoxQForm.Text = SelectQForms.getSelection();
        qformgid = SelectQForms.getSelectionGid();
        qformid = SelectQForms.getSelectionId();
        qformpath = SelectQForms.getSelectionPath();
        // A fresh selection replaces the one that carried the error.
        ErrorQFormLabel.Visible = false;
      }
    }

    /// <summary>
    /// Enable OK button if textboxes are populated. Validate textbox input if section title box removed focus.
    /// </summary>
    private void sectionTitleTextBox_TextChanged(object sender, EventArgs e)
    {
      // enable / disable OK button
      this.ValidateSection();

      // Check to see if the user typed a backslash.
      if (sectionTitleTextBox.Text.Contains("\\"))
      {
        MessageBox.Show(Resources.ERROR_section_title, Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Stop);

        // Removes only the first backslash, but setting Text re-enters this handler, so pasting a
        // title with two backslashes removes them one per pass, and ValidateSection reruns on the
        // cleaned text.
        sectionTitleTextBox.Text = sectionTitleTextBox.Text.Remove(sectionTitleTextBox.Text.IndexOf("\\"), 1);
      }
      // Check to see if section title text field is empty.
      if (sectionTitleTextBox.Text.Equals(String.Empty))
      {
        // Marks the empty title next to the box; an empty string clears the mark.
        this.errorProviderSections.SetError(sectionTitleTextBox, Resources.ERROR_field_empty);
      }
      else
      {
        this.errorProviderSections.SetError(sectionTitleTextBox, "");
      }
    }

    ///<summary>
    /// Invoke the helper for the correct tab item.
    ///</summary>
    private void DialogueSection_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Tab index 1 is the conditions page and gets its own help topic; every other tab shares the
      // general one.
      if (!(this.tabControlSection.SelectedIndex == 1))
      {
        mainForm.DoShowHelp("14292");
      }
      else
      {
        mainForm.DoShowHelp("22141");
      }
    }

    /// <summary>
    /// With the box locked by a parent group, checkBoxSelected is left alone; unchecking Optional
    /// also clears and disables Selected.
    /// </summary>
    private void checkBoxOptional_CheckedChanged(object sender, EventArgs e)
    {
      if (checkBoxOptional.Enabled)
      {
        checkBoxSelected.Enabled = checkBoxOptional.Checked;
        if (!checkBoxSelected.Enabled)
        {
          checkBoxSelected.Checked = false;
        }
      }
      groupBoxDisplay.Enabled = !parent_group && checkBoxOptional.Checked;
    }

    private void buttonHelp_Click(object sender, EventArgs e)
    {
      // Passing null is fine because the handler reads only the selected tab.
      this.DialogueSection_HelpRequested(sender, null);
    }

    private void panelConditions_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Help asked for inside the conditions panel always opens the conditions topic, whichever
      // tab is selected.
      mainForm.DoShowHelp("22141");
    }
  }
}
