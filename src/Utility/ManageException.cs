/*
 * Appends one line per error to App_Data/ErrorLog.txt: a local timestamp, the message and the
 * exception's full text. The folder is under the site's physical path, or the process's base
 * directory outside ASP.NET hosting.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace Utility
{
    /// <summary>Logs errors to App_Data/ErrorLog.txt; it only logs.</summary>
    public class ManageException
    {
        static readonly object LogLock = new object();

        public void PublishError(string message, Exception ex)
        {
            try
            {
                string folder = Path.Combine(HostingEnvironment.ApplicationPhysicalPath ?? AppDomain.CurrentDomain.BaseDirectory, "App_Data");
                Directory.CreateDirectory(folder);
                // The static lock keeps concurrent requests in this process from interleaving
                // lines.
                lock (LogLock)
                {
                    File.AppendAllText(Path.Combine(folder, "ErrorLog.txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + ": " + (ex == null ? "" : ex.ToString()) + Environment.NewLine);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
