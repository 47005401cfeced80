/*
 * Phases of the flow; CancelDownload halts the download chain.
 */
namespace Setup.Algo
{
    public enum SetupStatus
    {
        None,
        DownloadingSetups,
        CancelDownload,
        Installing,
        Installed,
        WaitingForExit
    }
}
