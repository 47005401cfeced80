/*
 * End-to-end tests of the setup program. Most start the AllInOne form through Harness against the
 * local server and act on its private controls. They then check labels, InstallManager's download
 * list and status, the registry values under Harness.StubKey, and the report lines the server
 * received. Each test that starts the form begins with Isolated.Elsewhere, which reruns it in a
 * child process and returns true in the runner, so the body runs only in the child. Parallel runs
 * are off because the tests share the server port, the registry tree and the InstallManager
 * singleton.
 */
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Setup.Algo;
using Setup.Controls;
using Setup.UI_2.Control;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Setup.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// The main status label's text once installing has finished.
        /// </summary>
        const string Completed = "Installation completed";

        // The header shows the description's main product.
        [Fact]
        public void StartShowsMainProduct()
        {
            if (Isolated.Elsewhere(nameof(StartShowsMainProduct))) return;
            using (var h = new Harness())
            {
                h.StartLoaded();
                // "Setup" is the App_Name setting's default.
                Assert.Equal("Setup", h.Ui(() => h.Form.Text));
                Assert.Equal(FormWindowState.Normal, h.Ui(() => h.Form.WindowState));
            }
        }

        // The server is down, or its description cannot be read.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NoDescriptionExits(bool serverUp)
        {
            if (Isolated.Elsewhere(nameof(NoDescriptionExits), serverUp)) return;
            // With no server the request fails; with a server, removing "MainSetup" makes
            // ReadSetupsData return false. Either way the form must close by itself.
            using (var h = new Harness(serverUp, setups => setups.Remove("MainSetup")))
            {
                h.Start();
                h.WaitClosed();
            }
        }

        [Fact]
        public void AlreadyInstalledAsksAndNoExits()
        {
            if (Isolated.Elsewhere(nameof(AlreadyInstalledAsksAndNoExits))) return;
            using (var h = new Harness())
            {
                // Set before Start so that the description's registry check finds the main product
                // installed; answering No must close the program.
                Registry.SetValue(Harness.StubKey + "Main", "Installed", "1");
                h.Start();
                h.Answer("No");
                h.WaitClosed();
            }
        }

        // The registry check: RegKey64 on this 64-bit system, and only when CheckRegKey is 1.
        [Theory]
        [InlineData(1, "Main", true)]
        [InlineData(0, "Main", false)]
        [InlineData(1, "Absent", false)]
        public void AlreadyInstalledCheck(int checkRegKey, string regKey64, bool expected)
        {
            // Calls InstallManager without starting the form, so this test runs in the runner's
            // process and relies on Harness replacing the singleton. In the cases, 1 with Main
            // finds the value through RegKey64 on a 64-bit OS, 0 short-circuits to false, and 1
            // with Absent finds no key. RegKey points to Absent, so a lookup through it would also
            // miss.
            using (var h = new Harness(true, setups =>
            {
                setups["MainSetup"]["CheckRegKey"] = checkRegKey;
                setups["MainSetup"]["RegKey64"] = @"Software\SetupStub\" + regKey64;
                setups["MainSetup"]["RegKey"] = @"Software\SetupStub\Absent";
            }))
            {
                Registry.SetValue(Harness.StubKey + "Main", "Installed", "1");
                var done = new ManualResetEventSlim();
                // Set on any result, since ok is ignored; the assertion below then reads the flag.
                InstallManager.Instance.evJsonDownloaded += ok => done.Set();
                InstallManager.Instance.GetSetupsData();
                Assert.True(done.Wait(30000));
                Assert.Equal(expected, InstallManager.Instance.IsMainSetupAlreadyInstalled);
            }
        }

        [Fact]
        public void DeclineExits()
        {
            if (Isolated.Elsewhere(nameof(DeclineExits))) return;
            using (var h = new Harness())
            {
                h.StartLoaded();
                h.Click("btnDecline");
                h.WaitClosed();
            }
        }

        // Express installs every setup with the command AllInOne builds, reports it, Finish exits.
        [Fact]
        public void ExpressInstallsAllAndReports()
        {
            if (Isolated.Elsewhere(nameof(ExpressInstallsAllAndReports))) return;
            using (var h = new Harness())
            {
                h.StartLoaded();
                h.Click("btnAgree");
                h.WaitFor(() => h.Get<Label>("lblStatus").Text == Completed);

                // InstallCmd of product 2 as the form prepared it; 1000 is the App_SubId setting's
                // default.
                Assert.EndsWith("  /SUBID=1000", h.DownloadList.Single(s => s.ProductId == 2).InstallCmd);
                // Main and both offers wrote their registry values, and OfferB1 and OfferB2 show
                // that product 3's two option commands ran.
                foreach (string key in new[] { "Main", "OfferA", "OfferB", "OfferB1", "OfferB2" })
                {
                    Assert.NotNull(Registry.GetValue(Harness.StubKey + key, "Installed", null));
                }
                var reports = h.ReportLines;
                // Reports follow the download-list order: the main setup first, then the offers.
                Assert.Equal(new[] { 1, 2, 3 }, reports.Select(r => (int)r["ProductId"]));
                Assert.All(reports, r => Assert.True((bool)r["Downloaded"] && (bool)r["Installed"]));
                Assert.True((bool)reports[2]["Installed_Op1"] && (bool)reports[2]["Installed_Op2"]);

                h.Click("finishBtn");
                h.WaitClosed();
            }
        }

        // Custom installs the main setup and the ticked offers only; express back on re-enables the page.
        [Fact]
        public void CustomInstallsTickedOffersOnly()
        {
            if (Isolated.Elsewhere(nameof(CustomInstallsTickedOffersOnly))) return;
            using (var h = new Harness())
            {
                h.StartLoaded();
                var main = h.Get<Ui2MainCtrl>("ui2MainCtrl");
                // Off, on, off: turning express back on must re-enable the page, and turning it
                // off must disable the page while the offer list is shown.
                h.Do(() => main.ExpressInstall = false);
                h.Do(() => main.ExpressInstall = true);
                Assert.True(h.Ui(() => main.Enabled));
                h.Do(() => main.ExpressInstall = false);

                var list = h.Get<AppListPopCtrl>("offerListCtrl");
                Assert.False(h.Ui(() => main.Enabled));
                h.Do(() =>
                {
                    var offers = h.Get<CheckedListBox>("clbOffers", list);
                    // Ticks product 3 by its index among the listed offers; Close must then remove
                    // the pop-up from the form.
                    offers.SetItemChecked(offers.Items.Cast<OfferData>().ToList().FindIndex(o => o.ProductId == 3), true);
                    h.Get<Button>("btnClose", list).PerformClick();
                });
                Assert.DoesNotContain(list, h.Ui(() => h.Form.Controls.Cast<System.Windows.Forms.Control>().ToList()));

                h.Click("btnAgree");
                h.WaitFor(() => h.Get<Label>("lblStatus").Text == Completed);
                Assert.Equal(new[] { 1, 3 }, h.ReportLines.Select(r => (int)r["ProductId"]));
                // The unticked offer's value stays absent.
                Assert.Null(Registry.GetValue(Harness.StubKey + "OfferA", "Installed", null));
            }
        }

        [Fact]
        public void CancelDuringDownloadReports()
        {
            if (Isolated.Elsewhere(nameof(CancelDuringDownloadReports))) return;
            using (var h = new Harness())
            {
                h.StartLoaded();
                // Agree and Cancel run in one UI call, so no download completion can run between
                // them.
                h.Do(() =>
                {
                    h.Get<Button>("btnAgree").PerformClick();
                    h.Get<Button>("btnDownloadCancel").PerformClick();
                });
                Assert.Equal("Installation Canceled by user", h.Ui(() => h.Get<Label>("lblStatus").Text));
                Assert.True(h.Ui(() => h.Get<Button>("finishBtn").Enabled));
                // All three setups are still reported after the cancel.
                Assert.Equal(3, h.ReportLines.Count);
                // Gives any pending completion handlers time to run; the status must still be
                // CancelDownload, not Installing.
                Thread.Sleep(1000);
                Assert.Equal(SetupStatus.CancelDownload, InstallManager.Instance.SetupStatus);
                Assert.Null(Registry.GetValue(Harness.StubKey + "Main", "Installed", null));
            }
        }

        [Fact]
        public void FailedDownloadReportsAndInstallsNothing()
        {
            if (Isolated.Elsewhere(nameof(FailedDownloadReportsAndInstallsNothing))) return;
            // Offers[1] gets a file path the server does not have, so its download fails while the
            // others succeed.
            using (var h = new Harness(true, setups => setups["Offers"][1]["FileDownloadUrl"] = "files/Missing.exe"))
            {
                h.StartLoaded();
                h.Click("btnAgree");
                h.WaitFor(() => h.Get<Button>("finishBtn").Enabled);

                var download = h.Get<DownloadCtrl>("downloadCtrl");
                Assert.Equal("Software Download failed", h.Ui(() => h.Get<Label>("lblStatus", download).Text));
                Assert.Equal("Installation can not be complete", h.Ui(() => h.Get<Label>("lblStatus").Text));
                Assert.Equal(new[] { true, true, false }, h.ReportLines.Select(r => (bool)r["Downloaded"]));
                // One failed download is enough for nothing to be installed.
                Assert.Null(Registry.GetValue(Harness.StubKey + "Main", "Installed", null));
            }
        }

        // Closing while installing asks first; Cancel keeps the program open and the install's status.
        [Fact]
        public void CloseWhileInstallingAsks()
        {
            if (Isolated.Elsewhere(nameof(CloseWhileInstallingAsks))) return;
            using (var h = new Harness())
            {
                h.StartLoaded();
                h.Click("btnAgree");
                h.WaitFor(() => InstallManager.Instance.SetupStatus == SetupStatus.Installing);
                // Uses BeginInvoke so the test thread stays free while Close asks its question.
                // The question's modal loop still pumps messages, so the install's posted updates
                // reach the form and the label turns to Completed before Cancel is pressed.
                IAsyncResult closing = h.Form.BeginInvoke(new Action(h.Form.Close));
                h.WaitFor(() => h.Get<Label>("lblStatus").Text == Completed);
                h.Answer("Cancel");
                h.Form.EndInvoke(closing);
                // Cancel leaves the close undone and the status at Installed.
                Assert.Equal(SetupStatus.Installed, InstallManager.Instance.SetupStatus);
                Assert.False(h.IsClosed);
            }
        }

        // The offer option commands by EnSetupType.
        [Fact]
        public void OfferOptionCommandsByType()
        {
            if (Isolated.Elsewhere(nameof(OfferOptionCommandsByType))) return;
            using (var h = new Harness(true, setups =>
            {
                var offer = (JObject)setups["Offers"][1];
                // Makes five copies of the second offer, with OfferType 0 to 4 and ProductId 10 to
                // 14.
                setups["Offers"] = new JArray(Enumerable.Range(0, 5).Select(type =>
                {
                    var o = (JObject)offer.DeepClone();
                    o["ProductId"] = 10 + type;
                    o["ProductName"] = "Type " + type;
                    o["OfferType"] = type;
                    return o;
                }));
            }))
            {
                h.StartLoaded();
                // Cancels right after Agree: the download list and its commands exist, but nothing
                // installs.
                h.Do(() =>
                {
                    h.Get<Button>("btnAgree").PerformClick();
                    h.Get<Button>("btnDownloadCancel").PerformClick();
                });
                string cmd = @"/S /REG=HKEY_CURRENT_USER/Software/SetupStub/OfferB/Installed";
                string op1 = @" /REG=HKEY_CURRENT_USER/Software/SetupStub/OfferB1/Installed";
                string op2 = @" /REG=HKEY_CURRENT_USER/Software/SetupStub/OfferB2/Installed";
                // Skip(1) drops the main setup. Types 0 and 1 keep the base command, type 2
                // appends both options, type 3 the first, and type 4 the second.
                Assert.Equal(new[] { cmd, cmd, cmd + op1 + op2, cmd + op1, cmd + op2 },
                    h.DownloadList.Skip(1).Select(s => s.InstallCmd));
            }
        }
    }
}
