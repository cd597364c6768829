/*
 * Static web addresses built from GlobalStrings; most join the shared prefix to a page name, while
 * Support and OtherProducts are used without the prefix.
 */
namespace AutomaticEmailProcessor
{
    public class Urls
	{
        #region constructor
		public Urls()
		{
		}
        #endregion

        /// <summary>
        /// Must stay above the fields that use it, because static initializers run in textual order
        /// and a null prefix would silently drop out of the joins.
        /// </summary>
        private static string prefixUrl = GlobalStrings.PrefixUrl;

        public static string Order     = prefixUrl + GlobalStrings.BestellenAspx;

        public static string Product    = prefixUrl;

        public static string Support    = GlobalStrings.SupportAspx;

        public static string EULA       = prefixUrl + GlobalStrings.EulaAspx;

        public static string Help       = prefixUrl + GlobalStrings.OnlineHelpAspx;

        public static string OtherProducts = GlobalStrings.OtherProductsUrl;

        public static string Download = prefixUrl + "download.aspx";
    }
}
