/// <summary>
/// Values that Attributes.GetTrialState returns: at Normal the trial objects are hidden and no ads
/// are offered.
/// </summary>
public class TrialState
{
	public const int Normal = 0;
	public const int TRIAL = 1;
}
