/*
 * A value object holding a member's type or id, array and used flags, and an export string. The
 * parameterless constructor leaves the strings null and both flags false.
 */
namespace ProductDefinitionObjectClass
{
    public class MemberHashtableValue
    {
        private string myTypeOrId;
        private bool myIsArray;
        private bool amUsed;
        private string myExport;

        // constructors for MemberHashtableValue
        public MemberHashtableValue()
        {
        }

        /// <summary>
        /// Sets all four values at once; each can still be changed through its property afterwards.
        /// </summary>
        public MemberHashtableValue(string typeOrId, bool isArray, bool isUsed, string export)
        {
            myTypeOrId = typeOrId;
            myIsArray = isArray;
            amUsed = isUsed;
            myExport = export;
        }

        public string TypeOrId
        {
            get
            {
                return myTypeOrId;
            }
            set
            {
                myTypeOrId = value;
            }
        }

        public bool IsArray
        {
            get
            {
                return myIsArray;
            }
            set
            {
                myIsArray = value;
            }
        }

        public bool AmUsed
        {
            get
            {
                return amUsed;
            }
            set
            {
                amUsed = value;
            }
        }

        public string MyExport
        {
            get
            {
                return myExport;
            }
            set
            {
                myExport = value;
            }
        }
    }
}
