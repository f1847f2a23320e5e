/*
 * Links the application to its vendor website. It builds localized home and help addresses, opens
 * pages in the default browser, checks a remote XML file for a newer version and downloads the
 * file that XML names. CheckUpdates must succeed first, because DownloadNewVersion needs the
 * version and download path it stores. Failures are kept in LastException rather than thrown, and
 * DownloadNewVersion_Thread runs the download on a separate thread.
 */
using System;
using System.Net;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Sytemex.V1.Base;
using System.Diagnostics;

namespace Sytemex.V1.Domain
{
    public class WebManager : IWebManager
    {
        private const string product = "burningstudio";
        
        private string newExePath;
        private Version newExeVersion;
        public AssemblyName Name { get; private set; }

        public string DownloadLocation { get; private set; }

        public Exception LastException { get; private set; }
        
        public Version NewExeVersion { get { return newExeVersion; } }
        
        public string HomeUrl
        {
            get
            {
                // Without an assembly name the empty string is returned. An empty langISO gives
                // the site root; any other value adds a language path segment.
                if (Name == null)
                    return "";
                var lang_iso = Config.Instance.langISO;
                return lang_iso == "" ? 
                    string.Format("http://{0}.vendorsite.example", product) : 
                    string.Format("http://{0}.vendorsite.example/{1}/", product, lang_iso);
            }
        }

        public string HelpUrl
        {
            get
            {
                if (Name == null)
                    return "";
                var lang_iso = Config.Instance.langISO;
                return lang_iso == "" ?
                    string.Format("http://{0}.vendorsite.example", product) : 
                    string.Format("http://{0}.vendorsite.example/{1}/support", product, lang_iso);
            }
        }

        public WebManager(AssemblyName assemblyName)
        {
            this.Name = assemblyName;
            newExePath = null;
            newExeVersion = null;
        }

        public bool OpenHomeUrl()
        {
            try
            {
                // Process.Start with an address opens it in the default handler; any exception
                // makes the method return false instead.
                Process.Start(HomeUrl);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool OpenHelpUrl()
        {
            try
            {
                Process.Start(HelpUrl);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public UpdateCheckStatus CheckUpdates()
        {
            var version = this.Name.Version;
            string updateUrl = string.Format("http://{0}.vendorsite.example/ver.xml", product);

            // The check date is stamped and saved before the request, so it advances even when the
            // check fails.
            Config.Instance.lastCheckDate = DateTime.Now;
            Config.Instance.Save();
            
            try
            {
                XmlTextReader reader = new XmlTextReader(updateUrl);
                // A null resolver stops the reader from fetching external DTDs or entities.
                reader.XmlResolver = null;
                XmlDocument doc = new XmlDocument();

                using (reader) doc.Load(reader);
                // Both nodes must exist; a missing one throws NullReferenceException, which the
                // catch reports as Error.
                string str = doc.SelectSingleNode("/burningstudio/version").InnerText.Trim();
                newExePath = doc.SelectSingleNode("/burningstudio/distr_path").InnerText.Trim();
                newExeVersion = new Version(str);
                if (NewExeVersion > version) return UpdateCheckStatus.NeedUpdate;
                if (NewExeVersion <= version) return UpdateCheckStatus.YourVersionActual;

            }
            catch (Exception ex)
            {
                LastException = ex;
                return UpdateCheckStatus.Error;
            }
            return UpdateCheckStatus.InternalError;

        }

        public bool DownloadNewVersion_Thread()
        {
            (new System.Threading.Thread(DownloadNewVersion_Starter)).Start(this);
            // Returns true as soon as the thread starts; the outcome is only visible later through
            // DownloadLocation and LastException.
            return true;
        }
        private static void DownloadNewVersion_Starter(object param)
        {
            WebManager w = (WebManager)param;
            w.DownloadNewVersion();
        }
        public bool DownloadNewVersion()
        {
            if (NewExeVersion != null && newExePath != null)
            {
                try 
                {
                    // The file keeps the name from the download address and goes into the user's
                    // temp folder.
                    DownloadLocation = Path.GetTempPath() + Path.GetFileName(newExePath);
                    int counter = 3;
                    using (var webc = new WebClient())
                    {
                        // This first request is opened and closed only to read Content-Length from
                        // the response headers, which the size check below compares against.
                        webc.OpenRead(newExePath).Close();
                        long total = Convert.ToInt64(webc.ResponseHeaders["Content-Length"]);
                        // Up to three attempts. Each one deletes any earlier file, downloads again
                        // and succeeds once the file size equals the announced length.
                        while (counter-- > 0)
                        {
                            File.Delete(DownloadLocation);
                            webc.DownloadFile(newExePath, DownloadLocation);
                            if (File.Exists(DownloadLocation))
                            {
                                if (total == new FileInfo(DownloadLocation).Length)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LastException = ex;
                }
            }
            return false;
        }

        public bool OpenTwitter()
        {
            try
            {
                // Opens a fixed social-media page; like the other Open methods, it returns false
                // if the browser cannot be started.
                Process.Start("http://www.twitter.com/vendoraccount");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool OpenFaceBook()
        {
            try
            {
                Process.Start("http://www.facebook.com/vendoraccount");
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool OpenYouTube()
        {
            try
            {
                Process.Start("http://www.youtube.com/vendoraccount");
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
