/*
 * Property-grid view of a text-block reference listed as optional, localized through a provider
 * that wraps the standard descriptor for PropertiesClassTBReferenceOptional. It holds the main
 * form to decide whether rich text blocks may be editable, the reference element that each
 * property reads and writes, and the tree node that is relabelled when the block changes. Unlike
 * the mandatory view it has no question property. Its optional flag carries ReadOnly(true), so the
 * grid shows that flag without editing it, while the setter keeps the same rules.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    public sealed class MyPropertiesClassTBReferenceODescriptionTypeProvider : TypeDescriptionProvider
    {
        private TypeDescriptionProvider _baseProvider;

        public MyPropertiesClassTBReferenceODescriptionTypeProvider()
        {
            _baseProvider = TypeDescriptor.GetProvider(typeof(PropertiesClassTBReferenceOptional));
        }

        /// <summary>
        /// Wraps the base provider's type-level descriptor so that names come from
        /// Properties.Resources.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new LocalizedCustomTypeDescriptor(_baseProvider.GetTypeDescriptor(objectType),
                                                     Properties.Resources.ResourceManager);
        }
    }

    [TypeDescriptionProvider(typeof(MyPropertiesClassTBReferenceODescriptionTypeProvider))]

    [DefaultProperty("Text_block_Reference")]
    public class PropertiesClassTBReferenceOptional : PropertyGlobalizer
    {
        private MainProductDefinitionEditorForm myMainForm;
        private ElementTBReference myTBReferenceElement;
        private TreeNode myNode;

        public PropertiesClassTBReferenceOptional(MainProductDefinitionEditorForm mainForm, ElementTBReference pTBReferenceElement, TreeNode pnode)
        {
            myMainForm = mainForm;
            myTBReferenceElement = pTBReferenceElement;
            myNode = pnode;
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedFileValues Text_block_Reference
        {
            get
            {
                string fileOutput = myTBReferenceElement.TextblockReference;
                // A nonzero ErrorState shows the name as "Error!(name)"; gid, id, path and the
                // rich flag pass through unchanged.
                if (myTBReferenceElement.ErrorState != 0)
                {
                    fileOutput = "Error!(" + fileOutput + ")";
                }
                return new globalizedFileValues(fileOutput, myTBReferenceElement.TextblockReferenceGid, myTBReferenceElement.TextblockReferenceId, myTBReferenceElement.TextblockReferencePath, myTBReferenceElement.Rich);
            }
            set
            {
                myTBReferenceElement.TextblockReference = value.fileName;
                myTBReferenceElement.TextblockReferenceGid = value.fileGid;
                myTBReferenceElement.TextblockReferenceId = value.fileId;
                myTBReferenceElement.TextblockReferencePath = value.filePath;
                // Rich follows the chosen block, while Editable is left as stored; the Editable
                // getter then hides it with "--" when rich blocks may not be editable.
                myTBReferenceElement.Rich = value.rich;
                // Clearing the error state removes the marker on the next read.
                myTBReferenceElement.ErrorState = 0;
                // The tree node takes the chosen block's file name as its label.
                myNode.Text = value.fileName;
            }
        }


        [ReadOnly(true)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Optional_Text_block
        {
            get
            {
                // Optional is shown as the inverse of Mandatory.
                return globalized_bool2string(!myTBReferenceElement.Mandatory);
            }
            set
            {
                // Going from optional to non-optional clears the default selection first, because
                // mandatory references show "--" for it.
                if (!myTBReferenceElement.Mandatory && !globalized_string2bool(value))
                {
                    myTBReferenceElement.DefaultSelect = false;
                }

                myTBReferenceElement.Mandatory = !globalized_string2bool(value);
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Default_Selected
        {
            get
            {
                if (myTBReferenceElement.Mandatory) // If Try to set "Mandatory" as default: "--"
                {
                    return "--";
                }
                return globalized_bool2string(myTBReferenceElement.DefaultSelect);
            }
            set
            {
                // Only a change from off to on under an ElementGroup parent reaches the group
                // check.
                if (myTBReferenceElement.Parent != null && globalized_string2bool(value) && !myTBReferenceElement.DefaultSelect && (myTBReferenceElement.Parent) is ElementGroup)
                {
                    ElementGroup parentGroup = myTBReferenceElement.Parent as ElementGroup;
                    // MaxItems 1 resets the group's defaults before this flag is written, so this
                    // reference ends up selected; other limits go straight to the write.
                    if (parentGroup.MaxItems == 1)
                    {
                        parentGroup.resetDefaultSelect();
                    }
                }
                myTBReferenceElement.DefaultSelect = globalized_string2bool(value);
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Editable
        {
            get
            {
                // Shows "--" for a rich block while the main form disallows editable rich blocks.
                if (myTBReferenceElement.Rich && !myMainForm.canRichTextBlocksBeEditable())
                {
                    return "--";
                }
                return globalized_bool2string(myTBReferenceElement.Editable);
            }
            set
            {
                bool editReq = globalized_string2bool(value);
                // The request is stored only when allowed. For example, Rich false with a request
                // of true stores true, while Rich true with rich editing disallowed stores false.
                myTBReferenceElement.Editable = editReq && ((!myTBReferenceElement.Rich) || myMainForm.canRichTextBlocksBeEditable());
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedElementEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedElementString Condition
        {
            // Condition and Status wrap the same reference and differ only in the property type
            // passed to globalizedElementString.
            get { return new globalizedElementString(myTBReferenceElement, globalizedElementString.propertyStringTypes.condition); }
            // The reference is taken back from the wrapper the editor returns.
            set { myTBReferenceElement = value.element as ElementTBReference; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedElementEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedElementString Status
        {
            get { return new globalizedElementString(myTBReferenceElement, globalizedElementString.propertyStringTypes.statusfield); }
            set { myTBReferenceElement = value.element as ElementTBReference; }
        }
    }
}
