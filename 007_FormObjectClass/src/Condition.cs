/*
 * Holds one condition of a group: a subject (a question element or a field), a GroupToggleOperator
 * that starts as EQUAL, and a comparison value stored in one of several typed slots. setGroup
 * records the owning group, which addQuestionReference and removeQuestionReference register in or
 * drop from the question's referenced-by list. DisplayText renders the condition as text, choosing
 * the value slot by valueField, the question's type or condType, and wraps it in an error marker
 * when Valid has been cleared, as ElementGroup.IsValid does for conditions whose question does not
 * come before the group.
 */
using System;
namespace FormObjectClass
{
    [Serializable]
    public class Condition
    {
        /// <summary>
        /// These are the TextValue strings a yes/no condition stores; DisplayText maps them to the
        /// caller's true and false labels.
        /// </summary>
        public const string C_TOGGLE_TRUE = "true";
        public const string C_TOGGLE_FALSE = "false";
        private string condType;
        private string valueField;
        private string textValue;
        private decimal numberValue;
        private DateTime dateValue;
        private DateTime timeValue;
        private Field operand1;
        private Field operand2;
        private ElementBase questionValue;
        private StringWithFields[] listValue;
        private string toggleid;
        private ElementGroup grp;
        private bool valid;
        /// <summary>
        /// The field initializer runs before the constructor, so every new condition starts with an
        /// EQUAL operator whose text is "=".
        /// </summary>
        private GroupToggleOperator groupToggleOperator = new GroupToggleOperator(GroupToggleOperatorTypes.EQUAL, "=");

        public Condition()
        {
            condType="text";
            valueField="value";
            textValue="";
            // The date default is today's date at midnight, and the time default is the moment of
            // construction.
            dateValue = DateTime.Today;
            timeValue=DateTime.Now;
            numberValue=0;
            operand1=null;
            operand2=null;
            questionValue = null;
            listValue = null;
            toggleid = "";
            grp = null;
            valid=true;
        }
    
        public string ConditionType
        {
            get
            {
                return condType;
            }
            set
            {
                condType=value;
            }
        }
    
        public string ValueField
        {
            get
            {
                return valueField;
            }
            set
            {
                valueField=value;
            }
        }
    
        public string TextValue
        {
            get
            {
                return textValue;
            }
            set
            {
                textValue=value;
            }
        }
    
        public decimal NumberValue
        {
            get
            {
                return numberValue;
            }
            set
            {
                numberValue=value;
            }
        }
    
        public DateTime DateValue
        {
            get
            {
                return dateValue;
            }
            set
            {
                dateValue = value;
            }
        }
    
        public DateTime TimeValue
        {
            get
            {
                return timeValue;
            }
            set
            {
                timeValue = value;
            }
        }
    
        public Field Operand1
        {
            get
            {
                return operand1;
            }
            set
            {
                operand1=value;
            }
        }
    
        public Field Operand2
        {
            get
            {
                return operand2;
            }
            set
            {
                operand2=value;
            }
        }
    
        public GroupToggleOperator GroupToggleOperator
        {
            get
            {
                return groupToggleOperator;
            }
            set
            {
                groupToggleOperator = value;
            }
        }
    
        /// <summary>
        /// The parameter is only read; the stored group is the one add/removeQuestionReference pass
        /// to the question, and it stays null until this is called.
        /// </summary>
        public void setGroup(ref ElementGroup refgrp)
        {
            grp = refgrp;
        }
    
        public void removeQuestionReference()
        {
            if(questionValue!=null)
                questionValue.RemoveReferencedBy(grp);
        }
    
        public void addQuestionReference()
        {
            if (questionValue != null)
                questionValue.AddReferencedBy(grp);
        }
    
        public ElementBase QuestionValue
        {
            get
            {
                return questionValue;
            }
            set
            {
        	    questionValue=value;
            }
        }
    
        public StringWithFields[] ListValue
        {
            get
            {
                return listValue;
            }
            set
            {
                listValue = value;
            }
        }
    
        public string ToggleId
        {
            get
            {
                return toggleid;
            }
            set
            {
                toggleid=value;
            }
        }
    
        public bool Valid
        {
            get
            {
                return valid;
            }
            set
            {
                valid=value;
            }
        }
    
        /// <summary>
        /// Builds "subject operator value"; for example, a number question named Age with an
        /// operator whose text is "&gt;" and NumberValue 18 gives "Age &gt; 18".
        /// </summary>
        public string DisplayText(string errtext, string booltrue, string boolfalse)
        {
            string displaytext;
            displaytext = "";
            // The subject is the question's name when one is set, otherwise the first field's full
            // name, otherwise a "<???>" placeholder.
            if (questionValue != null)
            {
                displaytext += questionValue.Name;
            }
            else if (operand1 != null)
            {
                displaytext += operand1.FullName;
            }
            else
            {
                displaytext += "<???>";
            }
    
            if (this.GroupToggleOperator != null)
            {
                displaytext += " " + groupToggleOperator.HumanReadableRepresentation;
            }
            else
            {
                displaytext += "<???>";
            }
    
            // valueField "field" compares against a second field; any other value takes the value
            // from the question's type or, without a question, from condType.
            if (valueField.Equals("field"))
            {
                if (operand2 != null)
                {
                    displaytext += " " + operand2.FullName;
                }
                else
                {
                    displaytext += "<???>";
                }
            }
    
            else if (questionValue != null)
            {
                // Assumes questionValue is an ElementQuestion; the as-cast yields null for any
                // other element type.
                if ((questionValue as ElementQuestion).QuestionType == ElementQuestion.QuestionTypes.Number)
                {
                    displaytext += " " + numberValue.ToString();
                }
                else if ((questionValue as ElementQuestion).QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion)
                {
                    string bstr=null;
                    // A stored "true" or "false" is replaced by the caller's labels; any other
                    // text is shown as it is.
                    if (TextValue.Equals(C_TOGGLE_TRUE))
                        bstr = booltrue;
                    else if (TextValue.Equals(C_TOGGLE_FALSE))
                        bstr = boolfalse;
                    else
                        bstr = TextValue;
                    displaytext += " " + bstr;
                }
                else if (groupToggleOperator.OpType == GroupToggleOperatorTypes.IN)
                {
                    displaytext += " (";

                    if(ListValue != null)
                    {
                        // The flag means an item has already been written, so commas go only
                        // between items: ["A","B"] becomes " (A,B)", and a null list gives " ()".
                        bool first = false;
                        foreach(StringWithFields fieldvalue in ListValue)
                        {
                            if(first)
                                displaytext += ",";
                            displaytext += fieldvalue.ToString();
                            first = true;
                        }
                    }
                    displaytext += ")";
                }
                else
                {
                    displaytext += " '" + TextValue + "'";
                }
            }
            else
            {
                // These checks are separate ifs; a condType outside text, number, date and time
                // adds no value at all.
                if (condType.Equals("text"))
                {
                    displaytext += " '" + TextValue + "'";
                }
                if (condType.Equals("number"))
                {
                    displaytext += " " + numberValue.ToString();
                }
                if (condType.Equals("date"))
                {
                    displaytext += " " + dateValue.ToShortDateString();
                }
                if (condType.Equals("time"))
                {
                    // Shows two-digit 24-hour time, so 9:05 in the morning becomes "09:05".
                    displaytext += " " + timeValue.Hour.ToString("d2") + ":" +
                            timeValue.Minute.ToString("d2");
                }
            }
    
            if (!valid)
            {
                // With errtext "Error" and the text "Age > 18", an invalid condition displays as
                // "Error(Age > 18)".
                displaytext = errtext + "("+displaytext + ")";
            }
    
            return displaytext;
        }
    
    }
}
