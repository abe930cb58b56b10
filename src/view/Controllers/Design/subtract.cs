/*
 * An empty static class that declares no members.
 */
using System;

namespace jalrofen.vectors.functions
{
    static class subtract { }
}
