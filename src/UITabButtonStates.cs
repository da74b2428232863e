/// <summary>
/// Toggle states of a compilation menu button: whether a game is assigned to it.
/// </summary>
public enum UITabButtonStates
{
	AssignedToButton,
	NotAssigned
}
