/*
 * Makes a PropertyGrid show localized display names, categories and descriptions by wrapping the
 * descriptors the type system already supplies. LocalizedCustomTypeDescriptor receives the base
 * type descriptor from a TypeDescriptionProvider and builds a LocalizedPropertyDescriptor for
 * every property that descriptor lists. Each wrapper reads its three resource strings once when
 * built and falls back to the wrapped descriptor's own text for any key that is absent. It
 * forwards all reading and writing of values to the wrapped descriptor, so only the labels change.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Drawing.Design;

// Added for Localization of Propertygrid.

namespace ProductDefinitionEditorGui
{
    /// <summary>
    /// TypeDescriptorProvider voor Localisation of Propertygrid (Step 1).
    /// </summary>
    public sealed class LocalizedPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor, which every value and type member below delegates to; the three
        /// strings hold the resource overrides and stay null when the resource has no such key.
        /// </summary>
        private PropertyDescriptor _descriptor;
        private string _localCategory;
        private string _localDescription;
        private string _localDisplayName;

        public LocalizedPropertyDescriptor(PropertyDescriptor baseDescriptor, ResourceManager manager ) : base(baseDescriptor)
        {
            if (baseDescriptor == null)
                throw new ArgumentNullException("baseDescriptor");

            if (manager == null)
                throw new ArgumentNullException("manager");

            this._descriptor = baseDescriptor;
            GetResources(manager);
        }

        /// <summary>
        /// Keys follow "Property_&lt;name&gt;_&lt;attribute&gt;", so a property named Section_Title
        /// is looked up as Property_Section_Title_Category, Property_Section_Title_Description and
        /// Property_Section_Title_DisplayName; GetString uses the current UI culture at the time of
        /// the call, so the texts are fixed when the descriptor is built.
        /// </summary>
        private void GetResources(ResourceManager manager)
        {
            // Get any design-time attribute resources

            string resPrefix = "Property_" + this._descriptor.Name + "_";

            this._localCategory = manager.GetString(resPrefix + "Category");
            this._localDescription = manager.GetString(resPrefix + "Description");
            this._localDisplayName = manager.GetString(resPrefix + "DisplayName");
        }

        // Override attribute-based properties and attempt to retrieve from resources

        public override string Category
        {
            get
            {
                // A missing key leaves the field null, which selects the attribute-based text of
                // the wrapped descriptor.
                return this._localCategory == null ? _descriptor.Category : _localCategory;
            }
        }

        public override string Description
        {
            get
            {
                return this._localDescription == null ? _descriptor.Description : _localDescription;
            }
        }

        public override string DisplayName
        {
            get
            {
                return this._localDisplayName == null ? _descriptor.DisplayName : _localDisplayName;
            }
        }

        public override Type ComponentType
        {
            get
            {
                return _descriptor.ComponentType;
            }
        }

        public override bool IsReadOnly
        {
            get { return _descriptor.IsReadOnly; }
        }

        public override Type PropertyType
        {
            get { return _descriptor.PropertyType; }
        }

        public override bool CanResetValue(object component)
        {
            return _descriptor.CanResetValue(component);
        }

        public override object GetValue(object component)
        {
            return _descriptor.GetValue(component);
        }

        public override void ResetValue(object component)
        {
            _descriptor.ResetValue(component);
        }

        public override void SetValue(object component, object value)
        {
            _descriptor.SetValue(component, value);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return _descriptor.ShouldSerializeValue(component);
        }
    }

    /// <summary>
    /// TypeDescriptorProvider voor Localisation of Propertygrid (Step 2).
    /// </summary>
    public sealed class LocalizedCustomTypeDescriptor : CustomTypeDescriptor
    {
        ResourceManager _manager;

        /// <summary>
        /// Both arguments are required; the descriptor also becomes the parent that
        /// base.GetProperties queries.
        /// </summary>
        public LocalizedCustomTypeDescriptor(ICustomTypeDescriptor descriptor, ResourceManager manager) : base(descriptor)
        {
            if (descriptor == null)
                throw new ArgumentNullException("descriptor");
            if (manager == null)
                throw new ArgumentNullException("manager");

            this._manager = manager;
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            // Passing null applies no attribute filter, so the parameterless call yields the same
            // wrapped list as an unfiltered call.
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);

            // The wrappers are rebuilt on each call, so every request does three resource lookups
            // per property.
            foreach (PropertyDescriptor baseProp in base.GetProperties(attributes))
            {
                // Hieronder wordt lProp gemaakt met attribute uit de resource manager.

                LocalizedPropertyDescriptor lProp =
                    new LocalizedPropertyDescriptor(baseProp, _manager);

                props.Add(lProp);
            }

            return props;
        }
    }

}
