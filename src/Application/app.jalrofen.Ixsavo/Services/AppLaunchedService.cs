/*
 * Gives callers one shared instance that takes a beam design controller with a cross-app link or a
 * moment-of-inertia string. As shown, both methods return without using their arguments.
 */
using System;

using Foundation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using jalrofen.config;
using jalrofen.numerics;
using jalrofen.forces;
using jalrofen.ixsavo;
using jalrofen.view;
using jalrofen.adto;

using ixsavo.view.design.controller;

using match = jalrofen.ixsavo.webapp.momentofinertia.BeamSolverMomentOfInertiaController.match;

namespace jalrofen.services
{
    internal class AppLaunchedService
    {
        /// <summary>
        /// The class holds no fields, so every caller of this shared instance sees the same
        /// behaviour.
        /// </summary>
        static public readonly AppLaunchedService Instance = new AppLaunchedService();

        public void handleCrossAppLink(BeamDesignViewController designViewController, Uri uri)
        {
        }

        void tryApplyMomentOfInertia(BeamDesignViewController designViewController, string momentOfInertiaInInternalUnits)
        {
        }
    }
}
