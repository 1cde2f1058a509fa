/*
 * Declares the ErrorMarket error codes 2601 through 2637 as a protobuf-net enum contract, so each
 * code goes on the wire as its number and the attribute names identify it in the contract. Each
 * member has a ProtoEnumAttribute whose Value equals the C# constant, and the 37 values run
 * without gaps. No member has the value 0, so default(ErrorMarket), or a field never assigned,
 * matches none of the named codes.
 */
using ProtoBuf;

namespace Proto
{
  /// <summary>
  /// The contract Name is given explicitly, so renaming the C# type alone leaves the contract name
  /// unchanged, while editing this string changes the name protobuf-net uses for the enum.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorMarket")]
  public enum ErrorMarket
  {
    /// <summary>
    /// Each attribute repeats the member name and number, so keep Value and the constant equal. The
    /// number, not the name, is what gets serialized, so renumbering a member changes what a peer
    /// holding the old numbers decodes.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleItemNotFound", Value = 2601)]
    ErrorMarket_OnSaleItemNotFound = 2601,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleItemCountFailed", Value = 2602)]
    ErrorMarket_OnSaleItemCountFailed = 2602,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_PetNotFound", Value = 2603)]
    ErrorMarket_PetNotFound = 2603,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSalePosFailed", Value = 2604)]
    ErrorMarket_OnSalePosFailed = 2604,

    /// <summary>
    /// Price codes are spread over three values: 2605 here, 2625 for MarketPriceOutOfRange and 2637
    /// for OnSalePriceTooLow. A handler that treats price errors together must list all three.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSalePriceTooHigh", Value = 2605)]
    ErrorMarket_OnSalePriceTooHigh = 2605,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleMarketAllocFail", Value = 2606)]
    ErrorMarket_OnSaleMarketAllocFail = 2606,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OffSaleMarketNotFound", Value = 2607)]
    ErrorMarket_OffSaleMarketNotFound = 2607,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OffSaleOnwerFailed", Value = 2608)]
    ErrorMarket_OffSaleOnwerFailed = 2608,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OffSaleCyantieNotGet", Value = 2609)]
    ErrorMarket_OffSaleCyantieNotGet = 2609,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_MarketTypeInvalid", Value = 2610)]
    ErrorMarket_MarketTypeInvalid = 2610,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_GetCyantieMargetNotFound", Value = 2611)]
    ErrorMarket_GetCyantieMargetNotFound = 2611,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_GetCyantieOwnerFailed", Value = 2612)]
    ErrorMarket_GetCyantieOwnerFailed = 2612,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_GetCyantieNoCyantie", Value = 2613)]
    ErrorMarket_GetCyantieNoCyantie = 2613,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_BuyMarketNotFound", Value = 2614)]
    ErrorMarket_BuyMarketNotFound = 2614,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_BuyCountFailed", Value = 2615)]
    ErrorMarket_BuyCountFailed = 2615,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_BuyTicketNotEnough", Value = 2616)]
    ErrorMarket_BuyTicketNotEnough = 2616,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_AllocFailed", Value = 2617)]
    ErrorMarket_AllocFailed = 2617,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_AddFailed", Value = 2618)]
    ErrorMarket_AddFailed = 2618,

    /// <summary>
    /// Codes are not grouped by prefix. OnSale members sit at 2601, 2602, 2604 to 2606, 2619 to
    /// 2622, 2627, 2631, 2634 and 2637, with other prefixes between them, so a numeric range check
    /// cannot pick out one prefix.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleItemNotAllowed", Value = 2619)]
    ErrorMarket_OnSaleItemNotAllowed = 2619,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSalePetNotAllowed", Value = 2620)]
    ErrorMarket_OnSalePetNotAllowed = 2620,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleBoundItemNotAllowed", Value = 2621)]
    ErrorMarket_OnSaleBoundItemNotAllowed = 2621,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleCDFailed", Value = 2622)]
    ErrorMarket_OnSaleCDFailed = 2622,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_BuyOwnItemFailed", Value = 2623)]
    ErrorMarket_BuyOwnItemFailed = 2623,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_MarketInfoNotFound", Value = 2624)]
    ErrorMarket_MarketInfoNotFound = 2624,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_MarketPriceOutOfRange", Value = 2625)]
    ErrorMarket_MarketPriceOutOfRange = 2625,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_MarketIsNoticing", Value = 2626)]
    ErrorMarket_MarketIsNoticing = 2626,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSalePosNotEnough", Value = 2627)]
    ErrorMarket_OnSalePosNotEnough = 2627,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_ReSaleMarketNotFound", Value = 2628)]
    ErrorMarket_ReSaleMarketNotFound = 2628,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_ReSaleMarketDataError", Value = 2629)]
    ErrorMarket_ReSaleMarketDataError = 2629,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_ReSaleMarketNotOffSale", Value = 2630)]
    ErrorMarket_ReSaleMarketNotOffSale = 2630,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleTimeBanned", Value = 2631)]
    ErrorMarket_OnSaleTimeBanned = 2631,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_MarketInvalid", Value = 2632)]
    ErrorMarket_MarketInvalid = 2632,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_HorseNotFound", Value = 2633)]
    ErrorMarket_HorseNotFound = 2633,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSaleHorseNotAllowed", Value = 2634)]
    ErrorMarket_OnSaleHorseNotAllowed = 2634,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_SellerOfflineDataAllocFailed", Value = 2635)]
    ErrorMarket_SellerOfflineDataAllocFailed = 2635,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_CreditNotEnough", Value = 2636)]
    ErrorMarket_CreditNotEnough = 2636,

    /// <summary>
    /// The last member has no trailing comma, so a code appended after it needs one added here. The
    /// new code would take 2638 to keep the run gapless.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMarket_OnSalePriceTooLow", Value = 2637)]
    ErrorMarket_OnSalePriceTooLow = 2637
      
  }          
}
