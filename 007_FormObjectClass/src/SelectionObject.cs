using System;

namespace FormObjectClass
{
    [Serializable]
    public class SelectionObject
    {
        private SelectionTypes myType;
        private string myId;
        private string myName;
        private string myPath = "";

        /// <summary>
        /// The numbers are explicit and 2 is not used, so a numeric value from outside may not map
        /// to a named member. They are also image indexes: an object's image is its value and its
        /// selected image the next one, so each object type keeps a free number after it.
        /// </summary>
        public enum SelectionTypes { FolderTBTextOnly = 0, FolderTBObjectNormal = 1, RichText = 3, ParameterizedRichText = 5, NotHandled = 99 };
 
        public SelectionObject(SelectionTypes pType, string pId, string pName, string pPath)
        {
            this.myType = pType;
            this.myId = pId;
            this.myName = pName;
            this.myPath = pPath;
        }
        
        public SelectionTypes SelectionType { get { return myType; } }
       
        public string Name { get { if (this.myName == null) return ""; else return this.myName; } }
        public string Id { get { if (this.myId == null) return ""; else return this.myId; } }
        public string Path { get { if (this.myPath == null) return ""; else return this.myPath; } }

        public override string ToString()
        {
            // Joined with a backslash even when Path is empty, e.g. "\\Name".
            return (this.Path + "\\" + this.Name);
        }
        /// <summary>
        /// The key is the name only. Id and Path play no part, so two selections with the same name
        /// share a key.
        /// </summary>
        public string AsKey { get { if (this.myName == null) return ""; else return this.myName; } }
    }
}
