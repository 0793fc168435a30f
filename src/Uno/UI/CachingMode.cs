/*
 * Three caching choices: Optimized, Always and Never.
 */
namespace Uno.UI
{
	public enum CachingMode
	{
		Optimized,
		Always,
		Never
	}
}
