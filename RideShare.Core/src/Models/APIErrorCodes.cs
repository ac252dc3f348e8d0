#pragma warning disable 1591 // Documenting error codes


namespace RideShare.Core.Models {
  /// <summary>
  /// API error codes.
  /// </summary>
  public struct APIErrorCodes {
    /// <summary>
    /// ERR0001 to ERR0004 cover a request body that cannot be parsed, lacks properties, names
    /// unknown ones or holds invalid values.
    /// </summary>
    public const string JsonRequestCouldNotBeParsed = "ERR0001";
    public const string MissingJsonProperties       = "ERR0002";
    public const string InexistentJsonProperties    = "ERR0003";
    public const string InvalidJsonProperties       = "ERR0004";
    public const string InvalidFacebookCredentials  = "ERR0005";
    public const string UnknowError                 = "ERR0006";
    public const string AbstractJsonEntity          = "ERR0007";
    public const string JsonEntityNotFound          = "ERR0008";
    public const string MessageQueueCouldNotBeSent  = "ERR0009";
    public const string InexistentUser              = "ERR0010";
    public const string NoCreditCardsAvailable      = "ERR0011";
    public const string UserIsNotVerified           = "ERR0012";
    public const string UnauthorizedAccess          = "ERR0013";
    public const string MissingCurrentPosition      = "ERR0014";
    public const string DriverNotFound              = "ERR0015";
    public const string InvalidRideHash             = "ERR0016";
    public const string InvalidAreaCode             = "ERR0017";
    public const string InvalidCreditCard           = "ERR0018";
    public const string InvalidRide                 = "ERR0019";
    public const string InvalidDriver               = "ERR0020";
    public const string InvalidRating               = "ERR0021";
    /// <summary>
    /// Card input codes are ERR0018 and ERR0022 to ERR0026: a bad card, card number, expiry format,
    /// expiry date, an undetermined brand and an unsupported brand.
    /// </summary>
    public const string InvalidCreditCardNumber     = "ERR0022";
    public const string InvalidCreditCardExpirationDateFormat = "ERR0023";
    public const string InvalidCreditCardExpirationDate = "ERR0024";
    public const string UndeterminedCreditCardBrand     = "ERR0025";
    public const string CreditCardBrandNotSupported     = "ERR0026";
    public const string InvalidDriverPosition           = "ERR0027";
    /// <summary>
    /// These are plain strings, so a match needs the exact text, zero padding included; "ERR28"
    /// does not equal RideOfferTimedOut's "ERR0028".
    /// </summary>
    public const string RideOfferTimedOut               = "ERR0028";
    public const string InvalidDonationAmount           = "ERR0029";
    /// <summary>
    /// Voucher codes sit in two ranges: ERR0030 to ERR0032 here, and ERR0052 to ERR0053 further
    /// down.
    /// </summary>
    public const string InvalidVoucherCode              = "ERR0030";
    public const string VoucherIsNotValidAnymore        = "ERR0031";
    public const string VoucherAlreadyRegistred         = "ERR0032";
    public const string InvalidRideStatus               = "ERR0033";
    public const string UserHaveAnotherActiveRide       = "ERR0034";
    public const string DriverNotRated                  = "ERR0035";
    public const string InvalidArea                     = "ERR0036";
    public const string InvalidPassenger                = "ERR0037";
    public const string RideNotFound                    = "ERR0038";
    public const string RideAlreadyCanceled             = "ERR0039";
    public const string MissingUserAgent                = "ERR0040";
    public const string MissingDeviceToken              = "ERR0041";
    public const string PushNotificationCouldNotBeenSent= "ERR0042";
    public const string InvalidUserAgent                = "ERR0043";
    /// <summary>
    /// Payment outcomes run from ERR0044 to ERR0049, from an invalid resource through declined,
    /// suspected-fraud and expired cards to a generic error.
    /// </summary>
    public const string PaymentInvalidResource          = "ERR0044";
    public const string PaymentCardDeclined             = "ERR0045";
    public const string PaymentInsuficientFunds         = "ERR0045";
    public const string PaymentProcessingError          = "ERR0046";
    public const string PaymentSuspectedFraud           = "ERR0047";
    public const string PaymentExpiredCard              = "ERR0048";
    public const string PaymentGenericError             = "ERR0049";
    public const string InvalidRideOfferStatus          = "ERR0050";
    public const string InvalidPhoneNumber              = "ERR0051";
    public const string VoucherNotEligible              = "ERR0052";
    public const string InvalidVoucherCampaign          = "ERR0053";
    public const string InvalidTollAmount               = "ERR0054";
  }
}

#pragma warning restore 1591
