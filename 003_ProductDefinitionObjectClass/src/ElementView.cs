/*
 * An element that refers to a view by title, id, gid and path, with flags for mandatory,
 * preselected and editable, a filter string, an error state and a repair suggestion.
 * ElementGroup.ContainsView finds it among a group's direct children, while the group's
 * preselection helpers leave views alone.
 */
using System;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class ElementView : ElementBase
    {

        // items for view elements
        private string viewTitle = "";
        private string viewGid = "";
        private string viewId = "";
        private string viewPath = "";
        /// <summary>
        /// Unlike textblock references and groups, new views start optional.
        /// </summary>
        private bool mandatory;
        private bool defaultSelect;
        private bool editable;
        /// <summary>
        /// Differs from viewId only in letter case: VID and ItemID use viewID, the element's own
        /// id, while ViewId returns viewId.
        /// </summary>
        private string viewID = "";
        private string filter;

        //error state
        private int errorState;

        //repair suggestion
        private SelectionObject repairSuggestion;

        // constructor
        public ElementView(string pview) : base()
        {
            viewTitle = pview;
            // The filter starts as an empty string rather than null.
            filter = "";
        }

        // access to name attribute for all elements
        public override string Name
        {
            get
            {
                // A null title reads as an empty string here.
                if (viewTitle == null)
                    return "";
                else
                    return viewTitle;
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
            get { return viewID; }
        }

        // public data access procs
        public string ViewTitle
        {
            get { return viewTitle; }
            set { viewTitle = value; }
        }
        /// <summary>
        /// AssignNewID writes a fresh GUID through this property.
        /// </summary>
        public string VID
        {
            get { return viewID; }
            set { viewID = value; }
        }
        public string ViewId
        {
            get { return viewId; }
            set { viewId = value; }
        }
        public string ViewGid
        {
            get { return viewGid; }
            set { viewGid = value; }
        }
        public string ViewPath
        {
            get { return viewPath; }
            set { viewPath = value; }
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

        public string Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }

    }
}
