/*
 * A stress unit, known by the symbol it is displayed with.
 */
namespace ixsavo.view.design.materialcard
{
	class stress_unit
	{
		public readonly string primary_symbol;
		public stress_unit(string primary_symbol) { this.primary_symbol = primary_symbol; }
	}
}
