/*
 * Edits one hide condition in a modal dialog: a first field, a comparison operator, and either a
 * literal value or a second field. The caller fills both field lists with fillfieldlists, may
 * pre-load an existing Condition with loadCondition, shows the dialog, and after OK copies the
 * choices back with getResults. Choosing a condition type swaps the operator list and shows only
 * the matching value editor, while the value/field choice switches between that editor and the
 * second field list. Every selection change ends in ValidateCondition, which enables OK only when
 * the condition is complete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FormObjectClass;
using FormEditorGUI.Properties;

namespace FormEditorGUI.Dialogs
{
    public partial class DialogHideCondition : Form
    {
        /// <summary>
        /// Operator lists, one per condition type, built once in the constructor and copied into
        /// comboBoxOperator each time the condition type changes.
        /// </summary>
        GroupToggleOperator[] txtcollection;
        GroupToggleOperator[] numcollection;
        GroupToggleOperator[] datecollection;
        GroupToggleOperator[] timecollection;

        /// <summary>
        /// Members are compared directly with ComboBoxConditionType.SelectedIndex, so their order
        /// (text=0, number=1, date=2, time=3) must match the order of that combo's four items.
        /// </summary>
        private enum conditiontypes {text, number, date, time };
        /// <summary>
        /// Compared with ComboBoxValue_Field.SelectedIndex: index 0 means a literal value is
        /// entered, index 1 means the condition compares against a second field.
        /// </summary>
        private enum valuetypes {value, field };

        /// <summary>
        /// Builds the operator lists, then selects the first condition type and then the first
        /// value/field entry, which runs both selection handlers in that order.
        /// </summary>
        public DialogHideCondition()
        {
            InitializeComponent();

            // make the lists
            txtcollection = new GroupToggleOperator[2];
            // Text conditions offer only equality and inequality, while the other three types add
            // the four ordering operators.
            txtcollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Resources.GRP_OP_TXT_EQUAL);
            txtcollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Resources.GRP_OP_TXT_NOT_EQUAL);

            numcollection = new GroupToggleOperator[6];
            numcollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Resources.GRP_OP_NUM_EQUAL);
            numcollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Resources.GRP_OP_NUM_NOT_EQUAL);
            numcollection[2] = new GroupToggleOperator(GroupToggleOperatorTypes.r_lt, Resources.GRP_OP_NUM_LESS);
            numcollection[3] = new GroupToggleOperator(GroupToggleOperatorTypes.r_leq, Resources.GRP_OP_NUM_LESS_EQUAL);
            numcollection[4] = new GroupToggleOperator(GroupToggleOperatorTypes.r_gt, Resources.GRP_OP_NUM_GREATER);
            numcollection[5] = new GroupToggleOperator(GroupToggleOperatorTypes.r_geq, Resources.GRP_OP_NUM_GREATER_EQUAL);

            datecollection = new GroupToggleOperator[6];
            datecollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Resources.GRP_OP_DATE_EQUAL);
            datecollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Resources.GRP_OP_DATE_NOT_EQUAL);
            datecollection[2] = new GroupToggleOperator(GroupToggleOperatorTypes.r_lt, Resources.GRP_OP_DATE_LESS);
            datecollection[3] = new GroupToggleOperator(GroupToggleOperatorTypes.r_leq, Resources.GRP_OP_DATE_LESS_EQUAL);
            datecollection[4] = new GroupToggleOperator(GroupToggleOperatorTypes.r_gt, Resources.GRP_OP_DATE_GREATER);
            datecollection[5] = new GroupToggleOperator(GroupToggleOperatorTypes.r_geq, Resources.GRP_OP_DATE_GREATER_EQUAL);

            timecollection = new GroupToggleOperator[6];
            timecollection[0] = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, Resources.GRP_OP_TIME_EQUAL);
            timecollection[1] = new GroupToggleOperator(GroupToggleOperatorTypes.NOT_EQUAL, Resources.GRP_OP_TIME_NOT_EQUAL);
            timecollection[2] = new GroupToggleOperator(GroupToggleOperatorTypes.r_lt, Resources.GRP_OP_TIME_LESS);
            timecollection[3] = new GroupToggleOperator(GroupToggleOperatorTypes.r_leq, Resources.GRP_OP_TIME_LESS_EQUAL);
            timecollection[4] = new GroupToggleOperator(GroupToggleOperatorTypes.r_gt, Resources.GRP_OP_TIME_GREATER);
            timecollection[5] = new GroupToggleOperator(GroupToggleOperatorTypes.r_geq, Resources.GRP_OP_TIME_GREATER_EQUAL);

            // Setting this first fires the type handler while ComboBoxValue_Field is still -1, so
            // the operators are loaded but the text box and second field both stay hidden (-1
            // equals neither 0 nor 1). The next line then sets value mode, whose handler shows the
            // text box.
            ComboBoxConditionType.SelectedIndex = 0;
            ComboBoxValue_Field.SelectedIndex = 0;
            
        }

        /// <summary>
        /// Maps a stored type name to its combo index; "number" gives 1, and any name other than
        /// the four known ones falls back to 0, the text type.
        /// </summary>
        private int convertCondType(String ctype)
        {
            // "text", "number", "date", "time"   
            int result = (ctype.Equals("text") ? 
                (int)conditiontypes.text : (ctype.Equals("number") ? 
                (int)conditiontypes.number : (ctype.Equals("date") ? 
                (int)conditiontypes.date : ctype.Equals("time")? 
                (int)conditiontypes.time : 0)));
           
            return result;
       }

        /// <summary>
        /// Inverse of convertCondType for indexes 0 to 3, so a type loaded by loadCondition is
        /// written back by getResults under the same name.
        /// </summary>
        private String convertCondType2String(int ctype)
        {
            switch (ctype)
            {
                case (int)conditiontypes.text:
                    return "text";
                case (int)conditiontypes.number:
                    return "number";
                case (int)conditiontypes.date:
                    return "date";
                case (int)conditiontypes.time:
                    return "time";
                default:
                    return "value";
            }
       }

        /// <summary>
        /// "field" gives 1; "value" and any other string give 0, so unknown input is treated as a
        /// literal value.
        /// </summary>
        int convertValueField(String ctype)
        {
            int result = (ctype.Equals("value") ?
                (int)valuetypes.value : (ctype.Equals("field") ?
                (int)valuetypes.field : (int)valuetypes.value));
            return result;
        }
 

        /// <summary>
        /// Inverse of convertValueField; any index other than 1, including -1, is written as
        /// "value".
        /// </summary>
        String convertValueField2String(int ctype)
        {
            switch (ctype)
            {
                case (int)valuetypes.value:
                    return "value";
                case (int)valuetypes.field:
                    return "field";
                default:
                    return "value";
            }
        }

        /// <summary>
        /// Runs whenever the condition type changes, including from the constructor and from
        /// loadCondition. It refills the operator list, so any earlier operator choice is lost and
        /// the first operator of the new type is selected.
        /// </summary>
        private void ComboBoxConditionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reset the shared controls to shown, because the default branch below may have hidden
            // them on an earlier call.
            ComboBoxFieldOperand1.Visible = true;
            ComboBoxFieldOperand1.Enabled = true;
            comboBoxOperator.Visible = true;
            comboBoxOperator.Enabled = true;  
            ComboBoxValue_Field.Visible = true;
            ComboBoxValue_Field.Enabled = true;


            // In each known type, exactly one value editor can be visible, and only in value mode.
            // The second field list is visible only in field mode. For example, number type with
            // field mode hides all four editors and shows comboBoxFieldOperand2.
            switch (ComboBoxConditionType.SelectedIndex)
            {
                case (int)conditiontypes.text:
                    // Fill comboBoxOperator
                    comboBoxOperator.Items.Clear();
                    comboBoxOperator.Items.AddRange(txtcollection);

                    // show textBoxTextValue and hide obsolete components
                    textBoxTextValue.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    textBoxTextValue.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);

                    numberValue.Visible = false;
                    numberValue.Enabled = false;

                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;

                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;

                   
                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);

                    
                    break;
                case (int)conditiontypes.number:
                    // Fill comboBoxOperator
                    comboBoxOperator.Items.Clear();
                    comboBoxOperator.Items.AddRange(numcollection);

                    // show numberValue and hide obsolete components
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;

                    numberValue.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    numberValue.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);


                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;

                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;

                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);

                    break;
                case (int)conditiontypes.date:
                    // Fill comboBoxOperator
                    comboBoxOperator.Items.Clear();
                    comboBoxOperator.Items.AddRange(datecollection);

                    // show dateTimePickerDate and hide obsolete components
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;

                    numberValue.Visible = false;
                    numberValue.Enabled = false;

                    dateTimePickerDate.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    dateTimePickerDate.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);


                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;

                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);

                    break;
                case (int)conditiontypes.time:
                    // Fill comboBoxOperator
                    comboBoxOperator.Items.Clear();
                    comboBoxOperator.Items.AddRange(timecollection);

                    // show dateTimePickerTime and hide obsolete components
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;

                    numberValue.Visible = false;
                    numberValue.Enabled = false;

                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;

                    dateTimePickerTime.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    dateTimePickerTime.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);

                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);

                    break;
                // Reached when SelectedIndex is outside 0 to 3, for example -1 after the selection
                // is cleared. It hides every input so that nothing can be edited without a type.
                default:
                    // Invalid condition type -> disable things
                    ComboBoxFieldOperand1.Visible = false;
                    ComboBoxFieldOperand1.Enabled = false;
                    comboBoxOperator.Visible = false;
                    comboBoxOperator.Enabled = false;
                    ComboBoxValue_Field.Visible = false;
                    ComboBoxValue_Field.Enabled = false;  
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;
                    numberValue.Visible = false;
                    numberValue.Enabled = false;
                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;
                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;
                    comboBoxFieldOperand2.Visible = false;
                    comboBoxFieldOperand2.Enabled = false;
                    break;
            }

            // The default branch leaves the list as it was, so the count guard avoids selecting
            // into a list that might be empty.
            if (comboBoxOperator.Items.Count > 0)
                comboBoxOperator.SelectedIndex = 0;

            ValidateCondition();
             
        }

        private void ComboBoxFieldOperand1_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            ValidateCondition();
        }

        /// <summary>
        /// Applies the same visibility rules as the type handler but leaves the operator list
        /// alone, so switching between value and field keeps the chosen operator.
        /// </summary>
        private void ComboBoxValue_Field_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ComboBoxConditionType.SelectedIndex)
            {
                case (int)conditiontypes.text:
                   

                    // show textBoxTextValue and hide obsolete components
                    textBoxTextValue.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    textBoxTextValue.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);

                    numberValue.Visible = false;
                    numberValue.Enabled = false;

                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;

                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;

                 
                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);


                    break;
                case (int)conditiontypes.number:
                   

                    // show numberValue and hide obsolete components
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;

                    numberValue.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    numberValue.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);


                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;

                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;


                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    break;
                case (int)conditiontypes.date:
                    

                    // show dateTimePickerDate and hide obsolete components
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;

                    numberValue.Visible = false;
                    numberValue.Enabled = false;

                    dateTimePickerDate.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    dateTimePickerDate.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);


                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;


                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);

                    break;
                case (int)conditiontypes.time:
                   

                    // show dateTimePickerTime and hide obsolete components
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;

                    numberValue.Visible = false;
                    numberValue.Enabled = false;

                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;

                    dateTimePickerTime.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);
                    dateTimePickerTime.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.value);

                    comboBoxFieldOperand2.Visible = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);
                    comboBoxFieldOperand2.Enabled = (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field);

                    break;
                // Unlike the type handler's default branch, this keeps the first field, operator
                // and value/field combos as they are and hides only the value inputs.
                default:
                    // Invalid condition type -> disable things
                    textBoxTextValue.Visible = false;
                    textBoxTextValue.Enabled = false;

                    numberValue.Visible = false;
                    numberValue.Enabled = false;

                    dateTimePickerDate.Visible = false;
                    dateTimePickerDate.Enabled = false;

                    dateTimePickerTime.Visible = false;
                    dateTimePickerTime.Enabled = false;

                    comboBoxFieldOperand2.Visible = false;
                    comboBoxFieldOperand2.Enabled = false;
                    break;
            }


            ValidateCondition();
         
        }
        
        /// <summary>
        /// Starts with OK enabled, and each failed check turns it off. Index 0 of both field lists
        /// is the placeholder inserted by fillfieldlists, so "&lt; 1" rejects both no selection
        /// (-1) and the placeholder. The second field is required only in field mode.
        /// </summary>
        private void ValidateCondition()
        {
            // Enable OK button
            buttonOk.Enabled = true;
            // Check entire condition
            if ((ComboBoxFieldOperand1.SelectedIndex < 1))
                buttonOk.Enabled = false;
            if ( (ComboBoxValue_Field.SelectedIndex == (int)valuetypes.field) && 
                (comboBoxFieldOperand2.SelectedIndex < 1) )
                buttonOk.Enabled = false;
            // This check guarantees a selected operator before OK can be pressed, which getResults
            // relies on when it indexes Items with SelectedIndex.
            if ( (comboBoxOperator.SelectedIndex < 0))
                buttonOk.Enabled = false;
        }

 
        /// <summary>
        /// Returns the index of the item whose FullName equals that of selfield. Non-Field items
        /// such as the placeholder string are counted but never matched. If there is no match, or
        /// selfield is null, the result is 0, which selects the placeholder. If several items share
        /// the name, the last one wins because the loop does not stop early.
        /// </summary>
        public int FindSelectedField(Field selfield, ComboBox myComboBox)
        {
            int count = 0;
            int selected = 0;

            if (myComboBox.Items != null && selfield != null)
            {
                foreach (var item in myComboBox.Items)
                {
                    if (item is Field )
                    {
                       
                        Field cmpitem = item as Field;
                        if (cmpitem.FullName.Equals(selfield.FullName))
                        {
                            selected = count;
                        }
                    }
                    count++;
                }
            }

            return selected;

        }


        /// <summary>
        /// Must be called before loadCondition, because FindSelectedField can only locate fields
        /// that are already in the lists. Both lists get the same fields and then a "select a
        /// field" entry at index 0, which the rest of the class treats as "no field chosen".
        /// </summary>
        public void fillfieldlists(Dictionary<string, FieldSet> fieldSets)
        {
            DialogHelper.AddFieldsToComboBox(ComboBoxFieldOperand1, fieldSets, false);
            DialogHelper.AddFieldsToComboBox(comboBoxFieldOperand2, fieldSets, false);
            ComboBoxFieldOperand1.Items.Insert(0, Resources.DIALOG_select_a_field);
            comboBoxFieldOperand2.Items.Insert(0, Resources.DIALOG_select_a_field);
            if (ComboBoxFieldOperand1.Items != null && ComboBoxFieldOperand1.Items.Count > 0) ComboBoxFieldOperand1.SelectedIndex = 0;
            if (comboBoxFieldOperand2.Items != null && comboBoxFieldOperand2.Items.Count > 0) comboBoxFieldOperand2.SelectedIndex = 0;
        }

      

        /// <summary>
        /// The order of steps matters. The type is set first so the type handler loads the matching
        /// operator list before the operator is searched. The value/field choice is set before the
        /// values, so its handler shows the right editor.
        /// </summary>
        public void loadCondition(Condition cond)
        {
            ComboBoxConditionType.SelectedIndex = convertCondType(cond.ConditionType);
            // Fill ComboBox first THEN call FindSelectedFields() and set the value
            // Otherwise it will be (-1) forever!!!
            ComboBoxFieldOperand1.SelectedIndex = FindSelectedField(cond.Operand1, ComboBoxFieldOperand1);
            // Selects the first operator with the same OpType. If none matches, the selection left
            // by the type handler remains.
            bool found = false;
            for (int i = 0; !found && i < comboBoxOperator.Items.Count; i++)
            {
                GroupToggleOperator item = ((GroupToggleOperator)comboBoxOperator.Items[i]);
                found = (item.OpType == cond.GroupToggleOperator.OpType);
                if (found)
                {
                    comboBoxOperator.SelectedIndex = i;
                }
            }
         
            // Setting this fires ComboBoxValue_Field_SelectedIndexChanged only if the index
            // actually changes; otherwise the visibility set by the type handler already fits.
            ComboBoxValue_Field.SelectedIndex = convertValueField(cond.ValueField);

          
            comboBoxFieldOperand2.SelectedIndex = FindSelectedField(cond.Operand2, comboBoxFieldOperand2);
            // All four stored values are loaded whatever the type, so switching types in the
            // dialog still shows the values saved earlier.
            textBoxTextValue.Text = cond.TextValue;
            numberValue.Value = cond.NumberValue;
            // DateTimePicker.Value throws ArgumentOutOfRangeException for dates outside its
            // MinDate/MaxDate range, such as DateTime.MinValue. The empty catch keeps the picker's
            // current value and lets loading continue.
            try { dateTimePickerDate.Value = cond.DateValue; }
            catch (Exception) { }
            try { dateTimePickerTime.Value = cond.TimeValue; }
            catch (Exception) { }
            
            
            ValidateCondition();
        }

        /// <summary>
        /// Copies the dialog state into cond and marks it valid. It is meant to be called after the
        /// dialog returns OK, when ValidateCondition has ensured that an operator is selected.
        /// Text, number, date and time values are all written regardless of the chosen type.
        /// </summary>
        public void getResults(Condition cond)
        {
            cond.Valid = true;
            cond.ConditionType = convertCondType2String(ComboBoxConditionType.SelectedIndex);

            // The first field is written only for a real field choice (index above 0), so with the
            // placeholder selected cond keeps its previous Operand1. Operand2 below is handled the
            // same way.
            if (ComboBoxFieldOperand1.SelectedItem != null && ComboBoxFieldOperand1.SelectedIndex > 0)
                cond.Operand1 = (Field)ComboBoxFieldOperand1.SelectedItem;
            cond.GroupToggleOperator = ((GroupToggleOperator)comboBoxOperator.Items[comboBoxOperator.SelectedIndex]);
            cond.TextValue = textBoxTextValue.Text ;
            cond.NumberValue = numberValue.Value;
            cond.DateValue = dateTimePickerDate.Value;
            cond.TimeValue = dateTimePickerTime.Value;  
            cond.ValueField = convertValueField2String(ComboBoxValue_Field.SelectedIndex);
            if (comboBoxFieldOperand2.SelectedItem != null && comboBoxFieldOperand2.SelectedIndex > 0)
                cond.Operand2 = (Field)comboBoxFieldOperand2.SelectedItem;
        }

        /// <summary>
        /// Index 1 is the number type. Only then is an invalid numeric entry rejected, with focus
        /// moved to the number box so it can be corrected.
        /// </summary>
        private bool ValidateNumberValue()
        {
            if (ComboBoxConditionType.SelectedIndex == 1 && !numberValue.IsValid)
            {
                numberValue.Select();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Setting DialogResult to OK closes the modal dialog. If the number is invalid, the result
        /// is left unset and the dialog stays open. Cancel closes through the DialogResult that the
        /// designer assigns to buttonCancel.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (ValidateNumberValue())
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The second field only affects validity in field mode, but validation is rerun on every
        /// change so the OK button stays in step.
        /// </summary>
        private void comboBoxFieldOperand2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateCondition();
        }
    }
}
