/*
 * Shared static storage for project settings such as available languages, resolutions, banner
 * method and placement, and screen orientation, with a loaded flag.
 */
using UnityEngine;

namespace AMConfigsParser
{
	static class AMProjectInfoInside
	{
		public struct banPos
		{
			public string Horizontal;
			public string Vertical;
		}

		
		public static string[] availableLanguages;
		public static string[] resolutions;
		public static string bannerMethod;
		public static banPos bannerPosition;
		public static string orientation;

		public static bool _loaded;
	}
}
