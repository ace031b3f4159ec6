/*
 * Describes one selectable item, with its kind, ids, name and path fixed at construction. Each
 * string getter turns null into "", so the joined forms below never contain null parts.
 */
using System;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class SelectionObject
    {
        public enum SelectionTypes
        {
            SECTIONTB_FOLDER,
            TEXTBLOCK,
            QFORM_FOLDER,
            QFORM,
            VIEW_FOLDER,
            VIEW,
            TEXTBLOCK_RICH,
            FIELD_FOLDER,
            FIELD,
            /// <summary>
            /// NOSELECTIONTYPE is pinned to 99 so that adding kinds before it does not shift its value.
            /// </summary>
            NOSELECTIONTYPE = 99
        }

        private SelectionTypes myType;
        private String myId;
        private String myGid;
        private String myName;
        private String myPath = "";

        public SelectionObject(SelectionTypes pType, String pGid, String pId, String pName, String pPath)
        {
            myType = pType;
            myGid = pGid;
            myId = pId;
            myName = pName;
            myPath = pPath;
        }

        public SelectionTypes SelectionType
        {
            get { return myType; }
        }

        public String Name
        {
            get { return myName == null ? "" : myName; }
        }

        public String FieldDisplayMember
        {
            // Joins path and name with a dot: path "Root" and name "Field1" give "Root.Field1".
            // With an empty path the result still starts with the dot.
            get { return Path + "." + Name; }
        }

        public String Gid
        {
            get { return myGid == null ? "" : myGid; }
        }

        public String Id
        {
            get {return myId == null ? "" : myId; }
        }
        
        public String Path
        {
            get { return myPath == null ? "" : myPath; }
        }

        override public String ToString()
        {
            // Same join as FieldDisplayMember but with a backslash, so the same example gives
            // "Root\Field1".
            return Path + "\\" + Name;
        }

        public string AsKey
        {
            // Gives the same value as Name. Kind, ids and path play no part, so two items with
            // equal names give the same key.
            get { return (myName == null) ? "": myName; }
        } 
    }
}
