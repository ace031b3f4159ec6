/*
 * Read-only record of a text block's id, name, description and project. The string getters return
 * "" in place of null. Both ToString and AsKey yield the name, so blocks with equal names display
 * and key alike.
 */
using System;

namespace ProductDefinitionObjectClass
{
    public class Textblock
    {
        private uint myId;
        private String myName;
        private String myDescription = "";
        private String myProject = "";

        /// <summary>
        /// There are no setters, so these values cannot change after construction.
        /// </summary>
        public Textblock(uint pId, String pName, String pDescription, String pProject)
        {
            myId = pId;
            myName = pName;
            myDescription = pDescription;
            myProject = pProject;
        }

        public String Name
        {
            get { return myName == null ? "" : myName; }
        }

        public uint Id
        {
            get { return myId; }
        }

        public String Description
        {
            get { return myDescription == null ? "" : myDescription; }
        }

        public String Project
        {
            get { return myProject == null ? "" : myProject; }
        }

        override public String ToString()
        {
            return Name;
        }
        
        public string AsKey
        {
            get { return (myName == null) ? "" : myName; }
        } 
    }
}
