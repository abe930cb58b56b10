/*
 * Declares a frame load by its beam and a local primary force vector.
 */
namespace ixtaro.framer
{
	interface FrameLoad
	{
		beam beam { get; }
		double[] localPrimaryForceVector { get; }
	}
}
