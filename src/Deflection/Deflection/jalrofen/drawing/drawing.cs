/*
 * Fill rules and dash styles; Alternate and None are each enum's zero default.
 */
using jalrofen.synchronize;

namespace jalrofen.drawing {

	enum FillMode
	{
		Alternate,
		Winding,
	}

	enum DashStyle {
		None, Dash, Solid
	}
}
