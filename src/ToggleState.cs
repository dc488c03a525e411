/// <summary>
/// Stored setting values; SettingView compares them with the saved ints.
/// </summary>
public enum ToggleState
{
	TOGGLE_OFF = 0,
	TOGGLE_ON = 1
}
