/// <summary>
/// GLOBAL is 0, so an unset value means global.
/// </summary>
public enum GPCollectionType
{
	GLOBAL = 0,
    FRIENDS = 1
}
