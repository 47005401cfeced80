/*
 * One product as the server's JSON describes it, filled by Json.NET: its download URL, its install
 * command, and the registry value that marks it installed.
 */
namespace Setup.Algo
{
    public class SetupData
    {
        public int ProductId { get; set; }
        public string ProductName { get; set; }
        public string FileDownloadUrl { get; set; }
        public int UseInstallCmd { get; set; }
        public string InstallCmd { get; set; }
        public string Root { get; set; }
        public string RegKey64 { get; set; }
        public string RegKey { get; set; }
        public string RegValueName { get; set; }
        public int CheckRegKey { get; set; }
    }
}
