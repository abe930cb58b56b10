/*
 * Returns the library's default lightweight user units, read from its static _default member.
 */
using System.Collections.Generic;
using System.Linq;

namespace beamer.common.model.unit
{
    static class UnitsU
    {
        public static jalrofen.config.LightweightUserUnitsFacade defaultUnits() => jalrofen.config.LightweightUserUnitsFacade._default;
    }
}
