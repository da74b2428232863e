// Stand-in for the binding to the native stop-light strategy engine, which isn't here: it hands out a
// game-manager handle.
public static class StopLightBinding
{
	static int managers;

	public static int CreateGameManager()
	{
		return ++managers;
	}
}
