/*
 * Holds the settings for one reader instance: a name, a flow URL, MySQL connection details, an
 * enabled flag, an update interval, a number of days to read and the list of listing sources.
 * Every field starts with a default, so a new object, or one read from XML that lacks an element,
 * keeps that default. The class is shaped for XmlSerializer, with public read/write properties, a
 * parameterless constructor, and the TimeSpan interval serialized through a string property in its
 * place.
 */
using System.Xml.Serialization;

namespace IBMSReader
{
    using System;
    using System.ComponentModel;

    public class MultiInstance
    {
        private string _InstanceName = string.Empty;
        private string _FlowURL = "localhost/chameleon";
        private string _MySQLServer = "localhost";
        private string _MySQLUserid = "Updater";
        private string _MySQLPassword = "PASSWORD_PLACEHOLDER";
        private string _DatabaseName = "superticker";
        private string _MySQLPort = "3306";
        private bool _Enabled = true;
        private TimeSpan _UpdateInterval = new TimeSpan(1, 0, 0);
        private int _ReadDays = 7;
        private TvListingsInfoList _TvListingsList = new TvListingsInfoList();

        public MultiInstance() { }

        /// <summary>
        /// Copies each setting through its property. TvListingsList is a reference type, so the
        /// copy and the source share the same list object, and changing its entries through one
        /// shows in the other.
        /// </summary>
        public MultiInstance(MultiInstance obj)
        {
            this.InstanceName = obj.InstanceName;
            this.FlowURL = obj.FlowURL;
            this.MySQLServer = obj.MySQLServer;
            this.MySQLUserid = obj.MySQLUserid;
            this.MySQLPassword = obj.MySQLPassword;
            this.DatabaseName = obj.DatabaseName;
            this.MySQLPort = obj.MySQLPort;
            this.Enabled = obj.Enabled;
            this.UpdateInterval = obj.UpdateInterval;
            this.ReadDays = obj.ReadDays;
            this.TvListingsList = obj.TvListingsList;
        }


        public string InstanceName
        {
            get { return _InstanceName; }
            set { _InstanceName = value; }
        }

        public string FlowURL
        {
            get { return _FlowURL; }
            set { _FlowURL = value; }
        }

        public string MySQLServer
        {
            get { return _MySQLServer; }
            set { _MySQLServer = value; }
        }

        public string MySQLUserid
        {
            get { return _MySQLUserid; }
            set { _MySQLUserid = value; }
        }

        public string MySQLPassword
        {
            get { return _MySQLPassword; }
            set { _MySQLPassword = value; }
        }

        public string DatabaseName
        {
            get { return _DatabaseName; }
            set { _DatabaseName = value; }
        }

        public string MySQLPort
        {
            get { return _MySQLPort; }
            set { _MySQLPort = value; }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }

        public TvListingsInfoList TvListingsList
        {
            get { return _TvListingsList; }
            set { _TvListingsList = value; }
        }



        /// <summary>
        /// XmlSerializer skips this property. The interval is written and read through
        /// UpdateIntervalString instead.
        /// </summary>
        [XmlIgnore]
        public TimeSpan UpdateInterval
        {
            get { return _UpdateInterval; }
            set { _UpdateInterval = value; }
        }
        /// <summary>
        /// This property is hidden from property grids and saved under the element name
        /// UpdateInterval. The default of one hour is written as 01:00:00 by TimeSpan.ToString. On
        /// reading, TimeSpan.Parse throws a FormatException on malformed text, so a bad element
        /// makes deserialization fail.
        /// </summary>
        [Browsable(false)]
        [XmlElement(ElementName = "UpdateInterval")]
        public String UpdateIntervalString
        {
            get { return UpdateInterval.ToString(); }
            set { UpdateInterval = TimeSpan.Parse(value); }
        }

        public int ReadDays
        {
            get { return _ReadDays; }
            set { _ReadDays = value; }
        }
    }
}
