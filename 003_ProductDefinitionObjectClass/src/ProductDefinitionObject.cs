/*
 * Pairs the identifying data of a product definition, an id, name, path and revision, with the
 * element tree it describes. The tree starts null and is attached later through prodDefObject, so
 * callers must check it before use. The constructor sets the other values, and they stay writable.
 */
using System;

namespace ProductDefinitionObjectClass
{
    public class ProductDefinitionObject
    {
        private uint myid;
        private String myname;
        private String mypath;
        private String myrevision;
        private ElementProductDefinition myproddefobj;

        public ProductDefinitionObject(uint pid, String pname, String ppath, String prevision)
        {
            myid = pid;
            myname = pname;
            mypath = ppath;
            myrevision = prevision;
            myproddefobj = null;
        }

        public uint Id
        {
            set { myid = value; }
            get { return myid; }
        }
        public String Name
        {
            set { myname = value; }
            get { return myname; }
        }
        public String Path
        {
            set { mypath = value; }
            get { return mypath; }
        }
        public String Revision
        {
            set { myrevision = value; }
            get { return myrevision; }
        }

        public ElementProductDefinition prodDefObject
        {
             get { return myproddefobj; }
             set { myproddefobj = value; }
        }
    }
}
