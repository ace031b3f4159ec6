/*
 * Root node of a product definition tree. It has no parent and its root link points to itself, so
 * children added under it inherit that link, its Level is 0 and its Position is "0". Besides the
 * title that names the definition, it holds display texts, QForm values with id, gid and path, a
 * data input name and id, and flags for invalid structure and unsaved changes. It also holds an
 * error state and a repair suggestion. Two helpers handle the preselection of its direct section
 * children, much as ElementGroup does for its children.
 */
using System;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class ElementProductDefinition : ElementBase
    {
        // items for the product definition element
        private string productDefinitionTitle; // title of the clause work (object part of the instance name). This is the name/key of the product definition in the repository
        /// <summary>
        /// Display strings, QForm values and the definition id start empty rather than null; the
        /// title comes only from the constructor or its setter.
        /// </summary>
        private string displayname="";
        private string displaydescription="";
        private string qform="";
        private string qformid="";
        private string qformgid="";
        private string qformpath="";
        /// <summary>
        /// Returned as ItemID; AssignNewID replaces it with a fresh GUID.
        /// </summary>
        private string cwID="";

        // True, if the structure is invalid (decendant references do not exist, or are used illegal)
        private bool invalid;
        // True, if the definition has been changed
        private bool amChanged;

        // error states
        private int errorState;

        // repository reference
        private uint myRepositoryId;

        // repair suggestion
        private SelectionObject repairSuggestion;

        // shows if due to a richtext problem the selection form should be showed
        private string showselectionform="";

        // constructor
        public ElementProductDefinition(uint pRepId, string ptitle) : base() 
        {
            // Setting myProdDef to this makes the root the value that appendChild, insertChild and
            // AssignParent copy into every descendant.
            myParent = null;
            myProdDef = this;
            myRepositoryId = pRepId;
            productDefinitionTitle = ptitle;
        }

        // access to name attribute for all elements
        public override string Name
        {
            get
            {
                // Name falls back to an empty string when the title is null, while
                // ProductDefinitionTitle returns the null.
                if (productDefinitionTitle == null)
                    return "";
                else
                    return productDefinitionTitle;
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
            get { return cwID; }
        }

        // public data access procs
        public string ProductDefinitionTitle
        {
            get { return productDefinitionTitle; }
            set { productDefinitionTitle = value; }
        }
        public string DisplayName
        {
            get { return displayname; }
            set { displayname = value; }
        }
        public string DisplayDescription
        {
            get { return displaydescription; }
            set { displaydescription = value; }
        }
        public string CWID
        {
            get { return cwID; }
            set { cwID = value; }
        }
        public bool InValid
        {
            get { return invalid; }
            set { invalid = value; }
        }
        public bool AmChanged
        {
            get { return amChanged; }
            set { amChanged = value; }
        }
        public string QForm
        {
            get { return qform; }
            set { qform = value; }
        }
        public string QFormGid
        {
            get { return qformgid; }
            set { qformgid = value; }
        }
        public string QFormId
        {
            get { return qformid; }
            set { qformid = value; }
        }
        public string QFormPath
        {
            get { return qformpath; }
            set { qformpath = value; }
        }

        /// <summary>
        /// Starts at 0, the value ElementBase.ErrorStates.OK names.
        /// </summary>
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
        public string ShowSelectionForm
        {
            get
            {
                return showselectionform;
            }
            set
            {
                showselectionform = value;
            }
        }

        // data input
        private string dataInputName = "";
        private string dataInputId = "";
        public string DataInputName
        {
            get
            {
                return dataInputName;
            }
            set
            {
                dataInputName = value;
            }
        }
        public string DataInputId
        {
            get
            {
                return dataInputId;
            }
            set
            {
                dataInputId = value;
            }
        }
        public SelectionObject RepairSuggestion
        {
            get
            {
                return repairSuggestion;
            }
            set
            {
                repairSuggestion = value;

            }
        }
        /// <summary>
        /// Counts only direct children that are optional, preselected sections. Textblock
        /// references and groups are not counted here, unlike in
        /// ElementGroup.getNrDefaultSelectedChildren.
        /// </summary>
        public int getNrDefaultSelectedSectionChildren()
        {
            int counter = 0;
            if (Children != null)
            {
                foreach (ElementBase telement in Children)
                {
                    if (telement is ElementSection)
                    {
                        ElementSection tsection = telement as ElementSection;
                        if (!tsection.Mandatory && tsection.DefaultSelect)
                        {
                            counter++;
                        }
                    }
                }
            }
            return counter;
        }
        /// <summary>
        /// Clears DefaultSelect on optional direct section children; mandatory sections and
        /// elements of other kinds keep their flag.
        /// </summary>
        public void resetDefaultSelectSection()
        {
            if (Children != null)
            {
                foreach (ElementBase telement in Children)
                {
                    if (telement is ElementSection)
                    {
                        ElementSection tsection = telement as ElementSection;
                        if (!tsection.Mandatory && tsection.DefaultSelect)
                        {
                            tsection.DefaultSelect = false;
                        }
                    }
                }
            }
        }
    }
}
