namespace AMConfigsParser
{
	/// <summary>
	/// Static holder for the build's parameters, shared for the whole process lifetime.
	/// </summary>
	static class AMBuildParamsInside
	{
		/// <summary>
		/// Opens every level in the level select; off unless a build turns it on.
		/// </summary>
		public static bool unlock;
	}
}
