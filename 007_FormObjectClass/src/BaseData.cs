/*
 * Models a form as a tree of elements: ElementBase holds parent, form and child links plus a
 * referenced-by list, and ElementText, ElementForm and ElementGroup specialise it. Tree edits go
 * through appendChild, insertChild, moveChild and remove, which set the affected node's parent and
 * form links. moveElement and copyElement build on them; copyElement clones through binary
 * serialization and calls AssignParent before RestoreIDUniqueness so the copy can reach its form.
 * Dotted position strings built from child indices order elements, and ElementGroup.IsValid uses
 * them to check each toggle condition against its question. Question lookups and toggle-operator
 * checks walk the tree recursively from whichever node they are called on.
 */
using System;
using System.Collections.Generic;
namespace FormObjectClass
{
    [Serializable()]
    public abstract class ElementBase
    {
        /// <summary>
        /// Parent and form links are excluded from serialization, so a deserialized copy has both
        /// null until AssignParent rebuilds them.
        /// </summary>
        [NonSerialized]
        protected ElementBase myParent;
        [NonSerialized]
        protected ElementForm myForm;
        /// <summary>
        /// Unlike the parent and form links, the children and referenced-by lists are serialized,
        /// so a deep copy also copies every element those lists reach.
        /// </summary>
        protected List<ElementBase> myChildren;
        protected List<ElementBase> myReferencedByElements;
        protected ElementBase()
        {
            myChildren = new List<ElementBase>();
            myReferencedByElements = new List<ElementBase>();
        }
    
        /// <summary>
        /// Like moveElement, but inserts a deep copy (a serialise and deserialise round trip) of the
        /// source with all its children; copied questions whose ID is already in the form get a new
        /// one. Returns the copy.
        /// </summary>
        public static ElementBase copyElement(ElementBase pSourceElement, ElementBase pTargetElement, int pIndex)
        {
            // The copy is detached at first: the serialized graph starts at the source, and the
            // source's parent link is not serialized.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            formatter.Serialize(stream, pSourceElement);
            stream.Position = 0;
            ElementBase copy = (ElementBase)formatter.Deserialize(stream);
            // Must run before RestoreIDUniqueness, which reaches the form through myForm; a target
            // whose form link is null leaves the copy without a form.
            copy.AssignParent(pTargetElement);
            // At this point the copy is not yet a child of the target, so each copied question is
            // checked only against the questions already in the form, such as the originals it was
            // cloned from.
            copy.RestoreIDUniqueness(new Dictionary<string, ElementQuestion>());
            pTargetElement.insertChild(copy, pIndex);
            return copy;
        }
    
        /// <summary>
        /// Moves the source element itself rather than a copy, either within its current parent or
        /// to a new parent.
        /// </summary>
        public static void moveElement(ElementBase pSourceElement, ElementBase pTargetElement, int pIndex)
        {
            // Within the same parent the index applies after the source is taken out; for example,
            // moving A in [A,B,C] to index 2 gives [B,C,A].
            if (pTargetElement == pSourceElement.Parent)
            {
                pTargetElement.moveChild(pSourceElement, pIndex);
            }
            else
            {
                // Walks up from the target and gives up silently when the source is the target or
                // one of its ancestors, since inserting a node into its own subtree would create a
                // cycle.
                for (ElementBase ancestor = pTargetElement; ancestor != null; ancestor = ancestor.Parent)
                    if (ancestor == pSourceElement)
                        return;
                pSourceElement.remove();
                pTargetElement.insertChild(pSourceElement, pIndex);
            }
        }
    
        public abstract StringWithFields Name
        {
            get;
        }
    
        public abstract int ElementVersion { get; }
    
        public abstract string ID { get; set; }
    
        /// <summary>
        /// Adds at the end without clamping or cloning, and sets the form link only on the direct
        /// child; any exception is swallowed.
        /// </summary>
        public void appendChild(ElementBase pChild)
        {
            try
            {
                pChild.myParent = this;
                pChild.myForm = this.myForm;
                myChildren.Add(pChild);
            }
            catch (Exception) { }
        }
    
        /// <summary>
        /// Removes and then reinserts, so the index counts positions after removal; a child not in
        /// this list is simply inserted.
        /// </summary>
        public void moveChild(ElementBase pChild, int pIndex)
        {
            try
            {
                removeChild(pChild);
                insertChild(pChild, pIndex);
            }
            catch (Exception) { }
        }
    
        /// <summary>
        /// Out-of-range indices are clamped rather than rejected: with three children, index 7
        /// becomes 3 (append) and -2 becomes 0.
        /// </summary>
        public void insertChild(ElementBase pChild, int pIndex)
        {
            try
            {
                if (pIndex > myChildren.Count)
                    pIndex = myChildren.Count;
                if (pIndex < 0)
                    pIndex = 0;
                // Only the inserted node's links are updated here; AssignParent is the method that
                // rebuilds parent and form links for a whole subtree.
                pChild.myParent = this;
                pChild.myForm = this.myForm;
                myChildren.Insert(pIndex, pChild);
            }
            catch (Exception) { }
        }
    
        public void removeChild(int pIndex)
        {
            try
            {
                myChildren.RemoveAt(pIndex);
            }
            catch (Exception) { }
        }
    
        public void removeChild(ElementBase pChild)
        {
            try
            {
                myChildren.Remove(pChild);
            }
            catch (Exception) { }
        }
    
        /// <summary>
        /// On a root the null parent throws inside the try, so the call does nothing; the form link
        /// is kept after detaching.
        /// </summary>
        public void remove()
        {
            try
            {
                myParent.removeChild(this);
                myParent = null;
            }
            catch (Exception) { }
        }
    
        public void removeAllChildren()
        {
            try
            {
                myChildren.Clear();
            }
            catch (Exception) { }
        }
    
        /// <summary>
        /// Counts the steps up to the root, which has level 0; a grandchild of a form is level 2.
        /// </summary>
        public int Level
        {
            get
            {
                if (myParent != null)
                    return myParent.Level + 1;
                else
                    return 0;
            }
        }
    
        public ElementBase Parent
        {
            get
            {
                return myParent;
            }
        }
    
        /// <summary>
        /// Returns the live list, so changes through it bypass the parent and form updates that
        /// insertChild performs.
        /// </summary>
        public List<ElementBase> MyChildren
        {
            get
            {
                return myChildren;
            }
        } 
    
        /// <summary>
        /// Returns a snapshot array, or null when there are no children, so callers must check for
        /// null before enumerating.
        /// </summary>
        public ElementBase[] Children
        {
            get
            {
                try
                {
                    if (myChildren.Count == 0)
                        return null;
                    ElementBase[] arr = new ElementBase[myChildren.Count]; 
                    for (int i=0; i<myChildren.Count; i++) 
                    {
                        arr[i] = myChildren[i];
                    }
                    return arr;
                }
                catch (Exception) { return null; }
            }
        }
    
        /// <summary>
        /// A root has no parent, so the lookup throws and -1 is returned; -1 is also returned when
        /// the parent's list no longer holds this node.
        /// </summary>
        public int Index
        {
            get
            {
                try
                {
                    return myParent.myChildren.IndexOf(this);
                }
                catch (Exception) { return -1; }
            }
        }
    
        /// <summary>
        /// Builds a dotted path of child indices from the root, which is "0"; the second child of
        /// the root's first child is "0.0.1".
        /// </summary>
        public string Position
        {
            get
            {
                try
                {
                    if(myParent!=null)
                        return myParent.Position+"."+this.Index;
                    else
                        return "0";
                }
                catch(Exception){return "";}
            }
        }
    
        /// <summary>
        /// Compares the paths component by component as integers: "0.1.3" against "0.2" stops at 1
        /// versus 2 and returns true.
        /// </summary>
        public static bool IsPositionedBefore(ElementBase elementOne, ElementBase elementTwo)
        {
            try
            {
                string posOne = elementOne.Position;
                string posTwo = elementTwo.Position;
                string[] splitPosOne = posOne.Split('.');
                string[] splitPosTwo = posTwo.Split('.');
                for (int i = 0; i < splitPosOne.Length && i < splitPosTwo.Length; ++i)
                {
                    int numberOne = int.Parse(splitPosOne[i]);
                    int numberTwo = int.Parse(splitPosTwo[i]);
                    if (numberOne != numberTwo)
                    {
                        return numberOne < numberTwo; 
                    }
                }
                // Equal paths, or one path that is a prefix of the other (an ancestor and its
                // descendant), give false; a parse failure also gives false.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
    
        }
    
        /// <summary>
        /// Collects questions with a non-empty QuestionID, skipping date, time, view and text-block
        /// questions and any multiple-choice question that lacks answers or has Order set.
        /// </summary>
        public bool RetrieveSelectNamedQuestions(ref Dictionary<string, ElementQuestion> pTargetQuestionsList, ElementBase pSkipElement)
        {
            try
            {
                if (pTargetQuestionsList == null)
                    return false;
                foreach (ElementBase element in myChildren) 
                {
                    if (element is ElementQuestion) 
                    {
                        ElementQuestion elementQuestion = element as ElementQuestion;
                        if (elementQuestion != null &&
                            elementQuestion.QuestionID != null &&
                            elementQuestion.QuestionID != "" &&
                            elementQuestion.QuestionType != ElementQuestion.QuestionTypes.Date &&
                            elementQuestion.QuestionType != ElementQuestion.QuestionTypes.Time &&
                            elementQuestion.QuestionType != ElementQuestion.QuestionTypes.View &&
                            elementQuestion.QuestionType != ElementQuestion.QuestionTypes.TextBlock &&
                            (elementQuestion.QuestionType != ElementQuestion.QuestionTypes.MULTIPLECHOICE || elementQuestion.Answers != null) &&
                            (elementQuestion.QuestionType != ElementQuestion.QuestionTypes.MULTIPLECHOICE || !elementQuestion.Order))
                        {
                            // Add throws on a duplicate QuestionID; the catch then returns false
                            // and leaves the dictionary holding whatever was collected before the
                            // duplicate.
                            pTargetQuestionsList.Add(elementQuestion.QuestionID, elementQuestion);
                        }
                    }
                    if ((element is ElementGroup) || (element is ElementForm))
                    {
                        // Only groups and forms are compared with pSkipElement, so the skip prunes
                        // a container's subtree but never stops a question from being added. A
                        // failed nested call stops the whole walk.
                        if ((!element.Equals(pSkipElement))&&(!element.RetrieveSelectNamedQuestions(ref pTargetQuestionsList, pSkipElement)))
                            return false;
                    }
               }
               return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    
        /// <summary>
        /// Same walk as RetrieveSelectNamedQuestions but without the question-type filter, so every
        /// question with a non-empty QuestionID is collected.
        /// </summary>
        public bool RetrieveNamedQuestions(ref Dictionary<string, ElementQuestion> pTargetQuestionsList, ElementBase pSkipElement)
        {
            try
            {
                if (pTargetQuestionsList == null)
                    return false;
                foreach (ElementBase element in myChildren) 
                {
                    if (element is ElementQuestion) 
                    {
                        ElementQuestion elementQuestion = element as ElementQuestion;
                        if (elementQuestion != null &&
                            elementQuestion.QuestionID != null &&
                            elementQuestion.QuestionID != "")
                        {
                            pTargetQuestionsList.Add(elementQuestion.QuestionID, elementQuestion);
                        }
                    }
                    if ((element is ElementGroup) || (element is ElementForm))
                    {
                        if ((!element.Equals(pSkipElement))&&(!element.RetrieveNamedQuestions(ref pTargetQuestionsList, pSkipElement)))
                            return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    
        /// <summary>
        /// Returns a new GUID in its default hyphenated 36-character form; it does not depend on
        /// the instance it is called on.
        /// </summary>
        public string generateNewID()
        {
            Guid g = Guid.NewGuid();
            return g.ToString();
        }
    
        /// <summary>
        /// Looks only at the toggle conditions of groups that are direct children of this element;
        /// nested groups are not visited.
        /// </summary>
        public void updateReferencedID(string previousID, string newID)
        {
            foreach (ElementBase element in myChildren)
            {
                if (element is ElementGroup)
                {
                    ElementGroup groupElement = element as ElementGroup;
                    if (groupElement.ToggleConditions.Count > 0)
                    {
                        foreach (Condition condition in groupElement.ToggleConditions)
                        {
                            if (condition.ToggleId.Equals(previousID))
                            {
                                condition.ToggleId = newID;
                            }
                        }
                    }
                }    
            }
        }
    
        /// <summary>
        /// Returns false when a dynamically toggled group has a condition on this question that
        /// uses IN while the question is multi-select; recursion only descends through groups.
        /// </summary>
        private bool checkToggleChildren(ElementBase element, string questionID, bool multiselect)
        {
            if (element is ElementGroup)
            {
                ElementGroup groupElement = element as ElementGroup;
                if ((groupElement.GroupDynamicShow || groupElement.GroupDynamicHide) && (groupElement.ToggleConditions.Count > 0))
                {
                    foreach (Condition condition in groupElement.ToggleConditions)
                    {
                        // Assumes each toggle condition's QuestionValue is an ElementQuestion;
                        // there is no try here, so a null cast result would throw to the caller.
                        ElementQuestion convertedElement = condition.QuestionValue as ElementQuestion;
                        if (convertedElement.QuestionID.Equals(questionID))
                        {
                            if ((condition.GroupToggleOperator.OpType == GroupToggleOperatorTypes.IN) && (multiselect == true))
                                    return false;
                        }
                    }
                }
                if (element.Children != null)
                {
                    foreach (ElementBase curChild in element.Children)
                    {
                        if (!checkToggleChildren(curChild, questionID, multiselect))
                            return false;
                    }
                }    
            }
            return true;
        }
    
        /// <summary>
        /// Returns true only if no group in this element's subtree blocks the question's selection
        /// mode, as decided by checkToggleChildren.
        /// </summary>
        public bool checkToggle(string questionID, bool multiselect)
        {
            foreach (ElementBase curChild in myChildren)
            {
               if (!checkToggleChildren(curChild, questionID, multiselect))
                    return false;
            }
            return true;
        }
    
        /// <summary>
        /// Replaces CONTAINS with newOperator when the question is single-select, and EQUAL with
        /// newOperator when it is multi-select, flagging each changed group with a warning.
        /// </summary>
        private void changeToggleChildren(ElementBase element, string questionID,
            bool multiselect, GroupToggleOperator newOperator)
        {
            if (element is ElementGroup)
            {
                ElementGroup groupElement = element as ElementGroup;
                if ((groupElement.GroupDynamicShow || groupElement.GroupDynamicHide) && (groupElement.ToggleConditions.Count > 0))
                {
                    foreach (Condition condition in groupElement.ToggleConditions)
                    {
                        ElementQuestion convertedElement = condition.QuestionValue as ElementQuestion;
                        if (convertedElement.QuestionID.Equals(questionID))
                        {
                            if (((condition.GroupToggleOperator.OpType == GroupToggleOperatorTypes.CONTAINS) && (multiselect == false)) ||
                                ((condition.GroupToggleOperator.OpType == GroupToggleOperatorTypes.EQUAL) && (multiselect == true)))
                            {
                                // Every replaced condition receives the same operator instance, so
                                // later changes to that object show in all of them.
                                condition.GroupToggleOperator = newOperator;
                                groupElement.HasWarning = true;
                            }
                        }
                    }
                }
                if (element.Children != null)
                {
                    foreach (ElementBase curChild in element.Children)
                    {
                        changeToggleChildren(curChild, questionID, multiselect, newOperator);
                    }
                }    
            }
        }
    
        /// <summary>
        /// Applies changeToggleChildren to each direct child; descendants are reached through the
        /// recursion within groups.
        /// </summary>
        public void changeToggle(string questionID, bool multiselect, GroupToggleOperator newOperator)
        {
            foreach (ElementBase curChild in myChildren)
            {
               changeToggleChildren(curChild, questionID, multiselect, newOperator);
            }
        }
    
        public override string ToString()
        {
            return String.Empty;
        }
    
        /// <summary>
        /// Keeps at most one entry per referencer, so repeated registrations need only one
        /// RemoveReferencedBy.
        /// </summary>
        public void AddReferencedBy(ElementBase referencer)
        {
            if (!myReferencedByElements.Contains(referencer))
                myReferencedByElements.Add(referencer);
        }
    
        public void RemoveReferencedBy(ElementBase referencer)
        {
            if (myReferencedByElements.Contains(referencer))
                myReferencedByElements.Remove(referencer);
        }
    
        protected bool IsReferencedBy(ElementBase referencer)
        {
            return myReferencedByElements.Contains(referencer);
        }
    
        public bool IsReferenced()
        {
            return myReferencedByElements.Count > 0;
        }
    
        /// <summary>
        /// Returns null rather than an empty array when nothing references this element.
        /// </summary>
        public ElementBase[] ReferencedByArray
        {
            get
            {
                if (myReferencedByElements.Count == 0)
                    return null;
                else
                    return myReferencedByElements.ToArray();
            }
        }
    
        /// <summary>
        /// Rebuilds parent and form links for the whole subtree; a null parent leaves the subtree
        /// without a form unless this node is itself a form.
        /// </summary>
        public void AssignParent(ElementBase parent)
        {
            myParent = parent;
            // A node with a parent inherits the parent's form; a parentless form becomes its own
            // form, and any other parentless node gets none.
            myForm = parent != null ? parent.myForm : this as ElementForm;
            foreach(ElementBase child in myChildren)
                child.AssignParent(this);
        }
    
        /// <summary>
        /// Old IDs are recorded so references can be remapped. An old ID seen twice keeps its first
        /// entry, since the map does not allow duplicate keys.
        /// </summary>
        public void RestoreIDUniqueness(Dictionary<string, ElementQuestion> listOfChangedIDs)
        {
            // Walks the subtree depth-first, so each question is checked against the form's
            // current ID set.
            if (this is ElementQuestion)
            {
                string newUniqueID = generateNewUniqueIDIfNotUnique();
                if (((ElementQuestion)this).QuestionID != newUniqueID)
                {
                    // The map is keyed by the old ID and holds the question object, whose
                    // QuestionID is then overwritten with the new value.
                    if (!listOfChangedIDs.ContainsKey(((ElementQuestion)this).QuestionID))
                        listOfChangedIDs.Add(((ElementQuestion)this).QuestionID, this as ElementQuestion);
                    ((ElementQuestion)this).QuestionID = newUniqueID;
                    ((ElementQuestion)this).GeneratedID = true;
                }
            }
            foreach (ElementBase child in myChildren)
                child.RestoreIDUniqueness(listOfChangedIDs);
        }
    
        /// <summary>
        /// Returns a fresh GUID when this element's trimmed ID already belongs to a question in the
        /// form, and otherwise returns the ID unchanged.
        /// </summary>
        private string generateNewUniqueIDIfNotUnique()
        {
            Dictionary<string, ElementQuestion> questionsWithIDs = new Dictionary<string,ElementQuestion>();
            // The Boolean result is ignored, so a duplicate ID already in the form leaves the set
            // only partly filled.
            myForm.RetrieveNamedQuestions(ref questionsWithIDs, null);
            if (questionsWithIDs.ContainsKey(this.ID.Trim()))
            {
                string newGeneratedID = myForm.generateNewID();
                bool uniqueID = false;
                int numberOfTries = 0;
                // uniqueID is reassigned on each test, so the loop stops either at the first GUID
                // absent from the set or after 2000 extra attempts.
                while ((!(uniqueID = !(questionsWithIDs.ContainsKey(newGeneratedID.Trim())))) && (numberOfTries < 2000))
                {
                    newGeneratedID = myForm.generateNewID();
                    ++numberOfTries;
                }
    
                if (uniqueID)
                    return newGeneratedID;
            }
            // Reached when there was no collision or no unique GUID turned up in the allowed
            // attempts; the caller treats an unchanged ID as "nothing to do".
            return this.ID;
        }
    }
    
//------------------------------------------------------------------------------------------------------------------------------------------
    [Serializable()]
    public class ElementText : ElementBase
    {
        private StringWithFields text;
        private string textID;
        private bool generatedID;
    
        /// <summary>
        /// A null text is allowed; Name substitutes an empty StringWithFields on each read.
        /// </summary>
        public ElementText(StringWithFields pText)
        {
            this.text = pText;
        }
    
        public override StringWithFields Name
        {
            get
            {
                if (this.text == null)
                    return new StringWithFields();
                else
                    return this.text;
            }
        }
    
        public override int ElementVersion
        {
            get { return 1; }
        }
    
        /// <summary>
        /// ID and TextID read and write the same field, so setting either changes both.
        /// </summary>
        public override string ID
        {
            get
            {
                return textID;
            }
            set
            {
                textID = value;
            }
        }
    
        public string TextID
        {
            get
            {
                return textID;
            }
            set
            {
                textID = value;
            }
        }
    
        public bool GeneratedID
        {
            get
            {
                return generatedID;
            }
            set
            {
                generatedID = value;
            }
        }
    
        public StringWithFields Text
        {
            get { return text; }
            set { text = value; }
        }
    }
//----------------------------------------------
    [Serializable()]
    public class ElementForm : ElementBase
    {
        private StringWithFields formTitle;
        private bool invalid=false;
        private bool amChanged=false;
        private string formID;
        private bool generatedID;
        private bool groupState;
        private UInt32 myRepositoryId;
    
        /// <summary>
        /// A form is always a root: it has no parent and is its own form, which descendants inherit
        /// through appendChild, insertChild and AssignParent.
        /// </summary>
        public ElementForm(UInt32 pRepId, StringWithFields ptitle)
        {
            myParent = null;
            myForm = this;
            this.myRepositoryId = pRepId;
            formTitle = ptitle;
        }
    
        public override StringWithFields Name
        {
            get
            {
                if (this.formTitle == null)
                    return new StringWithFields();
                else
                    return this.formTitle;
            }
        }
    
        public override int ElementVersion
        {
            get { return 1; }
        }
    
        /// <summary>
        /// ID and FormID share the formID field.
        /// </summary>
        public override string ID
        {
            get
            {
                return formID;
            }
            set
            {
                formID = value;
            }
        }
    
        public StringWithFields FormTitle
        {
            get
            {
                return formTitle;
            }
            set
            {
                formTitle = value;
            }
        }
    
        public bool InValid
        {
            get
            {
                return invalid;
            }
            set
            {
                invalid = value;
            }
        }
    
        public bool AmChanged
        {
            get
            {
                return amChanged;
            }
            set
            {
                amChanged = value;
            }
        }
    
        public string FormID
        {
            get
            {
                return formID;
            }
            set
            {
                formID = value;
            }
        }
    
        public bool GeneratedID
        {
            get
            {
                return generatedID;
            }
            set
            {
                generatedID = value;
            }
        }
    
        public bool GroupState
        {
            get
            {
                return groupState;
            }
            set
            {
                groupState = value;
            }
        }
    }
    
    //----------------------------------------------
    
    [Serializable()]
    public class ElementGroup : ElementBase
    {
        private StringWithFields groupTitle = new StringWithFields();
        private bool groupShowConditional = false;
        /// <summary>
        /// Conditions are held in public lists, so callers can edit them directly; the constructor
        /// gives both a non-null empty list.
        /// </summary>
        public List<Condition> ShowConditions;
        private bool groupDynamicCondShow=true;  // true=show, false=hide
        private bool groupDynamicCondAnd=true; // true=AND, false=OR
        private bool groupExpandable=false;
        private bool groupExpanded=false;
        private bool groupDynamicShow=false;  // toggle with question
        private bool groupDynamicHide=false;  // toggle with question
        private bool groupDynamicToggleShow=true;  // true=show, false=hide
        private bool groupDynamicToggleAnd=true; // true=AND, false=OR
        private bool wasValid = true;
        public List<Condition> ToggleConditions;
        private bool hasWarning=false;
        private string groupID;
        private bool generatedID;
    
        public ElementGroup(StringWithFields ptitle)
        {
            groupTitle = ptitle;
            ShowConditions = new List<Condition>();
            ToggleConditions = new List<Condition>();
        }
    
        /// <summary>
        /// Runs when the garbage collector finalizes the group, at an unpredictable time, and drops
        /// the group from the referenced-by list of each toggle condition's question.
        /// </summary>
        ~ElementGroup()
        {
            foreach (Condition cond in ToggleConditions)
            {
                cond.removeQuestionReference();
            }
        }
    
        public override StringWithFields Name
        {
            get
            {
                if (this.groupTitle == null)
                    return new StringWithFields();
                else
                    return this.groupTitle;
            }
        }
    
        public override int ElementVersion
        {
            get { return 1; }
        }
    
        /// <summary>
        /// ID and GroupID share the groupID field.
        /// </summary>
        public override string ID
        {
            get
            {
                return groupID;
            }
            set
            {
                groupID = value;
            }
        }
    
        public string GroupID
        {
            get
            {
                return groupID;
            }
            set
            {
                groupID = value;
            }
        }
    
        public bool GeneratedID
        {
            get
            {
                return generatedID;
            }
            set
            {
                generatedID = value;
            }
        }
    
        public StringWithFields GroupTitle
        {
            get
            {
                return groupTitle;
            }
            set
            {
                groupTitle = value;
            }
        }
    
    
        public bool GroupExpandable
        {
            get
            {
                return groupExpandable;
            }
            set
            {
                groupExpandable = value;
            }
        }
    
        public bool GroupExpanded
        {
            get
            {
                return groupExpanded;
            }
            set
            {
                groupExpanded = value;
            }
        }
    
        public bool GroupDynamicShow
        {
            get
            {
                return groupDynamicShow;
            }
            set
            {
                groupDynamicShow = value;
            }
        }
    
        public bool GroupDynamicHide
        {
            get
            {
                return groupDynamicHide;
            }
            set
            {
                groupDynamicHide = value;
            }
        }
    
        /// <summary>
        /// Has a side effect: each condition's Valid flag is set to whether its question is
        /// positioned before this group, which DisplayText later reads.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (ToggleConditions.Count == 0)
                    return true;
                bool result = true;
                foreach (Condition cond in ToggleConditions)
                {
                    cond.Valid = IsPositionedBefore(cond.QuestionValue, this);
                    // Valid is assigned before the AND, so every condition is re-evaluated even
                    // after one has failed; a group with no conditions is valid.
                    result = result && cond.Valid;
                }
                return result;
            }
        }
    
        public bool WasValid
        {
            get
            {
                return wasValid;
            }
            set
            {
                wasValid = value;
            }
        }
    
        public bool HasWarning
        {
            get
            {
                return hasWarning;
            }
            set
            {
                hasWarning = value;
            }
        }
    
        public bool GroupShowConditional
        {
            get
            {
                return groupShowConditional;
            }
            set
            {
                groupShowConditional = value;
            }
        }
    
        public bool GroupDynamicCondShow
        {
            get
            {
                return groupDynamicCondShow;
            }
            set
            {
                groupDynamicCondShow = value;
            }
        }
    
        public bool GroupDynamicCondAnd
        {
            get
            {
                return groupDynamicCondAnd;
            }
            set
            {
                groupDynamicCondAnd = value;
            }
        }
       
        public bool GroupDynamicToggleAnd
        {
            get
            {
                return groupDynamicToggleAnd;
            }
            set
            {
                groupDynamicToggleAnd = value;
            }
        }
    }
}
