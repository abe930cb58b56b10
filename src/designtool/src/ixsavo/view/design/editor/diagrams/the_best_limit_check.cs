/*
 * A limit_check whose one private constructor passes 0 to its base.
 */
namespace limitstate
{
	class the_best_limit_check : limit_check
	{
		the_best_limit_check() : base(0) { }
	}
}
