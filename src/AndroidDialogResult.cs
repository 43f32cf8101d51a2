/// <summary>
/// Implicit values run from YES as 0 to CLOSED as 5; the default is YES.
/// </summary>
public enum AndroidDialogResult
{
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
    CLOSED
}
