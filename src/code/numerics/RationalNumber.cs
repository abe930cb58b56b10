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
}
