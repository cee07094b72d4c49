/// <summary>
/// Keys passed to the global control scheme to get input names.
/// </summary>
public enum ControlNames
{
	MOVEH,
	MOVEV,
	CURSORH,
	CURSORV,
	TELEKENISIS,
	USE,
	START
}
