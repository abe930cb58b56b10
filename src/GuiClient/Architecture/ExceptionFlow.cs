/*
 * Five separate ExceptionFlowHelper instances, one per area of the program.
 * wireUpExceptionReporters must give each one its reporter before it can report.
 */
using System;
using jalrofen.util.logging;
using Action = System.Action;

namespace jalrofen.system
{
    static class ExceptionFlow
    {
        internal static readonly ExceptionFlowHelper system = new ExceptionFlowHelper();
        internal static readonly ExceptionFlowHelper userwrapper = new ExceptionFlowHelper();
        internal static readonly ExceptionFlowHelper ui = new ExceptionFlowHelper();
        internal static readonly ExceptionFlowHelper analytics = new ExceptionFlowHelper();
        internal static readonly ExceptionFlowHelper delayed = new ExceptionFlowHelper();
    }
}
