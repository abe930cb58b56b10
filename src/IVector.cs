/*
 * Declares a vector interface that exposes only its length as an integer.
 */
namespace jalrofen.vectors
{
	interface IVector
	{
		int Length { get; }
	}
}
