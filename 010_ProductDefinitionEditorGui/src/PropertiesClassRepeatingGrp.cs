/*
 * Shows a repeating-group element in a property grid. Its data-input display name can be renamed,
 * while its type text and definition have only getters and so are shown without being changed.
 * Renaming the group also relabels its tree node. MyPropertiesClassRepeatingGrpTypeProvider wraps
 * the standard descriptor for PropertiesClassRepeatingGrp in a LocalizedCustomTypeDescriptor
 * backed by the project resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    public sealed class MyPropertiesClassRepeatingGrpTypeProvider : TypeDescriptionProvider
    {
        private TypeDescriptionProvider _baseProvider;

        public MyPropertiesClassRepeatingGrpTypeProvider()
        {
            _baseProvider = TypeDescriptor.GetProvider(typeof(PropertiesClassRepeatingGrp));
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new LocalizedCustomTypeDescriptor(_baseProvider.GetTypeDescriptor(objectType),
                                                     Properties.Resources.ResourceManager);
        }
    }

    [TypeDescriptionProvider(typeof(MyPropertiesClassViewDescriptionTypeProvider))]

    [DefaultProperty("RPG_Name")]
    public class PropertiesClassRepeatingGrp : PropertyGlobalizer
    {
        private ElementRepeatingGrp myRPGElement;
        private TreeNode myNode;

        public PropertiesClassRepeatingGrp(ElementRepeatingGrp pRpgElement, TreeNode pnode)
        {
            myRPGElement = pRpgElement;
            myNode = pnode;
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string RPG_Name
        {
            get { return myRPGElement.DataInputDisplayName; }
            set
            {
                // Element and node label change together so the tree matches the grid.
                myRPGElement.DataInputDisplayName = value;
                myNode.Text = value;
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string RPG_Type
        {
            // Built on each read from the member type and full name by
            // TreeViewHelperMethods.RepeatingGroupNodeText, so nothing is stored here.
            get { return TreeViewHelperMethods.RepeatingGroupNodeText(myRPGElement.DataInputMemberType, myRPGElement.DataInputFullName); }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string RPG_DefinedAs
        {
            get { return myRPGElement.DataInputDefinedAs; }
        }
    }
}
