namespace BLSoft
{
    using System;
    using System.IO;
    using IBMSReader;

    public enum ErrorLogType
    {
        Info,
        Error
    }

    /// <summary>
    /// Appends each line, with its time and type, to IBMSReader.log beside the instances file.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object locker = new object();

        private static string LogFile
        {
            // The full path is resolved first because a bare file name would give an empty
            // directory name.
            get { return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Globals.instancesFile)), "IBMSReader.log"); }
        }

        public static void Log(string message)
        {
            Log(ErrorLogType.Info, message);
        }

        public static void Log(string message, Exception ex)
        {
            Log(ErrorLogType.Error, message + ": " + ex.Message);
        }

        public static void Log(ErrorLogType type, string message)
        {
            // The lock keeps appends from threads in this process from interleaving. It does not
            // coordinate with other processes writing the same file.
            lock (locker)
            {
                File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}{3}", DateTime.Now, type, message, Environment.NewLine));
            }
        }
    }
}
