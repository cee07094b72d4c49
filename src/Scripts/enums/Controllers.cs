/// <summary>
/// Two controller kinds, XBOX and PS4, with default values 0 and 1.
/// </summary>
public enum Controllers
{
	XBOX,
	PS4
}
