/*
 * Parses form XML from a byte array and collects two semicolon-separated id lists, returned
 * through the ref parameters. The field list holds the ids of fields named by field-type
 * expression nodes. The view list holds the ids of views named by text expressions under view-type
 * attributes. Parse errors, malformed field nodes and other exceptions show a message box and
 * return false. An id that cannot be resolved is reported and left out, and the method still
 * succeeds.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using FormObjectClass;

namespace FormObjectConverter
{
    /// <summary>
    /// Analyser for FormObject. Determins used fields for FormObject
    /// </summary>
    public static class FormObjectAnalyser
    {
        private const string ATTRIBUTE = "attribute";
        private const string ATTRIBUTE_TYPE = "type";
        private const string ATTRIBUTE_TYPE_VIEW = "view";
        private const string EXPRESSION = "expression";
        private const string EXPRESSION_FIELD_NAME = "name";
        private const string EXPRESSION_FIELD_SET = "set";
        private const string EXPRESSION_TYPE = "type";
        private const string EXPRESSION_TYPE_FIELD = "field";
        private const string EXPRESSION_TYPE_TEXT = "text";

        /// <summary>
        /// Returns the used fields for the passed form xml text.
        /// </summary>
        public static bool GetFieldsListFromFormObject(byte[] pByteArray, FormObject pFormObject, ref string pUsedFields, ref string pUsedViews)
        {
            // load form object xml
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs or entities
            // referenced by the XML.
            xDoc.XmlResolver = null;
            try
            {
                MemoryStream writeStream = new MemoryStream(pByteArray);
                writeStream.Position = 0;

                try
                {
                    // Malformed XML throws XmlException here. It gets its own handler so the
                    // message names the parse step, and the stream is closed before returning
                    // false.
                    xDoc.Load(writeStream);
                }
                catch (XmlException e)
                {
                    writeStream.Close();
                    MessageBox.Show("Unexpected internal XmlException while analysing the form XML. " + e.Message, XMLConverter.MessageBoxTitle);
                    return false;
                }
                writeStream.Close();
                
                // Expands to //expression[@type='field'], which matches field expressions at any
                // depth in the document.
                string FieldExpressionSearchString = string.Format(@"//{0}[@{1}='{2}']",
                    EXPRESSION, EXPRESSION_TYPE, EXPRESSION_TYPE_FIELD);
                string ViewTextExpressionSearchString = string.Format(@"//{0}[@{1}='{2}']",
                    ATTRIBUTE, ATTRIBUTE_TYPE, ATTRIBUTE_TYPE_VIEW);
                // The combined path is //attribute[@type='view']/expression[@type='text']. Only
                // text expressions that are direct children of a view attribute match.
                ViewTextExpressionSearchString += string.Format(@"/{0}[@{1}='{2}']",
                    EXPRESSION, EXPRESSION_TYPE, EXPRESSION_TYPE_TEXT); 

                XmlNodeList nList = xDoc.SelectNodes(FieldExpressionSearchString);
                XmlNodeList nList_2 = xDoc.SelectNodes(ViewTextExpressionSearchString);
                string FieldsListFromFormObject = "";

                foreach (XmlNode node in nList)
                {
                    XmlAttribute oNameAttrib = node.Attributes[EXPRESSION_FIELD_NAME];
                    XmlAttribute oSetAttrib = node.Attributes[EXPRESSION_FIELD_SET];

                    // Both the name and set attributes are required. One incomplete node stops the
                    // whole analysis with false before either ref parameter is written.
                    if ((oNameAttrib == null) || (oSetAttrib == null))
                    {
                        MessageBox.Show("Unexpected internal error while analysing the form XML. Field node is not valid", XMLConverter.MessageBoxTitle);
                        return false;
                    }

                    string FieldName = oNameAttrib.InnerText;
                    string SetName = oSetAttrib.InnerText;

                    // The field is looked up by set first and then by name, both taken from the
                    // node's attributes.
                    Field field = pFormObject.getField(SetName, FieldName);
                    if (field != null)
                    {
                        // Ids are joined with ";" and the first id gets no leading separator. For
                        // example, ids 5 and 9 give "5;9". A field referenced twice appears twice.
                        FieldsListFromFormObject += FieldsListFromFormObject == "" ? field.Id.ToString() : ";" + field.Id.ToString();
                    }
                    else
                    {
                        // The loop continues after this message, so the unresolved field is simply
                        // missing from the list.
                        MessageBox.Show("Unexpected internal error while analysing the form XML. Field id cannot be resolved for field '" + SetName + "." + FieldName + "'.", XMLConverter.MessageBoxTitle);
                    }
                }

                // The field list is written here, before the views are scanned.
                pUsedFields = FieldsListFromFormObject;

                string ViewsListFromFormObject = "";

                foreach (XmlNode node2 in nList_2)
                {
                    string ViewKey = node2.InnerText;

                    // A view id of 0 marks a key that could not be resolved.
                    uint ViewId = pFormObject.getViewIdByKey(ViewKey);

                    if (ViewId != 0)
                    {
                        // The views are joined the same way as the fields. For example, views 3
                        // and 7 give "3;7".
                        ViewsListFromFormObject += ViewsListFromFormObject == "" ? ViewId.ToString() : ";" + ViewId.ToString();
                    }
                    else
                    {
                        MessageBox.Show("Unexpected internal error while analysing the form XML. View id cannot be resolved for view '" + ViewKey + "'.", XMLConverter.MessageBoxTitle);
                    }
                }

                pUsedViews = ViewsListFromFormObject;

                return true;
            }
            catch (Exception ex)
            {
                // Catches any other failure during selection or lookup. The message box is shown
                // and the method returns false.
                MessageBox.Show("Unexpected internal error while analysing the form XML. " + ex.Message, XMLConverter.MessageBoxTitle);
                return false;
            }
        }
    }
}
