/*
 * Builds a new XmlDocument that describes every view of a form object and the sequence of
 * textblocks inside it. The shape is metainfo, then views, then one view per entry (with name set
 * to the view's AsKey), then textblocks, then one textblock per entry. Each textblock element
 * carries name, description, an encoded value and its position within its view. Any exception
 * during the build discards the partial document and returns null, so callers must check for null.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using FormObjectClass;
using View = FormObjectClass.View;

namespace FormObjectConverter
{
    /// <summary>
    /// Creator of metainfo for a FormObject.
    /// </summary>
    public static class MetaInfoCreator
    {
        /// <summary>
        /// Create a xml doc which contains metainfo about the textblock sequence in the views.
        /// </summary>
        public static XmlDocument createMetainfo(FormObject pFormObject)
        {
            XmlDocument xDoc = new XmlDocument();
            try
            {
                XmlElement oMetainfoElement = xDoc.CreateElement("metainfo");
                XmlNode oMetainfoNode = xDoc.AppendChild(oMetainfoElement);

                XmlElement oViewsElement = xDoc.CreateElement("views");
                XmlNode oViewsNode = oMetainfoNode.AppendChild(oViewsElement);
                // Views are written in the order the Views collection enumerates its values.
                foreach (View oView in pFormObject.Views.Values)
                {
                    XmlElement oViewElement = xDoc.CreateElement("view");
                    XmlNode oViewNode = oViewsNode.AppendChild(oViewElement);
                    XmlAttribute NameAttribute = xDoc.CreateAttribute("name");
                    NameAttribute.Value = oView.AsKey;
                    oViewNode.Attributes.Append(NameAttribute);
                    
                    XmlElement oTextBlocksElement = xDoc.CreateElement("textblocks");
                    XmlNode oTextBlocksNode = oViewNode.AppendChild(oTextBlocksElement);
                    // The counter restarts for each view, so order is the textblock's zero-based
                    // position within its own view.
                    int iIndex = 0;
                    foreach (Textblock oTextBlock in oView.Textblocks)
                    {
                        XmlElement oTextBlockElement = xDoc.CreateElement("textblock");
                        XmlNode oTextBlockNode = oTextBlocksNode.AppendChild(oTextBlockElement);
                        XmlAttribute TextBlockNameAttribute = xDoc.CreateAttribute("name");
                        TextBlockNameAttribute.Value = oTextBlock.Name;
                        oTextBlockNode.Attributes.Append(TextBlockNameAttribute);
                        XmlAttribute TextBlockDescriptionAttribute = xDoc.CreateAttribute("description");
                        TextBlockDescriptionAttribute.Value = oTextBlock.Description;
                        oTextBlockNode.Attributes.Append(TextBlockDescriptionAttribute);
                        XmlAttribute TextBlockValueAttribute = xDoc.CreateAttribute("value");
                        // The value is "@" followed by the Base64 of the name's UTF-8 bytes. For
                        // example, the name "AB" gives bytes 0x41 0x42, which encode to "QUI=", so
                        // the value is "@QUI=".
                        TextBlockValueAttribute.Value = "@" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(oTextBlock.Name));
                        oTextBlockNode.Attributes.Append(TextBlockValueAttribute);
                        XmlAttribute TextBlockOrderAttribute = xDoc.CreateAttribute("order");
                        TextBlockOrderAttribute.Value = iIndex.ToString();
                        oTextBlockNode.Attributes.Append(TextBlockOrderAttribute);

                        iIndex++;
                    }
                }
                return xDoc;
            }
            catch (Exception)
            {
                // A null form object or a failing member access ends up here. The caller receives
                // null instead of a partial document.
                return null;
            }
        }
    }
}
