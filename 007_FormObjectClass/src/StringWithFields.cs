/*
 * Holds text as an ordered list of plain string pieces and Field references, so text such as a
 * question can embed fields. The Add methods append pieces in order, and the properties return new
 * arrays filtered by kind. ToString renders the whole sequence with each field in brackets.
 */
using System;
using System.Collections.Generic;

namespace FormObjectClass
{
    [Serializable]
    public class StringWithFields
    {
        /// <summary>
        /// Items are strings or Fields, as the two Add methods allow, and null strings or null
        /// fields are stored too.
        /// </summary>
        private List<object> elements = new List<object>();

        public StringWithFields()
        {
        }

        /// <summary>
        /// Stores the text as the first piece, even when it is null.
        /// </summary>
        public StringWithFields(string txt)
        {
            this.AddString(txt);
        }

        public void AddString(string txt)
        {
            this.elements.Add(txt);
        }

        public void AddField(Field field)
        {
            this.elements.Add(field);
        }

        /// <summary>
        /// Returns a fresh array each time, so changing it does not change this text.
        /// </summary>
        public object[] Elements
        {
            get { return this.elements.ToArray(); }
        }

        /// <summary>
        /// Drops null strings and strings that are empty or only whitespace, but keeps every
        /// non-null field. For pieces "Age: ", " " and field Age, it returns "Age: " and the field.
        /// </summary>
        public object[] NonEmptyElements
        {
            get
            {
                List<object> objs = new List<object>();
                foreach (object obj in this.elements)
                {
                    if (obj is string)
                    {
                        string str = obj as string;
                        if (str != null && !string.IsNullOrEmpty(str.Trim()))
                        {
                            objs.Add(str);
                        }
                    }
                    else if (obj is Field)
                    {
                        Field fld = obj as Field;
                        if (fld != null)
                        {
                            objs.Add(fld);
                        }
                    }
                }

                return objs.ToArray();
            }
        }

        public Field[] Fields
        {
            get
            {
                List<Field> flds = new List<Field>();
                foreach (object obj in this.elements)
                {
                    if (obj is Field)
                    {
                        Field fld = obj as Field;
                        if (fld != null)
                        {
                            flds.Add(fld);
                        }
                    }
                }

                return flds.ToArray();
            }
        }

        /// <summary>
        /// Unlike NonEmptyElements, this keeps empty and whitespace-only strings and drops only
        /// null.
        /// </summary>
        public string[] Strings
        {
            get
            {
                List<string> strs = new List<string>();
                foreach (object obj in this.elements)
                {
                    if (obj is string)
                    {
                        string str = obj as string;
                        if (str != null)
                        {
                            strs.Add(str);
                        }
                    }
                }

                return strs.ToArray();
            }
        }

        /// <summary>
        /// Strings are added as they are and fields through TextualRepresentation. Pieces "Weight
        /// in " and an unqualified field Unit give "Weight in [Unit]".
        /// </summary>
        public override string ToString()
        {
            string txt = "";

            foreach (object obj in this.elements)
            {
                if (obj is string)
                {
                    string str = obj as string;
                    if (str != null)
                    {
                        txt += str;
                    }
                }
                else if (obj is Field)
                {
                    Field fld = obj as Field;
                    if (fld != null)
                    {
                        txt += fld.TextualRepresentation;
                    }
                }
            }

            return txt;
        }

        /// <summary>
        /// Returns at the first non-null field, so text holding only strings or null fields gives
        /// false.
        /// </summary>
        public bool ContainsFields()
        {   // prueft, ob Felder enthalten sind. 
            foreach (object obj in this.elements)
            {
                if (obj is Field)
                {
                    Field fld = obj as Field;
                    if (fld != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
