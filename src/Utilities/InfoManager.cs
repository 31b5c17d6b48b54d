namespace AutoMate.Utilities.v11
{
    using System;
    using System.IO;

    /// <summary>
    /// Where the program's own files are found.
    /// </summary>
    public static class InfoManager
    {
        /// <summary>
        /// The help file, beside the program.
        /// </summary>
        public static string GetHelpFileName()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormDesigner.chm");
        }
    }
}
