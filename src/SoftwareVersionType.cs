/*
 * Exposes one public string constant through an otherwise empty class.
 */
namespace ZenriTix.OBTATIX.FenteNor
{
	public class SoftwareVersionType
	{
		public SoftwareVersionType()
		{
		}

		public const string SWVersionType = "";
	}
}
