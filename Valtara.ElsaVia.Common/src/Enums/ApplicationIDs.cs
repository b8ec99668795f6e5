/*
 * Declares explicit integer codes for platforms, product groupings, match outcomes, list kinds and
 * response codes. Because the values can travel as plain ints, they must not be renumbered.
 */
namespace Valtara.ElsaVia.Common.Enums
{
    public enum ApplicationIDs
    {
        WPF = 1,
        Android = 2,
        iOS = 3
    }
    public enum BrandGroupingEnum
    {
        Carbide_Rotary_Instruments = 1,
        Diamond_Rotary_Instruments = 2,
        ONCE_Diamonds = 3,
    }
    public enum ManufacturerIDs
    {
        Valtara = 8
    }
    public enum MatchTypeIDs
    {
        Exact = 1,
        Close = 2,
        Subsitute = 3,
        NoMatch = 4,
        NotFound = 5
    }
    public enum MyListTypes
    {
        EmailMyItemList = 1,
        MyBurOrderForm = 2,
        MyBurLabels = 3,
    }
    public enum ProductTypeIDs
    {
        Carbide = 1,
        Diamond = 2,
    }
    /// <summary>
    /// AuthenticationFailure is 0, the int default, so a ClientVerifyViewModel whose ResponseCode
    /// was never set reads as this failure.
    /// </summary>
    public enum ResponseCodes
    {
        AuthenticationFailure = 0,
        InvalidApplicationData = 1,
        ApplicationOutOfDate = 2,
        NoUpdatesRequired = 3,
        UpdatesAvailable = 4,
        InvalidGUID = 5,
    }
}
