namespace AutomaticEmailProcessor.Localization {
    using System.Globalization;
    using System.Resources;
    
    
    /// <summary>
    ///   Header part of UIStrings (ResourceManager, resourceCulture, Culture). The tree holds no
    ///   .resx for this class, so the lookup returns the key's name as the text.
    /// </summary>
    public partial class UIStrings {
        
        private static ResourceManager resourceMan;
        
        internal static CultureInfo resourceCulture;
        
        internal UIStrings() {
        }
        
        /// <summary>
        ///   The lookup that every property of this class reads through.
        /// </summary>
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    resourceMan = new KeyNameResourceManager();
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   The culture used for every lookup of this class.
        /// </summary>
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Resource lookup without resource data: the text of a key is the key's name.
        /// </summary>
        private sealed class KeyNameResourceManager : ResourceManager {
            
            public override string GetString(string name) {
                return name;
            }
            
            public override string GetString(string name, CultureInfo culture) {
                return name;
            }
        }
    }
}
