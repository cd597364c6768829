namespace CysaVik;

/// <summary>
/// Verdict for a split-delivery mail exchanger.
/// </summary>
public enum SplitDeliveryVerdict
{
    /// <summary>
    /// NotApplicable is kept separate from Unknown, which means a verdict could not be made.
    /// </summary>
    NotApplicable,
    MicrosoftHosted,
    ForeignMx,
    SecurityGatewayMx,
    Unknown
}
