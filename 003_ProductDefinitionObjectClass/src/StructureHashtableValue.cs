/*
 * Bundles a named structure with its member and fieldset tables, a member order list, a used flag
 * and an import string. The tables and the list are public fields that hold the references the
 * constructor received. The caller and this object therefore share them, and edits made through
 * either are seen by both.
 */
using System;
using System.Collections.Generic;

namespace ProductDefinitionObjectClass
{
    public class StructureHashtableValue
    {
        /// <summary>
        /// Leaves every field null and AmUsed false; callers fill them in afterwards.
        /// </summary>
        public StructureHashtableValue()
        {

        }

        public StructureHashtableValue(String name, Dictionary<String, MemberHashtableValue> memberTable, Dictionary<String, MemberHashtableValue> fieldsetTable, bool isUsed, String import, List<KeyValuePair<String, String>> memberOrder)
        {
            myName = name;
            myMemberTable = memberTable;
            myFieldsetTable = fieldsetTable;
            amUsed = isUsed;
            myImport = import;
            myMemberOrder = memberOrder;
        }

        private String myName;
        public Dictionary<String, MemberHashtableValue> myMemberTable;
        public Dictionary<String, MemberHashtableValue> myFieldsetTable;
        public List<KeyValuePair<String, String>> myMemberOrder;
        private bool amUsed;
        private String myImport;

        #region public properties
        public bool AmUsed
        {
            set { amUsed = value; }
            get { return amUsed; }
        }

        public String MyName
        {
            set { myName = value; }
            get { return myName; }
        }

        public String MyImport
        {
            set { myImport = value; }
            get { return myImport; }
        }
        #endregion

    }
}
