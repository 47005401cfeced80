using Microsoft.Win32;
using System;
using System.IO;

namespace Setup.Algo
{
    public static class Utils
    {
        public static readonly string DownloadFolder = Path.Combine(Path.GetTempPath(), "SetupDownloads");

        public static void DeleteExistingSetups()
        {
            if (Directory.Exists(DownloadFolder))
            {
                Directory.Delete(DownloadFolder, true);
            }
        }

        // The registry value that a setup leaves when it is installed: RegKey64 on a 64-bit system, else RegKey.
        public static bool RegValueExists(string root, string regKey64, string regKey, string regValueName)
        {
            string key = Environment.Is64BitOperatingSystem ? regKey64 : regKey;
            return Registry.GetValue(root + "\\" + key, regValueName, null) != null;
        }
    }
}
