/*
 * Holds the scale from drawing units to canvas units; at 1, a drawing unit is one canvas unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ixsavo.view.crosssections.library
{
    static class CsPathConstants
    {
        /// <summary>Canvas units per drawing unit.</summary>
        public const double drawScaleToCanvas = 1;
    }
}
