/*
 * Checks whether a profile type lies in an inclusive enum range.
 */
namespace ixsavo.model.design
{
    static class profile_type_range
    {
        public static bool between(this profile_type type, profile_type first, profile_type last) => first <= type && type <= last;
    }
}
