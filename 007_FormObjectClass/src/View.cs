/*
 * Describes one view by id, name, description and project, and collects the text blocks that
 * belong to it. Text blocks are kept in a dictionary under their AsKey, compared without regard to
 * case, so addTextblock refuses a second block whose name differs only in case. The view's own key
 * is its name, which FormObject uses when adding views.
 */
using System;
using System.Collections.Generic;

namespace FormObjectClass
{
    [Serializable]
    public class View
    {
        #region properties
        private uint myId;
        private string myName;
        private Dictionary<string, Textblock> myTextblocks;		// key: textblock.asKey
		        private string myDescription = "";
        private string myProject = "";
        
        #endregion
        #region constructor
        public View(uint pId, string pName, string pDescription, string pProject)
        {
            myId = pId;
            myName = pName;
            myDescription = pDescription;
            myProject = pProject;
            myTextblocks = new Dictionary<string, Textblock>(StringComparer.OrdinalIgnoreCase);
        }
        #endregion
        #region properties
        public string     Name      { 	get { if (myName == null) 		return ""; else 	return this.myName; 	} }
        public uint			Id      { 	get	{	return myId;	}										}
        public string Description 
            { get { if (myDescription == null) return ""; else return myDescription; } }
        public string Project
        { get { if (myProject == null) return ""; else return myProject; } }
        
        

        /// <summary>
        /// Prints the name, or an empty string when the name is null.
        /// </summary>
        public override string ToString()
        {
            return AsKey;
        }
        /// <summary>
        /// Returns false for null or for a duplicate key. For example, once "Intro" is added,
        /// "INTRO" is refused.
        /// </summary>
        public bool addTextblock(Textblock pTextblock)
        {
            if (pTextblock == null)
            {
                return false;
            }
            if (this.myTextblocks.ContainsKey(pTextblock.AsKey))
            {
                return false;
            }
            
            this.myTextblocks.Add(pTextblock.AsKey, pTextblock);
            return true;
        }

        private bool hasTextblock(string pKey)
        { return this.myTextblocks.ContainsKey(pKey); }

        /// <summary>
        /// Checks for a null key first because dictionary lookups throw on null. A missing key also
        /// gives null.
        /// </summary>
        private Textblock getTextblock(string pKey)
        {
            if (pKey == null)
            {
                return null;
            }
            
            if (!this.myTextblocks.ContainsKey(pKey))
            {
                return null;
            }

            return this.myTextblocks[pKey];
        }

        /// <summary>
        /// Returns a new array copied from the dictionary values, or an empty array when there are
        /// none. The order follows the dictionary, not the names.
        /// </summary>
        public Textblock[] Textblocks
        {
            get
            {
                if (this.myTextblocks.Count < 1)
                {
                    return new Textblock[0];
                }
                Textblock[] textblocks = new Textblock[this.myTextblocks.Count];
                this.myTextblocks.Values.CopyTo(textblocks, 0);
                return textblocks;
            }
        }

        private string[] TextblockNames
        {
            get
            {
                if (this.myTextblocks.Count < 1)
                {
                    return new string[0];
                }
                string[] textbblockNames = new string[this.myTextblocks.Count];
                this.myTextblocks.Keys.CopyTo(textbblockNames, 0);
                return textbblockNames;
            }
        }

        public string AsKey { get { if (this.myName == null) return ""; else return this.myName; } }
        #endregion
    }
}
