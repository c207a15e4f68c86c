/*
 * Plain data record for a rating: an ID, a code, an optional hub ID and a disclaimer.
 */
namespace IBMSReader
{
	class Rating
	{
		public int ID { get; set; }
		public string Code { get; set; }
		public int? HubID { get; set; }
		public string Disclaimer { get; set; }
	}
}
