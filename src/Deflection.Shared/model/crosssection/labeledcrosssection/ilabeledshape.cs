/*
 * Read-only contract for a labeled shape that exposes three designation strings: SI, US and EU.
 */
using System.Runtime.CompilerServices;

namespace beamer.model.crosssection
{
    internal interface ILabeledShape
    {
        string designationSI { [MethodImpl(MethodImplOptions.NoInlining)]
get; }
        string designationUS { [MethodImpl(MethodImplOptions.NoInlining)]
get; }
        string designationEU { [MethodImpl(MethodImplOptions.NoInlining)]
get; }
    }
}
