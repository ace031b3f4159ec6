/*
 * Shows a section element in a property grid, with localized labels from a wrapping
 * type-description provider. Title edits are checked and mirrored to the tree node. The optional
 * and default-selected flags are kept consistent with each other and with the parent group's item
 * limit. The question form is edited as one name-gid-id-path value with an error marker, and
 * condition and status go through a shared element editor that is handed the section itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    public sealed class PropertiesClassSectionOTypeDescriptionProvider : TypeDescriptionProvider
    {
        private TypeDescriptionProvider _baseProvider;

        public PropertiesClassSectionOTypeDescriptionProvider()
        {
            _baseProvider = TypeDescriptor.GetProvider(typeof(PropertiesClassSectionOptional));
        }

        /// <summary>
        /// Wraps the base provider's type-level descriptor so that display names come from
        /// Properties.Resources.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new LocalizedCustomTypeDescriptor(_baseProvider.GetTypeDescriptor(objectType),
                                                     Properties.Resources.ResourceManager);
        }
    }

    [TypeDescriptionProvider(typeof(PropertiesClassSectionOTypeDescriptionProvider))]

    [DefaultProperty("Section_Title")]
    public class PropertiesClassSectionOptional : PropertyGlobalizer
    {
        private ElementSection mySectionElement;
        private TreeNode myNode;

        public PropertiesClassSectionOptional(ElementSection pSectionElement, TreeNode pnode)
        {
            mySectionElement = pSectionElement;
            myNode = pnode;
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string Section_Title
        {
            get { return mySectionElement.SectionTitle; }
            set {
                // A backslash in the title is refused with an error box, and nothing is changed.
                if (value.Contains("\\"))
                {
                    MessageBox.Show(Properties.Resources.ERROR_section_title, Properties.Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Updating the node as well keeps the tree label equal to the stored title.
                mySectionElement.SectionTitle = value; myNode.Text = value; }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Optional_Section
        {
            get
            {
                // Optional is the inverse of Mandatory; the ReadOnly(true) attribute keeps the
                // grid from editing it.
                return globalized_bool2string(!mySectionElement.Mandatory);
            }
            set
            {
                // When an optional section is made non-optional, its default selection is cleared
                // first; the Default_Selected getter shows "--" for mandatory sections.
                if (!mySectionElement.Mandatory && !globalized_string2bool(value))
                {
                    mySectionElement.DefaultSelect = false;
                }

                mySectionElement.Mandatory = !globalized_string2bool(value);
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Default_Selected
        {
            get
            {
                // For mandatory sections the grid shows "--" instead of the stored default flag.
                if (mySectionElement.Mandatory)
                {
                    return "--";
                }

                return globalized_bool2string(mySectionElement.DefaultSelect);
            }
            set
            {
                // Only a change from not-selected to selected under an ElementGroup parent needs
                // the group check; clearing the flag or any other parent goes straight to the
                // assignment.
                if (mySectionElement.Parent != null && globalized_string2bool(value) && !mySectionElement.DefaultSelect && mySectionElement.Parent is ElementGroup)
                {
                    ElementGroup parentGroup = mySectionElement.Parent as ElementGroup;
                    // With a one-item group, the group's defaults are reset before this element's
                    // flag is written, so the reset cannot undo it. For example, MaxItems 1 resets
                    // and then sets DefaultSelect to true, while MaxItems 3 skips the reset.
                    if (parentGroup.MaxItems == 1)
                    {
                        parentGroup.resetDefaultSelect();
                    }
                }
                mySectionElement.DefaultSelect = globalized_string2bool(value);
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedFileValues QForm
        {
            get
            {
                string fileOutput = mySectionElement.QForm;
                // Any nonzero ErrorState wraps the shown name as "Error!(name)"; the other parts
                // pass through unchanged.
                if (mySectionElement.ErrorState != 0)
                {
                    fileOutput = "Error!(" + fileOutput + ")";
                }
                return new globalizedFileValues(fileOutput, mySectionElement.QFormGid, mySectionElement.QFormId, mySectionElement.QFormPath);
            }
            set
            {
                mySectionElement.QForm = value.fileName;
                mySectionElement.QFormGid = value.fileGid;
                mySectionElement.QFormId = value.fileId;
                mySectionElement.QFormPath = value.filePath;
                // A new choice clears the error state, so the marker disappears on the next read.
                mySectionElement.ErrorState = 0;
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedElementEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedElementString Condition
        {
            // Condition and Status wrap the same section and differ only in the property type
            // passed to globalizedElementString.
            get { return new globalizedElementString(mySectionElement, globalizedElementString.propertyStringTypes.condition); }
            // The editor hands back a wrapper, and the section reference is taken from it.
            set { mySectionElement = value.element as ElementSection; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedElementEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedElementString Status
        {
            get { return new globalizedElementString(mySectionElement, globalizedElementString.propertyStringTypes.statusfield); }
            set { mySectionElement = value.element as ElementSection; }
        }
    }
}
