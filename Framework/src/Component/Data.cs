/*
 * Declares a public class with no state or behavior, only an empty parameterless constructor.
 */
namespace Framework.Component
{
	public class Data
	{
		public Data()
		{
		}
	}
}
