namespace AutoMate.Resources.Plugins.Dialogs
{
    using System.Resources;

    /// <summary>
    /// The localized strings of the dialog designer, kept in R.resx.
    /// </summary>
    public class R
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ?? (resourceMan = new ResourceManager(typeof(R))); }
        }

        public static string ErrorDialogHyperLinkNotValid { get { return ResourceManager.GetString("ErrorDialogHyperLinkNotValid"); } }
        public static string DialogErrorCaption { get { return ResourceManager.GetString("DialogErrorCaption"); } }
        public static string SpecifyText { get { return ResourceManager.GetString("SpecifyText"); } }
        public static string SpecifyNumber { get { return ResourceManager.GetString("SpecifyNumber"); } }
        public static string SpecifyProperValue { get { return ResourceManager.GetString("SpecifyProperValue"); } }
        public static string SaveChanges { get { return ResourceManager.GetString("SaveChanges"); } }
        public static string CustomDialogDesigner { get { return ResourceManager.GetString("CustomDialogDesigner"); } }
        public static string SolnoMexCopyRight { get { return ResourceManager.GetString("SolnoMexCopyRight"); } }
        public static string LayoutFileFilter { get { return ResourceManager.GetString("LayoutFileFilter"); } }
    }
}
