/*
 * An element that refers to a textblock by name, with its id, gid and path, plus a question text
 * and flags for mandatory, preselected, editable and rich content. ElementGroup's preselection
 * helpers read and change Mandatory and DefaultSelect on these elements. An error state and a
 * repair suggestion are also stored here.
 */
using System;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class ElementTBReference : ElementBase
    {
        // items for textblock reference elements
        private string questiontext="";
        private string textblockReference="";
        private string textblockReferenceId="";
        private string textblockReferenceGid="";
        private string textblockReferencePath="";
        /// <summary>
        /// New references start mandatory, so resetDefaultSelect and ResetChildrensDefaultSelection
        /// pass them by until Mandatory is set to false.
        /// </summary>
        private bool mandatory = true;
        private bool defaultSelect;
        private bool editable;
        private string textblockID="";

        //error state
        private int errorState;

        //repair suggestion
        private SelectionObject repairSuggestion;

        private bool rich;

        // constructor
        public ElementTBReference(string preference) : base()
        {
            // Only the reference name is set; TBID stays empty until it is assigned, for example
            // by AssignNewID.
            textblockReference = preference;
        }

        // access to name attribute for all elements
        public override string Name
        {
            get
            {
                // A null reference name reads as an empty string here, while TextblockReference
                // returns the null.
                if (textblockReference == null)
                    return "";
                else
                    return textblockReference;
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
            // Returns TBID, the element's own id, not TextblockReferenceId.
            get { return textblockID; }
        }

        // public data access procs
        public string QuestionText
        {
            get { return questiontext; }
            set { questiontext = value; }
        }
        public string TextblockReference
        {
            get { return textblockReference; }
            set { textblockReference = value; }
        }
        public string TBID
        {
            get { return textblockID; }
            set { textblockID = value; }
        }
        public string TextblockReferenceGid
        {
            get { return textblockReferenceGid; }
            set { textblockReferenceGid = value; }
        }
        public string TextblockReferenceId
        {
            get { return textblockReferenceId; }
            set { textblockReferenceId = value; }
        }
        public string TextblockReferencePath
        {
            get { return textblockReferencePath; }
            set { textblockReferencePath = value; }
        }
        public bool Mandatory
        {
            get { return mandatory; }
            set { mandatory = value; }
        }
        public bool DefaultSelect
        {
            get { return defaultSelect; }
            set { defaultSelect = value; }
        }
        public bool Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        //error access properties
        public int ErrorState
        {
            // Starts at 0, the value ElementBase.ErrorStates.OK names.
            get
            {
                return errorState;
            }
            set
            {
                errorState = value;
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
        public bool Rich
        {
            get
            {
                return rich;
            }
            set
            {
                rich = value;
            }
        }

    }
}
