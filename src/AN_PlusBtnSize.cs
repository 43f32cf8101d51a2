/// <summary>
/// SIZE_SMALL is 0 and is what an unset field holds.
/// </summary>
public enum AN_PlusBtnSize {
	
	SIZE_SMALL 		= 0,
	SIZE_MEDIUM		= 1,
	SIZE_TALL		= 2,
	SIZE_STANDARD	= 3
	
	
}
