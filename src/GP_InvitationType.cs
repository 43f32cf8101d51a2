/// <summary>
/// INVITATION_TYPE_REAL_TIME is 0 and the default value.
/// </summary>
public enum GP_InvitationType
{
	INVITATION_TYPE_REAL_TIME 	= 0,
    INVITATION_TYPE_TURN_BASED 	= 1
}
