/*
 * Models TV listings and their sources in a shape XmlSerializer can handle. TvListing keeps its
 * start and end times as the raw XML strings and parses them on every read. It stores its blackout
 * flag through a string property that accepts more than one boolean spelling. TvListingsInfo links
 * a Channel and a URL to an enabled flag and to listings that are kept only in memory.
 * TvListingsInfoList is the collection of these sources that MultiInstance holds.
 */
namespace IBMSReader
{
    using System.ComponentModel;
    using System;
    using System.Xml.Serialization;

    public class TvListing
    {
        public String Name { get; set; }
        public String Title { get; set; }
        public String Desc { get; set; } = string.Empty;
        [XmlIgnore]
        public DateTime? StartTime
        {
            get
            {
                // Returns null when StartTimeStr is null or cannot be parsed. Otherwise it returns
                // the clock time exactly as written, with the offset dropped and no conversion to
                // local time.
                DateTime? retVal = null;
                DateTimeOffset d = DateTimeOffset.MinValue;
                if (DateTimeOffset.TryParse(StartTimeStr, out d))
                    retVal = d.DateTime;
                return retVal;
            }
        }
        [XmlIgnore]
        public DateTime? EndTime
        {
            get
            {
                // Uses the same parsing as StartTime, applied to EndTimeStr.
                DateTime? retVal = null;
                DateTimeOffset d = DateTimeOffset.MinValue;
                if (DateTimeOffset.TryParse(EndTimeStr, out d))
                    retVal = d.DateTime;
                return retVal;
            }
        }
        [Browsable(false)]
        [XmlElement(ElementName = "StartTime")]
        public String StartTimeStr { get; set; }
        [Browsable(false)]
        [XmlElement(ElementName = "EndTime")]
        public String EndTimeStr { get; set; }

        [XmlIgnore]
        public string ShortName
        {
            get { return Name.Truncate(45,"..."); }
        }

        [XmlIgnore]
        public TimeSpan Duration
        {
            // Both time strings must parse. If either does not, .Value throws an
            // InvalidOperationException.
            get { return EndTime.Value - StartTime.Value; }
        }

        [XmlIgnore]
        public bool IsBlackoutOut { get; set; }

        /// <summary>
        /// The getter writes the lowercase XML form, such as "true". The setter first tries
        /// bool.TryParse and then falls back to XmlConvert.ToBoolean. For example, "1" fails
        /// TryParse but becomes true. Text that neither method accepts throws a FormatException.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "IsBlackoutOut")]
        public String IsBlackoutOutString
        {
            get { return System.Xml.XmlConvert.ToString(IsBlackoutOut); }
            set
            {
                bool val = false;
                if (!(bool.TryParse(value, out val)))
                    val = System.Xml.XmlConvert.ToBoolean(value);
                IsBlackoutOut = val;
            }
        }
    }

    public class TvListings
    {
        public String ItemsType { get; set; }

        public System.Collections.Generic.List<TvListing> Items
        {
            get { return _listings; }
            set { _listings = value; }
        }

        private System.Collections.Generic.List<TvListing> _listings = new System.Collections.Generic.List<TvListing>();
    }

    public class TvListingsInfo
    {
        public TvListingsInfo() { }
        public TvListingsInfo(bool enabled, Channel channel, string url)
        {
            Enabled = enabled;
            Channel = channel;
            Url = url;
        }
        public Channel Channel { get; set; }
        public string Url { get; set; }
        public bool Enabled { get; set; }

        /// <summary>
        /// Listings are never serialized. They exist only at run time.
        /// </summary>
        [XmlIgnore]
        public TvListings Listings { get; set; }
    }

    /// <summary>
    /// Deriving from List lets XmlSerializer treat this type as a collection of TvListingsInfo
    /// elements.
    /// </summary>
    public class TvListingsInfoList : System.Collections.Generic.List<TvListingsInfo>
    {
        public TvListingsInfoList() { }
    }
}
