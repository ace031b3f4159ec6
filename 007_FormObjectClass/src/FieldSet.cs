/*
 * Groups fields under one set name and owns their creation. addField builds each Field with this
 * set as its parent, so every field's qualified name and key derive from this set's name. Fields
 * sit in a SortedList keyed by name, which keeps them in order and refuses duplicates.
 */
using System;
using System.Collections.Generic;

namespace FormObjectClass
{
    [Serializable]
    public class FieldSet
    {
        #region members

        private string myName;
        private uint myId;
        private string myDescription;
        private string myProject;
        /// <summary>
        /// Keys use the default string comparer, so lookups here are case-sensitive, unlike the set
        /// and view lookups in FormObject.
        /// </summary>
        private SortedList<string, Field> myFields;  // Key is fieldname!

        #endregion

        #region constructor

        public FieldSet(uint pId, string pName, string pDescription, string pProject)
        {
            this.myId = pId;
            this.myName = pName;
            this.myDescription = pDescription;
            this.myProject = pProject;
            myFields = new SortedList<string, Field>();
        }
        #endregion

        #region properties


		public string Name 
		{	get	{ if (this.myName == null) 
						return ""; 
					return this.myName; }
		}

		public uint Id { get { return this.myId; } }

        public string Description { get { if (myDescription == null) return ""; else return myDescription; } }

        public string Project { get { if (myProject == null) return ""; else return myProject; } }

		/// <summary>
		/// Returns false for a name that is already present. A null name makes ContainsKey throw,
		/// and the catch turns that into false, so no field is added in either case.
		/// </summary>
		public bool addField(uint pId, string pName, string pDescription, bool displayFullQualified)
        {
            try
            {
                if (this.myFields.ContainsKey(pName))
                {
                    return false;
                }

				Field fld = new Field(pId, pName, this, pDescription, displayFullQualified);
                this.myFields.Add(pName, fld);
                return true;
            }
            catch(Exception)
            {        
                return false;
            }
        }

        public bool hasField(string pName)
        { return this.myFields.ContainsKey(pName); }

        /// <summary>
        /// Checks for null first because SortedList lookups throw on a null key. An unknown name
        /// also yields null.
        /// </summary>
        public Field getField(string pName)
        {
            if (pName == null)
            {
                return null;
            }
            
            if (!this.myFields.ContainsKey(pName))
            {
                return null;
            }

            return this.myFields[pName];
        }

        /// <summary>
        /// Copies the values into a new array in key order, so callers cannot change the set
        /// through it. For fields Weight and Age, the array holds Age first.
        /// </summary>
        public Field[] Fields
        {
            get
            {
                try
                {
                    Field[] fieldArray = new Field[this.myFields.Count];
                    for(int i = 0; i < this.myFields.Count; i++)
                    {
                        fieldArray[i] = this.myFields.Values[i];
                    }
                    return fieldArray;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        public int FieldCount { get { return this.myFields.Count; } }  
		
		/// <summary>
		/// The set's name, which Field.AsKey uses as the prefix of each field key.
		/// </summary>
		public string AsKey { get { if (this.myName == null) return ""; else return this.myName; } }

        #endregion
    }
}
