namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	/// <summary>
	/// Parts of the default mark folder name. Named PathNT so that it never hides System.IO.Path
	/// in files that use both.
	/// </summary>
	public static class PathNT
	{
		/// <summary>
		/// Leads the default folder name, as on the device's file system.
		/// </summary>
		public const string PATH_SEPARATOR = "\\";

		/// <summary>
		/// Name of the folder that holds marks not filed anywhere else.
		/// </summary>
		public const string MARKED_POINTS_DIRECTORY = "Marked Points";
	}
}
