/*
 * An element bound to a data-input member, described by a name, a path, an id and a ditype.
 * Repeating is true for every kind except fieldset. The constructor fills in a generated id when
 * given an empty one and uses the name as the first display name. AvailableFieldsetList collects
 * FieldSetName entries, and DBBNode holds an XmlNode that is not serialized.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class ElementRepeatingGrp : ElementBase
    {
        public List<FieldSetName> AvailableFieldsetList = new List<FieldSetName>();
        [Serializable]
        public enum ditype
        {
            fieldset,
            ARRAY_FIELDSET,
            RECORD,
            ARRAY_RECORD,
        }

        // field for the Data Input
        private string dataInputMemberId;
        private string dataInputMemberName;
        private string dataInputMemberPath;
        private ditype dataInputMemberType = ditype.RECORD;
        private string dataInputDefinedAs = "";
        private string dataInputDisplayName; // separate variable in case you want to change name shown in the grid without changing the actual reference

        // error state
        private int errorState;

        // temporary XML storage
        [NonSerialized]
        private XmlNode dbbnode;

        // constructor
        public ElementRepeatingGrp(string name, string path, string id, ditype dtype)
        {
            dataInputMemberName = name;
            dataInputMemberPath = path;
            // Only an exact empty string triggers a new GUID; a null id is stored as null.
            dataInputMemberId = id != string.Empty ? id : generateNewID();
            dataInputMemberType = dtype;
            // The display name starts equal to the member name but is kept separately, so a later
            // DataInputName change leaves it as it is.
            dataInputDisplayName = dataInputMemberName;
        }

        // access to name attribute for all elements
        public override string Name
        {
            get
            {
                // The null test is on the name, but the value returned is the path plus the name.
                if (dataInputMemberName == null)
                    return "";
                else
                    return this.DataInputFullName;
            }
        }

        // access to ElemVersion attribute for all elements
        public override int ElementVersion
        {
            get { return 1; }
        }

        // access to ItemID attribute for all elements
        public override string ItemID
        {
            get { return dataInputMemberId; }
        }

        // public data access procs
        public string DataInputName
        {
            get { return dataInputMemberName; }
            set { dataInputMemberName = value; }
        }
        public string DataInputPath
        {
            get { return dataInputMemberPath; }
            set { dataInputMemberPath = value; }
        }
        public string DataInputFullName
        {
            // Joined with no separator, so path "A/" and name "B" give "A/B"; any separator has to
            // be part of the path.
            get { return dataInputMemberPath + dataInputMemberName; }
        }
        public string DataInputMemberId
        {
            get { return dataInputMemberId; }
            set { dataInputMemberId = value; }
        }
        public ditype DataInputMemberType
        {
            get { return dataInputMemberType; }
            set { dataInputMemberType = value; }
        }
        public string DataInputDefinedAs
        {
            get { return dataInputDefinedAs; }
            set { dataInputDefinedAs = value; }
        }
        public string DataInputDisplayName
        {
            get { return dataInputDisplayName; }
            set { dataInputDisplayName = value; }
        }
        public bool Repeating
        {
            get
            {
                // True for ARRAY_FIELDSET, RECORD and ARRAY_RECORD; fieldset is the only
                // non-repeating kind.
                return dataInputMemberType != ditype.fieldset;
            }
        }

        // error state access
        public int ErrorState
        {
            get
            {
                return errorState;
            }
            set
            {
                errorState = value;
            }
        }

        // temporary XML node storage function
        public XmlNode DBBNode
        {
            // The backing field is NonSerialized, so it is null after deserialization and must be
            // set again if it is needed.
            get
            {
                return dbbnode;
            }
            set
            {
                dbbnode = value;
            }
        }
        [Serializable]
        public struct FieldSetName
        {
            public string name;
            public string definedAs;
            public bool amStatusFieldset;
            public bool amArray;
        }
    }
}
