namespace ReaderUtils
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Xml.Linq;
    using BLSoft;

    /// <summary>
    /// Asks the Flow server for its preferences: GET {Flow URL}/preferences answers
    /// &lt;Preferences&gt;&lt;DBLocation&gt;host&lt;/DBLocation&gt;&lt;DBName&gt;name&lt;/DBName&gt;...&lt;/Preferences&gt;,
    /// one element per preference.
    /// </summary>
    public class FlowConnect
    {
        private readonly string url;

        /// <summary>
        /// A URL with no scheme is taken as http://.
        /// </summary>
        public FlowConnect(string flowUrl)
        {
            url = flowUrl.Contains("://") ? flowUrl : "http://" + flowUrl;
        }

        /// <summary>
        /// Empty when the server cannot be reached or does not answer in that form; the failure
        /// is logged.
        /// </summary>
        public FlowPreferences GetPreferences()
        {
            FlowPreferences prefs = new FlowPreferences();
            try
            {
                using (WebClient client = new WebClient())
                {
                    XDocument doc = XDocument.Parse(client.DownloadString(url.TrimEnd('/') + "/preferences"));
                    foreach (XElement element in doc.Root.Elements())
                        prefs.values[element.Name.LocalName] = element.Value;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.Log("FlowConnect " + url, ex);
            }
            return prefs;
        }
    }

    public class FlowPreferences
    {
        internal readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// An empty string when there is no preference of that name.
        /// </summary>
        public string GetValue(string name)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : string.Empty;
        }
    }
}
