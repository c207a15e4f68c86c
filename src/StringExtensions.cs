namespace IBMSReader
{
    public static class StringExtensions
    {
        /// <summary>
        /// A string longer than maxLength is cut so that it ends in the suffix and is maxLength
        /// long; a shorter string, or null, is returned as it is.
        /// </summary>
        public static string Truncate(this string value, int maxLength, string suffix)
        {
            if (value == null || value.Length <= maxLength)
                return value;
            return value.Substring(0, maxLength - suffix.Length) + suffix;
        }
    }
}
