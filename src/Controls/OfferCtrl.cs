/*
 * A user control that adds nothing to UserControl.
 */
using System.Windows.Forms;

namespace Setup.Controls
{
    public class OfferCtrl : UserControl
    {
    }
}
