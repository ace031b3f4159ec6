/*
 * Base of every node in the product definition tree. It keeps the ordered child list, a link to
 * the parent and one to the root ElementProductDefinition, and the show/hide condition data that
 * all element kinds share. Tree edits go through appendChild, insertChild, moveChild, remove and
 * the static moveElement, which set the parent and root links of the moved child. Parent and root
 * links are not serialized, so after deserialization every element reports itself as parentless
 * until AssignParent has run from the root down. Most editing methods catch every exception and
 * return normally, so callers get no error signal.
 */
using System;
using System.Collections.Generic;

namespace ProductDefinitionObjectClass
{
    [Serializable]
    public abstract class ElementBase
    {
        /// <summary>
        /// Null after deserialization until AssignParent restores it; Level, Index and Position all
        /// walk this link.
        /// </summary>
        [NonSerialized]
        protected ElementBase myParent;
        /// <summary>
        /// Points to the root definition; appendChild, insertChild and AssignParent copy it from
        /// the parent, and the ElementProductDefinition constructor points it at the root itself.
        /// </summary>
        [NonSerialized]
        protected ElementProductDefinition myProdDef;
        protected List<ElementBase> myChildren;
        public abstract string Name { get; }
        public abstract int ElementVersion { get; }
        public abstract string ItemID { get; }

        private bool usecondition;          // Is the status and condition checked
        private int showhide;               // 0 show 1 hide
        private bool conditionAnd = true;
         public List<Condition> ConditionList;
        private string answerField;
        private string answerFieldId;
        private bool hasAnswerFieldErrors;

        public Dictionary<string, string> availableFieldsForCond = new Dictionary<string, string>();//<id,name>
        //available fields for Simple Forms
        public Dictionary<string, string> availableFieldsSF = new Dictionary<string, string>();//<id,xlabel>

        /// <summary>
        /// Values of the int ErrorState of the elements; OK (0) is a full match.
        /// </summary>
        public static class ErrorStates
        {
            public const int OK = 0;
        }

        // CTOR
        protected ElementBase()
        {
            myChildren = new List<ElementBase>();
            ConditionList= new List<Condition>();
        }

        // new id generator
        public string generateNewID()
        {
            // Returns a fresh GUID in its default hyphenated 36-character form; AssignNewID and
            // ElementRepeatingGrp use it for new ids.
            Guid id = Guid.NewGuid();
            return id.ToString();
        }

        // copy element
        public static ElementBase copyElement(ElementBase pSourceElement, ElementBase pTargetElement, int pIndex)
        {
            return null;
        }

        // this method should only be called in the Element re-Creation mode
        public void AssignParent(ElementBase parent)
        {
            this.myParent = parent;
            // The definition link is taken from the parent, so the parent must already be linked;
            // a root definition links to itself.
            this.myProdDef = parent != null ? parent.myProdDef : this as ElementProductDefinition;
            // Children are relinked after this element, so each child finds myProdDef already set
            // when it copies it; the recursion covers the whole subtree.
            foreach (ElementBase tchild in myChildren)
            {
                tchild.AssignParent(this);
            }
        }

        /// <summary>
        /// Gives this element and every descendant of a listed type a new GUID in its own id
        /// property. Types not listed, such as ElementRepeatingGrp, keep their id, but their
        /// children are still renewed.
        /// </summary>
        public void AssignNewID()
        {
            if (this is ElementGroup)
                (this as ElementGroup).GroupID = generateNewID();
            else if (this is ElementProductDefinition)
                (this as ElementProductDefinition).CWID = generateNewID();
            else if (this is ElementSection)
                (this as ElementSection).SectionID = generateNewID();
            else if (this is ElementTBReference)
                (this as ElementTBReference).TBID = generateNewID();
            else if (this is ElementView)
                (this as ElementView).VID = generateNewID();

            foreach (ElementBase tchild in myChildren)
            {
                tchild.AssignNewID();
            }
        }

        // move element
        public static void moveElement(ElementBase pSourceElement, ElementBase pTargetElement, int pIndex)
        {
            // When the target is already the parent, the child is reordered within the same list.
            // Otherwise it is detached and inserted into the target, which also updates its links.
            // pIndex is read against the target's list after the source has been removed.
            if (pTargetElement == pSourceElement.Parent)
            {
                pTargetElement.moveChild(pSourceElement, pIndex);
            }
            else
            {
                // remove() on a parentless element throws inside its own try and the exception is
                // ignored, so the insert below still runs.
                pSourceElement.remove();
                pTargetElement.insertChild(pSourceElement, pIndex);
            }
        }

        // append a new child (empty)
        public void appendChild(ElementBase pChild)
        {
            // Only pChild itself gets new parent and root links; its descendants keep their root
            // link until AssignParent runs over them.
            try
            {
                pChild.myParent = this;
                pChild.myProdDef = myProdDef;
                myChildren.Add(pChild);
            }
            catch (Exception)
            {
            }
        }

        // move a child
        public void moveChild(ElementBase pChild, int pIndex)
        {
            // pIndex counts positions after the removal. With children [A, B, C], moving A to
            // index 2 first leaves [B, C] and then gives [B, C, A].
            try
            {
                removeChild(pChild);
                insertChild(pChild, pIndex);
            }
            catch (Exception)
            {
            }
        }

        // insert a child
        public void insertChild(ElementBase pChild, int pIndex)
        {
            try
            {
                // range for pIndex: 0 to myChildren.Count
                if (pIndex > myChildren.Count)
                {
                    // Example: with 3 children, pIndex 7 becomes 3 and the child is appended;
                    // pIndex -2 becomes 0.
                    pIndex = myChildren.Count;
                }
                else if (pIndex < 0)
                {
                    pIndex = 0;
                }
                pChild.myParent = this;
                pChild.myProdDef = myProdDef;
                myChildren.Insert(pIndex, pChild);
            }
            catch (Exception)
            {
            }
        }
        // remove a child
        public void removeChild(int pIndex)
        {
            // An index outside 0 to Count - 1 makes RemoveAt throw, the exception is caught, and
            // the list stays unchanged; the removed child's parent link is not cleared.
            try
            {
                // range for pIndex: 0 to myChildren.Count - 1
                myChildren.RemoveAt(pIndex);
            }
            catch (Exception)
            {
            }
        }

        public void removeChild(ElementBase pChild)
        {
            try
            {
                myChildren.Remove(pChild);
            }
            catch (Exception)
            {
            }
        }

        // remove element
        public void remove()
        {
            try
            {
                // Clears only the parent link; myProdDef still points to the old root until the
                // element is inserted elsewhere.
                myParent.removeChild(this);
                myParent = null;
            }
            catch (Exception)
            {
            }
        }

        // remove all chidren
        public void removeAllChildren()
        {
            try
            {
                myChildren.Clear();
            }
            catch (Exception)
            {
            }
        }

        // read only access
        public int Level
        {
            get
            {
                // Counts parent links up to the root: the root is 0, its children are 1, their
                // children are 2.
                if (myParent == null)
                {
                    return 0;
                }
                else
                {
                    return (myParent.Level + 1);
                }
            }
        }

        // get the deepest level of a section list within the element. 
        public int SectionDepth
        {
            get
            {
                // Example: in a definition whose child section S1 holds section S2 and nothing
                // else, the call for S1 starts at 1 and S2 returns 2, so the root reports 2.
                // Starting from a section counts that section itself as one level.
                int tdepth = 0;
                if (this is ElementSection)
                {
                    tdepth = 1;
                }

                return GetSectionDepth(tdepth);
            }
        }

        /// <summary>
        /// Only sections and groups of type SECTIONS are descended into; any other child
        /// contributes 0 and its subtree is not searched. A section adds one level. A SECTIONS
        /// group adds none, except that an empty one counts as one more level.
        /// </summary>
        private int GetSectionDepth(int pCurrentDepth)
        {
            if (myChildren.Count == 0)
            {
                if (this is ElementGroup && (this as ElementGroup).grpType == ElementGroup.GroupType.SECTIONS)
                {
                    return pCurrentDepth + 1;
                }
                else
                {
                    return pCurrentDepth;
                }
            }

            int tmaxDepth = pCurrentDepth;
            int ttempDepth;
            foreach (ElementBase telement in myChildren)
            {
                // adjust temp depth
                ttempDepth = 0;
                if (telement is ElementSection)
                {
                    ttempDepth = telement.GetSectionDepth(pCurrentDepth + 1);
                }
                else if (telement is ElementGroup && (telement as ElementGroup).grpType == ElementGroup.GroupType.SECTIONS)
                {
                    ttempDepth = telement.GetSectionDepth(pCurrentDepth);
                }
                // check for max depth
                if (ttempDepth > tmaxDepth)
                {
                    tmaxDepth = ttempDepth;
                }
            }
            return tmaxDepth;
        }

        public ElementBase Parent
        {
            get { return myParent; }
        }

        public ElementBase[] Children
        {
            get
            {
                try
                {
                    // Returns null rather than an empty array when there are no children, so
                    // callers must check for null. Otherwise the array is a new copy, and editing
                    // it leaves the tree unchanged.
                    if (myChildren.Count == 0)
                    {
                        return null;
                    }
                    ElementBase[] tarray = new ElementBase[myChildren.Count];
                    for (int i = 0; i < myChildren.Count; i++)
                    {
                        tarray[i] = myChildren[i];
                    }
                    return tarray;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public int Index
        {
            get
            {
                try
                {
                    // Without a parent the lookup throws and -1 comes back.
                    return myParent.myChildren.IndexOf(this);
                }
                catch (Exception)
                {
                    return -1;
                }
            }
        }

        public string Position   // position of element: parent's position followed by a dot "." and the element's index
        {
            get
            {
                // Example: the second child of the root's first child yields "0.0.1".
                try
                {
                    if (myParent == null)   // no parent - > the item stays at position 0
                    {
                        return "0";
                    }
                    else
                    {
                        return (myParent.Position + "." + Index);   // position = parent's position + "." + index (0, 1, ...)
                    }
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        // compares two product definition element by postion. True if elementOne is positioned before elementTwo.
        public static bool IsPositionedBefore(ElementBase elementOne, ElementBase elementTwo)   
        {
            try
            {
                // Compares the positions as numbers, component by component. "0.1.3" against "0.2"
                // is decided at the second component: 1 < 2, so the result is true. When both
                // positions are equal or one is a prefix of the other, such as "0.1" and "0.1.0",
                // the result is false.
                string tpositionOne = elementOne.Position;
                string tpositionTwo = elementTwo.Position;
                string[] tpositionOneComponents = tpositionOne.Split('.');
                string[] tpositionTwoComponents = tpositionTwo.Split('.');
                // now we compare the numeric value of each component
                // it needs to be ensured, that both arrays have the same length, therefore we take only the shorter into account (if one position string has more components, it is positioned somewhere in the lower level)
                for (int i = 0; (i < tpositionOneComponents.Length) && (i < tpositionTwoComponents.Length); i++)
                {
                    int componentOne = int.Parse(tpositionOneComponents[i]);
                    int componentTwo = int.Parse(tpositionTwoComponents[i]);

                    // is the element above the next component
                    if(componentOne < componentTwo)
                    {
                        return true;
                    }
                    else if(componentOne > componentTwo)
                    {
                        return false;
                    }
                    // we only try to figure out, which element is higher
                }
                // no difference was found
                return false;
            }
            catch (Exception)
            {
                // An empty position string fails int.Parse, so a failed Position lookup also ends
                // here with false.
                return false;
            }
        }

        // access to status or condition attribute
        #region Status and condition
        public bool UseCondition
        {
            get { return usecondition; }
            set { usecondition = value; }
        }
        public int ShowHide
        {
            get { return showhide; }
            set { showhide = value; }
        }
        public bool ConditionAnd
        {
            get { return conditionAnd; }
            set { conditionAnd = value; }
        }
        public bool HasConditionErrors()
        {
            foreach (Condition tc in ConditionList)
            {
                if (tc.ErrorField1 || tc.ErrorField2)
                {
                    return true;
                }
            }
            // Using conditions with an empty list is also reported as an error.
            if (UseCondition)
            {
                return ConditionList.Count == 0;
            }
            return false;
        }

        public bool HasAnswerFieldErrors
        {
            get { return hasAnswerFieldErrors; }
            set { hasAnswerFieldErrors = value; }
        }

        public bool RepairConditions(ref string repstr, string repmsg)
        {
            // For every flagged operand that has a suggestion, appends repmsg to repstr: $1 and $2
            // become the old operand's Name and Path, $3 and $4 the suggestion's. It then puts the
            // suggestion in place and clears the flag and the suggestion. Example: repmsg "$1 ->
            // $3; " with names "Age" and "AgeNew" appends "Age -> AgeNew; ". Returns false if any
            // flagged operand had no suggestion, but still repairs the rest.
            bool ret = true;
            // check off repair sections
            foreach (Condition tc in ConditionList)
            {
                if (tc.ErrorField1)
                {
                    // only if there is a suggestion
                    if (tc.RepairSuggestion1 != null)
                    {
                        // repair log
                        repstr += repmsg.Replace("$1", tc.Operand1.Name).Replace("$2", tc.Operand1.Path).Replace("$3", tc.RepairSuggestion1.Name).Replace("$4", tc.RepairSuggestion1.Path);
                        tc.Operand1 = tc.RepairSuggestion1;
                        tc.RepairSuggestion1 = null;
                        tc.ErrorField1 = false;
                    }
                    else
                    {
                        ret = false;
                    }
                }
                if (tc.ErrorField2)
                {
                    // only if there is a suggestion
                    if (tc.RepairSuggestion2 != null)
                    {
                        // repair log
                        repstr += repmsg.Replace("$1", tc.Operand2.Name).Replace("$2", tc.Operand2.Path).Replace("$3", tc.RepairSuggestion2.Name).Replace("$4", tc.RepairSuggestion2.Path);
                        tc.Operand2 = tc.RepairSuggestion2;
                        tc.RepairSuggestion2 = null;
                        tc.ErrorField2 = false;
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            return ret;
        }

        public void UsedStatusAndConditionFields(ref string usedFields)
        {
            // Appends ids separated by ";", with no leading separator when usedFields starts
            // empty; usedFields must not be null, since Equals is called on it. Example: starting
            // from "" with a field condition comparing a to b gives "a;b".
            if (usecondition)
            {
                foreach (Condition tc in ConditionList)
                {
                    if (tc.Operand1 != null)
                    {
                        usedFields = usedFields + (usedFields.Equals(string.Empty) ? tc.Operand1.Id : ";" + tc.Operand1.Id);
                    }
                    if (tc.ValueField == 1 && tc.Operand2 != null)
                    {
                        usedFields = usedFields + (usedFields.Equals(string.Empty) ? tc.Operand2.Id : ";" + tc.Operand2.Id);
                    }
                }
            }
            // The test is on the answer field's name, but its id is what gets appended.
            if (answerField != null && answerField != string.Empty)
            {
                usedFields = usedFields + (usedFields.Equals(string.Empty) ? answerFieldId : ";" + answerFieldId);
            }
        }

        public string AnswerField
        {
            get { return answerField; }
            set { answerField = value; }
        }
        public string AnswerFieldId
        {
            get { return answerFieldId; }
            set { answerFieldId = value; }
        }
        #endregion
    }
}
