/*
 * Declares a readonly string-to-string map and a default key, plus a private property that only
 * has a setter.
 */
using System.Collections.Generic;
using jalrofen.numerics;

namespace beamer.model.db
{
    class ShapeToDescription
    {
        private readonly Dictionary<string, string> sectionTypeToStringKeys;
		private string defaultKey;

		private string _default
		{
			set
			{
			}
		}
    }
}
