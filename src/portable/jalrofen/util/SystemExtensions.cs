/*
 * Declares a static extension class in the util namespace with no members.
 */
using jalrofen.util.data;
using System.Collections.Concurrent;

namespace jalrofen.util
{
    static class SystemExtensions
    {
    }
}
