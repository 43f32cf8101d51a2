/// <summary>
/// Same numbers as GP_RTM_MessageType, so a cast between them maps RELIABLE to Reliable.
/// </summary>
public enum GP_RTM_PackageType
{
	RELIABLE 	= 0,
    UNRELIABLE 	= 1
}
