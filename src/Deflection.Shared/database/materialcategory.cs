/*
 * Ten material category keys as lowercase string constants, with a hyphen in cast-iron. Because
 * they are const, each value is compiled into every place that uses it.
 */
using System.Runtime.CompilerServices;
using jalrofen.vectors;
using jalrofen.numerics;
using jalrofen.extensions;

namespace beamer.material
{
	static class MaterialCategory
	{
		public const string Aluminum = "aluminum";
		public const string CastIron = "cast-iron";
		public const string Copper = "copper";
		public const string Magnesium = "magnesium";
		public const string Steel = "steel";
		public const string Titanium = "titanium";
		public const string Concrete = "concrete";
		public const string Plastic = "plastic";
		public const string Wood = "wood";
		public const string Glulam = "glulam";
	}
}
