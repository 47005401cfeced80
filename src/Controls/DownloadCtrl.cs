/*
 * Download page: Progress passes straight to the download bar, SetStatus sets the label, and the
 * marquee install bar stays hidden until it is shown.
 */
using System.Windows.Forms;

namespace Setup.Controls
{
    public partial class DownloadCtrl : UserControl
    {
        public DownloadCtrl()
        {
            InitializeComponent();
        }

        public int Progress
        {
            get { return pbDownload.Value; }
            // Throws for values outside the bar's 0 to 100 range.
            set { pbDownload.Value = value; }
        }

        public void SetStatus(string status)
        {
            lblStatus.Text = status;
        }

        public void ShowInstallationProgress(bool show)
        {
            pbInstall.Visible = show;
        }
    }
}
