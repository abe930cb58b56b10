namespace jalrofen.numerics;

using System.Linq;
using jalrofen.vectors;

internal class NumericVector : AbstractVector<NumericValue>
{
	public NumericValue Min
	{
		get
		{
			NumericValue limit = NumericValue.MaxValue;
			return this.Aggregate(limit, (current, v) => current.Min(v));
		}
	}

	public NumericValue Max
	{
		get
		{
			NumericValue limit = -NumericValue.MaxValue;
			return this.Aggregate(limit, (current, v) => current.Max(v));
		}
	}
	public NumericValue SignedMaxAbs
	{
		get
		{
			NumericValue limit = 0.0;
			return this.Aggregate(limit, (current, v) => current.SignedMaxAbs(v));
		}
	}


	public NumericVector Squared => this.Transform(v => v * v);
	public NumericVector Cubed => this.Transform(v => v * v * v);
	public NumericVector Aggregation => new(this.Transform(v => this.Aggregate(NumericValue.MaxValue, (current, x) => (v - x).min(current))));

	public void subMul(NumericValue b, NumericVector B, int start = 0)
	{
		for (int i = start; i < Count; ++i) {
			this[i] -= b * B[i];
		}
	}

	public void mul(NumericValue b)
	{
		for (int i = 0; i < Count; ++i) {
			this[i] *= b;
		}
	}

}
