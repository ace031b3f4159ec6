/*
 * Represents a comparison operator for toggling a group, mapping between its enum type and its XML
 * text such as "=" or "<=", and keeping a separate text for display. One constructor parses the
 * XML text and the other derives it from the type, so both keep the type and the XML text in step.
 */
using System;
namespace FormObjectClass
{
    /// <summary>
    /// MAX marks the end of the real operators and is the result for unrecognised XML text. The
    /// parse loop depends on it staying last.
    /// </summary>
    public enum GroupToggleOperatorTypes { NOT_EQUAL, EQUAL, r_lt, r_gt, r_leq, r_geq, IN, CONTAINS, MAX };
    [Serializable]
    public class GroupToggleOperator
    {
        private GroupToggleOperatorTypes _optype;
        private string _humanReadableRepresentation;
        private string _xmlRepresentation;
        /// <summary>
        /// The display text starts empty, so ToString returns an empty string until
        /// HumanReadableRepresentation is set.
        /// </summary>
        public GroupToggleOperator (string xmlRepr)
        {
            this._optype = xmlrepr2type(xmlRepr);
            this._xmlRepresentation = xmlRepr;
            this._humanReadableRepresentation = "";
        }
        public GroupToggleOperator(GroupToggleOperatorTypes opType, string representation)
        {
            this._optype = opType;
            this._xmlRepresentation = type2xmlrepr(opType);
            this._humanReadableRepresentation = representation;
        }

        /// <summary>
        /// MAX, and any value not listed, maps to an empty string.
        /// </summary>
        private string type2xmlrepr(GroupToggleOperatorTypes opType)
        {
            switch (opType)
            {
                case GroupToggleOperatorTypes.EQUAL: return "=";
                case GroupToggleOperatorTypes.NOT_EQUAL: return "<>";
                case GroupToggleOperatorTypes.r_lt: return "<";
                case GroupToggleOperatorTypes.r_gt: return ">";
                case GroupToggleOperatorTypes.r_leq: return "<=";
                case GroupToggleOperatorTypes.r_geq: return ">=";
                case GroupToggleOperatorTypes.IN: return "IN";
                case GroupToggleOperatorTypes.CONTAINS: return "CONTAINS";
                default: return "";
            }
        }

        /// <summary>
        /// Tries each type from 0 up to MAX and returns the first whose XML text matches exactly
        /// and case-sensitively. For example, "&lt;=" matches at index 4, r_leq, while "in" matches
        /// nothing and gives MAX.
        /// </summary>
        private GroupToggleOperatorTypes xmlrepr2type(string xmlrepr)
        {
            for (int lauf = 0; lauf < (int)GroupToggleOperatorTypes.MAX; ++lauf)
            {
                if (xmlrepr == type2xmlrepr((GroupToggleOperatorTypes)lauf))
                {
                    return (GroupToggleOperatorTypes)lauf;
                }
            }
            return GroupToggleOperatorTypes.MAX;
        }


        public GroupToggleOperatorTypes OpType { get { return this._optype; } }
        public string HumanReadableRepresentation { get { return this._humanReadableRepresentation; } set { this._humanReadableRepresentation = value; } }
        public string XmlRepresentation { get { return this._xmlRepresentation; }}

        public override string ToString()
        {
            return this._humanReadableRepresentation;
        }
    }
}
