// Header part of the resource class CysaVik.Resources (../src/Resources.Designer.cs), which has no
// resource data in the tree: the text of a key is the key's name.
namespace CysaVik {
    internal sealed partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new KeyNameResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
    }
}
