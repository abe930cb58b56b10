/*
 * Routes calls to a callback through a QueuingCallbackThrottle built with a delay in milliseconds,
 * so the callback does not run at once. The callback is set through a write-only property. invoke
 * queues a closure that calls it with the given data, or with default(T) when no data is given.
 * fireImmediate calls the callback straight away with default(T), but only when the throttle's own
 * fireImmediate returns true.
 */
using System;

using AppKit;
using CoreGraphics;
using Foundation;

using jalrofen.app;
using jalrofen.config;
using jalrofen.numerics;
using jalrofen.system;
using jalrofen.view;
using jalrofen.view.math;
using jalrofen.app.graph.monotone_bezier;

using beamer.model.calculation;
using beamer.model.calculation.results;
using beamer.model.design;
using beamer.model.geometry;
using beamer.model.load;
using beamer.model.constraints;

using math = jalrofen.numerics.math;

using ixsavo.model.design;
using ixsavo.view.app;
using ixsavo.view.client.dao;
using ixsavo.view.client;
using ixsavo.view.controller;
using ixsavo.view.controller.edit;
using ixsavo.view.design.bracingcard;
using ixsavo.view.design.crosssectioncard;
using ixsavo.view.design.loadcard;
using ixsavo.view.design.materialcard;
using Enum = System.Enum;

namespace ixsavo.view.design.controller
{
    class ThrottledAction<T> {
        
        readonly QueuingCallbackThrottle throttle;

        Action<T> action;
        public Action<T> callback {
            set {
                action = value;
            }
        }
        
        public ThrottledAction(int millis) {
            throttle = new QueuingCallbackThrottle(millis);
        }

        public void invoke() {
            invoke(default(T));
        }
        /// <summary>
        /// The data is fixed now, but the closure reads the callback field only when it runs, so a
        /// callback set before then is the one called; with no callback set nothing is queued at
        /// all.
        /// </summary>
        public void invoke(T data) {
            if(action != null) {
                throttle.queue(delegate {
                    action(data);
                });
            }
        }
        /// <summary>
        /// Queues the given action even when no callback is set.
        /// </summary>
        public void invoke(Action a) {
            throttle.queue(a);
        }

        public void fireImmediate() {
            if(throttle.fireImmediate()) {
                if (action != null) {
                    action(default(T));
                }
            }
        }
    }
}
