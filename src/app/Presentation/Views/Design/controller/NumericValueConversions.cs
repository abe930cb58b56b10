namespace jalrofen.numerics {
	// The numbers the equations range controller compares: whole numbers, and a stored length's size (its value is in internal units).
	static class NumericValueConversions {
		extension(int i) {
			public NumericValue asNumeric => i;
		}
		extension(value_with_units v) {
			public NumericValue asPositiveNumeric => new NumericValue(System.Math.Abs(v.value));
		}
	}
}
