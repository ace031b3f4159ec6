/*
 * Presents the root product-definition element in a property grid, localized through a provider
 * that wraps the standard descriptor for PropertiesClassProductDefinition. Title and data-input
 * name are getter-only views, while display name and description pass straight through to the
 * element. QForm packs name, gid, id and path into one globalizedFileValues for its selection
 * editor, marks the name when the element carries an error state, and clears that state when a new
 * form is chosen. PropertyGlobalizer helpers translate the selection-form flag between the stored
 * value and the localized choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    public sealed class MyPropertiesClassProductDefinitionTypeDescriptionProvider : TypeDescriptionProvider
    {
        private TypeDescriptionProvider _baseProvider;

        public MyPropertiesClassProductDefinitionTypeDescriptionProvider()
        {
            _baseProvider = TypeDescriptor.GetProvider(typeof(PropertiesClassProductDefinition));
        }

        /// <summary>
        /// Wraps the type-level descriptor from the base provider; the instance argument is not
        /// used.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new LocalizedCustomTypeDescriptor(_baseProvider.GetTypeDescriptor(objectType),
                                                     Properties.Resources.ResourceManager);
        }
    }

    [TypeDescriptionProvider(typeof(MyPropertiesClassProductDefinitionTypeDescriptionProvider))]

    public class PropertiesClassProductDefinition : PropertyGlobalizer
    {
        private ElementProductDefinition myProductDefinitionElement;
        private TreeNode myNode;

        /// <summary>
        /// The node must already belong to a TreeView, because the constructor reads
        /// pnode.TreeView.HideSelection.
        /// </summary>
        public PropertiesClassProductDefinition(ElementProductDefinition pProductDefinitionElement, TreeNode pnode)
        {
            myProductDefinitionElement = pProductDefinitionElement;
            myNode = pnode;

            bool selected = pnode.IsSelected;
            bool HideSelection = pnode.TreeView.HideSelection;
        }

        [ReadOnly(true)]
        [Browsable(true)]
        public string Product_Definition_Title
        {
            // There is no setter, so the grid can show the title but not change it.
            get { return myProductDefinitionElement.ProductDefinitionTitle; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string Displayname
        {
            get { return myProductDefinitionElement.DisplayName; }
            set { myProductDefinitionElement.DisplayName = value; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string Displaydescription
        {
            get { return myProductDefinitionElement.DisplayDescription; }
            set { myProductDefinitionElement.DisplayDescription = value; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedFileValues QForm
        {
            get
            {
                string fileOutput = myProductDefinitionElement.QForm;
                // Any nonzero ErrorState decorates only the shown name. For example, QForm "Main"
                // with ErrorState 2 shows "Error!(Main)", while gid, id and path pass through
                // unchanged.
                if (myProductDefinitionElement.ErrorState != 0)
                {
                    fileOutput = "Error!(" + fileOutput + ")";
                }
                return new globalizedFileValues(fileOutput, myProductDefinitionElement.QFormGid, myProductDefinitionElement.QFormId, myProductDefinitionElement.QFormPath);
            }
            set
            {
                // All four parts are copied from the editor's value so that name, gid, id and path
                // stay in step.
                myProductDefinitionElement.QForm = value.fileName;
                myProductDefinitionElement.QFormGid = value.fileGid;
                myProductDefinitionElement.QFormId = value.fileId;
                myProductDefinitionElement.QFormPath = value.filePath;
                // Choosing a form clears the error state, so the next read shows the plain name.
                myProductDefinitionElement.ErrorState = 0;
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedShowSelectionConverter))]
        public string ShowSelectionForm
        {
            get { return globalized_selection2value(myProductDefinitionElement.ShowSelectionForm); }
            set { myProductDefinitionElement.ShowSelectionForm = globalized_value2selection(value); }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        public string Product_Definition_DataInput
        {
            // Falls back to the NoDataInput resource text when the data-input name equals
            // String.Empty.
            get { return (!(myProductDefinitionElement.DataInputName.Equals(String.Empty)) ? myProductDefinitionElement.DataInputName : Properties.Resources.NoDataInput); }
        }
    }
}
