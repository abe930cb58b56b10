/*
 * Measures text widths for SVG layout from per-character advance widths in ems, either read from a
 * font file or replaced by fixed averages. measureWidth sums those widths and scales the total by
 * the font size.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing.svg
{
	public class TextMeasureService
	{
		/// <summary>
		/// Keyed by UTF-16 char, so only characters from the 16-bit format-4 cmap appear.
		/// </summary>
		readonly Dictionary<char, character_measurement> characterMeasurements;
		public readonly double averageHeight;
		readonly double averageWidth;

		public string fontFileName { [MethodImpl(MethodImplOptions.NoInlining)]
get; }

		/// <summary>
		/// Without a font, the dictionary stays empty and every character measures averageWidth.
		/// </summary>
		public TextMeasureService(double averageWidth, double averageHeight)
		{
			this.averageWidth = averageWidth;
			this.averageHeight = averageHeight;
			characterMeasurements = new Dictionary<char, character_measurement>();
		}

		/// <summary>
		/// Reads the advance widths and the line height of a TrueType/OpenType font (tables head, hhea, hmtx and
		/// the Unicode format-4 cmap), in ems.
		/// </summary>
		public TextMeasureService(string fontFileName, Stream stream)
		{
			this.fontFileName = fontFileName;
			characterMeasurements = new Dictionary<char, character_measurement>();
			var memory = new MemoryStream();
			stream.CopyTo(memory);
			var font = memory.ToArray();
			// Font data is big-endian, so each reader joins bytes high byte first.
			int u16(int o) => (font[o] << 8) | font[o + 1];
			int s16(int o) => (short)u16(o);
			int u32(int o) => (u16(o) << 16) | u16(o + 2);

			var tables = new Dictionary<string, int>();
			// Table directory: the count is at byte 4, then 16-byte records start at byte 12, and
			// bytes 8–11 of each record hold the table's offset.
			for (int i = 0, count = u16(4); i < count; i++)
				tables[Encoding.ASCII.GetString(font, 12 + 16 * i, 4)] = u32(12 + 16 * i + 8);

			double unitsPerEm = u16(tables["head"] + 18);
			var hhea = tables["hhea"];
			// Line height is ascender minus descender plus line gap, over units per em; e.g. 1854,
			// −434 and 67 at 2048 give 2355/2048 ≈ 1.15.
			averageHeight = (s16(hhea + 4) - s16(hhea + 6) + s16(hhea + 8)) / unitsPerEm;
			var numberOfHMetrics = u16(hhea + 34);
			var hmtx = tables["hmtx"];

			var cmap = tables["cmap"];
			var subtable = -1;
			// Takes the first format-4 subtable for Unicode platform 0 or for platform 3 with
			// encoding 1. Without one, no characters are measured.
			for (int i = 0, count = u16(cmap + 2); i < count && subtable < 0; i++)
			{
				var record = cmap + 4 + 8 * i;
				var offset = cmap + u32(record + 4);
				if (u16(offset) == 4 && (u16(record) == 0 || (u16(record) == 3 && u16(record + 2) == 1)))
					subtable = offset;
			}
			if (subtable >= 0)
			{
				var segCountX2 = u16(subtable + 6);
				var endCodes = subtable + 14;
				var startCodes = endCodes + segCountX2 + 2;
				var idDeltas = startCodes + segCountX2;
				var idRangeOffsets = idDeltas + segCountX2;
				for (var segment = 0; segment < segCountX2; segment += 2)
				{
					int start = u16(startCodes + segment), end = u16(endCodes + segment);
					int delta = u16(idDeltas + segment), rangeOffset = u16(idRangeOffsets + segment);
					for (var c = start; c <= end && c != 0xFFFF; c++)
					{
						// A non-zero idRangeOffset points into the glyph array relative to its own
						// position. A 0 read there means the character has no glyph.
						var glyph = rangeOffset == 0 ? c : u16(idRangeOffsets + segment + rangeOffset + 2 * (c - start));
						if (rangeOffset != 0 && glyph == 0)
							continue;
						// idDelta adds modulo 65536, so a delta read as unsigned still subtracts.
						glyph = (glyph + delta) & 0xFFFF;
						if (glyph == 0)
							continue;
						// Glyphs past numberOfHMetrics share the last advance. Example: an advance
						// of 1139 at 2048 units gives 0.556 em.
						var advance = u16(hmtx + 4 * Math.Min(glyph, numberOfHMetrics - 1)) / unitsPerEm;
						characterMeasurements[(char)c] = new character_measurement { width = advance, height = averageHeight };
					}
				}
			}
			// The fallback width is the mean over all measured characters, or 0 when there are
			// none.
			averageWidth = characterMeasurements.Count == 0 ? 0 : characterMeasurements.Values.Average(m => m.width);
		}

		/// <summary>
		/// The width of <paramref name="text"/> set in the font at <paramref name="fontSize"/>; characters the font
		/// lacks count as the average width.
		/// </summary>
		public double measureWidth(string text, double fontSize)
		{
			// Example: widths 0.5 and 0.6 at size 10 give 11.
			return text.Sum(c => characterMeasurements.TryGetValue(c, out var m) ? m.width : averageWidth) * fontSize;
		}
	}
}
