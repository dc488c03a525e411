/// <summary>
/// Names the two music tracks; SoundManager gets one clip per value.
/// </summary>
public enum BGM
{
	BGM_MENU,
	BGM_GAMEPLAY
}
