/*
 * Kinds of table row; Header is 0 and so the default.
 */
namespace jalrofen.apps.view
{
	enum RowType
	{
		Header,
		Footer,
		Cell,
	}
}
