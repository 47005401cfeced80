/*
 * Runs the install flow as one shared instance. GetSetupsData loads the server's JSON description
 * and raises evJsonDownloaded with whether it parsed. DownloadSetup fetches the records added by
 * AddToDownloadList one after another into Utils.DownloadFolder, and InstallSetups then runs those
 * files in list order on a background thread. Each record's Downloaded flag feeds CanInstalled,
 * and all of its flags feed SendProductInfo. SetupStatus is shared with callers, and the download
 * chain stops once it reads CancelDownload.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace Setup.Algo
{
    public class InstallManager
    {
        /// <summary>
        /// Created once when the class initializes; the tests replace this field by reflection
        /// under the name "instance", so renaming it breaks them.
        /// </summary>
        static InstallManager instance = new InstallManager();
        public static InstallManager Instance { get { return instance; } }

        public event Action<bool> evJsonDownloaded;
        public event Action evFileDownloaded;
        public event Action<int> evSetupDownloadProgress;
        public event Action<bool, string> evInstallProgress;
        public event Action<string> evShowThankYouPage;

        public SetupData MainSetupData { get; private set; }
        public List<OfferData> ListOfferData { get; private set; }
        public bool IsMainSetupAlreadyInstalled { get; private set; }
        public SetupStatus SetupStatus { get; set; }

        /// <summary>
        /// Every request resolves a relative path such as "setups" or "report" against this URI, so
        /// a base without a trailing slash would lose its last path segment.
        /// </summary>
        readonly Uri serverUrl = new Uri(Properties.Settings.Default.ServerUrl);
        /// <summary>
        /// Gives the order for download, install and reporting; the tests read it by reflection as
        /// "downloadList".
        /// </summary>
        readonly List<SetupInfo> downloadList = new List<SetupInfo>();
        /// <summary>
        /// Holds only the most recent client, so CancelDownloading cancels just the file now
        /// downloading.
        /// </summary>
        WebClient downloadClient;

        InstallManager()
        {
        }

        // WebClient raises its completion events on the calling (UI) thread.
        public void GetSetupsData()
        {
            WebClient client = new WebClient();
            // The && short-circuits, so e.Result, which throws when the call failed, is read only
            // when Error is null.
            client.DownloadStringCompleted += (s, e) => evJsonDownloaded?.Invoke(e.Error == null && ReadSetupsData(e.Result));
            client.DownloadStringAsync(new Uri(serverUrl, "setups"));
        }

        bool ReadSetupsData(string json)
        {
            try
            {
                JObject setups = JObject.Parse(json);
                MainSetupData = setups["MainSetup"].ToObject<SetupData>();
                ListOfferData = setups["Offers"].ToObject<List<OfferData>>();
                // Stays false unless CheckRegKey is exactly 1, whatever the registry holds.
                IsMainSetupAlreadyInstalled = MainSetupData.CheckRegKey == 1 &&
                    Utils.RegValueExists(MainSetupData.Root, MainSetupData.RegKey64, MainSetupData.RegKey, MainSetupData.RegValueName);
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as malformed JSON or a missing "MainSetup" or "Offers" key,
                // reports false instead of throwing.
                return false;
            }
        }

        public void DeleteDownloadedSetups()
        {
            foreach (SetupInfo setupInfo in downloadList)
            {
                File.Delete(SetupPath(setupInfo));
            }
        }

        public void AddToDownloadList(SetupInfo setupInfo)
        {
            downloadList.Add(setupInfo);
        }

        static string SetupPath(SetupInfo setupInfo)
        {
            // Setups with the same SetupName map to the same file.
            return Path.Combine(Utils.DownloadFolder, setupInfo.SetupName);
        }

        public void DownloadSetup()
        {
            SetupStatus = SetupStatus.DownloadingSetups;
            Directory.CreateDirectory(Utils.DownloadFolder);
            DownloadNext(0);
        }

        /// <summary>
        /// Downloads downloadList[index] and calls itself with index + 1 from the completion
        /// handler, so files arrive one at a time in list order. A failed or cancelled file only
        /// sets Downloaded to false, and the chain goes on unless SetupStatus is CancelDownload.
        /// With an empty list, evFileDownloaded fires at once.
        /// </summary>
        void DownloadNext(int index)
        {
            if (SetupStatus == SetupStatus.CancelDownload)
            {
                return;
            }
            if (index == downloadList.Count)
            {
                evFileDownloaded?.Invoke();
                return;
            }
            SetupInfo setupInfo = downloadList[index];
            downloadClient = new WebClient();
            // Overall percent across the list, using integer division: with 3 setups and the
            // second at 50 %, this gives (1 * 100 + 50) / 3 = 50.
            downloadClient.DownloadProgressChanged += (s, e) =>
                evSetupDownloadProgress?.Invoke((index * 100 + e.ProgressPercentage) / downloadList.Count);
            downloadClient.DownloadFileCompleted += (s, e) =>
            {
                setupInfo.Downloaded = e.Error == null && !e.Cancelled;
                DownloadNext(index + 1);
            };
            downloadClient.DownloadFileAsync(new Uri(serverUrl, setupInfo.SetupDownloadUrl), SetupPath(setupInfo));
        }

        public void CancelDownloading()
        {
            // This does not change SetupStatus; the chain ends only if the caller has set
            // CancelDownload, otherwise the next file starts.
            downloadClient?.CancelAsync();
        }

        public bool CanInstalled()
        {
            // True for an empty list; otherwise every file must have downloaded.
            return downloadList.All(setupInfo => setupInfo.Downloaded);
        }

        public void InstallSetups()
        {
            SetupStatus = SetupStatus.Installing;
            // Captured on the calling thread so that each event below is posted back to it; when
            // started from the UI thread, the handlers run there.
            SynchronizationContext uiContext = SynchronizationContext.Current;
            Thread installThread = new Thread(() =>
            {
                foreach (SetupInfo setupInfo in downloadList)
                {
                    uiContext.Post(_ => evInstallProgress?.Invoke(true, "Installing " + setupInfo.SetupName), null);
                    // Runs one setup at a time and waits for it to exit before reading its
                    // registry values.
                    Process.Start(SetupPath(setupInfo), setupInfo.UseInstallCmd ? setupInfo.InstallCmd : "").WaitForExit();

                    // The main check counts as installed when CheckRegKey is off, while each
                    // option counts only when its own check is on and its value is found.
                    setupInfo.Installed = !setupInfo.CheckRegKey ||
                        Utils.RegValueExists(setupInfo.Root, setupInfo.RegKey64, setupInfo.RegKey, setupInfo.RegValueName);
                    setupInfo.Installed_Op1 = setupInfo.CheckRegKey_Op1 &&
                        Utils.RegValueExists(setupInfo.Root_Op1, setupInfo.RegKey64_Op1, setupInfo.RegKey_Op1, setupInfo.RegValueName_Op1);
                    setupInfo.Installed_Op2 = setupInfo.CheckRegKey_Op2 &&
                        Utils.RegValueExists(setupInfo.Root_Op2, setupInfo.RegKey64_Op2, setupInfo.RegKey_Op2, setupInfo.RegValueName_Op2);
                }
                uiContext.Post(_ => evShowThankYouPage?.Invoke(new Uri(serverUrl, "thanks").ToString()), null);
            });
            installThread.IsBackground = true;
            installThread.Start();
        }

        // Reports to the server, for each product, whether it was downloaded and installed.
        public void SendProductInfo()
        {
            // Sends one synchronous POST per setup; a WebException ends the loop, so setups after
            // it go unreported.
            try
            {
                foreach (SetupInfo setupInfo in downloadList)
                {
                    WebClient client = new WebClient();
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.UploadString(new Uri(serverUrl, "report"), JsonConvert.SerializeObject(new
                    {
                        setupInfo.ProductId,
                        setupInfo.SetupName,
                        setupInfo.Downloaded,
                        setupInfo.Installed,
                        setupInfo.Installed_Op1,
                        setupInfo.Installed_Op2
                    }));
                }
            }
            catch (WebException)
            {
            }
        }
    }
}
