/*
 * Keeps a value as a pair of doubles, so unit factors can be multiplied, divided and raised to
 * powers without dividing until the end; the pair is never reduced.
 */
namespace jalrofen.numerics;

internal struct RationalNumber
{
	public double numerator;
	public double denominator;

	public RationalNumber(double numerator) : this(numerator, 1) { }

	public RationalNumber(double numerator, double denominator)
	{
		this.numerator = numerator;
		this.denominator = denominator;
	}

	public static implicit operator RationalNumber(double value) => new RationalNumber(value);

	public static RationalNumber operator *(RationalNumber a, RationalNumber b) => new RationalNumber(a.numerator * b.numerator, a.denominator * b.denominator);

	public static RationalNumber operator /(RationalNumber a, RationalNumber b) => new RationalNumber(a.numerator * b.denominator, a.denominator * b.numerator);

	/// <summary>
	/// Divides a plain double by the ratio and returns a double: 10 / (0.3048 over 1) = 10 × 1 /
	/// 0.3048 ≈ 32.81.
	/// </summary>
	public static double operator /(double a, RationalNumber b) => a * b.denominator / b.numerator;

	public RationalNumber pow(int exponent) => new RationalNumber(System.Math.Pow(numerator, exponent), System.Math.Pow(denominator, exponent));
}
