// Stand-in for the Uno engine's host: starts the program, then runs frames until the window closes.
public static class HostMain
{
	public static int Main()
	{
		Program.Main();
		Uno.Host.Run();
		return 0;
	}
}
