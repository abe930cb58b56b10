/*
 * Maps each load kind's name to the load model class it is edited as: point and moment loads share
 * LoadModel, distributed force loads use LoadModelEx.
 */
using System;
using System.Collections.Generic;
using ixsavo.model.design.loads;
using ixsavo.view.nls;

namespace ixsavo.view.design.loadpanel
{
    /// <summary>The class of load each kind's name stands for.</summary>
    static class StringLookups
    {
        /// <summary>
        /// A kind that is not listed here throws KeyNotFoundException when indexed.
        /// </summary>
        public static readonly IReadOnlyDictionary<DeflectionStrings, Type> englishNameToBeamModelType = new Dictionary<DeflectionStrings, Type> {
            [DeflectionStrings.point_load] = typeof(LoadModel),
            [DeflectionStrings.moment_load] = typeof(LoadModel),
            [DeflectionStrings.distributed_force_load] = typeof(LoadModelEx),
        };
    }
}
