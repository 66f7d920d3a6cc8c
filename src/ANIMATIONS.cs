// Start frames of the eight plant labels, 1-9 as DesertTheme_Anim writes them.
public enum ANIMATIONS
{
	IDLE = 1,
	MOCK,
	HAPPY,
	WAVE,
	JUMP,
	STUNNED,
	BLINK,
	ANGRY,
	OPEN_CLOSE
}
