/*
 * Entry of the description's "Offers" array: SetupData's fields plus an OfferType number and, for
 * each of two options, a command and a registry location with its own check flag.
 */
namespace Setup.Algo
{
    public class OfferData : SetupData
    {
        public int OfferType { get; set; }
        public string Option1Cmd { get; set; }
        public string Option2Cmd { get; set; }
        public string Root_Op1 { get; set; }
        public string RegKey64_Op1 { get; set; }
        public string RegKey_Op1 { get; set; }
        public string RegValueName_Op1 { get; set; }
        public int CheckRegKey_Op1 { get; set; }
        public string Root_Op2 { get; set; }
        public string RegKey64_Op2 { get; set; }
        public string RegKey_Op2 { get; set; }
        public string RegValueName_Op2 { get; set; }
        public int CheckRegKey_Op2 { get; set; }
    }
}
