/*
 * Keeps application settings in one lazily created Config that the whole process shares, stored as
 * XML beside the executable. The first read of Instance deserializes that file under a lock. If
 * that fails in any way, it uses the field defaults instead. Reload drops the cached object so the
 * next read loads the file again, and Save writes the public fields back to the same file.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Sytemex.V1.Domain
{
    public class Config
    {
        #region Public members
        private static Config instance;
        public bool startCompactMode = true;
        /// <summary>
        /// Zero ticks, the smallest DateTime, means no update check has happened yet;
        /// WebManager.CheckUpdates overwrites it.
        /// </summary>
        public DateTime lastCheckDate = new DateTime(0);
        public string langISO = "en";
        public int theme_idx;
        public string tempDir = @"C:\";
        public bool useDefPath = true;
        public int devTypeIdx = 1;
        #endregion

        #region Private members: const

        private static readonly Object lockFlag = new Object(); 
        #endregion

        #region Public properties and methods
        public static string getCfgFileName()
        {
            return AppDomain.CurrentDomain.BaseDirectory + "\\HBFS.cfg";
        }

        [XmlIgnore]
        public static Config Instance
        {
            get
            {
                lock (lockFlag)
                {
                    if (instance == null)
                    {
                        try
                        {
                            using (var stream = File.OpenRead(getCfgFileName()))
                            {
                                var serializer = new XmlSerializer(typeof(Config));
                                instance = ((Config)serializer.Deserialize(stream));
                                // An empty or absent tempDir in the file is restored to the same
                                // root-drive default that a new Config gets.
                                if (string.IsNullOrEmpty(instance.tempDir))
                                {
                                    instance.tempDir = @"C:\";
                                }
                            }
                        }
                        catch
                        {
                            instance = new Config();
                        }
                    }
                    return instance;
                }
            }
        }

        public static void Reload()
        {
            instance = null;
        }

        public void Save()
        {
            string cfgFile = getCfgFileName();
            
            try
            {
                // FileMode.Create truncates any existing file; every I/O or serialization error is
                // swallowed, so the caller never learns that a save failed.
                using (var fileStream = new FileStream(cfgFile, FileMode.Create))
                {
                    var serializer = new XmlSerializer(typeof(Config));
                    serializer.Serialize(fileStream, this);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
