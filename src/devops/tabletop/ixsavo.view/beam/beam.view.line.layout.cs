/*
 * Range stores an interval with its two ends put in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using beamer.scenarios;

namespace ixsavo.view.beam
{
    class LineLayout
    {
        List<RangeLine> lines;
        HashSet<int> BlackList;

    }




    class RangeLine
    {
		  readonly List<Range> occupations = new List<Range>();


    }


    class Range
    {
        readonly double A, B;
        public double a => A;
        public double b => B;


        /// <summary>
        /// Either order is accepted: Range(5, 2) gives a = 2 and b = 5.
        /// </summary>
        public Range(double a, double b)
        {
            A = Math.Min(a, b);
            B = Math.Max(a, b);
         }
    }
}
