/*
 * Wraps an array of NumericValues from AbstractVector and adds growth, element-wise arithmetic,
 * reductions and the row step of elimination. Binary + and − pad the shorter operand with zeros.
 * The scalar operators and Transform build new vectors, while VExpand, subMul and mul change this
 * one in place.
 */
namespace jalrofen.numerics;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using jalrofen.vectors;

/// <summary>A vector of <see cref="NumericValue"/>s, growable (<see cref="VExpand"/>), enumerable.</summary>
internal class NumericVector : AbstractVector<NumericValue>, IEnumerable<NumericValue>
{
	public NumericVector() { values = new NumericValue[0]; }

	public NumericVector(int count) { values = new NumericValue[count]; }

	public NumericVector(params double[] v) { values = v.Select(x => (NumericValue)x).ToArray(); }

	public NumericVector(IEnumerable<NumericValue> v) { values = v.ToArray(); }

	public NumericVector(NumericVector v) { values = (NumericValue[])v.values.Clone(); }

	public int Count => Length;

	public double[] ToDoubleArray() => values.Select(v => v.value).ToArray();

	public IEnumerator<NumericValue> GetEnumerator() => ((IEnumerable<NumericValue>)values).GetEnumerator();
	IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();

	/// <summary>A new vector, f applied to each element.</summary>
	public NumericVector Transform(Func<NumericValue, NumericValue> f) => new NumericVector(values.Select(f));

	/// <summary>Grows to at least <paramref name="count"/> elements (new ones are 0); returns this.</summary>
	public NumericVector VExpand(int count)
	{
		// Copies into a new array only when growing; a count at or below the current length leaves
		// the vector untouched.
		if (values.Length < count) {
			var n = new NumericValue[count];
			Array.Copy(values, n, values.Length);
			values = n;
		}
		return this;
	}

	/// <summary>Storage is exact already; kept for callers that trim after growing.</summary>
	public NumericVector TrimExcess() => this;

	public NumericValue Sum => values.Aggregate(NumericValue.Zero, (a, b) => a + b);

	public static NumericVector operator +(NumericVector a, NumericVector b)
	{
		// The shorter operand counts as zeros past its end: [1, 2] + [3] = [4, 2].
		int n = Math.Max(a.Count, b.Count);
		var r = new NumericVector(n);
		for (int i = 0; i < n; ++i)
			r[i] = (i < a.Count ? a[i] : NumericValue.Zero) + (i < b.Count ? b[i] : NumericValue.Zero);
		return r;
	}

	public static NumericVector operator -(NumericVector a, NumericVector b)
	{
		int n = Math.Max(a.Count, b.Count);
		var r = new NumericVector(n);
		for (int i = 0; i < n; ++i)
			r[i] = (i < a.Count ? a[i] : NumericValue.Zero) - (i < b.Count ? b[i] : NumericValue.Zero);
		return r;
	}

	public static NumericVector operator -(NumericVector a) => a.Transform(v => -v);
	public static NumericVector operator *(NumericVector a, NumericValue b) => a.Transform(v => v * b);
	public static NumericVector operator *(NumericValue b, NumericVector a) => a.Transform(v => v * b);
	public static NumericVector operator /(NumericVector a, NumericValue b) => a.Transform(v => v / b);

	public NumericValue Min
	{
		get
		{
			// Starts from MaxValue, so an empty vector yields MaxValue; Max likewise yields
			// −MaxValue.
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
			// Starts from 0, and ties keep the earlier value because SignedMaxAbs compares with
			// >=. [2, −3, 3] gives −3, and an empty vector gives 0.
			NumericValue limit = 0.0;
			return this.Aggregate(limit, (current, v) => current.SignedMaxAbs(v));
		}
	}


	public NumericVector Squared => this.Transform(v => v * v);
	public NumericVector Cubed => this.Transform(v => v * v * v);
	/// <summary>
	/// Each element v becomes the smallest v − x over all x, which is v minus the largest element:
	/// [1, 4, 2] gives [−3, 0, −2]. The new(...) copies the transformed vector.
	/// </summary>
	public NumericVector Aggregation => new(this.Transform(v => this.Aggregate(NumericValue.MaxValue, (current, x) => (v - x).min(current))));

	/// <summary>
	/// Subtracts b times B from this vector, from index start on. NumericRowMatrix.TrySolve passes
	/// the pivot column as start, because the pivot row is already zero to its left.
	/// </summary>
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

	public override string ToString() => "[" + string.Join(", ", values.Select(v => v.ToString())) + "]";
}
