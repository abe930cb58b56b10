using System;
using System.Runtime.CompilerServices;

namespace jalrofen.numerics;

internal readonly struct NumericValue
{
	public static readonly NumericValue MinValue = new NumericValue(double.MinValue, ERROR_REFERENCE_CONVERSION);
	public static readonly NumericValue MaxValue = new NumericValue(double.MaxValue, ERROR_REFERENCE_CONVERSION);
	public static readonly NumericValue NaN = new NumericValue(value: double.NaN, errorReference: ERROR_REFERENCE_CONVERSION);

	public const double ERROR_REFERENCE_CONVERSION = 1e-14;
	public const double ZERO_ERROR_RATIO_TOLERANCE = 1d;
	public readonly double value;
	public readonly double errorReference;
	public double ErrorEstimate { get => errorReference * value; }

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	NumericValue(double value, double errorReference)
	{
		this.value = value;
		this.errorReference = errorReference * ERROR_REFERENCE_CONVERSION;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	static void assertValidError(double errorReference)
	{
		if(errorReference != 0)
			return;
		vo.WARN("Error must be > 0");
		throw new ArgumentException("Error must be > 0");
	}
}
