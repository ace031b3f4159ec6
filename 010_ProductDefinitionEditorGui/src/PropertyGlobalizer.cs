/*
 * Holds process-wide state and helpers that let the property-grid classes show localized text for
 * booleans, min/max choices and show modes, and map that text back to model values. Constructing
 * any PropertyGlobalizer fills the static string arrays from resources, and the static converters
 * and conversion methods read those arrays, so an instance must exist before they are used. Nested
 * structs wrap a file selection or an element's condition as one grid value whose ToString gives
 * the shown text. The two UITypeEditors open modal dialogs through the static main form that
 * setMainForm stores.
 */
using System;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using ProductDefinitionEditorGui.Dialogues;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    /// <summary>
    /// Globalizes input for showing.
    /// </summary>
    public class PropertyGlobalizer
    {
        /// <summary>
        /// Static and assigned only through setMainForm; support_view_defaultselect and both
        /// editors dereference it, so setMainForm must have been called before they run.
        /// </summary>
        public static MainProductDefinitionEditorForm mainForm;
        /// <summary>
        /// Index 0 holds the localized true text and index 1 the false text; the boolean converter
        /// and both boolean conversions depend on this order.
        /// </summary>
        public static string[] globalizedBooleanValues;
        public static string[] globalizedSelectionValues;
        public static string[] globalizesShowSelectionValues;
        /// <summary>
        /// The four constants below index globalizedSelectionValues, each standing for one min/max
        /// pair as the conversions further down decode them: 0 is min 0 with no max, 1 is min 0 max
        /// 1, 2 is min 1 max 1, 3 is min 1 with no max.
        /// </summary>
        public const int gSelectionSize = 4;
        public const int gindexProperty_value_nomax = 0;
        public const int gindexProperty_value_max1 = 1;
        public const int gindexProperty_value_1 = 2;
        public const int gindexProperty_value_1_or_more = 3;


        public static bool support_view_defaultselect()
        {
            return mainForm.support_view_defaultselect();
        }


        /// <summary>
        /// Each construction reloads all three static arrays from the resources, replacing the
        /// arrays that earlier instances made.
        /// </summary>
        public PropertyGlobalizer()
        {
            globalizedBooleanValues = new string[2];
            globalizedBooleanValues[0] = Properties.Resources.PropertyTextTrue;
            globalizedBooleanValues[1] = Properties.Resources.PropertyTextFalse;
            globalizedSelectionValues = new string[gSelectionSize];
            globalizedSelectionValues[gindexProperty_value_nomax] = Properties.Resources.Property_value_nomax;
            globalizedSelectionValues[gindexProperty_value_max1] = Properties.Resources.Property_value_max1;
            globalizedSelectionValues[gindexProperty_value_1] = Properties.Resources.Property_value_1;
            globalizedSelectionValues[gindexProperty_value_1_or_more] = Properties.Resources.Property_value_1_or_more;
            globalizesShowSelectionValues = new string[3];
            globalizesShowSelectionValues[0] = Properties.Resources.Property_value_showall;
            globalizesShowSelectionValues[1] = Properties.Resources.Property_value_hide;
            globalizesShowSelectionValues[2] = Properties.Resources.Property_value_model;
        }


        public void setMainForm(MainProductDefinitionEditorForm _mainForm)
        {
            mainForm = _mainForm;
        }

        /// <summary>
        /// Converts Boolean to localized string.
        /// </summary>
        public static string globalized_bool2string(bool value)
        {
            string lretVal = "";
            if (value)
            {
                lretVal = globalizedBooleanValues[0];
            }
            else
            {
                lretVal = globalizedBooleanValues[1];
            }
            return lretVal;
        }

        /// <summary>
        /// Converts localized string back to Boolean.
        /// </summary>
        public static bool globalized_string2bool(string value)
        {
            // Only an exact match with the true text counts as true; the false text, "--" and any
            // other string all give false.
            if (value == globalizedBooleanValues[0])
                return true;
            return false;
        }

        /// <summary>
        /// Converts Min and Max into localized string.
        /// </summary>
        public static string globalized_selection2string(int max, int min)
        {
            // Only min == 0 and max == -1 are tested, so any nonzero min acts as 1 and any max
            // other than -1 acts as 1; for example max 5, min 0 yields the max1 text, and max -1,
            // min 2 yields the "1 or more" text.
            int lselection = 0;
            if (min == 0)
            {
                if (max == -1)
                {
                    lselection = gindexProperty_value_nomax;
                }
                else // max is 1;
                {
                    lselection = gindexProperty_value_max1;
                }
            }
            else // min == 1
            {
                if (max == -1)
                {
                    lselection = gindexProperty_value_1_or_more;
                }
                else
                {
                    lselection = gindexProperty_value_1;
                }
            }
            return globalizedSelectionValues[lselection];
        }

        /// <summary>
        /// Set Max from string.
        /// </summary>
        public static int globalized_string2Max(int index)
        {
            // -1 stands for no upper bound: indices 0 and 3 give -1, while index 1, index 2 and
            // any out-of-range index give 1. Together with globalized_string2Min this inverts
            // globalized_selection2string, e.g. index 3 gives max -1 and min 1.
            switch (index)
            {
                case gindexProperty_value_nomax:
                    return -1;
                case gindexProperty_value_max1:
                    return 1;
                case gindexProperty_value_1_or_more:
                    return -1;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Set Min from string.
        /// </summary>
        public static int globalized_string2Min(int index)
        {
            // Only indices 2 and 3 require at least one item; every other index, including unknown
            // ones, gives 0.
            if (index == gindexProperty_value_1 || index == gindexProperty_value_1_or_more)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the first matching position, or 0 when nothing matches, so an unknown string
        /// maps to the first entry; a null value makes value.Equals throw.
        /// </summary>
        public static int getValueIndex(string[] stringArray, string value)
        {
            int index = 0;
            for (int i = 0; i < stringArray.Length; i++)
            {
                if (value.Equals(stringArray[i]))
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Convert from config to localized string.
        /// </summary>
        public static string globalized_selection2value(string value)
        {
            // Anything other than exactly "hide" or "model", including null, falls to index 0, the
            // showall text.
            int index = 0;
            if (value == "hide")
            {
                index = 1;
            }
            else if (value == "model")
            {
                index = 2;
            }
            return globalizesShowSelectionValues[index];
        }

        /// <summary>
        /// Convert from localized string to config.
        /// </summary>
        public static string globalized_value2selection(string value)
        {
            string retString = "";
            int index = 0;
            // Index 0 is never compared because it is also the result when nothing matches, so any
            // unrecognized text maps back to "showall".
            for (int i = 1; i < 3; ++i)
            {
                if (value.Equals(globalizesShowSelectionValues[i]))
                {
                    index = i;
                }
            }
            switch (index)
            {
                case 0:
                    retString = "showall";
                    break;
                case 1:
                    retString = "hide";
                    break;
                case 2:
                    retString = "model";
                    break;
                default:
                    retString = "showall";
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Structure to hold file name, ids and path.
        /// </summary>
        public struct globalizedFileValues
        {
            /// <summary>
            /// fileName is what the grid shows through ToString, which lets a getter put marker
            /// text there, as the QForm and View_Title getters do with their error prefix.
            /// </summary>
            public string fileName;
            public string fileGid;
            public string fileId;
            public string filePath;
            /// <summary>
            /// The four-argument constructor sets this to false.
            /// </summary>
            public bool rich;

            /// <summary>
            /// Constructor.
            /// </summary>
            public globalizedFileValues(string pFileName, string pFileGid, string pFileId, string pFilePath, bool pRich)
            {
                fileName = pFileName;
                fileGid = pFileGid;
                fileId = pFileId;
                filePath = pFilePath;
                rich = pRich;
            }

            public globalizedFileValues(string pFileName, string pFileGid, string pFileId, string pFilePath)
            {
                fileName = pFileName;
                fileGid = pFileGid;
                fileId = pFileId;
                filePath = pFilePath;
                rich = false;
            }

            /// <summary>
            /// ToString.
            /// </summary>
            public override string ToString()
            {
                return fileName;
            }
        }


        /// <summary>
        /// Structure to hold Element and string Type.
        /// </summary>
        public struct globalizedElementString
        {
            public enum propertyStringTypes
            {
                condition, statusfield
            }
            /// <summary>
            /// Chooses both the text ToString builds from element and the tab number showTabNr
            /// returns.
            /// </summary>
            private propertyStringTypes propertyStringType;
            /// <summary>
            /// Public so that property setters can read the edited element back from the value the
            /// grid passes them.
            /// </summary>
            public ElementBase element;
            
            /// <summary>
            /// Constructor.
            /// </summary>
            public globalizedElementString(ElementBase pElement, globalizedElementString.propertyStringTypes propertyType)
            {
                element = pElement;
                propertyStringType = propertyType;
            }


            /// <summary>
            /// ToString override to display condition as argument string.
            /// </summary>
            public override string ToString()
            {
                // The grid shows this text as the property value; both cases build it from the
                // element through TreeViewHelperMethods.
                switch (propertyStringType)
                {
                    case propertyStringTypes.condition:
                        return TreeViewHelperMethods.ConditionToString(element);
                    case propertyStringTypes.statusfield:
                        return TreeViewHelperMethods.StatusToString(element);
                }
                return "";
            }


            /// <summary>
            /// Returns the tabnr to use based on the type.
            /// </summary>
            public int showTabNr()
            {
                // Condition maps to tab 1 and statusfield to tab 2; GlobalizedElementEditor passes
                // this number to the main form's element editor.
                switch (propertyStringType)
                {
                    case propertyStringTypes.condition:
                        return 1;
                    case propertyStringTypes.statusfield:
                        return 2;
                }
                return 0;
            }
        }

        /// <summary>
        /// Boolean type conversion.
        /// </summary>
        public class GlobalizedBooleanConverter : StringConverter
        {
            /// <summary>
            /// Supported plus exclusive makes the grid offer a drop-down limited to the listed
            /// strings, so a boolean property can only receive the localized true or false text
            /// that globalized_string2bool reads back.
            /// </summary>
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The static array is read at each call, so a later PropertyGlobalizer
                // construction that replaces it changes the list offered.
                return new TypeConverter.StandardValuesCollection(globalizedBooleanValues);
            }
        }

        /// <summary>
        /// Selection type conversion.
        /// </summary>
        public class GlobalizedSelectionConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new TypeConverter.StandardValuesCollection(globalizedSelectionValues);
            }
        }

        /// <summary>
        /// ShowSelection type conversion.
        /// </summary>
        public class GlobalizedShowSelectionConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new TypeConverter.StandardValuesCollection(globalizesShowSelectionValues);
            }
        }

        /// <summary>
        /// Opens extra dialogue to choose file from to fill in fields.
        /// </summary>
        public class GlobalizedSelectionEditor : UITypeEditor
        {
            /// <summary>
            /// Presents Modal Design Editor.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }


            /// <summary>
            /// On opening editor sets ModalForm for new value to return.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // A value of any other type is returned unchanged and no dialog opens.
                if (value.GetType() == typeof(globalizedFileValues))
                {
                    // The selection type stays NOSELECTIONTYPE for component types that are neither a
                    // reference nor a view class.
                    SelectionObject.SelectionTypes lSelectionType = SelectionObject.SelectionTypes.NOSELECTIONTYPE;
                    // The component type of the edited property picks what the dialog lists: both
                    // text-block reference classes get TEXTBLOCK and PropertiesClassView gets
                    // VIEW.
                    if (context.PropertyDescriptor.ComponentType.Equals(typeof(PropertiesClassTBReferenceOptional)) || context.PropertyDescriptor.ComponentType.Equals(typeof(PropertiesClassTBReferenceMandatory)))
                    {
                        lSelectionType = SelectionObject.SelectionTypes.TEXTBLOCK;
                    }
                    else if (context.PropertyDescriptor.ComponentType.Equals(typeof(PropertiesClassView)))
                    {
                        lSelectionType = SelectionObject.SelectionTypes.VIEW;
                    }
                    globalizedFileValues lFileValues = (globalizedFileValues)value;
                    // Starts empty; on OK only name, id, path and rich are filled in, so fileGid
                    // stays the empty string.
                    globalizedFileValues lReturnValue = new globalizedFileValues("", "", "", "");
                    SelectionObject lSelectionObject = new SelectionObject(lSelectionType, lFileValues.fileGid, lFileValues.fileId, lFileValues.fileName, lFileValues.filePath);
                    MakeSelection lForm = new MakeSelection(lSelectionType, lSelectionObject, PropertyGlobalizer.mainForm);
                    // On OK the callback stores the chosen values in the captured value and
                    // returns an action that writes them to the edited object through the property
                    // descriptor, which runs the property setter, and then refreshes the
                    // properties dialog; any other dialog result returns null.
                    DialogOrchestrator.ShowDialog("makeselection", lForm, (MainProductDefinitionEditorForm mainform, DialogResult dialogresult) => {
                        switch (dialogresult)
                        {
                            case DialogResult.OK:
                                lReturnValue.fileName = lForm.getSelection();
                                lReturnValue.fileId = lForm.getSelectionId();
                                lReturnValue.filePath = lForm.getSelectionPath();
                                lReturnValue.rich = lForm.getRich();
                                value = lReturnValue;
				return () => {
                    context.PropertyDescriptor.SetValue(context.Instance, value); // Hiermee wordt uiteindelijkde property gezet
                    mainform.updatePropertiesDialog();
                };
                        default:
                            return null;
                        }
                    });
                }
                // Returns value as it stands when ShowDialog comes back; the write to the property
                // itself is done by the action the callback returns.
                return value;
            }
        }

        /// <summary>
        /// Opens extra dialogue to fill in condition or statusfield manually.
        /// Also modifies string into Element or vv .
        /// </summary>
        public class GlobalizedElementEditor : UITypeEditor
        {
            /// <summary>
            /// Presents Modal Design Editor.
            /// </summary>
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            /// <summary>
            /// On opening editor sets ModalForm for new Element to add.
            /// Based on calling object it starts the right Form.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                // Opens the main form's element editor on the tab for this value's kind and
                // returns the value unchanged, so the grid itself assigns nothing new.
                if (value.GetType() == typeof(globalizedElementString))
                {
                    globalizedElementString lString = (globalizedElementString)value;

                    PropertyGlobalizer.mainForm.startElementEditor(lString.showTabNr());
                }
                return value;
            }
        }
    }
}
