/// <summary>
/// Implicit values: None is 0, Interstitial is 1, V4VC is 2.
/// </summary>
public enum ADCVideoZoneType
{
    None,
    Interstitial,
    V4VC
}
