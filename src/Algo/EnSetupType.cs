/*
 * Kinds of offer; their order numbers them 0 to 4 as OfferType values.
 */
namespace Setup.Algo
{
    public enum EnSetupType
    {
        OfferOptionNone,
        OfferNormal,
        OfferOprtionBoth,
        OfferOptionFirst,
        OfferOptionSecond
    }
}
