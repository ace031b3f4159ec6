/*
 * Holds one condition from an element's condition list: a left field (operand1), a group toggle
 * operator, and a right side. The right side is a second field (operand2) when ValueField is 1.
 * Otherwise it is a literal whose kind ConditionType picks in DisplayText: 0 text, 1 number, 2
 * date, 3 time. Error flags and repair suggestions for both fields are set through the properties.
 * ElementBase.RepairConditions reads them to put a suggestion in place of a flagged operand.
 * DisplayText turns the current state into a readable string and marks a condition that has a
 * flagged field.
 */
using System;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class Condition
    {
        private int condType;               // Type of condition
        /// <summary>
        /// Only the value 1 makes DisplayText show operand2; every other value, including the
        /// default 0, prints the literal chosen by condType.
        /// </summary>
        private int valueField;             // 0 if value condition else 1 field condition
        private string textValue;           // textValue
        private decimal numberValue;        // numberValue
        private DateTime dateValue;         // dateValue
        private DateTime timeValue;         // timeValue
        private SelectionObject operand1;   // operand1 if valuexxx then field1
        private SelectionObject operand2;   // operand2 if valuexxx then field2
        private string toggleid;            // the group toggle state id
        private bool errorfield1;           // indicate field 1 is wrong during serialization
        private bool errorfield2;           // indicate field 2 is wrong during serialization
        private SelectionObject repairsuggestion1;  // SelectionObject id for Field 1 in case of selectable field replacement
        private SelectionObject repairsuggestion2;  // SelectionObject id for Field 2 in case of selectable field replacement
        private bool valid;

        /// <summary>
        /// Initialized where it is declared, so every new condition starts as an equality test;
        /// DisplayText prints this operator's HumanReadableRepresentation.
        /// </summary>
        private GroupToggleOperator groupToggleOperator = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, "=");

        #region CTOR
        /// <summary>
        /// A new condition is a text condition on the value side, with empty text, no operands, no
        /// error flags and Valid set to true; the date and time defaults take the current day and
        /// moment.
        /// </summary>
        public Condition()
        {
            condType = 0;
            valueField = 0;
            textValue = "";
            dateValue = DateTime.Today;
            timeValue = DateTime.Now;
            numberValue = 0;
            operand1 = null;
            operand2 = null;
            toggleid = "";
            errorfield1 = false;
            errorfield2 = false;
            valid = true;
            repairsuggestion1 = null;
            repairsuggestion2 = null;
        }
        #endregion

        #region Data Access Properties
        public int ConditionType
        {
            get { return condType; }
            set { condType = value; }
        }
        public int ValueField
        {
            get { return valueField; }
            set { valueField = value; }
        }
        public string TextValue
        {
            get { return textValue; }
            set { textValue = value; }
        }
        public decimal NumberValue
        {
            get { return numberValue; }
            set { numberValue = value; }
        }
        public DateTime DateValue
        {
            get { return dateValue; }
            set { dateValue = value; }
        }
        public DateTime TimeValue
        {
            get { return timeValue; }
            set { timeValue = value; }
        }
        public SelectionObject Operand1
        {
            get { return operand1; }
            set { operand1 = value; }
        }
        public SelectionObject Operand2
        {
            get { return operand2; }
            set { operand2 = value; }
        }

        public GroupToggleOperator GroupToggleOperator
        {
            get { return groupToggleOperator; }
            set { groupToggleOperator = value; }
        }

        public string ToggleId
        {
            get { return toggleid; }
            set { toggleid = value; }
        }
        public bool ErrorField1
        {
            get { return errorfield1; }
            set { errorfield1 = value; }
        }
        public bool ErrorField2
        {
            get { return errorfield2; }
            set { errorfield2 = value; }
        }
        public bool Valid
        {
            get { return valid; }
            set { valid = value; }
        }
        #endregion

        #region Metoden
        /// <summary>
        /// Builds the left field, the operator and the right side, putting "&lt;???&gt;" in place
        /// of a missing operand or operator. Example: operand1 showing "Age", an operator whose
        /// HumanReadableRepresentation is "&gt;", ValueField 0, ConditionType 1 and NumberValue 18
        /// give "Age &gt; 18". With ConditionType 0 and TextValue "x" the right side is " 'x'".
        /// </summary>
        public string DisplayText()
        {
            string tstring = "";
            if (operand1 != null)
            {
                tstring = tstring + operand1.FieldDisplayMember;
            }
            else
            { tstring = tstring + "<???>"; }

            if (this.GroupToggleOperator != null)
            {
                tstring = tstring + " " + groupToggleOperator.HumanReadableRepresentation;
            }
            else
            {
                tstring = tstring + "<???>";
            }

            if (valueField == 1)
            {
                if (operand2 != null)
                {
                    tstring = tstring + " " + operand2.FieldDisplayMember;
                }
                else
                { tstring = tstring + "<???>"; }
            }
            else
            {
                // A ConditionType outside 0 to 3 adds no right side at all.
                if (condType == 0)
                {
                    tstring = tstring + " '" + TextValue + "'";
                }
                if (condType == 1)
                {
                    tstring = tstring + " " + numberValue.ToString();
                }
                if (condType == 2)
                {
                    tstring = tstring + " " + dateValue.ToShortDateString();
                }
                if (condType == 3)
                {
                    // Hours and minutes are padded to two digits, so 9:05 prints as "09:05";
                    // seconds and the date part of TimeValue are not shown.
                    tstring = tstring + " " + TimeValue.Hour.ToString("d2")
                                     + ":" + TimeValue.Minute.ToString("d2");
                }
            }
            // The wrapping is done last, so a flagged condition reads like "Error!(Age > 18)"
            // whatever its type.
            if (errorfield1 || errorfield2)
                tstring = "Error!(" + tstring + ")";
            return tstring;
        }

        // Repair Suggestion
        public SelectionObject RepairSuggestion1
        {
            // ElementBase.RepairConditions copies a non-null suggestion into Operand1, then sets
            // it back to null and clears ErrorField1; RepairSuggestion2 works the same way for
            // Operand2.
            get { return repairsuggestion1; }
            set { repairsuggestion1 = value; }
        }
        public SelectionObject RepairSuggestion2
        {
            get { return repairsuggestion2; }
            set { repairsuggestion2 = value; }
        }
        #endregion

    }
}
