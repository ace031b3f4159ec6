/*
 * Holds the settings of one section element as plain mutable state: a title, question text,
 * mandatory and default-select flags, a set of QForm strings, an ID, an error state and an
 * optional repair suggestion. The base-class overrides expose the title as Name and the section ID
 * as ItemID, so changing either through its setter also changes what those overrides return.
 */
using System;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class ElementSection : ElementBase
    {
        private string sectionTitle = "";
        private string questiontext = "";
        private bool mandatory = true;
        private bool defaultSelect = false;
        private string qform = "";
        private string qformpath = "";
        private string qformid = "";
        private string qformgid = "";
        private string sectionID = "";
        private int errorState;
        private SelectionObject repairSuggestion;

        /// <summary>
        /// Only the title is set here; the other string fields start as "", the flags as mandatory
        /// and not default-selected, and RepairSuggestion as null.
        /// </summary>
        public ElementSection(string ptitle)
        {
            SectionTitle = ptitle;
        }

        public override string Name
        {
            // A null title can come in through the constructor or the setter; it reads as "" here,
            // while SectionTitle still returns null.
            get { return sectionTitle == null ? "" : sectionTitle; }
        }

        public override int ElementVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Unlike Name, this has no null guard: a SectionID set to null comes back as null.
        /// </summary>
        public override string ItemID
        {
            get { return sectionID; }
        }

        public string SectionTitle
        {
            set { sectionTitle = value; }
            get { return sectionTitle; }
        }

        public string QuestionText
        {
            set { questiontext = value; }
            get { return questiontext; }
        }

        public string SectionID
        {
            set { sectionID = value; }
            get { return sectionID; }
        }

        public bool Mandatory
        {
            set { mandatory = value; }
            get { return mandatory; }
        }

        public bool DefaultSelect
        {
            set { defaultSelect = value; }
            get { return defaultSelect; }
        }

        public string QForm
        {
            set { qform = value; }
            get { return qform; }
        }

        public string QFormGid
        {
            set { qformgid = value; }
            get { return qformgid; }
        }

        public string QFormId
        {
            set { qformid = value; }
            get { return qformid; }
        }
        public string QFormPath
        {
            set { qformpath = value; }
            get { return qformpath; }
        }

        public int ErrorState
        {
            set { errorState = value; }
            get { return errorState; }
        }

        public SelectionObject RepairSuggestion
        {
            set { repairSuggestion = value; }
            get { return repairSuggestion; }
        }
    }
}
