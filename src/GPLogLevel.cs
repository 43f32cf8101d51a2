/// <summary>
/// Implicit values rise with severity, VERBOSE 0 to ERROR 3, so levels compare numerically.
/// </summary>
public enum GPLogLevel
{
	VERBOSE,
    INFO,
    WARNING,
    ERROR
}
