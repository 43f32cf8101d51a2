/// <summary>
/// RESULT_OK is -1, not 0; 0, which is also the default value, means canceled.
/// </summary>
public enum AdroidActivityResultCodes
{
    RESULT_OK = -1,
    RESULT_CANCELED = 0,
    RESULT_FIRST_USER = 1,
}
