// Stand-in for the Android status-bar plugin (ApplicationStatusBar): it keeps its two states.
public static class ApplicationStatusBar
{
	public enum States { VisibleOverContent, Hidden }

	public static States statusBarState;
	public static States navigationBarState;
}
