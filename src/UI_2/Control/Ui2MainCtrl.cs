/*
 * Main page: shows the main product's name and the offers' names, and reports each switch between
 * express and custom install through evExpressInstallChanged.
 */
using Setup.Algo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Setup.UI_2.Control
{
    public partial class Ui2MainCtrl : UserControl
    {
        public event Action<bool> evExpressInstallChanged;

        public Ui2MainCtrl()
        {
            InitializeComponent();
        }

        public bool ExpressInstall
        {
            get { return rbExpress.Checked; }
            set
            {
                rbExpress.Checked = value;
                // Unchecking rbExpress in code does not check its sibling, so both buttons are
                // set.
                rbCustom.Checked = !value;
            }
        }

        public void SetSetupData(SetupData mainSetupData, List<OfferData> offerList)
        {
            lblMainProduct.Text = mainSetupData.ProductName;
            // With offers "A" and "B" this reads "Offered with it: A, B"; with none, nothing
            // follows the colon.
            lblOffers.Text = "Offered with it: " + string.Join(", ", offerList.Select(offer => offer.ProductName));
        }

        private void rbExpress_CheckedChanged(object sender, EventArgs e)
        {
            evExpressInstallChanged?.Invoke(rbExpress.Checked);
        }
    }
}
