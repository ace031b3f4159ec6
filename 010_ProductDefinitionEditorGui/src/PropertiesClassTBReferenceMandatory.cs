/*
 * Shows a text-block reference in a property grid, with labels localized through a provider that
 * wraps the standard descriptor for PropertiesClassTBReferenceMandatory. Besides the element and
 * its tree node, it keeps the main form, whose canRichTextBlocksBeEditable decides whether a rich
 * text block may be editable. Question text is shown and accepted only when the reference is
 * optional and not inside a group. The reference travels as one name-gid-id-path-rich value,
 * renames the node and clears any error marker, and the optional and default flags follow the same
 * rules as sections.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    public sealed class MyPropertiesClassTBReferenceMDescriptionTypeProvider : TypeDescriptionProvider
    {
        private TypeDescriptionProvider _baseProvider;

        public MyPropertiesClassTBReferenceMDescriptionTypeProvider()
        {
            _baseProvider = TypeDescriptor.GetProvider(typeof(PropertiesClassTBReferenceMandatory));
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

    [TypeDescriptionProvider(typeof(MyPropertiesClassTBReferenceMDescriptionTypeProvider))]

    [DefaultProperty("Text_block_Reference")]
    public class PropertiesClassTBReferenceMandatory : PropertyGlobalizer
    {
        /// <summary>
        /// Consulted on every Editable read and write, so the answer reflects the main form's
        /// current setting.
        /// </summary>
        private MainProductDefinitionEditorForm myMainForm;
        private ElementTBReference myTBReferenceElement;
        private TreeNode myNode;

        public PropertiesClassTBReferenceMandatory(MainProductDefinitionEditorForm mainForm, ElementTBReference pTBReferenceElement, TreeNode pnode)
        {
            myMainForm = mainForm;
            myTBReferenceElement = pTBReferenceElement;
            myNode = pnode;
        }

        #region FC rev 101
        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Editable
        {
            get
            {
                // A rich block shows "--" while the main form disallows editable rich blocks,
                // whatever Editable holds.
                if (myTBReferenceElement.Rich && !myMainForm.canRichTextBlocksBeEditable())
                {
                    return "--";
                }
                return globalized_bool2string(myTBReferenceElement.Editable);
            }
            set
            {
                bool editReq = globalized_string2bool(value);
                // Stores true only if editing is requested and the block is either not rich or
                // rich blocks may be editable. For example, Rich true with the main form returning
                // false and a request of true stores false.
                myTBReferenceElement.Editable = editReq && ((!myTBReferenceElement.Rich) || myMainForm.canRichTextBlocksBeEditable());
            }
        }

        #endregion FC rev 101

        [ReadOnly(false)]
        [Browsable(true)]
        public string DisplayOptionalQuestion
        {
            get
            {
                // Mandatory references and references under an ElementGroup show an empty
                // question.
                return ((myTBReferenceElement.Mandatory || myTBReferenceElement.Parent is ElementGroup)? "" : myTBReferenceElement.QuestionText);
            }
            set
            {
                // Writes in those same cases are dropped silently, so the stored question stays as
                // it was.
                if (!myTBReferenceElement.Mandatory && !(myTBReferenceElement.Parent is ElementGroup))
                {
                    myTBReferenceElement.QuestionText = value;
                }
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedFileValues Text_block_Reference
        {
            get
            {
                string fileOutput = myTBReferenceElement.TextblockReference;
                // A nonzero ErrorState decorates only the shown name, as "Error!(name)".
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
                // Rich is taken from the chosen block, but Editable is not rewritten here. A
                // stored true on a block that becomes rich is then shown as "--" if rich blocks
                // may not be editable.
                myTBReferenceElement.Rich = value.rich;
                // Clearing the error state removes the marker on the next read.
                myTBReferenceElement.ErrorState = 0;
                // The node is labelled with the block's file name.
                myNode.Text = value.fileName;
            }
        }


        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedBooleanConverter))]
        public string Optional_Text_block
        {
            get
            {
                return globalized_bool2string(!myTBReferenceElement.Mandatory);
            }
            set
            {
                // Making an optional reference non-optional clears its default selection before
                // Mandatory is set.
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
                // Only turning the flag on from off, under an ElementGroup parent, reaches the
                // group check.
                if (myTBReferenceElement.Parent != null && globalized_string2bool(value) && !myTBReferenceElement.DefaultSelect && myTBReferenceElement.Parent is ElementGroup)
                {
                    ElementGroup parentGroup = myTBReferenceElement.Parent as ElementGroup;
                    // A one-item group has its defaults reset before this flag is written, so this
                    // reference ends up selected; larger limits skip the reset.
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
        [Editor(typeof(GlobalizedElementEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedElementString Condition
        {
            // Condition and Status wrap the same reference and differ only in the property type.
            get { return new globalizedElementString(myTBReferenceElement, globalizedElementString.propertyStringTypes.condition); }
            // Takes the reference back from the wrapper the editor returns.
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
