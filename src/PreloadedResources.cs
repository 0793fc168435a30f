/*
 * A static store keyed by descriptor. Add overwrites any earlier entry under the same key and
 * returns the data it stored.
 */
using Uno;
using Uno.Collections;

namespace Uno.Scenes.Designer
{
	public static class PreloadedResources
	{
		static Dictionary<string, object> resources = new Dictionary<string, object>();

		public static T Add<T>(string descriptor, T data)
		{
			resources[descriptor] = data;
			return data;
		}
	}
}
