/*
 * Holds one fieldset's id, a status flag and a map from element name to a pair of ids; MyIdOfField
 * returns the first value of a pair.
 */
using System.Collections.Generic;

namespace ProductDefinitionObjectClass
{
    public class FieldsetHashtableValue
    {
        private string myFsId;
        private bool amStatus;
        public Dictionary<string, KeyValuePair<string, string>> myFields = new Dictionary<string, KeyValuePair<string, string>>(); // <elementName, <elementDD_ID, internalId>>

        // constructors for FieldsetHashtableValue
        public FieldsetHashtableValue()
        {
        }

        public FieldsetHashtableValue(bool isStatus, Dictionary<string, KeyValuePair<string, string>> fields)
        {
            amStatus = isStatus;
            // Stores the caller's dictionary itself, so later changes made through either
            // reference are seen by both.
            myFields = fields;
        }

        public string MyFsId
        {
            get
            {
                return myFsId;
            }
            set
            {
                myFsId = value;
            }
        }

        /// <summary>
        /// An unknown name leaves the default pair in place, so the result is null.
        /// </summary>
        public string MyIdOfField(string fieldName)
        {
            KeyValuePair<string, string> tvalue = new KeyValuePair<string,string>();
            myFields.TryGetValue(fieldName, out tvalue);
            return tvalue.Key;
        }

        public bool AmStatus
        {
            get
            {
                return amStatus;
            }
            set
            {
                amStatus = value;
            }
        }
    }
}
