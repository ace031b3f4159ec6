/*
 * Represents one named field inside a field set, keeping its id, name, description and a link to
 * its set, and renders it for display and as a lookup key. A null name, set name or description
 * reads as an empty string.
 */
using System;

namespace FormObjectClass
{
    [Serializable]
    public class Field
    {
        #region members

        private uint myId;
        private string myName;
        private FieldSet myParent;
		private bool amDisplayedFullQualified;
		private string myDescription = "";
        #endregion

        #region constructor
		/// <summary>
		/// Description may be null here, and the Description getter turns it into an empty string.
		/// The flag decides whether ToString adds the set name.
		/// </summary>
		public Field(uint pId, string pName, FieldSet pParent, string pDescription, bool displayFullQualified)
        {
            this.myId = pId;
            this.myName = pName;
            this.myParent = pParent;
            this.myDescription = pDescription;
			amDisplayedFullQualified = displayFullQualified;
        }
        #endregion
        #region properties

        public string Name { get { if (this.myName == null) return ""; else return this.myName; } }
        public uint Id { get { return this.myId; } }
        
        public string SetName 
        { get {	if (this.myParent == null || this.myParent.Name == null) 
					return ""; 
				return this.myParent.Name; }
        }

		public string Description 
            { get { if (myDescription == null) return ""; else return myDescription; } }
        
        public string Project
        { get { if (myParent == null || myParent.Project == null) return ""; else return myParent.Project; } }
        
        /// <summary>
        /// With the flag set, a field Age in set Patient prints as "Patient.Age", otherwise as
        /// "Age".
        /// </summary>
        public override string ToString()
		{ 
			if (amDisplayedFullQualified)
				return (this.SetName + "." + this.Name);
            else return this.Name; 
		}
        /// <summary>
        /// Empty when there is no parent set or no name. Otherwise it is the set's key plus the
        /// name, so field Age in set Patient gives "Patient.Age".
        /// </summary>
        public string AsKey { get { if (this.myParent == null || this.myName == null) return ""; else return this.myParent.AsKey + "." + this.myName; } }

        /// <summary>
        /// Always qualified, unlike ToString. Without a parent it starts with a dot, as in ".Age".
        /// </summary>
        public string FullName { get { return (this.SetName + "." + this.Name); } }

        // The textual representation will be set into brackets. This is done, because
        // all strings containing fields should be presented by the repsective brackets.
        public string TextualRepresentation { get { return ("[" + this.ToString() + "]"); } }
        #endregion
    }
}
