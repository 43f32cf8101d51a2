/// <summary>
/// SORT_ORDER_RECENTLY_UPDATED_FIRST is 0, the default when none is set.
/// </summary>
public enum GP_QuestSortOrder
{
	SORT_ORDER_RECENTLY_UPDATED_FIRST 	= 0,
	SORT_ORDER_ENDING_SOON_FIRST 		= 1
}
