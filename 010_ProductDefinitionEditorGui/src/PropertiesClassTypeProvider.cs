using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    /// <summary>
    /// Class to make sure ALL instance of PropertiesClassSectionMandatory are localized.
    /// </summary>
    public sealed class PropertiesClassSectionMTypeDescriptionProvider : TypeDescriptionProvider
    {
        private TypeDescriptionProvider _baseProvider;
        public PropertiesClassSectionMTypeDescriptionProvider()
        {
            this._baseProvider = TypeDescriptor.GetProvider(typeof(ProductDefinitionEditorGui.PropertiesClassSectionMandatory));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new LocalizedCustomTypeDescriptor(this._baseProvider.GetTypeDescriptor(objectType), ProductDefinitionEditorGui.Properties.Resources.ResourceManager);
        }
    }

    /// <summary>
    /// Class to make sure ALL instance of PropertiesClassView are localized.
    /// </summary>
    public sealed class MyPropertiesClassViewDescriptionTypeProvider : TypeDescriptionProvider
    {
        private TypeDescriptionProvider _baseProvider;
        public MyPropertiesClassViewDescriptionTypeProvider()
        {
            this._baseProvider = TypeDescriptor.GetProvider(typeof(ProductDefinitionEditorGui.PropertiesClassView));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new LocalizedCustomTypeDescriptor(this._baseProvider.GetTypeDescriptor(objectType), ProductDefinitionEditorGui.Properties.Resources.ResourceManager);
        }
    }

    /// <summary>
    /// Class for creating elementInfo managed by the property grid, for Section in Section View.
    /// </summary>
    [TypeDescriptionProviderAttribute(typeof(PropertiesClassSectionMTypeDescriptionProvider))]
    [DefaultPropertyAttribute("Section_Title")]
    public class PropertiesClassSectionMandatory : PropertyGlobalizer
    {
        private ElementSection mySectionElement;
        private TreeNode myNode;
        
        public PropertiesClassSectionMandatory(ElementSection pSectionElement, TreeNode pnode)
        {
            mySectionElement = pSectionElement;
            myNode = pnode;
        }

        /// <summary>
        /// Gets and sets the Section Title.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        public string Section_Title
        {
            get { return mySectionElement.SectionTitle; }
            set {
                // A backslash in the title shows an error and leaves both the title and the tree
                // node unchanged.
                if (value.Contains("\\"))
                {
                    MessageBox.Show(ProductDefinitionEditorGui.Properties.Resources.ERROR_section_title, ProductDefinitionEditorGui.Properties.Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                mySectionElement.SectionTitle = value;
                // Keeps the tree node label in step with the stored title.
                myNode.Text = value; 
            }
        }

        /// <summary>
        /// Gets and sets optionality.
        /// Also reset DefaultSelect.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Optional_Section
        {
            // The grid shows "optional", which is the inverse of the stored Mandatory flag.
            get { return globalized_bool2string(!mySectionElement.Mandatory); }
            set {
                // When an optional section becomes mandatory, DefaultSelect is cleared first, so a
                // mandatory section never keeps a default selection.
                if (!mySectionElement.Mandatory && !globalized_string2bool(value))
                {
                    mySectionElement.DefaultSelect = false;
                }
                mySectionElement.Mandatory = !globalized_string2bool(value);
            }
        }

        /// <summary>
        /// Gets and sets DefaultSelect.
        /// If previous element in group this is 1 become unselected.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Default_Selected
        {
            // Mandatory sections show "--" because a default selection does not apply to them.
            get { if (mySectionElement.Mandatory) return "--"; else return globalized_bool2string(mySectionElement.DefaultSelect); }
            set {
                // Only when turning DefaultSelect on inside a group with MaxItems 1 are the other
                // defaults reset first, so at most one item stays default-selected.
                if (mySectionElement.Parent != null && globalized_string2bool(value) && !mySectionElement.DefaultSelect)
                {
                    if (mySectionElement.Parent is ElementGroup)
                    {
                        ElementGroup lGroup = mySectionElement.Parent as ElementGroup;
                        if (lGroup.MaxItems == 1)
                        {
                            lGroup.resetDefaultSelect();
                        }
                    }
                }
                mySectionElement.DefaultSelect = globalized_string2bool(value);
            }
        }

        /// <summary>
        /// Gets and sets the OptionalQuestion.
        /// If Mandatory then it will be disabled.
        /// If parent is group then it is disabled too.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        public string DisplayOptionalQuestion
        {
            get { 
                // Mandatory sections and sections inside a group show an empty question, and
                // writes to it are ignored.
                if (mySectionElement.Mandatory || mySectionElement.Parent is ElementGroup)
                    return "";
                else
                    return mySectionElement.QuestionText; }
            set {
                if (!mySectionElement.Mandatory && !(mySectionElement.Parent is ElementGroup))
                    mySectionElement.QuestionText = value; }
        }

        /// <summary>
        /// Gets and sets QForm. Sets errorstate to 0 on setting.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(GlobalizedSelectionEditor), typeof(UITypeEditor))]  
        public globalizedFileValues QForm
        {
            get {
                string lQForm = mySectionElement.QForm;
                // While ErrorState is nonzero the name is shown wrapped in "Error!(...)".
                if (mySectionElement.ErrorState != 0) lQForm = "Error!(" + lQForm + ")";   
                return new globalizedFileValues(lQForm, mySectionElement.QFormGid, mySectionElement.QFormId, mySectionElement.QFormPath); }
            // Choosing a file clears the error state.
            set { mySectionElement.QForm = value.fileName; mySectionElement.QFormGid = value.fileGid; mySectionElement.QFormId = value.fileId; mySectionElement.QFormPath = value.filePath; mySectionElement.ErrorState = 0; }
        }


        /// <summary>
        /// Gets and sets Condition.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(GlobalizedElementEditor), typeof(UITypeEditor))]  
        public globalizedElementString Condition
        {
            get { return new globalizedElementString(mySectionElement, globalizedElementString.propertyStringTypes.condition); }
            set {
                // Replaces the wrapped element with the edited one. The as cast gives null if the
                // element is not an ElementSection.
                mySectionElement = value.element as ElementSection; // Gaat op de manier goed omdat globalizedElementString nooit null is!
            }
        }

        /// <summary>
        /// Gets and sets StatusField.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(GlobalizedElementEditor), typeof(UITypeEditor))]  
        public globalizedElementString Status
        {
            get { return new globalizedElementString(mySectionElement, globalizedElementString.propertyStringTypes.statusfield); }
            set { 
                mySectionElement = value.element as ElementSection; // Gaat op de manier goed omdat globalizedElementString nooit null is!
                }
        }
    }

    /// <summary>
    /// Class for creating elementInfo managed by the property grid, for Mandatory View.
    /// </summary>
    [TypeDescriptionProviderAttribute(typeof(MyPropertiesClassViewDescriptionTypeProvider))]
    [DefaultPropertyAttribute("View_Title")]
    public class PropertiesClassView : PropertyGlobalizer
    {
        private ElementView myViewElement;
        private TreeNode myNode;

        public PropertiesClassView(ElementView pViewElement, TreeNode pnode)
        {
            myViewElement = pViewElement;
            myNode = pnode;
        }

        /// <summary>
        /// Gets and sets View_Title. Sets errorstate to 0 on setting.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(GlobalizedSelectionEditor), typeof(UITypeEditor))]  
        public globalizedFileValues View_Title
        {
            get { 
                string lView = myViewElement.ViewTitle;
                if (myViewElement.ErrorState != 0) lView = "Error!(" + lView + ")";   
                return new globalizedFileValues(lView, myViewElement.ViewGid, myViewElement.ViewId, myViewElement.ViewPath); }
            set { myViewElement.ViewTitle = value.fileName; 
                    myViewElement.ViewGid = value.fileGid; 
                    myViewElement.ViewId = value.fileId; 
                    myViewElement.ViewPath = value.filePath; 
                    myViewElement.ErrorState = 0; }
        }

        /// <summary>
        /// Gets and sets View_DefaultSelect.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string View_Default_Selected
        {
            // Shows "--" when the view is mandatory or the main form does not support view default
            // selection.
            get { if (myViewElement.Mandatory || !(PropertyGlobalizer.support_view_defaultselect())) return "--"; else return globalized_bool2string(myViewElement.DefaultSelect); }
            set {
                // Same single-default rule as for sections. In groups with MaxItems 1, other
                // defaults are reset before this one is set.
                if (myViewElement.Parent != null && globalized_string2bool(value) && !myViewElement.DefaultSelect)
                {
                    if (myViewElement.Parent is ElementGroup)
                    {
                        ElementGroup lGroup = myViewElement.Parent as ElementGroup;
                        if (lGroup.MaxItems == 1)
                        {
                            lGroup.resetDefaultSelect();
                        }
                    }
                }
                myViewElement.DefaultSelect = globalized_string2bool(value);
            }
        }

        /// <summary>
        /// Gets and sets View_Editable.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string View_Editable
        {
            get {
                // Inside a group, Editable only has meaning when MaxItems is 1. Otherwise "--" is
                // shown, but setting still writes the flag.
                if (myViewElement.Parent is ElementGroup)
                {
                    ElementGroup lGroup = myViewElement.Parent as ElementGroup;
                    if (lGroup.MaxItems != 1) return "--";
                }
                return globalized_bool2string(myViewElement.Editable); 
            }
            set { myViewElement.Editable = globalized_string2bool(value); }
        }


        /// <summary>
        /// Gets and sets Condition. If we would have tried to set the condition directly it would have ended in a not perfect error
        /// because it returns a different type of object, making it invisible in the getter.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Editor(typeof(GlobalizedElementEditor), typeof(UITypeEditor))]  
        public globalizedElementString Condition
        {
            get {  return new globalizedElementString(myViewElement, globalizedElementString.propertyStringTypes.condition); }
            // The as cast gives null if the edited element is not an ElementView.
            set { myViewElement = value.element as ElementView; }
        }
    }
}
