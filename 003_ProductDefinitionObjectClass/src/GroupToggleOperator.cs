/*
 * Maps the comparison operators of toggle conditions between an enum value and its text form, and
 * keeps a display label alongside. One constructor starts from the enum and derives the text. The
 * other parses the text back to the enum through the same table, so both directions stay
 * consistent with type2xmlrepr.
 */
using System;

namespace ProductDefinitionObjectClass
{
    public enum GroupToggleOperatorTypes {
            NOT_EQUAL   ,
            EQUAL       ,
            LESS        ,
            GREATER     ,
            LESS_EQUAL  ,
            GREATER_EQUAL,
            IN          ,
            CONTAINS    ,
            MAX
    }
    [Serializable]
    public class GroupToggleOperator
    {
        private GroupToggleOperatorTypes _optype;
        private String _humanReadableRepresentation;
        private String _xmlRepresentation;

        /// <summary>
        /// The display label comes from the caller, and ToString returns it.
        /// </summary>
        public GroupToggleOperator(GroupToggleOperatorTypes opType, String representation)
        {
            _optype = opType;
            _xmlRepresentation = type2xmlrepr(opType);
            _humanReadableRepresentation = representation;
        }

        /// <summary>
        /// Unrecognised text keeps its string but gets OpType MAX. The display label starts empty,
        /// so ToString gives "" until HumanReadableRepresentation is set.
        /// </summary>
        public GroupToggleOperator(String xmlRepr)
        {
            _optype = xmlrepr2type(xmlRepr);
            _xmlRepresentation = xmlRepr;
            _humanReadableRepresentation = "";
        }


        private String type2xmlrepr(GroupToggleOperatorTypes opType)
        {
            switch (opType)
            {
                case GroupToggleOperatorTypes.NOT_EQUAL:
                    return "<>";
                case GroupToggleOperatorTypes.EQUAL:
                    return "=";
                case GroupToggleOperatorTypes.LESS:
                    return "<";
                case GroupToggleOperatorTypes.GREATER:
                    return ">";
                case GroupToggleOperatorTypes.LESS_EQUAL:
                    return "<=";
                case GroupToggleOperatorTypes.GREATER_EQUAL:
                    return ">=";
                case GroupToggleOperatorTypes.IN:
                    return "IN";
                case GroupToggleOperatorTypes.CONTAINS:
                    return "CONTAINS";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Walks each enum value from 0 up to, but not including, MAX and returns the first whose
        /// text matches exactly; for example, "&lt;=" matches at i = 4, LESS_EQUAL. This needs the
        /// members numbered 0..MAX without gaps, and since matching is case-sensitive, "in" gives
        /// MAX.
        /// </summary>
        private GroupToggleOperatorTypes xmlrepr2type(String xmlrepr)
        {
            for (int i = 0; i < (int)GroupToggleOperatorTypes.MAX; i++)
            {
                if (xmlrepr == type2xmlrepr((GroupToggleOperatorTypes)i))
                    return ((GroupToggleOperatorTypes)i);
            }

            return GroupToggleOperatorTypes.MAX;
        }

        public GroupToggleOperatorTypes OpType
        {
            get { return _optype; }
        }
        

        public String HumanReadableRepresentation
        {
            set { _humanReadableRepresentation = value; }
            get { return _humanReadableRepresentation; }
        }

        public String XmlRepresentation
        {
            get { return _xmlRepresentation; }
        }

        override public String ToString()
        {
            return _humanReadableRepresentation;
        }        
    }
}
