using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using static jalrofen.system.LockUtils;

namespace jalrofen.utils
{
	internal class CharacterSubstitutionTable
	{
		private readonly Dictionary<char, char> table = new Dictionary<char, char>();
		
		public char this[char src]
		{
			#if !DEBUG && !fttus
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			#endif
			get{return lockpread(()=>table[src]);}
		}
		
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public CharacterSubstitutionTable(string src, string dst)
		{
			for(int i = 0; i < src.Length; i++){table[src[i]]=dst[i];}
		}
	}
	
	internal static class SigFigUtils
	{
		const int maxRoundingDigits = 15;

		/*
		 * Rounds a value to the given number of places and reports its exponent. When rounding fails, the value becomes
		 * an infinity of the value's sign and the exponent becomes int.MaxValue.
		 */
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		private static void roundExponentToPowerOfN(double value, int N, int places, out double newValue, out int exp)
		{
			if (value==0)
			{
				newValue = 0;
				exp = 0;
			}
			else if (Math.Abs(value)>=1)
			{
				var e = Math.Floor(Math.Log(Math.Abs(value), Math.E)/Math.Log(N, Math.E));

				try
				{
					exp = (int)Math.Round((double)Math.Min((places<0 ? Math.Max(maxRoundingDigits, (int)e) : Math.Max((int)e, places)), new string(value.ToString("R").TrimStart('0').ToCharArray()[0], ((int)e-2)+1).Length), MidpointRounding.AwayFromZero);

					for(int i = 0; i < exp; i++){value *= 10;}
					value = Math.Round(value);
					for(int i = 0; i < exp; i++){value /= 10;}

					var v = value.ToString("R");
					exp = (v.Length-2) - (1-v[0].ToString().Length);
					newValue = value;
				}
				catch
				{
					newValue = (value>=0) ? Double.PositiveInfinity : Double.NegativeInfinity;
					exp = int.MaxValue;
				}
			}
			else
			{
				newValue = value;
				exp = 0;
			}
		}

		/*
		 * The value rounded to sigFigs significant figures (trailing zeros kept). Scientific: one digit before the point
		 * and the exponent after an "e" (none when it is 0); engineering: the exponent a multiple of 3, one to three digits
		 * before the point.
		 */
		public static string format(double value, int sigFigs, bool engineering)
		{
			if (value == 0)
			{
				return "0";
			}
			if (Double.IsNaN(value) || Double.IsInfinity(value))
			{
				return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			sigFigs = Math.Min(Math.Max(sigFigs, 1), maxRoundingDigits);
			var exp = (int)Math.Floor(Math.Log10(Math.Abs(value)));
			var mantissa = Math.Round(value / Math.Pow(10, exp), sigFigs - 1, MidpointRounding.AwayFromZero);
			if (Math.Abs(mantissa) >= 10)
			{
				mantissa /= 10;
				exp++;
			}
			var shownExp = engineering ? (int)Math.Floor(exp / 3.0) * 3 : exp;
			var digitsBeforePoint = exp - shownExp + 1;
			var text = (mantissa * Math.Pow(10, exp - shownExp)).ToString("F" + Math.Max(0, sigFigs - digitsBeforePoint), System.Globalization.CultureInfo.InvariantCulture);
			return shownExp == 0 ? text : text + "e" + shownExp;
		}
	}
	
	internal static class TextSymbols
	{
		public static readonly CharacterSubstitutionTable SuperscriptTable = new CharacterSubstitutionTable("0123456789e−", "⁰¹²³⁴⁵⁶⁷⁸⁹ᵉ⁻");
		public static readonly CharacterSubstitutionTable SubscriptTable = new CharacterSubstitutionTable("0123456789e−", "₀₁₂₃₄₅₆₇₈₉ₑ₋");
		
		public const string UnknownSymbol = "?";
		public const string EmptySymbol = "∅";
		public const string EqualsSign = "﹦";
		public const string MinusSymbol = "−";
		public const string PlusSymbol = "+";
		public const string ApproxSign = "≈";
		public const string ESymbol = "ᴇ";
		public const string MultiplicationSymbol = "×";
	}
}
