/*
 * Declares a value type of long and string fields, a static class with private overloads of s and
 * an internal _ method, and classes N, Pem and ___.
 */
using System;
using System.Runtime.CompilerServices;

namespace jalrofen.____
{
	/// <summary>
	/// Its fields are internal, so only code in this assembly can read or set them.
	/// </summary>
	struct ll
	{
		private long cValue;

		internal long exp;
		internal string source;
		internal string check;
		internal long no;
		internal string package;
		internal long ts;
		internal string user;
		internal string version;
		internal long checksum;

		/// <summary>
		/// Write-only: there is no getter, so c can only be assigned.
		/// </summary>
		internal long c
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}

	static class lll
	{
		private static string iv;

		internal static string __
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		private static void s(ll bean, bool invert, Action t, Action f)
		{
		}

		/// <summary>
		/// This overload takes a string-producing function and two strings; both overloads also
		/// take a pair of Action callbacks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		private static void s(Func<string> contract, string sdata, string check, Action t, Action f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.AggressiveInlining)]
		internal static void _(string code)
		{
		}
	}

	class N
	{
		private long nValue;
		private long mValue;

		public long n
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public long m
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public N()
		{
		}
	}

	class Pem
	{
		/// <summary>
		/// Static, so every Pem instance shares it; the static constructor runs once, before the
		/// type is first used.
		/// </summary>
		private static byte[] SeqOID;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Pem()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Pem()
		{
		}
	}

	static class ___
	{
	}
}
