/*
 * Working record for one setup in InstallManager's list: the values that download and install
 * read, plus the Downloaded and Installed flags they set, which SendProductInfo reports.
 */
namespace Setup.Algo
{
    public class SetupInfo
    {
        public string SetupName;
        public int ProductId;
        public string SetupDownloadUrl;
        public bool UseInstallCmd;
        public string InstallCmd;
        public string Root, RegKey64, RegKey, RegValueName;
        public bool CheckRegKey;
        public string Root_Op1, RegKey64_Op1, RegKey_Op1, RegValueName_Op1;
        public bool CheckRegKey_Op1;
        public string Root_Op2, RegKey64_Op2, RegKey_Op2, RegValueName_Op2;
        public bool CheckRegKey_Op2;

        public bool Downloaded, Installed, Installed_Op1, Installed_Op2;
    }
}
