/*
 * Presents one group element of a product definition in a property grid, with labels localized
 * through a custom type descriptor. PropertiesClassGroupTypeDescriptionProvider wraps the standard
 * descriptor of PropertiesClassGroup in a LocalizedCustomTypeDescriptor backed by the project
 * resources, and the class attribute attaches that provider. Each property reads and writes the
 * wrapped ElementGroup directly. The title also renames the tree node, and changing the item limit
 * can clear the group's default selections after the user confirms.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ProductDefinitionObjectClass;

namespace ProductDefinitionEditorGui
{
    public sealed class PropertiesClassGroupTypeDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Standard provider for PropertiesClassGroup, captured when this provider is constructed
        /// and used to build the descriptor that gets localized.
        /// </summary>
        private TypeDescriptionProvider _baseProvider;

        public PropertiesClassGroupTypeDescriptionProvider()
        {
            _baseProvider = TypeDescriptor.GetProvider(typeof(PropertiesClassGroup));
        }

        /// <summary>
        /// Ignores the instance and asks the base provider for the type-level descriptor only, then
        /// wraps it so that names come from Properties.Resources.
        /// </summary>
        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new LocalizedCustomTypeDescriptor(_baseProvider.GetTypeDescriptor(objectType), Properties.Resources.ResourceManager);
        }
    }

    [TypeDescriptionProvider(typeof(PropertiesClassGroupTypeDescriptionProvider))]

    [DefaultProperty("Group_Title")]
    public class PropertiesClassGroup : PropertyGlobalizer
    {
        /// <summary>
        /// Element that every property edits; the Condition setter can replace this reference.
        /// </summary>
        private ElementGroup myGroupElement;
        private TreeNode myNode;

        public PropertiesClassGroup(ElementGroup pGroupElement, TreeNode pnode)
        {
            myGroupElement = pGroupElement;
            myNode = pnode;
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string Group_Title
        {
            get { return myGroupElement.GroupTitle; }
            set {
                // A title containing a backslash is refused with an error box and the setter
                // returns, so neither the element nor the node label changes.
                if (value.Contains("\\"))
                {
                    MessageBox.Show(Properties.Resources.ERROR_section_title, Properties.Resources.CONTENT_WIZARD, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Element and tree node are updated together so the tree shows the new title at
                // once.
                myGroupElement.GroupTitle = value; myNode.Text = value; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string DisplayQuestion
        {
            get { return myGroupElement.QuestionText; }
            set { myGroupElement.QuestionText = value; }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(GlobalizedSelectionConverter))]
        public string Max_Items
        {
            // The shown text is derived from both MaxItems and MinItems, so a single choice in the
            // grid stands for a pair of limits.
            get { return globalized_selection2string(myGroupElement.MaxItems,myGroupElement.MinItems); }
            set {
                // mod is the position of the chosen text in globalizedSelectionValues; the same
                // index later yields both limits.
                int mod = getValueIndex(globalizedSelectionValues, value);
                int nrDefaultSelected = myGroupElement.getNrDefaultSelectedChildren();
                // The check applies only to a group whose MaxItems is -1 and which has two or more
                // default-selected children. For example, 3 defaults with choice index 1 prompts
                // the user, while 1 default sets the limits directly.
                if(myGroupElement.MaxItems==-1 && nrDefaultSelected > 1) {
                    if (mod == 1 || mod == 2) {
                        string warningMessage = Properties.Resources.WARNING_selection_section;
                        if (myGroupElement.grpType == ElementGroup.GroupType.TEXTBLOCKS) {
                            warningMessage = Properties.Resources.WARNING_selection_tb;
                        }
                        // Yes clears the group's default selections and then applies the new
                        // limits; No returns and leaves both limits unchanged.
                        if (MessageBox.Show(warningMessage, Properties.Resources.CONTENT_WIZARD, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                            myGroupElement.resetDefaultSelect();
                        } else {
                            return;
                        }
                    }
                }
                myGroupElement.MaxItems = globalized_string2Max(mod);
                myGroupElement.MinItems = globalized_string2Min(mod);
               }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [Editor(typeof(GlobalizedElementEditor),typeof(System.Drawing.Design.UITypeEditor))]
        public globalizedElementString Condition
        {
            get { return new globalizedElementString(myGroupElement, globalizedElementString.propertyStringTypes.condition); }
            // The editor returns a wrapper, and this object then points at that wrapper's element
            // cast to ElementGroup.
            set { myGroupElement = value.element as ElementGroup; }
        }
    }
}
