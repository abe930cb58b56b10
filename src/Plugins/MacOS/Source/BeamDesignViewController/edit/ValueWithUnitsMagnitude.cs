namespace jalrofen.numerics
{
    // A stored value's size in internal units, as the design's edit handlers read it (the value is kept normalized).
    static class ValueWithUnitsMagnitude
    {
        extension(value_with_units v)
        {
            /// <summary>The value in internal units, shown in them too.</summary>
            public value_with_units normalize_value() => new value_with_units(v.value, v.units);
            public double magnitude => v.value;
        }
    }
}
