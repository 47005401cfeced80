/*
 * Pop-up offer picker: SetOfferAppList fills a check list with OfferData items shown by
 * ProductName, and SelectedAppId returns the ticked items' ProductId values. The Close button only
 * raises CloseBtnClick, for the owner to handle.
 */
using Setup.Algo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Setup.UI_2.Control
{
    public partial class AppListPopCtrl : UserControl
    {
        public event EventHandler CloseBtnClick;

        public AppListPopCtrl()
        {
            InitializeComponent();
        }

        public List<int> SelectedAppId
        {
            get { return clbOffers.CheckedItems.Cast<OfferData>().Select(offer => offer.ProductId).ToList(); }
        }

        public void SetOfferAppList(List<OfferData> offerList)
        {
            // Appends, so calling it twice lists each offer twice.
            clbOffers.Items.AddRange(offerList.ToArray());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseBtnClick?.Invoke(this, e);
        }
    }
}
