/*
 * Stores a type name and three integers through set-only properties; no shown member reads them
 * back.
 */
namespace jalrofen.numerics;

internal struct base_unit
{
	string _type;
	int _p;
	int _a;
	int _b;

	public string type {
		set {
			_type = value;
		}
	}

	public int p {
		set {
			_p = value;
		}
	}

	public int a {
		set {
			_a = value;
		}
	}

	public int b {
		set {
			_b = value;
		}
	}
}
