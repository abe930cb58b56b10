using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace jalrofen.numerics;

/// <summary>
/// A double with an estimate of its absolute rounding error. Arithmetic carries the estimate along (first order),
/// so that a result that is zero up to rounding (a moment at a simple support, a shear at a free end) can be told
/// from a real small number: see <see cref="IsZero"/> and <see cref="Cleaned"/>.
/// </summary>
internal readonly struct NumericValue : IComparable<NumericValue>, IEquatable<NumericValue>
{
	public static readonly NumericValue MinValue = new NumericValue(double.MinValue, ERROR_REFERENCE_CONVERSION);
	public static readonly NumericValue MaxValue = new NumericValue(double.MaxValue, ERROR_REFERENCE_CONVERSION);
	public static readonly NumericValue NaN = new NumericValue(value: double.NaN, errorReference: ERROR_REFERENCE_CONVERSION);
	public static readonly NumericValue Zero = new NumericValue(0d);
	public static readonly NumericValue One = new NumericValue(1d);

	/// <summary>Relative rounding error given to a value of a given magnitude (a few ulps, on the safe side).</summary>
	public const double ERROR_REFERENCE_CONVERSION = 1e-14;
	/// <summary>A value whose magnitude is at most this many times its error estimate counts as zero.</summary>
	public const double ZERO_ERROR_RATIO_TOLERANCE = 1d;

	/// <summary>
	/// The error estimate never takes part in comparison, equality or hashing.
	/// </summary>
	public readonly double value;
	/// <summary>Absolute error estimate of <see cref="value"/>.</summary>
	public readonly double errorReference;
	/// <summary>
	/// The same absolute estimate as errorReference.
	/// </summary>
	public double ErrorEstimate { get => errorReference; }
	// The forms the equations range controller reads (through dynamic, so members): the value, its size, and as a plain double.
	public NumericValue asNumeric => this;
	/// <summary>
	/// The error estimate is kept as is when the sign is dropped.
	/// </summary>
	public NumericValue asPositiveNumeric => WithAbsoluteError(Math.Abs(value), errorReference);
	public double asDecimal => value;

	/// <summary>A value whose size of reference (the magnitude of the numbers it was made from) is
	/// <paramref name="errorReference"/>; its error estimate is that magnitude times <see cref="ERROR_REFERENCE_CONVERSION"/>.</summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	NumericValue(double value, double errorReference)
	{
		this.value = value;
		// The stored estimate is the reference times 1e-14. A value of 1000 built this way carries
		// 1e-11.
		this.errorReference = Math.Abs(errorReference) * ERROR_REFERENCE_CONVERSION;
	}

	/// <summary>
	/// A plain double gets 1e-14 of its own size as its error, and 0 gets exactly 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public NumericValue(double value) : this(value, Math.Abs(value)) { }

	/// <summary>A value with an explicit absolute error estimate.</summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static NumericValue WithAbsoluteError(double value, double absoluteError)
		=> new NumericValue(value, Math.Abs(absoluteError) / ERROR_REFERENCE_CONVERSION);

	/// <summary>A value computed from numbers of magnitude up to <paramref name="magnitudeReference"/>.</summary>
	public static NumericValue WithReference(double value, double magnitudeReference)
		=> new NumericValue(value, Math.Max(Math.Abs(value), Math.Abs(magnitudeReference)));

	/// <summary>
	/// Rejects zero and NaN as well as negatives, since NaN &gt; 0 is false.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	static void assertValidError(double errorReference)
	{
		if (errorReference > 0)
			return;
		throw new ArgumentException("Error must be > 0");
	}

	// ----- conversions -----
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static implicit operator NumericValue(double v) => new NumericValue(v);
	/// <summary>
	/// An int gets the same error rule as a double of its value.
	/// </summary>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static implicit operator NumericValue(int v) => new NumericValue(v);
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static explicit operator double(NumericValue v) => v.value;

	// ----- arithmetic, with first-order error propagation -----
	static double rounding(double result) => Math.Abs(result) * ERROR_REFERENCE_CONVERSION;

	/// <summary>
	/// The errors add up: 1 + 1 (each 1e-14) gives 2 with 2e-14 + 2e-14 = 4e-14.
	/// </summary>
	public static NumericValue operator +(NumericValue a, NumericValue b)
	{
		double r = a.value + b.value;
		return WithAbsoluteError(r, a.errorReference + b.errorReference + rounding(r));
	}

	/// <summary>
	/// 1 − 1 gives 0 with error 2e-14. IsZero reports that as zero, which a plain 1e-20 with error
	/// 0 would not be.
	/// </summary>
	public static NumericValue operator -(NumericValue a, NumericValue b)
	{
		double r = a.value - b.value;
		return WithAbsoluteError(r, a.errorReference + b.errorReference + rounding(r));
	}

	/// <summary>
	/// Only the sign flips; the error is kept.
	/// </summary>
	public static NumericValue operator -(NumericValue a) => WithAbsoluteError(-a.value, a.errorReference);
	public static NumericValue operator +(NumericValue a) => a;

	public static NumericValue operator *(NumericValue a, NumericValue b)
	{
		double r = a.value * b.value;
		// A first-order product rule, |a|·eb + |b|·ea plus rounding; the eb·ea term is dropped.
		return WithAbsoluteError(r, Math.Abs(a.value) * b.errorReference + Math.Abs(b.value) * a.errorReference + rounding(r));
	}

	public static NumericValue operator /(NumericValue a, NumericValue b)
	{
		double r = a.value / b.value;
		// Division by 0 gives an infinite or NaN value, and a non-finite error is stored as
		// positive infinity.
		double err = (a.errorReference + Math.Abs(r) * b.errorReference) / Math.Abs(b.value) + rounding(r);
		return WithAbsoluteError(r, double.IsFinite(err) ? err : double.PositiveInfinity);
	}

	// ----- comparisons (on the value) -----
	public static bool operator <(NumericValue a, NumericValue b) => a.value < b.value;
	public static bool operator >(NumericValue a, NumericValue b) => a.value > b.value;
	public static bool operator <=(NumericValue a, NumericValue b) => a.value <= b.value;
	public static bool operator >=(NumericValue a, NumericValue b) => a.value >= b.value;
	/// <summary>
	/// These compare exact values, so two results that differ only by rounding are unequal.
	/// </summary>
	public static bool operator ==(NumericValue a, NumericValue b) => a.value == b.value;
	public static bool operator !=(NumericValue a, NumericValue b) => a.value != b.value;

	public int CompareTo(NumericValue other) => value.CompareTo(other.value);
	/// <summary>
	/// double.Equals counts NaN equal to NaN, unlike ==. GetHashCode agrees with Equals.
	/// </summary>
	public bool Equals(NumericValue other) => value.Equals(other.value);
	public override bool Equals(object obj) => obj is NumericValue o && Equals(o);
	public override int GetHashCode() => value.GetHashCode();

	// ----- helpers -----
	public bool IsNaN => double.IsNaN(value);
	/// <summary>
	/// Checks the value only, not its error.
	/// </summary>
	public bool IsFinite => double.IsFinite(value);
	/// <summary>Zero up to the rounding error it carries.</summary>
	public bool IsZero => Math.Abs(value) <= errorReference * ZERO_ERROR_RATIO_TOLERANCE;
	/// <summary>The value, or exactly 0 where it is zero up to rounding.</summary>
	public double Cleaned => IsZero ? 0d : value;
	public NumericValue Abs => WithAbsoluteError(Math.Abs(value), errorReference);
	/// <summary>
	/// Within its error of zero the sign is 0, so rounding noise never shows up as a sign.
	/// </summary>
	public int Sign => IsZero ? 0 : Math.Sign(value);

	/// <summary>
	/// On a tie this value is kept. If either value is NaN, b is returned; Max does the same.
	/// </summary>
	public NumericValue Min(NumericValue b) => value <= b.value ? this : b;
	public NumericValue Max(NumericValue b) => value >= b.value ? this : b;
	public NumericValue min(NumericValue b) => Min(b);
	/// <summary>Of this and b, the one of larger magnitude, sign kept.</summary>
	public NumericValue SignedMaxAbs(NumericValue b) => Math.Abs(value) >= Math.Abs(b.value) ? this : b;

	/// <summary>
	/// Ten significant digits in invariant culture, without the error.
	/// </summary>
	public override string ToString() => value.ToString("G10", CultureInfo.InvariantCulture);
}
