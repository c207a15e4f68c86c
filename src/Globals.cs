namespace IBMSReader
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Windows.Forms;

    public static class Globals
    {
        /// <summary>
        /// The settings of every instance, as saved in instancesFile.
        /// </summary>
        public static List<MultiInstance> instances = new List<MultiInstance>();

        public static string instancesFile = Path.Combine(Directory.CreateDirectory(Application.CommonAppDataPath).Parent.FullName, "instances.xml");

        /// <summary>
        /// Set when the main window closes, before any instance window is asked to close.
        /// </summary>
        public static bool exit = false;

        /// <summary>
        /// Turned on by the appSettings key VerboseLogging="true" in the program's config file.
        /// </summary>
        public static bool VerboseLogging = string.Equals(ConfigurationManager.AppSettings["VerboseLogging"], "true", StringComparison.OrdinalIgnoreCase);
    }
}
