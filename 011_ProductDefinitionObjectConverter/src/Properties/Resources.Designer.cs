//------------------------------------------------------------------------------
// Strongly-typed access to Properties/Resources.resx, in the form the
// StronglyTypedResourceBuilder writes.
//------------------------------------------------------------------------------

namespace ProductDefinitionObjectConverter.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ProductDefinitionObjectConverter.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This content wizard was made in version 1.0 of the format. It is converted to the current version; save it to keep the conversion..
        /// </summary>
        internal static string MSG_CONVERT_CONTENTWIZARD {
            get {
                return ResourceManager.GetString("MSG_CONVERT_CONTENTWIZARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This content wizard was stored as invalid, but it is valid now. Save it to store it as valid..
        /// </summary>
        internal static string MSG_NO_LONGER_INVALID_CONTENTWIZARD {
            get {
                return ResourceManager.GetString("MSG_NO_LONGER_INVALID_CONTENTWIZARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error while loading.
        /// </summary>
        internal static string MSG_UNEXPECTED_ERROR_LOADING {
            get {
                return ResourceManager.GetString("MSG_UNEXPECTED_ERROR_LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error while writing a condition.
        /// </summary>
        internal static string MSG_UNEXPECTED_ERROR_WRITING_CONDITION {
            get {
                return ResourceManager.GetString("MSG_UNEXPECTED_ERROR_WRITING_CONDITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error while writing the content wizard.
        /// </summary>
        internal static string MSG_UNEXPECTED_ERROR_WRITING_XML {
            get {
                return ResourceManager.GetString("MSG_UNEXPECTED_ERROR_WRITING_XML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected object is not supported: the version of the object is not supported..
        /// </summary>
        internal static string MSG_UNSUPPORTED_VERSION {
            get {
                return ResourceManager.GetString("MSG_UNSUPPORTED_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Byte[].
        /// </summary>
        internal static byte[] XMLtoHTML {
            get {
                object obj = ResourceManager.GetObject("XMLtoHTML", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
