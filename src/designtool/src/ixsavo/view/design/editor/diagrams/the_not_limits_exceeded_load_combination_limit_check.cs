/*
 * A limit_check whose one private constructor passes 0 to its base.
 */
namespace limitstate
{
	class the_not_limits_exceeded_load_combination_limit_check : limit_check
	{
		the_not_limits_exceeded_load_combination_limit_check() : base(0) { }
	}
}
