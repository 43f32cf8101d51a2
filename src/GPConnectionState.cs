/// <summary>
/// Values rise in connection order, so state &gt;= STATE_CONNECTING means connecting or connected.
/// </summary>
public enum GPConnectionState
{
	STATE_UNCONFIGURED	= 0,
	STATE_DISCONNECTED	= 1,
	STATE_CONNECTING	= 2,
	STATE_CONNECTED		= 3
}
