/// <summary>
/// Names eleven animation action kinds; this enum gives them no behavior.
/// </summary>
public enum iTweenActionType
{
	SCALE,
	ROTATE,
	BLINKEYE,
	ROTATE360,
	ROTATE360FLIPY,
	SHAKE,
	PUNCH,
	BLINK,
	POINTERMOVE,
	ITEMSCALE,
	HANDMOVE
}
