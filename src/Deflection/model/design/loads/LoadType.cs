/*
 * The three string values a load's type field is compared against.
 */
namespace ixsavo.model.design.loads
{
	internal static class LoadType
	{
		public const string Force = "force";
		public const string Moment = "moment";
		public const string Distributed = "distributed";

		public static string[] all = new[] { Force, Moment, Distributed };
	}
}
