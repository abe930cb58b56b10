/*
 * solve hands the frame design file to FrameAnalysisFrontEnd.IterateSolve and does nothing else.
 */
using ixsavo.solve;
using ixsavo.model.frame;
using ixsavo.view.persistence;
using jalrofen.app;


namespace ixsavo.view.client
{
    static class FrameSolverClient
    {   
        public static void solve(FrameDesignFile designFile)
        {
            FrameAnalysisFrontEnd.IterateSolve(designFile);
        }
    }
}
