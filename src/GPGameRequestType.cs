/// <summary>
/// Starts at 1, so the default value 0 is neither gift nor wish.
/// </summary>
public enum GPGameRequestType
{
	TYPE_GIFT   = 1,
	TYPE_WISH   = 2,
};
