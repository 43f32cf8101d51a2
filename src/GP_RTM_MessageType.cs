/// <summary>
/// Implicit values Reliable 0 and Unreliable 1 line up with GP_RTM_PackageType.
/// </summary>
public enum GP_RTM_MessageType
{
    Reliable,
    Unreliable
}
