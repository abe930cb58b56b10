using jalrofen.drawing;
using jalrofen.vectors;


namespace ixsavo.view.beam
{
    class LoadViewState
    {

        public Vector screenLoadOrigin;
        // For a DistributedLoadView, the locations of the edges of the line are
        // stored in screenLoadOrigin and screenLoadTip

        public Vector screenLoadOrigin2;
        public Vector screenLoadTip;
        public Vector screenLoadTip2;
        public Vector screenTopLeft, screenBottomRight;
        public double screenScale;
        public double screenSign, screenSign2;
        public double screenMagnitudeAbs, screenMagnitude2Abs;
        public DistanceToBeam screenTouchDistanceToBeam;


    }
}
