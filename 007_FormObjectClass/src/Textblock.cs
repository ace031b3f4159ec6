/*
 * Describes one named text block by id, name, description and project, and every text getter turns
 * null into an empty string. AsKey equals the name, and View stores text blocks under that key.
 */
using System;

namespace FormObjectClass
{
    [Serializable]
    public class Textblock
    {
        #region properties
        private uint myId;
        private string myName;
        /// <summary>
        /// The constructor overwrites these defaults even when it is passed null, and the getters
        /// then return an empty string.
        /// </summary>
        private string myDescription = "";
        private string myProject = "";
        #endregion
        #region constructor

        public Textblock(uint pId, string pName, string pDescription, string pProject)
        {
            this.myId  = pId;
            this.myName = pName;
            this.myDescription = pDescription;
            this.myProject = pProject;
        }
        #endregion
        #region properties
        public string Name      { 	get { if (myName == null) 		return ""; 	return myName; 			} }
        
        public uint Id	{	get	{	return myId;
								}}
		public string Description 
            { get { if (myDescription == null) return ""; else return myDescription; } }
        
        public string Project
        { get { if (myProject == null) return ""; else return myProject; } }
        
        public override string ToString()
        { 
            return this.Name; 
        }
        public string AsKey { get { if (this.myName == null) return ""; else return this.myName; } }
        #endregion
    }
}
