/*
 * A node that groups other elements, tagged by grpType, with a title, a question text, a mandatory
 * flag and item bounds. Its methods act on the DefaultSelect flags of direct children, and only
 * sections, textblock references and groups are considered. They can count the optional
 * preselected children, clear them, or preselect a number of children.
 * ResetChildrensDefaultSelection brings the optional preselected children to a requested minimum.
 * Each method reads Children, which is null for a group without children, and checks it before
 * looping.
 */
using System;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public class ElementGroup : ElementBase
    {
        public const int dsNoMax = -1;
        
        // group type information
        public enum GroupType
        {
            SECTIONS,
            TEXTBLOCKS,
            Group,
            /// <summary>
            /// Given the value 9 explicitly, so it does not follow Group, which is 2.
            /// </summary>
            Mixed = 9,
            /// <summary>
            /// Start value of the 1.0 reader before a group's kind is known; never stored.
            /// </summary>
            UNDECIDED = -1
        }
        public enum SelectionMax { NOLIMIT = -1, NOMAX = 0, ONE = 1 }
        public enum SelectionLess { NOLESS = 0, ONELESS = 1 }
        private GroupType groupType;

        // section items
        private string groupTitle = "";
        private string questiontext = "";
        /// <summary>
        /// New groups start mandatory and not preselected, with MinItems 0 and MaxItems 1.
        /// </summary>
        private bool mandatory = true;
        private bool defaultSelect;
        private int minItems;
        private int maxItems = 1;
        private string groupID = "";

        // constructor
        public ElementGroup(string ptitle) : base()
        {
            // Only the title is set here. GroupID stays empty until it is assigned, for example by
            // AssignNewID. grpType starts at SECTIONS, the enum's first value (0).
            GroupTitle = ptitle;
        }

        // access to name attribute for all elements
        public override string Name
        {
            get
            {
                // A null title reads as an empty string here, while GroupTitle still returns null.
                if (groupTitle == null)
                    return "";
                else
                    return groupTitle;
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
            get { return groupID; }
        }

        // public data access procs
        public string GroupTitle
        {
            get { return groupTitle; }
            set { groupTitle = value; }
        }
        public string QuestionText
        {
            get { return questiontext; }
            set { questiontext = value; }
        }
        public string GroupID
        {
            get { return groupID; }
            set { groupID = value; }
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
        public int MinItems
        {
            get { return minItems; }
            set { minItems = value; }
        }
        public int MaxItems
        {
            get { return maxItems; }
            set { maxItems = value; }
        }
        /// <summary>
        /// SectionDepth reads this: a SECTIONS group is descended into without adding a level of
        /// its own.
        /// </summary>
        public GroupType grpType
        {
            get { return groupType; }
            set { groupType = value; }
        }

        /// <summary>
        /// Counts direct children that are optional and preselected; mandatory children and views
        /// are never counted, whatever their DefaultSelect.
        /// </summary>
        public int getNrDefaultSelectedChildren()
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
                    if (telement is ElementTBReference)
                    {
                        ElementTBReference ttbr = telement as ElementTBReference;
                        if (!ttbr.Mandatory && ttbr.DefaultSelect)
                        {
                            counter++;
                        }
                    }
                    if (telement is ElementGroup)
                    {
                        ElementGroup tgroup = telement as ElementGroup;
                        if (!tgroup.Mandatory && tgroup.DefaultSelect)
                        {
                            counter++;
                        }
                    }
                }
            }
            return counter;
        }
        /// <summary>
        /// True only when the element is optional and currently preselected, the one case in which
        /// ResetChildrensDefaultSelection may keep or clear the flag.
        /// </summary>
        public static bool allowedDefaultSelectionReset(bool mandatory, bool currentDefaultSelectionState)
        {
            return mandatory ? false : currentDefaultSelectionState;
        }
        /// <summary>
        /// The first pass keeps the first minDefaultSelected optional preselected children and
        /// clears the flag on every later one. If the minimum is still unmet, the second pass
        /// preselects optional unselected children in order until it is met. Example: with minimum
        /// 2 and optional children A selected, B not, C selected, D selected, the first pass keeps
        /// A and C and clears D, and the call returns true. With minimum 2 and optional children A
        /// selected and B not, the second pass selects B.
        /// </summary>
        public bool ResetChildrensDefaultSelection(int minDefaultSelected)
        {
            if (Children != null)
            {
                // Working counter: each kept child uses up one unit, and the second pass spends
                // what is left.
                int currentMin = minDefaultSelected;
                foreach (ElementBase telement in Children)
                {
                    if (telement is ElementSection)
                    {
                        ElementSection tsection = telement as ElementSection;
                        if (allowedDefaultSelectionReset(tsection.Mandatory, tsection.DefaultSelect))
                        {
                            if (currentMin > 0)
                            {
                                currentMin--;
                            }
                            else
                            {
                                tsection.DefaultSelect = false;
                            }
                        }
                    }
                    if (telement is ElementTBReference)
                    {
                        ElementTBReference ttbr = telement as ElementTBReference;
                        if (allowedDefaultSelectionReset(ttbr.Mandatory, ttbr.DefaultSelect))
                        {
                            if (currentMin > 0)
                            {
                                currentMin--;
                            }
                            else
                            {
                                ttbr.DefaultSelect = false;
                            }
                        }
                    }
                    if (telement is ElementGroup)
                    {
                        ElementGroup tgroup = telement as ElementGroup;
                        if (allowedDefaultSelectionReset(tgroup.Mandatory, tgroup.DefaultSelect))
                        {
                            if (currentMin > 0)
                            {
                                currentMin--;
                            }
                            else
                            {
                                tgroup.DefaultSelect = false;
                            }
                        }
                    }
                }
                // The preselected children already met the minimum, so nothing more is selected.
                if (currentMin <= 0)
                    return true;
                foreach (ElementBase telement in Children)
                {
                    // Checked before each child, so no more children are switched on than are
                    // still missing.
                    if (currentMin <= 0)
                        break;
                    if (telement is ElementSection)
                    {
                        ElementSection tsection = telement as ElementSection;
                        if (!tsection.Mandatory && !tsection.DefaultSelect)
                        {
                            tsection.DefaultSelect = true;
                            currentMin--;
                        }
                    }
                    if (telement is ElementTBReference)
                    {
                        ElementTBReference ttbr = telement as ElementTBReference;
                        if (!ttbr.Mandatory && !ttbr.DefaultSelect)
                        {
                            ttbr.DefaultSelect = true;
                            currentMin--;
                        }
                    }
                    if (telement is ElementGroup)
                    {
                        ElementGroup tgroup = telement as ElementGroup;
                        if (!tgroup.Mandatory && !tgroup.DefaultSelect)
                        {
                            tgroup.DefaultSelect = true;
                            currentMin--;
                        }
                    }
                }
                // False when there are not enough optional children to reach the minimum.
                return currentMin <= 0;
            }
            // Without children, SetDefaultSelectedChildren only reports whether a selection was
            // requested.
            return SetDefaultSelectedChildren(minDefaultSelected);
        }
        /// <summary>
        /// Preselects the first nChildrenToSelect children of the three counted kinds, in list
        /// order, counting those already preselected and including mandatory ones. Returns true
        /// once the count reaches zero, and at once for a count of 0 or less. Returns false when
        /// the children run out first, and for any positive count when there are no children.
        /// </summary>
        public bool SetDefaultSelectedChildren(int nChildrenToSelect)
        {
            if (Children != null)
            {
                foreach (ElementBase telement in Children)
                {
                    if (nChildrenToSelect <= 0)
                    {
                        // Returning inside the loop stops before more children are touched once
                        // enough are selected.
                        return true;
                    }
                    if (telement is ElementSection)
                    {
                        ElementSection tsection = telement as ElementSection;
                        if (!tsection.DefaultSelect)
                        {
                            tsection.DefaultSelect = true;
                        }
                        nChildrenToSelect--;
                    }
                    if (telement is ElementTBReference)
                    {
                        ElementTBReference ttbr = telement as ElementTBReference;
                        if (!ttbr.DefaultSelect)
                        {
                            ttbr.DefaultSelect = true;
                        }
                        nChildrenToSelect--;
                    }
                    if (telement is ElementGroup)
                    {
                        ElementGroup tgroup = telement as ElementGroup;
                        if (!tgroup.DefaultSelect)
                        {
                            tgroup.DefaultSelect = true;
                        }
                        nChildrenToSelect--;
                    }
                }
            }
            return nChildrenToSelect <= 0;
        }
        /// <summary>
        /// Clears DefaultSelect on every optional child of the counted kinds; mandatory children
        /// keep their flag.
        /// </summary>
        public void resetDefaultSelect()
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
                    if (telement is ElementTBReference)
                    {
                        ElementTBReference ttbr = telement as ElementTBReference;
                        if (!ttbr.Mandatory && ttbr.DefaultSelect)
                        {
                            ttbr.DefaultSelect = false;
                        }
                    }
                    if (telement is ElementGroup)
                    {
                        ElementGroup tgroup = telement as ElementGroup;
                        if (!tgroup.Mandatory && tgroup.DefaultSelect)
                        {
                            tgroup.DefaultSelect = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Looks at direct children only; a view nested inside a child group is not found.
        /// </summary>
        public bool ContainsView()
        {
            if (Children != null)
            {
                foreach (ElementBase telement in Children)
                {
                    if (telement is ElementView)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
