/*
 * Holds the settings of one form question as plain state: its text, the field that receives the
 * answer, its question type, a default answer, choice labels, display flags, an error state and
 * value-range validation. Apart from Name, ToString and the overrides of the base element, every
 * member is a getter and setter over one field, with no checks between them. Nothing here stops,
 * for example, a date default from being set on a number question. The constructor takes only the
 * question text, and every other value keeps its field default until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace FormObjectClass
{
    [Serializable]
    public class ElementQuestion : ElementBase
    {
		/// <summary>
		/// Numeric values are explicit and start at 1. A cast from a stored integer of 0 or above 8
		/// yields an unnamed value rather than failing.
		/// </summary>
		public enum QuestionTypes : int { RmOpen = 1, View = 2, Date = 3, MULTIPLECHOICE = 4, YesNoQuestion = 5, Number = 6, Time = 7, TextBlock = 8 };
		/// <summary>
		/// Used both for the kind of default answer and for the operand kind of each validation
		/// bound. None is 0, so an unset value of this type reads as None.
		/// </summary>
		public enum DefaultAnswerTypes : int  { None = 0, Text = 1, Field = 2, Date = 3, External = 4, Boolean = 5, List = 6, TextWithFields = 7, Number = 8, Time = 9, TB = 10 };
		/// <summary>
		/// ValidationType stores a single value of this enum, which carries no Flags attribute.
		/// </summary>
		public enum AnswerValidationTypes : int { NoValidation = 0, REQUIRED = 1, ValueRangeValidation = 2 };
		
        #region members
        private string questionID;
		/// <summary>
		/// Starts false, and within this class only the GeneratedID setter changes it.
		/// </summary>
		private bool generatedID = false;
        private StringWithFields questionText; 
		/// <summary>
		/// The field the answer is written to. FormObject compares this reference when counting how
		/// many questions answer into the same field.
		/// </summary>
		private Field answerField;
		/// <summary>
		/// Maximum text length (in characters) - only for Text Questions.
		/// </summary>
		private int maxTextLength;
        /// <summary>
        /// Digit counts for numeric answers. Both start at 0 and are checked neither against each
        /// other nor against any bound here.
        /// </summary>
        private int integralDigits;
        private int decimalDigits;
		private QuestionTypes questionType = QuestionTypes.RmOpen;
		
        /// <summary>
        /// Names which of the defaultAnswer fields below is meant. They all exist side by side, so
        /// changing this type leaves the other default values in place rather than clearing them.
        /// </summary>
        private DefaultAnswerTypes defaultAnswerType = DefaultAnswerTypes.None;
        private StringWithFields defaultAnswerText;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue until set, so an unset date and an explicit
        /// MinValue look the same.
        /// </summary>
        private DateTime defaultAnswerDate;
        private DateTime defaultAnswerTime;
        private string defaultAnswerExternal;
        private Field defaultAnswerField;
        private decimal defaultAnswerNumber;
        private bool defaultAnswerBoolean;
        private StringWithFields[] defaultAnswerList;
        private StringWithFields[] answers;	      // these "answers" are labels for multiple choice!
		private Field answersField;             // oder feld-assoziierter Container fuer die antworten (choice)!
		/// <summary>
		/// Display and behaviour flags. Each starts false and is stored without any rule tying it
		/// to QuestionType.
		/// </summary>
		private bool radiobuttons;
		private View view;
		private bool multiselect;
        private bool order;
        private bool autoinsert;
        private bool selectAll;
        private bool date;
        private bool time;
        private bool text_block;
        private StringWithFields helptext;
        private bool read_only;
        /// <summary>
        /// The error state is a flag plus a message that are set independently, so HasError can be
        /// true while the message is null.
        /// </summary>
        private bool haserror = false;
        private string haserrorMessage;
        private SelectionObject selObj;

        /// <summary>
        /// Each bound has its own Present and Inclusive flags and an operand type choosing between
        /// a field, date, time or number operand, in the same layout as the default answer.
        /// </summary>
        private AnswerValidationTypes validationType = AnswerValidationTypes.NoValidation;
        private bool lowerBoundInclusive;
        private bool lowerBoundPresent;
        private DefaultAnswerTypes lowerBound_operandType = DefaultAnswerTypes.None;
        private Field lowerBound_operandField;
        private DateTime lowerBound_operandDate;
        private DateTime lowerBound_operandTime;
        private decimal lowerBound_operandNumber;
        private bool upperBoundInclusive;
        private bool upperBoundPresent;
        private DefaultAnswerTypes upperBound_operandType = DefaultAnswerTypes.None;
        private Field upperBound_operandField;
        private DateTime upperBound_operandDate;
        private DateTime upperBound_operandTime;
        private decimal upperBound_operandNumber;
        /// <summary>
        /// The validation message, kept as text that may embed fields. It is separate from
        /// haserrorMessage, which is a plain string.
        /// </summary>
        private StringWithFields errorMessage;

		#endregion

		#region constructor
		/// <summary>
		/// Only the text is stored, and it may be null. Name and ToString both cope with a null
		/// text.
		/// </summary>
		public ElementQuestion(StringWithFields pQuestionText)
        {
            this.questionText = pQuestionText;
		}
		#endregion
		
		#region properties
		/// <summary>
		/// Returns a new empty StringWithFields when there is no text, so callers can render it
		/// without a null check. Anything added to that fallback object is not kept by the
		/// question.
		/// </summary>
		public override StringWithFields Name
		{
            get { if (this.questionText == null)
                    return new StringWithFields();
                else
                    return this.questionText; }
        }

		/// <summary>
		/// Constant 1 for this element kind.
		/// </summary>
		public override int ElementVersion {	get { return 1; }	}
        /// <summary>
        /// ID and QuestionID read and write the same field, so setting either one changes both.
        /// </summary>
        public override string ID { get { return this.QuestionID; } set { this.QuestionID = value; } }
        public StringWithFields QuestionText { get { return this.questionText; } set { this.questionText = value; } }
        public string QuestionID { get { return this.questionID; } set { this.questionID = value; } }
		public bool GeneratedID	{	get { return this.generatedID; }	set { this.generatedID = value; }	}
		public Field Answer	{	get { return this.answerField; }	set { this.answerField = value; }	}
		/// <summary>
		/// Maximum text length (in characters) - only for Text Questions.
		/// </summary>
		public int MaxTextLength	{	get { return this.maxTextLength; }
									set { this.maxTextLength = value; }	}
        public int IntegralDigits { get { return this.integralDigits; } 
									set { this.integralDigits = value; }}
        public int DecimalDigits { get { return this.decimalDigits; } 
									set { this.decimalDigits = value; }}
		public QuestionTypes QuestionType 
									{ get { return this.questionType; } 
									set { this.questionType = value; }}
        public DefaultAnswerTypes DefaultAnswerType { get { return this.defaultAnswerType; } set { this.defaultAnswerType = value; } }
        public StringWithFields DefaultAnswerText { get { return this.defaultAnswerText; } set { this.defaultAnswerText = value; } }
        public DateTime DefaultAnswerDate { get { return this.defaultAnswerDate; } set { this.defaultAnswerDate = value; } }
        public DateTime DefaultAnswerTime { get { return this.defaultAnswerTime; } set { this.defaultAnswerTime = value; } }
        public string DefaultAnswerExternal { get { return this.defaultAnswerExternal; } set { this.defaultAnswerExternal = value; } }
        public bool DefaultAnswerBoolean { get { return this.defaultAnswerBoolean; } set { this.defaultAnswerBoolean = value; } }
        public Field DefaultAnswerField { get { return this.defaultAnswerField; } set { this.defaultAnswerField = value; } }
        public decimal DefaultAnswerNumber { get { return this.defaultAnswerNumber; } set { this.defaultAnswerNumber = value; } }
        public StringWithFields[] DefaultAnswerList { get { return this.defaultAnswerList; } set { this.defaultAnswerList = value; } }
        
        /// <summary>
        /// Uses the rendered question text, where fields appear in brackets, and falls back to the
        /// base element's text when the question text is null or renders to nothing. For example,
        /// pieces "Weight in " and an unqualified field Unit give "Weight in [Unit]".
        /// </summary>
        public override string ToString()
        {
            if (this.QuestionText != null && !this.questionText.ToString().Equals(""))
                return this.questionText.ToString();
            else
                return base.ToString();
        }
        /// <summary>
        /// Returns the stored array itself, not a copy, so changes to its items are seen by the
        /// question.
        /// </summary>
        public StringWithFields[] Answers { get { return this.answers; } set { this.answers = value; } }
		public Field AnswersField
		{
			get { return this.answersField; }
			set { this.answersField = value; }
		}
		public bool Radiobuttons
		{
			get { return this.radiobuttons; }
			set { this.radiobuttons = value; }
		}
		public View View
		{
			get { return this.view; }
			set { this.view = value; }
		}
		public bool Multiselect { get { return this.multiselect; } set { this.multiselect = value; } }
        public bool Order { get { return this.order; } set { this.order = value; } }
        public bool SelectAll { get { return this.selectAll; } set { this.selectAll = value; } }
        public bool Autoinsert { get { return this.autoinsert; } set { this.autoinsert = value; } }
        public bool Date { get { return this.date; } set { this.date = value; } }
        public bool Time { get { return this.time; } set { this.time = value; } }
        public bool Text_Block { get { return this.text_block; } set { this.text_block = value; } }
        public StringWithFields Helptext { get { return this.helptext; } set { this.helptext = value; } }
        public bool ReadOnly { get { return this.read_only; } set { this.read_only = value; } }
        public bool HasError { get { return this.haserror; } set { this.haserror = value; } }
        public string HasErrorMessage { get { return this.haserrorMessage; } set { this.haserrorMessage = value; } }
		public AnswerValidationTypes ValidationType
		{
            get { return this.validationType; }
			set { this.validationType = value; }
		}
		public StringWithFields ErrorMessage { get { return this.errorMessage; } set { this.errorMessage = value; } }
		/// <summary>
		/// Bound values pass straight through and are kept even while the matching Present flag is
		/// false.
		/// </summary>
		public bool LowerBoundInclusive { get { return this.lowerBoundInclusive; } set { this.lowerBoundInclusive = value; } }
		public bool LowerBoundPresent
		{
			get { return this.lowerBoundPresent; }
			set { this.lowerBoundPresent = value; }
		}
		public DefaultAnswerTypes LowerBoundOperandType
		{
			get { return this.lowerBound_operandType; }
			set { this.lowerBound_operandType = value; }
		}
		public DateTime LowerBoundOperandDate { get { return this.lowerBound_operandDate; } set { this.lowerBound_operandDate = value; } }
        public DateTime LowerBoundOperandTime { get { return this.lowerBound_operandTime; } set { this.lowerBound_operandTime = value; } }
        public Field LowerBoundOperandField { get { return this.lowerBound_operandField; } set { this.lowerBound_operandField = value; } }
        public decimal LowerBoundOperandNumber { get { return this.lowerBound_operandNumber; } set { this.lowerBound_operandNumber = value; } }
		public bool UpperBoundInclusive { get { return this.upperBoundInclusive; } set { this.upperBoundInclusive = value; } }
		public bool UpperBoundPresent
		{
			get { return this.upperBoundPresent; }
			set { this.upperBoundPresent = value; }
		}
		public DefaultAnswerTypes UpperBoundOperandType
		{
			get { return this.upperBound_operandType; }
			set { this.upperBound_operandType = value; }
		}
		public DateTime UpperBoundOperandDate { get { return this.upperBound_operandDate; } set { this.upperBound_operandDate = value; } }
        public DateTime UpperBoundOperandTime { get { return this.upperBound_operandTime; } set { this.upperBound_operandTime = value; } }
        public Field UpperBoundOperandField { get { return this.upperBound_operandField; } set { this.upperBound_operandField = value; } }
        public decimal UpperBoundOperandNumber { get { return this.upperBound_operandNumber; } set { this.upperBound_operandNumber = value; } }

        /// <summary>
        /// Stored exactly as given, including null.
        /// </summary>
        public SelectionObject SelObj { get { return this.selObj; } set { this.selObj = value; } }
		
		#endregion
    }
}
