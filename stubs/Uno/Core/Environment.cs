// Stand-in for the Uno engine: facts about the device (a desktop: no on-screen keyboard, no status bar).
namespace Uno
{
	public static class Environment
	{
		public static bool IsOnscreenKeyboardVisible { get { return false; } }
		public static Float2 OnscreenKeyboardSize { get { return new Float2(0); } }
		public static Float2 StatusbarSize { get { return new Float2(0); } }
		public static float ScreenPPIZoomMultiplier { get { return 1; } }
	}
}
