/// <summary>
/// RESOLUTION_SUCCESS is 0 and the default; inserting a member shifts the later numbers.
/// </summary>
public enum GADInAppResolution
{
    RESOLUTION_SUCCESS,
    RESOLUTION_FAILURE,
    RESOLUTION_INVALID_PRODUCT,
    RESOLUTION_CANCELLED
};
