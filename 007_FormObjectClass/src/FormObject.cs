/*
 * Ties one form's element tree to the field sets and views it can use, and counts how often each
 * field serves as a question's answer. fillUsedFields walks the tree from formObject through its
 * groups and adds one use per question that has an answer field. hasDoubleUsedFields then finds a
 * field used more than once, and listQuestionsForUsedField walks the tree again to name the
 * questions involved. Counts are only ever added to, so formObject must be set before
 * fillUsedFields, and calling it twice doubles every count.
 */
using System;
using System.Collections.Generic;

namespace FormObjectClass
{
    [Serializable]
    public class FormObject
    {
        #region members

        private uint myid;
        private string myname;
        private string mypath;
        private string myrevision;

		private ElementForm myformobj;

        private Dictionary<string, FieldSet> myFieldSets;
        private Dictionary<string, View> myViews;
        /// <summary>
        /// Field does not override equality, so counts are kept per Field instance, not per field
        /// name.
        /// </summary>
        private Dictionary<Field, uint> myUsedFields;   // Enthaelt die im Formobject benutzten Felder

        #endregion

        #region constructor
        public FormObject(uint pid, string pname, string ppath, string prevision)
        {
            this.myid = pid;
            this.myname = pname;
            this.mypath = ppath;
            this.myrevision = prevision;
            this.myformobj = null;
            // Set and view keys compare without regard to case, so "Patient" and "PATIENT" address
            // the same entry.
            myFieldSets = new Dictionary<string, FieldSet>(StringComparer.OrdinalIgnoreCase);
            myViews = new Dictionary<string, View>(StringComparer.OrdinalIgnoreCase);
            myUsedFields = new Dictionary<Field, uint>();
        }
        #endregion

        #region members
        
        /// <summary>
        /// Replaces the dictionary with the caller's own object. From then on its comparer, which
        /// may be case-sensitive, governs lookups, and the caller's later changes show through.
        /// </summary>
        public bool setFieldSets(Dictionary<string, FieldSet> pFieldSets)
        {   myFieldSets = pFieldSets; return true; }
        public Dictionary<string, FieldSet> FieldSets { get { return myFieldSets; } }
        /// <summary>
        /// Null arguments return null before ContainsKey, which would throw on them. A missing set
        /// or a missing field also gives null.
        /// </summary>
        public Field getField(string setKey, string fieldName)
        {
            if (setKey == null || fieldName == null)
            {
                return null;
            }

            if (!myFieldSets.ContainsKey(setKey))
            {
                return null;
            }

            return myFieldSets[setKey].getField(fieldName);
        }

        /// <summary>
        /// Refuses a second view whose key matches an existing one under the dictionary's comparer.
        /// </summary>
        private bool addView(View pView)
        {
            if (myViews.ContainsKey(pView.AsKey))
                return false;
            myViews.Add(pView.AsKey, pView);
            return true;
        }
		public bool setViews (Dictionary<string, View> pViews)
		{
			myViews = pViews;
			return true;
		}
		private bool hasView(string pViewKey)
		{
			return myViews.ContainsKey(pViewKey);
		}
        private View getViewByKey(string pViewKey)
        {
            if (pViewKey == null)
            {  	return null;  }

            if (!this.myViews.ContainsKey(pViewKey))
            {
                return null;
            }

            return this.myViews[pViewKey];
        }
        /// <summary>
        /// Returns 0 when the key is unknown, so 0 serves as the not-found id.
        /// </summary>
        public uint getViewIdByKey(string pViewKey)
        {
            if (this.hasView(pViewKey))
            {
                return myViews[pViewKey].Id;
            }
            return 0;
        }

        public Dictionary<string, View> Views { get { return myViews; } }
        

        public uint Id { get { return this.myid; } set { this.myid = value; } }

        public string Name { get { return this.myname; } set { this.myname = value; } }

        public string Path { get { return this.mypath; } set { this.mypath = value; } }

        public string Revision { get { return this.myrevision; } set { this.myrevision = value; } }

        public ElementForm formObject
        {
            get { return this.myformobj; }
            set { this.myformobj = value; }
        }
       

        /// <summary>
        /// Example: three questions answering into one field leave it with a count of 3.
        /// </summary>
        public void addUsedField(Field fld)
        {   // Erhoeht die Nutzungszahl des Feldes. Wenn es nicht drin ist, wird es aufgenommen.
            if (this.myUsedFields.ContainsKey(fld))
            {
                this.myUsedFields[fld]++;
                return;
            }
            this.myUsedFields.Add(fld,1);
        }

        /// <summary>
        /// From a count of 3, one call leaves 2. From a count of 1 the entry is removed, and
        /// findNumberUsedField then reports 0.
        /// </summary>
        public void removeUsedField(Field fld)
        {   // Verringert die Nutzungszahl des Feldes. Bei einmaliger Nutzung wird es entfernt.
            if (this.myUsedFields.ContainsKey(fld))
            {
                if (this.myUsedFields[fld] > 1)
                {
                    this.myUsedFields[fld]--;
                    return;
                }
                else
                {   // genau einmal benutzt - loeschen.
                    this.myUsedFields.Remove(fld);
                }
            }
            // Wird das feld nicht gefunden? Ignorieren.
        }

        public uint findNumberUsedField(Field fld)
        {   // Ermittelt die Anzahl der Nutzungen des Feldes.
            if (!this.myUsedFields.ContainsKey(fld)) return 0;
            return this.myUsedFields[fld];
        }

        /// <summary>
        /// Scans every entry and keeps the last one found with a count above 1, so when several
        /// fields are used more than once, only one is reported. The ref arguments stay untouched
        /// when none is found.
        /// </summary>
        public bool hasDoubleUsedFields(ref string fieldname, ref string questions)
        {   // Prueft, ob es Felder gibt, die mehrfach benutzt werden. Falls ja -> true.
            // Name eines mehrfach benutzen Feldes gleich in fieldname zurueck.
            // Fragen, welche dieses Feld verwenden gleich in questions zurueck.
            bool retval = false;
            Field fld = null;
            foreach (Field fldt in myUsedFields.Keys)
            {
                if (myUsedFields[fldt] > 1)
                {
                    fld = fldt;
                    retval = true;
                }
            }
            if (retval)
            {
                fieldname = fld.Name;
                questions = listQuestionsForUsedField(fld);
            }
            return retval;
        }

        /// <summary>
        /// Appends matches in tree order, descending into each group where it appears among the
        /// children. first is passed by reference through the recursion, so only the very first
        /// match gets no "; " prefix.
        /// </summary>
        private string listQuestionsForUsedFieldChildren(ElementBase formelement, Field fld, ref bool first, bool last)
        {   // rekursiv. Siehe listQuestionsForUsedField.
            string retval = "";
            if (formelement != null && formelement.Children != null)
            {
                foreach (ElementBase ebase in formelement.Children)
                {
                    if (ebase is ElementGroup)
                    {
                        retval += listQuestionsForUsedFieldChildren(ebase, fld, ref first, last);
                    }
                    if (ebase is ElementQuestion)
                    {
                        ElementQuestion equery = ebase as ElementQuestion;
                        if (equery != null && equery.Answer != null && equery.Answer.Equals(fld))
                        {   // Hier haben wir das Feld benutzt.
                            // Names are added only while this call's text is shorter than 1024
                            // characters. After that, a match adds "  etc." and sets last for the
                            // rest of this call.
                            if (retval.Length < 1024)
                            {   // wenn schon genug da ist, dann korrekte abarbeiten, damit das Richtige herauskommt.
                                // Also dann nur schauen, ob wir noch nicht "last" waren.
                                if (!first) retval += "; "; else first = false;
                                // Names longer than 40 characters are cut to 40 and marked with
                                // "...", so a 50-character question name contributes 43
                                // characters.
                                if (equery.Name.ToString().Length > 40)
                                {
                                    retval += equery.Name.ToString().Substring(0, 40) + "...";
                                }
                                else
                                {
                                    retval += equery.Name;
                                }
                            }
                            else
                            {
                                if (!last)
                                {
                                    retval += "  etc.";
                                    last = true;
                                }
                            }
                        }
                    }
                }
            }
            return retval;
        }
        
        /// <summary>
        /// Starts at the form root with first set to true. Returns an empty string when formObject
        /// is null or no question uses the field.
        /// </summary>
        public string listQuestionsForUsedField(Field fld)
        {   // Ermittelt die einzelnen Fragen, welche das angegebene Feld benutzen und gibt sie in retval zurück.
            string retval = "";
            bool first = true;
            retval = listQuestionsForUsedFieldChildren(this.myformobj, fld, ref first, false);
            return retval;
        }

        /// <summary>
        /// Walks groups recursively and adds one use for each question that has an answer field.
        /// </summary>
        private void fillUsedFieldsChildren(ElementBase formelement)
        {   // Rekursiver Teil...
            if (formelement != null && formelement.Children != null)
            {
                foreach (ElementBase ebase in formelement.Children)
                {
                    if (ebase is ElementGroup)
                    {
                        this.fillUsedFieldsChildren(ebase);
                    }
                    if (ebase is ElementQuestion)
                    {
                        ElementQuestion equery = ebase as ElementQuestion;
                        if (equery != null && equery.Answer != null)
                        {
                            Field fld = equery.Answer;
                            this.addUsedField(fld);
                        }
                    }
                }
            }
        }


        public void fillUsedFields()
        {   // Rekursiv: Fuellt in den break-down die benutzten Felder.
            fillUsedFieldsChildren(this.myformobj);
        }

        #endregion
    }
}
