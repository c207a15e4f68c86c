namespace IBMSReader
{
    using System.Collections.Generic;

    /// <summary>
    /// An active channel of the database. HubID is null for a channel with no hub, whose
    /// ContentGroup is then "Global"; otherwise ContentGroup is the hub's name.
    /// </summary>
    public class Channel
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int? HubID { get; set; }
        public string ContentGroup { get; set; }
    }

    public class Channels : List<Channel>
    {
    }
}
