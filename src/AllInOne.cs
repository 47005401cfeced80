/*
 * Runs a setup wizard window. The form stays minimized and off the taskbar until InstallManager
 * reports that the setup data has arrived; it then shows the main control and the product name,
 * and asks whether to reinstall if the product is already present. On Agree, the main setup plus
 * the offers become SetupInfo entries on InstallManager's download list: all offers for express,
 * or only those picked in a popup list for custom. The download page then replaces the main
 * control. From then on the form only reacts to InstallManager events for download progress, file
 * completion, install progress and the thank-you signal. InstallManager.Instance is the shared
 * state, and its SetupStatus is read and written here to coordinate cancel and close.
 */
using Setup.Algo;
using Setup.Controls;
using Setup.UI_2.Control;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Setup.UI_2
{
    public partial class AllInOne : Form
    {
        ISetup iSetup;
        SetupInfoCtrl setupInfoCtrl;
        OfferCtrl offerCtrl;
        OfferOptionCtrl offerOptionCtrl;
        DownloadCtrl downloadCtrl;
        /// <summary>
        /// Exists only while custom mode is selected. It is rebuilt on each switch to custom, and
        /// disposed once DoCustomInstall has read its selection.
        /// </summary>
        AppListPopCtrl offerListCtrl;

        /// <summary>
        /// Stays true until AddMainSetupToDownloadList runs, and BtnDecline_Click exits the setup
        /// only while it is true.
        /// </summary>
        bool isSetupPage = true;
        /// <summary>
        /// Index of the offer being converted in AddOfferToDownloadList. It is -1 until that method
        /// runs and ends equal to the offer count.
        /// </summary>
        int currOfferPage = -1;

        public AllInOne()
        {
            InitializeComponent();

            // Window title and icon come from settings. The icon file is loaded only if the path
            // exists; otherwise the resource icon set in InitializeComponent stays.
            this.Text = Properties.Settings.Default.App_Name;
            string strIcon = Properties.Settings.Default.AppIcon;
            if (File.Exists(strIcon))
            {
                this.Icon = new Icon(strIcon);
            }
            
            // The page controls are created hidden up front, so later code can toggle their
            // Visible flags without null checks.
            setupInfoCtrl = new SetupInfoCtrl();
            setupInfoCtrl.Visible = false;

            offerCtrl = new OfferCtrl();
            offerCtrl.Visible = false;

            offerOptionCtrl = new OfferOptionCtrl();
            offerOptionCtrl.Visible = false;

            downloadCtrl = new DownloadCtrl();
            downloadCtrl.Visible = false;
        }

        private void AllInOne_Load(object sender, EventArgs e)
        {            
            // A thread's Name can be set only once, so a second Load on the same thread would
            // throw here.
            Thread.CurrentThread.Name = "MainThread";

            // The form stays hidden while setup data is fetched; Instance_evJsonDownloaded
            // restores the window state and shows it.
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;
            Utils.DeleteExistingSetups();

            // The handler is attached before GetSetupsData starts, so a completion raised during
            // that call is not missed.
            InstallManager.Instance.evJsonDownloaded += Instance_evJsonDownloaded;
            InstallManager.Instance.GetSetupsData();
        }

        #region Private Functions
        private void Instance_evJsonDownloaded(bool done)
        {
            // A failed fetch, or any exception while filling in the UI below, ends the setup
            // through ExitSetup.
            if (done == false)
            {
                ExitSetup();
                return;
            }
            try
            {
                List<OfferData> offerAppList = InstallManager.Instance.ListOfferData;
                SetupData mainSetupData = InstallManager.Instance.MainSetupData;
                ui2MainCtrl.SetSetupData(mainSetupData, offerAppList);
                lblMainProductName.Text = mainSetupData.ProductName;
                this.ShowInTaskbar = false;
                this.WindowState = FormWindowState.Normal;
                this.Show();

                // Answering No exits the setup; Yes leaves the wizard on its first page as normal.
                if (InstallManager.Instance.IsMainSetupAlreadyInstalled == true)
                {
                    DialogResult dlgResult = MessageBox.Show(this, InstallManager.Instance.MainSetupData.ProductName + " is already installed\n\r Do you want to reinstall it?",
                        "Already installed",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (DialogResult.No == dlgResult)
                    {
                        ExitSetup();
                    }
                }
            }
            catch (Exception)
            {
                ExitSetup();
            }
        }

        private void AllInOne_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes for reasons other than UserClosing, such as Windows shutdown, pass through
            // without a prompt.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }

            //if close installation in progress
            if (InstallManager.Instance.SetupStatus == SetupStatus.Installing)
            {
                // Only an install in progress is confirmed. OK marks the status WaitingForExit so
                // InstallManager can see the abort, and Cancel keeps the form open; closes in any
                // other status are not prompted.
                DialogResult res = MessageBox.Show(this, 
                    "Installation will be aborted",
                    "Cancel Installation", 
                    MessageBoxButtons.OKCancel, 
                    MessageBoxIcon.Exclamation);
                if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    InstallManager.Instance.SetupStatus = SetupStatus.WaitingForExit;
                }
            }            
        }

        /// <summary>
        /// Common exit path for Decline, Finish and the failure branches. It marks WaitingForExit
        /// and deletes downloaded setups before closing. Close is marshalled through Invoke when
        /// called from a thread other than the UI thread.
        /// </summary>
        void ExitSetup()
        {
            InstallManager.Instance.SetupStatus = SetupStatus.WaitingForExit;
            InstallManager.Instance.DeleteDownloadedSetups();

            if (this.InvokeRequired)
            {
                Invoke(new Action(() => {
                    this.Close();
                }));
            }
            else
            {
                this.Close();
            }
           
        }
        #endregion

        #region UI Events
        private void BtnDecline_Click(object sender, EventArgs e)
        {
            // After Agree, isSetupPage is false, so this only hides offerCtrl.
            if (isSetupPage == true)
            {
                ExitSetup();
            }           
            offerCtrl.Visible = false;
        }

        private void BtnAgree_Click(object sender, EventArgs e)
        {
            // The ExpressInstall flag of ui2MainCtrl decides the path; the designer starts it as
            // true.
            if (ui2MainCtrl.ExpressInstall == true)
            {
                DoExpressInstall();
            }
            else
            {
                DoCustomInstall();
            }
        }

        void DoExpressInstall()
        {
            AddMainSetupToDownloadList();
            // customInstall false makes the loop ignore the id list, so every offer is queued; the
            // empty list is only a placeholder argument.
            AddOfferToDownloadList(false, new List<int>());
            ShowDownloadPage();
        }

        void DoCustomInstall()
        {
            // If the popup was never opened, offerListCtrl is null and only the main setup is
            // queued.
            btnAgree.Visible = false;
            AddMainSetupToDownloadList();          
            if (offerListCtrl != null)
            {
                // The selection is read before the popup is disposed; the order matters because
                // the popup is gone afterwards.
                AddOfferToDownloadList(true, offerListCtrl.SelectedAppId);
                offerListCtrl.Dispose();
                offerListCtrl = null;
            }

            ShowDownloadPage();
        }

        void AddMainSetupToDownloadList()
        {
            isSetupPage = false;
            SetupInfo setupInfo = new SetupInfo();
            var mainSetupData = InstallManager.Instance.MainSetupData;
            // The setup name is the last path segment of the download URL; for example,
            // "dl/app.exe" gives "app.exe".
            setupInfo.SetupName = Path.GetFileName(mainSetupData.FileDownloadUrl);
            setupInfo.ProductId = mainSetupData.ProductId;
            setupInfo.SetupDownloadUrl = mainSetupData.FileDownloadUrl;
            // Integer flags are read differently: any nonzero UseInstallCmd counts as true, but
            // CheckRegKey is true only when it equals exactly 1.
            setupInfo.UseInstallCmd = mainSetupData.UseInstallCmd == 0 ? false : true;
            setupInfo.InstallCmd = mainSetupData.InstallCmd;
            // The name match ignores case. For this product, the settings sub id is appended to
            // the install command after two spaces.
            if(mainSetupData.ProductName.ToLower() == "shell & services")
            {
                setupInfo.InstallCmd = setupInfo.InstallCmd + "  /SUBID=" + Properties.Settings.Default.App_SubId;
            }

            setupInfo.Root = mainSetupData.Root;
            setupInfo.RegKey64 = mainSetupData.RegKey64;
            setupInfo.RegKey = mainSetupData.RegKey;
            setupInfo.RegValueName = mainSetupData.RegValueName;
            setupInfo.CheckRegKey = mainSetupData.CheckRegKey == 1;

            InstallManager.Instance.AddToDownloadList(setupInfo);
        }

        void AddOfferToDownloadList(bool customInstall, List<int> productIdList)
        {
            List<OfferData> offerDataList = InstallManager.Instance.ListOfferData;            

            currOfferPage = 0;
            // Walks offers in list order. In custom mode, offers whose ProductId is not in
            // productIdList are skipped; for example, ids 5, 7 and 9 with selection [7] queue only
            // 7, and currOfferPage ends at 3.
            while (currOfferPage < offerDataList.Count)
            {
                if (customInstall == true && !productIdList.Contains(offerDataList[currOfferPage].ProductId))
                {
                    currOfferPage += 1;
                    continue;
                }
                SetupInfo setupInfo = new SetupInfo();
                setupInfo.SetupName = Path.GetFileName(offerDataList[currOfferPage].FileDownloadUrl);
                setupInfo.ProductId = offerDataList[currOfferPage].ProductId;
                setupInfo.SetupDownloadUrl = offerDataList[currOfferPage].FileDownloadUrl;
                setupInfo.UseInstallCmd = offerDataList[currOfferPage].UseInstallCmd == 0 ? false : true;
                setupInfo.InstallCmd = offerDataList[currOfferPage].InstallCmd;


                // This product always runs with its install command plus the sub id, and its
                // OfferType option commands are not applied.
                if (offerDataList[currOfferPage].ProductName.ToLower() == "shell & services")
                {
                    setupInfo.UseInstallCmd = true;
                    setupInfo.InstallCmd = setupInfo.InstallCmd + "  /SUBID=" + Properties.Settings.Default.App_SubId;
                }
                else
                {
                    // OfferType picks which option commands to append, each preceded by a space;
                    // "both" appends Option1 then Option2. None, Normal and unrecognised values
                    // leave the command unchanged.
                    switch ((EnSetupType)(offerDataList[currOfferPage].OfferType))
                    {
                        case EnSetupType.OfferOptionNone:
                        case EnSetupType.OfferNormal:
                            break;
                        case EnSetupType.OfferOprtionBoth:
                            setupInfo.InstallCmd += " " + offerDataList[currOfferPage].Option1Cmd + " " + offerDataList[currOfferPage].Option2Cmd;
                            break;
                        case EnSetupType.OfferOptionFirst:
                            setupInfo.InstallCmd += " " + offerDataList[currOfferPage].Option1Cmd;
                            break;
                        case EnSetupType.OfferOptionSecond:
                            setupInfo.InstallCmd += " " + offerDataList[currOfferPage].Option2Cmd;
                            break;
                        default:
                            break;
                    }
                }

                setupInfo.Root = offerDataList[currOfferPage].Root;
                setupInfo.RegKey64 = offerDataList[currOfferPage].RegKey64;
                setupInfo.RegKey = offerDataList[currOfferPage].RegKey;
                setupInfo.RegValueName = offerDataList[currOfferPage].RegValueName;
                setupInfo.CheckRegKey = offerDataList[currOfferPage].CheckRegKey == 1;
                //for offer option
                setupInfo.Root_Op1 = offerDataList[currOfferPage].Root_Op1;
                setupInfo.RegKey64_Op1 = offerDataList[currOfferPage].RegKey64_Op1;
                setupInfo.RegKey_Op1 = offerDataList[currOfferPage].RegKey_Op1;
                setupInfo.RegValueName_Op1 = offerDataList[currOfferPage].RegValueName_Op1;
                setupInfo.CheckRegKey_Op1 = offerDataList[currOfferPage].CheckRegKey_Op1 == 1;

                setupInfo.Root_Op2 = offerDataList[currOfferPage].Root_Op2;
                setupInfo.RegKey64_Op2 = offerDataList[currOfferPage].RegKey64_Op2;
                setupInfo.RegKey_Op2 = offerDataList[currOfferPage].RegKey_Op2;
                setupInfo.RegValueName_Op2 = offerDataList[currOfferPage].RegValueName_Op2;
                setupInfo.CheckRegKey_Op2 = offerDataList[currOfferPage].CheckRegKey_Op2 == 1;

                InstallManager.Instance.AddToDownloadList(setupInfo);
                currOfferPage += 1;
            }
        }

        private void ShowDownloadPage()
        {           

            // downloadCtrl takes the main control's position, and all selection UI is hidden.
            // Cancel moves into Decline's slot.
            downloadCtrl.Location = ui2MainCtrl.Location;
            this.Controls.Add(downloadCtrl);
            ui2MainCtrl.Visible = false;
            offerCtrl.Visible = false;
            offerOptionCtrl.Visible = false;
            downloadCtrl.Visible = true;
            skipAllBtn.Visible = false;
            btnAgree.Visible = false;
            btnDecline.Visible = false;


            btnDownloadCancel.Location = btnDecline.Location;
            btnDownloadCancel.Visible = true;

            lblStatus.Text = "Please wait, downloading your software";
            // DoEvents repaints the switched page before DownloadSetup starts the download.
            Application.DoEvents();
            DownloadSetup();
        }

        private void DownloadSetup()
        {
            // These handlers are attached only here, so events raised before the download page
            // opens are not handled by this form.
            InstallManager.Instance.evFileDownloaded += Instance_evFileDownloaded;
            InstallManager.Instance.evSetupDownloadProgress += Instance_evSetupDownloadProgress;
            InstallManager.Instance.evInstallProgress += Instance_evInstallProgress;
            InstallManager.Instance.evShowThankYouPage += Instance_evShowThankYouPage;
            InstallManager.Instance.DownloadSetup();
        }

        private void btnDownloadCancel_Click(object sender, EventArgs e)
        {
            // Cancel acts only while status is DownloadingSetups. Detaching the file and progress
            // handlers keeps a late completion from starting installation, while the install and
            // thank-you handlers stay attached.
            if (InstallManager.Instance.SetupStatus == SetupStatus.DownloadingSetups)
            {
                InstallManager.Instance.SetupStatus = SetupStatus.CancelDownload;
                InstallManager.Instance.CancelDownloading();
                                
                InstallManager.Instance.evFileDownloaded -= Instance_evFileDownloaded;
                InstallManager.Instance.evSetupDownloadProgress -= Instance_evSetupDownloadProgress;

                downloadCtrl.SetStatus("Installation Canceled by user");
                lblStatus.Text = "Installation Canceled by user";
                InstallManager.Instance.SendProductInfo();

                btnDownloadCancel.Visible = false;
                // Finish takes Agree's slot and is enabled at once, since nothing else remains to
                // wait for.
                finishBtn.Location = btnAgree.Location;
                finishBtn.Visible = true;
                finishBtn.Enabled = true;
                Application.DoEvents();
            }
        }



        private void Instance_evSetupDownloadProgress(int prg)
        {
            // Progress can arrive on a background thread, so the update is marshalled to the UI
            // thread.
            if (this.InvokeRequired)
            {
                Invoke(new Action(() => {
                    this.downloadCtrl.Progress = prg;
                }));
            }
            else
            {
                this.downloadCtrl.Progress = prg;
            }
        }

        private void Instance_evFileDownloaded()
        {
            // Finish appears but stays disabled until ShowThankYouPage enables it, or until the
            // failure branch below does.
            btnDownloadCancel.Visible = false;
            finishBtn.Visible = true;
            finishBtn.Location = btnAgree.Location;

            // If CanInstalled returns false, product info is still sent, the failure is shown and
            // the user can only finish.
            if (InstallManager.Instance.CanInstalled() == true)
            {
                InstallManager.Instance.InstallSetups();
            }
            else
            {
                InstallManager.Instance.SendProductInfo();
                downloadCtrl.SetStatus("Software Download failed");
                lblStatus.Text = "Installation can not be complete";
                finishBtn.Enabled = true;
            }
        }

        private void Instance_evShowThankYouPage(string thanksBaseUrl)
        {
            ShowThankYouPage(thanksBaseUrl);
        }

        private void ShowThankYouPage(string thanksBaseUrl)
        {           
            try
            {
                // Status is set to Installed first, then the UI is updated on the UI thread and
                // product info is sent.
                InstallManager.Instance.SetupStatus = SetupStatus.Installed;
                if (this.InvokeRequired)
                {
                    Invoke(new Action(() => {
                        finishBtn.Enabled = true;
                        downloadCtrl.SetStatus("Installation completed");
                        downloadCtrl.ShowInstallationProgress(false);
                        lblStatus.Text = "Installation completed";
                    }));
                }
                else
                {
                    finishBtn.Enabled = true;
                    downloadCtrl.SetStatus("Installation completed");
                    downloadCtrl.ShowInstallationProgress(false);
                    lblStatus.Text = "Installation completed";
                }
                InstallManager.Instance.SendProductInfo();

                //open Thank you page                
                try
                {
                    // Process.Start hands the URL to the shell's default handler. A failure to
                    // open it is ignored, while any earlier failure ends the setup.
                    Process.Start(thanksBaseUrl);
                }
                catch (Exception)
                {
                    
                }
            }
            catch (Exception)
            {
                ExitSetup();
            }
        }

        private void Instance_evInstallProgress(bool installing, string statusMsg)
        {
            // The status text goes to both the download page and the header label, and the
            // progress indicator follows the installing flag.
            this.downloadCtrl.SetStatus(statusMsg);
            this.downloadCtrl.ShowInstallationProgress(installing);
            lblStatus.Text = statusMsg;
        }

        /// <summary>
        /// Goes straight to the download page with whatever the download list already holds.
        /// </summary>
        private void skipAllBtn_Click(object sender, EventArgs e)
        {
            ShowDownloadPage();
        }

        private void finishBtn_Click(object sender, EventArgs e)
        {
            ExitSetup();
        }

        private void ui2MainCtrl_evExpressInstallChanged(bool bExpress)
        {
            // Express mode re-enables the main control. Custom mode disables it and opens a fresh
            // offer popup over it.
            if (bExpress == true)
            {
                ui2MainCtrl.Enabled = true;
                btnAgree.Text = "Agree";
            }
            else
            {
                ui2MainCtrl.Enabled = false;
                if (offerListCtrl != null)
                {
                    offerListCtrl.Dispose();
                    offerListCtrl = null;
                }
                offerListCtrl = new AppListPopCtrl();
                // Centres the popup on the main control. With the 590x370 main control and a popup
                // of 400x300, the offset is (95, 35) from the control's location.
                int hDiff = ui2MainCtrl.Height - offerListCtrl.Height;
                int wDiff = ui2MainCtrl.Width - offerListCtrl.Width;
                offerListCtrl.Location = new Point(ui2MainCtrl.Location.X + wDiff / 2,
                    ui2MainCtrl.Location.Y + hDiff / 2);

                offerListCtrl.SetOfferAppList(InstallManager.Instance.ListOfferData);

                // Closing the popup re-enables the main control and removes the popup from
                // Controls without disposing it; DoCustomInstall or the next switch to custom
                // disposes it.
                offerListCtrl.CloseBtnClick += (s, e) =>
                {
                    ui2MainCtrl.Enabled = true;
                    this.Controls.Remove(offerListCtrl);
                };
                this.Controls.Add(offerListCtrl);
                // The z-order change keeps the popup drawn above the main control.
                ui2MainCtrl.SendToBack();
                offerListCtrl.BringToFront();
            }
        }        

        #endregion
    }
}
