#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode()]
internal sealed class ImageResources {
    
    private static System.Resources.ResourceManager resourceManager;
    
    private static System.Globalization.CultureInfo resourceCulture;
    
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ImageResources() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    internal static System.Resources.ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceManager, null)) {
            System.Resources.ResourceManager temp = new System.Resources.ResourceManager(ResourceKeys.Get(1574188930), typeof(ImageResources).Assembly);
            resourceManager = temp;
        }
        return resourceManager;
    }
    
    /// <summary>
    ///   Returns the culture used for all resource lookups of this class.
    /// </summary>
    internal static System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    internal static void SetCulture(System.Globalization.CultureInfo culture) {
        resourceCulture = culture;
    }
    
    internal static System.Drawing.Bitmap Image01() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188623), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image02() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188613), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image03() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188660), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image04() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188571), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image05() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188548), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image06() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188590), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image07() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188765), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image08() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188748), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image09() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188794), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image10() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188779), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image11() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188768), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image12() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188679), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image13() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188716), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image14() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188704), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image15() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188367), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image16() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188409), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image17() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188387), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image18() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188310), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image19() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188289), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image20() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188333), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image21() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188321), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image22() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188494), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image23() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188481), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image24() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188528), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image25() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188446), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image26() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188430), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image27() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188471), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image28() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188451), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image29() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188117), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image30() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188097), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image31() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188147), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image32() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188136), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image33() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188054), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image34() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188038), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image35() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188088), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image36() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188069), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image37() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188245), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image38() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188225), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image39() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188268), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image40() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188188), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image41() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188168), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image42() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188215), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image43() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188195), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image44() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187857), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image45() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187903), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image46() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187891), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image47() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187803), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image48() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187776), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image49() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187820), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image50() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187991), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image51() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188031), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image52() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574188011), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image53() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187935), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
    
    internal static System.Drawing.Bitmap Image54() {
        object obj = GetResourceManager().GetObject(ResourceKeys.Get(1574187924), resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }
}
