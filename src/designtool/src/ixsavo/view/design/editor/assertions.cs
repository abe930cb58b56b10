using System;

namespace jalrofen.util
{
	/// <summary>Checks whose failure is a bug: they throw.</summary>
	internal static class assertions
	{
		/// <summary>checkedValue is the value; isSet whether it is not null.</summary>
		public static void AssertNotNull<T>(T value, out T checkedValue, out bool isSet)
		{
			checkedValue = value;
			isSet = value != null;
		}

		public static void Fail(string message) => throw new InvalidOperationException(message);

		public static void Die(string message) => throw new InvalidOperationException(message);

		/// <summary>Fails; typed so that it can stand where a value of T is expected.</summary>
		public static T Die<T>(string message) => throw new InvalidOperationException(message);
	}
}
