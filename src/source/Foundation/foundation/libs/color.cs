using System;
using System.Runtime.CompilerServices;

namespace jalrofen.drawing
{
	internal readonly struct color
	{
		public int A{get;}
		public int R{get;}
		public int G{get;}
		public int B{get;}
		
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public color(in int A, in int R, in int G, in int B)
		{
			this.A = A;
			this.R = R;
			this.G = G;
			this.B = B;
		}

		public color(in int grey) : this(0xFF, grey, grey, grey) { }

		public static color blackColor => colors.Black;
		public static color White => colors.White;

		public color(in int R, in int G, in int B) : this(0xFF, R, G, B)
		{
		}

		/* components from 0 to 1 */
		public color(double r, double g, double b, double a) : this((int)Math.Round(a * 0xFF), (int)Math.Round(r * 0xFF), (int)Math.Round(g * 0xFF), (int)Math.Round(b * 0xFF))
		{
		}

		public double r => R / 255.0;
		public double g => G / 255.0;
		public double b => B / 255.0;
		public double a => A / 255.0;

		/// <summary>A System.Drawing colour (Color.Black) as this colour.</summary>
		public static implicit operator color(System.Drawing.Color c) => new color(c.A, c.R, c.G, c.B);

		/// <summary>The same colour with the alpha given (0 to 1).</summary>
		public color setAlpha(float alpha) => new color((int)Math.Round(alpha * 0xFF), R, G, B);

		public static color FromArgb(in int A, in color baseColor) => new color(A, baseColor.R, baseColor.G, baseColor.B);
	}

	/* https://www.webucator.com/blog/2016/06/all-143-named-html-colors/ */
	internal static class colors
	{
		/* #F0F8FF */
		public static readonly color AliceBlue                 = new color(0xFF,0xF0,0xF8,0xFF);
		
		/* #FAEBD7 */
		public static readonly color AntiqueWhite              = new color(0xFF,0xFA,0xEB,0xD7);
		
		/* #00FFFF */
		public static readonly color Aqua                      = new color(0xFF,0x00,0xFF,0xFF);
		
		/* #7FFFD4 */
		public static readonly color Aquamarine                = new color(0xFF,0x7F,0xFF,0xD4);
		
		/* #F0FFFF */
		public static readonly color Azure                     = new color(0xFF,0xF0,0xFF,0xFF);
		
		/* #F5F5DC */
		public static readonly color Beige                     = new color(0xFF,0xF5,0xF5,0xDC);
		
		/* #FFE4C4 */
		public static readonly color Bisque                    = new color(0xFF,0xFF,0xE4,0xC4);
		
		/* #000000 */
		public static readonly color Black                     = new color(0xFF,0x00,0x00,0x00);
		
		/* #FFEBCD */
		public static readonly color BlanchedAlmond            = new color(0xFF,0xFF,0xEB,0xCD);
		
		/* #0000FF */
		public static readonly color Blue                      = new color(0xFF,0x00,0x00,0xFF);
		
		/* #8A2BE2 */
		public static readonly color BlueViolet                = new color(0xFF,0x8A,0x2B,0xE2);
		
		/* #A52A2A */
		public static readonly color Brown                     = new color(0xFF,0xA5,0x2A,0x2A);
		
		/* #DEB887 */
		public static readonly color BurlyWood                 = new color(0xFF,0xDE,0xB8,0x87);
		
		/* #5F9EA0 */
		public static readonly color CadetBlue                 = new color(0xFF,0x5F,0x9E,0xA0);
		
		/* #7FFF00 */
		public static readonly color Chartreuse                = new color(0xFF,0x7F,0xFF,0x00);
		
		/* #D2691E */
		public static readonly color Chocolate                 = new color(0xFF,0xD2,0x69,0x1E);
		
		/* #FF7F50 */
		public static readonly color Coral                     = new color(0xFF,0xFF,0x7F,0x50);
		
		/* #6495ED */
		public static readonly color CornflowerBlue            = new color(0xFF,0x64,0x95,0xED);
		
		/* #FFF8DC */
		public static readonly color Cornsilk                  = new color(0xFF,0xFF,0xF8,0xDC);
		
		/* #DC143C */
		public static readonly color Crimson                   = new color(0xFF,0xDC,0x14,0x3C);
		public static readonly color crimson                   = Crimson;
		
		/* #00FFFF */
		public static readonly color Cyan                      = new color(0xFF,0x00,0xFF,0xFF);
		
		/* #00008B */
		public static readonly color DarkBlue                  = new color(0xFF,0x00,0x00,0x8B);
		
		/* #008B8B */
		public static readonly color DarkCyan                  = new color(0xFF,0x00,0x8B,0x8B);
		
		/* #B8860B */
		public static readonly color DarkGoldenrod             = new color(0xFF,0xB8,0x86,0x0B);
		
		/* #A9A9A9 */
		public static readonly color DarkGray                  = new color(0xFF,0xA9,0xA9,0xA9);
		
		/* #006400 */
		public static readonly color DarkGreen                 = new color(0xFF,0x00,0x64,0x00);
		
		/* #BDB76B */
		public static readonly color DarkKhaki                 = new color(0xFF,0xBD,0xB7,0x6B);
		
		/* #8B008B */
		public static readonly color DarkMagenta               = new color(0xFF,0x8B,0x00,0x8B);
		
		/* #556B2F */
		public static readonly color DarkOliveGreen            = new color(0xFF,0x55,0x6B,0x2F);
		
		/* #FF8C00 */
		public static readonly color DarkOrange                = new color(0xFF,0xFF,0x8C,0x00);
		
		/* #9932CC */
		public static readonly color DarkOrchid                = new color(0xFF,0x99,0x32,0xCC);
		
		/* #8B0000 */
		public static readonly color DarkRed                   = new color(0xFF,0x8B,0x00,0x00);
		
		/* #E9967A */
		public static readonly color DarkSalmon                = new color(0xFF,0xE9,0x96,0x7A);
		
		/* #8FBC8F */
		public static readonly color DarkSeaGreen              = new color(0xFF,0x8F,0xBC,0x8F);
		
		/* #483D8B */
		public static readonly color DarkSlateBlue             = new color(0xFF,0x48,0x3D,0x8B);
		
		/* #2F4F4F */
		public static readonly color DarkSlateGray             = new color(0xFF,0x2F,0x4F,0x4F);
		
		/* #00CED1 */
		public static readonly color DarkTurquoise             = new color(0xFF,0x00,0xCE,0xD1);
		
		/* #9400D3 */
		public static readonly color DarkViolet                = new color(0xFF,0x94,0x00,0xD3);
		
		/* #FF1493 */
		public static readonly color DeepPink                  = new color(0xFF,0xFF,0x14,0x93);
		
		/* #00BFFF */
		public static readonly color DeepSkyBlue               = new color(0xFF,0x00,0xBF,0xFF);
		
		/* #696969 */
		public static readonly color DimGray                   = new color(0xFF,0x69,0x69,0x69);
		
		/* #1E90FF */
		public static readonly color DodgerBlue                = new color(0xFF,0x1E,0x90,0xFF);
		
		/* #B22222 */
		public static readonly color Firebrick                 = new color(0xFF,0xB2,0x22,0x22);
		
		/* #FFFAF0 */
		public static readonly color FloralWhite               = new color(0xFF,0xFF,0xFA,0xF0);
		
		/* #228B22 */
		public static readonly color ForestGreen               = new color(0xFF,0x22,0x8B,0x22);
		
		/* #FF00FF */
		public static readonly color Fuchsia                   = new color(0xFF,0xFF,0x00,0xFF);
		
		/* #DCDCDC */
		public static readonly color Gainsboro                 = new color(0xFF,0xDC,0xDC,0xDC);
		
		/* #F8F8FF */
		public static readonly color GhostWhite                = new color(0xFF,0xF8,0xF8,0xFF);
		
		/* #FFD700 */
		public static readonly color Gold                      = new color(0xFF,0xFF,0xD7,0x00);
		
		/* #DAA520 */
		public static readonly color Goldenrod                 = new color(0xFF,0xDA,0xA5,0x20);
		
		/* #808080 */
		public static readonly color Gray                      = new color(0xFF,0x80,0x80,0x80);
		
		/* #008000 */
		public static readonly color Green                     = new color(0xFF,0x00,0x80,0x00);
		
		/* #ADFF2F */
		public static readonly color GreenYellow               = new color(0xFF,0xAD,0xFF,0x2F);
		
		/* #F0FFF0 */
		public static readonly color Honeydew                  = new color(0xFF,0xF0,0xFF,0xF0);
		
		/* #FF69B4 */
		public static readonly color HotPink                   = new color(0xFF,0xFF,0x69,0xB4);
		
		/* #CD5C5C */
		public static readonly color IndianRed                 = new color(0xFF,0xCD,0x5C,0x5C);
		
		/* #4B0082 */
		public static readonly color Indigo                    = new color(0xFF,0x4B,0x00,0x82);
		
		/* #FFFFF0 */
		public static readonly color Ivory                     = new color(0xFF,0xFF,0xFF,0xF0);
		
		/* #F0E68C */
		public static readonly color Khaki                     = new color(0xFF,0xF0,0xE6,0x8C);
		
		/* #E6E6FA */
		public static readonly color Lavender                  = new color(0xFF,0xE6,0xE6,0xFA);
		
		/* #FFF0F5 */
		public static readonly color LavenderBlush             = new color(0xFF,0xFF,0xF0,0xF5);
		
		/* #7CFC00 */
		public static readonly color LawnGreen                 = new color(0xFF,0x7C,0xFC,0x00);
		
		/* #FFFACD */
		public static readonly color LemonChiffon              = new color(0xFF,0xFF,0xFA,0xCD);
		
		/* #ADD8E6 */
		public static readonly color LightBlue                 = new color(0xFF,0xAD,0xD8,0xE6);
		
		/* #F08080 */
		public static readonly color LightCoral                = new color(0xFF,0xF0,0x80,0x80);
		
		/* #E0FFFF */
		public static readonly color LightCyan                 = new color(0xFF,0xE0,0xFF,0xFF);
		
		/* #FAFAD2 */
		public static readonly color LightGoldenrodYellow      = new color(0xFF,0xFA,0xFA,0xD2);
		
		/* #D3D3D3 */
		public static readonly color LightGray                 = new color(0xFF,0xD3,0xD3,0xD3);
		
		/* #90EE90 */
		public static readonly color LightGreen                = new color(0xFF,0x90,0xEE,0x90);
		
		/* #FFB6C1 */
		public static readonly color LightPink                 = new color(0xFF,0xFF,0xB6,0xC1);
		
		/* #FFA07A */
		public static readonly color LightSalmon               = new color(0xFF,0xFF,0xA0,0x7A);
		
		/* #20B2AA */
		public static readonly color LightSeaGreen             = new color(0xFF,0x20,0xB2,0xAA);
		
		/* #87CEFA */
		public static readonly color LightSkyBlue              = new color(0xFF,0x87,0xCE,0xFA);
		
		/* #778899 */
		public static readonly color LightSlateGray            = new color(0xFF,0x77,0x88,0x99);
		
		/* #B0C4DE */
		public static readonly color LightSteelBlue            = new color(0xFF,0xB0,0xC4,0xDE);
		
		/* #FFFFE0 */
		public static readonly color LightYellow               = new color(0xFF,0xFF,0xFF,0xE0);
		
		/* #00FF00 */
		public static readonly color Lime                      = new color(0xFF,0x00,0xFF,0x00);
		
		/* #32CD32 */
		public static readonly color LimeGreen                 = new color(0xFF,0x32,0xCD,0x32);
		
		/* #FAF0E6 */
		public static readonly color Linen                     = new color(0xFF,0xFA,0xF0,0xE6);
		
		/* #FF00FF */
		public static readonly color Magenta                   = new color(0xFF,0xFF,0x00,0xFF);
		
		/* #800000 */
		public static readonly color Maroon                    = new color(0xFF,0x80,0x00,0x00);
		
		/* #66CDAA */
		public static readonly color MediumAquamarine          = new color(0xFF,0x66,0xCD,0xAA);
		
		/* #0000CD */
		public static readonly color MediumBlue                = new color(0xFF,0x00,0x00,0xCD);
		
		/* #BA55D3 */
		public static readonly color MediumOrchid              = new color(0xFF,0xBA,0x55,0xD3);
		
		/* #9370DB */
		public static readonly color MediumPurple              = new color(0xFF,0x93,0x70,0xDB);
		
		/* #3CB371 */
		public static readonly color MediumSeaGreen            = new color(0xFF,0x3C,0xB3,0x71);
		
		/* #7B68EE */
		public static readonly color MediumSlateBlue           = new color(0xFF,0x7B,0x68,0xEE);
		
		/* #00FA9A */
		public static readonly color MediumSpringGreen         = new color(0xFF,0x00,0xFA,0x9A);
		
		/* #48D1CC */
		public static readonly color MediumTurquoise           = new color(0xFF,0x48,0xD1,0xCC);
		
		/* #C71585 */
		public static readonly color MediumVioletRed           = new color(0xFF,0xC7,0x15,0x85);
		
		/* #191970 */
		public static readonly color MidnightBlue              = new color(0xFF,0x19,0x19,0x70);
		
		/* #F5FFFA */
		public static readonly color MintCream                 = new color(0xFF,0xF5,0xFF,0xFA);
		
		/* #FFE4E1 */
		public static readonly color MistyRose                 = new color(0xFF,0xFF,0xE4,0xE1);
		
		/* #FFE4B5 */
		public static readonly color Moccasin                  = new color(0xFF,0xFF,0xE4,0xB5);
		
		/* #FFDEAD */
		public static readonly color NavajoWhite               = new color(0xFF,0xFF,0xDE,0xAD);
		
		/* #000080 */
		public static readonly color Navy                      = new color(0xFF,0x00,0x00,0x80);
		
		/* #FDF5E6 */
		public static readonly color OldLace                   = new color(0xFF,0xFD,0xF5,0xE6);
		
		/* #808000 */
		public static readonly color Olive                     = new color(0xFF,0x80,0x80,0x00);
		
		/* #6B8E23 */
		public static readonly color OliveDrab                 = new color(0xFF,0x6B,0x8E,0x23);
		
		/* #FFA500 */
		public static readonly color Orange                    = new color(0xFF,0xFF,0xA5,0x00);
		
		/* #FF4500 */
		public static readonly color OrangeRed                 = new color(0xFF,0xFF,0x45,0x00);
		
		/* #DA70D6 */
		public static readonly color Orchid                    = new color(0xFF,0xDA,0x70,0xD6);
		
		/* #EEE8AA */
		public static readonly color PaleGoldenrod             = new color(0xFF,0xEE,0xE8,0xAA);
		
		/* #98FB98 */
		public static readonly color PaleGreen                 = new color(0xFF,0x98,0xFB,0x98);
		
		/* #AFEEEE */
		public static readonly color PaleTurquoise             = new color(0xFF,0xAF,0xEE,0xEE);
		
		/* #DB7093 */
		public static readonly color PaleVioletRed             = new color(0xFF,0xDB,0x70,0x93);
		
		/* #FFEFD5 */
		public static readonly color PapayaWhip                = new color(0xFF,0xFF,0xEF,0xD5);
		
		/* #FFDAB9 */
		public static readonly color PeachPuff                 = new color(0xFF,0xFF,0xDA,0xB9);
		
		/* #CD853F */
		public static readonly color Peru                      = new color(0xFF,0xCD,0x85,0x3F);
		
		/* #FFC0CB */
		public static readonly color Pink                      = new color(0xFF,0xFF,0xC0,0xCB);
		
		/* #DDA0DD */
		public static readonly color Plum                      = new color(0xFF,0xDD,0xA0,0xDD);
		
		/* #B0E0E6 */
		public static readonly color PowderBlue                = new color(0xFF,0xB0,0xE0,0xE6);
		
		/* #800080 */
		public static readonly color Purple                    = new color(0xFF,0x80,0x00,0x80);

		/* #FF0000 */
		public static readonly color Red                       = new color(0xFF,0xFF,0x00,0x00);

		/* #BC8F8F */
		public static readonly color RosyBrown                 = new color(0xFF,0xBC,0x8F,0x8F);

		/* #4169E1 */
		public static readonly color RoyalBlue                 = new color(0xFF,0x41,0x69,0xE1);

		/* #8B4513 */
		public static readonly color SaddleBrown               = new color(0xFF,0x8B,0x45,0x13);

		/* #FA8072 */
		public static readonly color Salmon                    = new color(0xFF,0xFA,0x80,0x72);

		/* #F4A460 */
		public static readonly color SandyBrown                = new color(0xFF,0xF4,0xA4,0x60);
		public static readonly color sandy_brown               = SandyBrown;

		/* #2E8B57 */
		public static readonly color SeaGreen                  = new color(0xFF,0x2E,0x8B,0x57);

		/* #FFF5EE */
		public static readonly color SeaShell                  = new color(0xFF,0xFF,0xF5,0xEE);

		/* #A0522D */
		public static readonly color Sienna                    = new color(0xFF,0xA0,0x52,0x2D);

		/* #C0C0C0 */
		public static readonly color Silver                    = new color(0xFF,0xC0,0xC0,0xC0);

		/* #87CEEB */
		public static readonly color SkyBlue                   = new color(0xFF,0x87,0xCE,0xEB);

		/* #6A5ACD */
		public static readonly color SlateBlue                 = new color(0xFF,0x6A,0x5A,0xCD);

		/* #708090 */
		public static readonly color SlateGray                 = new color(0xFF,0x70,0x80,0x90);

		/* #FFFAFA */
		public static readonly color Snow                      = new color(0xFF,0xFF,0xFA,0xFA);

		/* #00FF7F */
		public static readonly color SpringGreen               = new color(0xFF,0x00,0xFF,0x7F);

		/* #4682B4 */
		public static readonly color SteelBlue                 = new color(0xFF,0x46,0x82,0xB4);

		/* #D2B48C */
		public static readonly color Tan                       = new color(0xFF,0xD2,0xB4,0x8C);

		/* #008080 */
		public static readonly color Teal                      = new color(0xFF,0x00,0x80,0x80);

		/* #D8BFD8 */
		public static readonly color Thistle                   = new color(0xFF,0xD8,0xBF,0xD8);

		/* #FF6347 */
		public static readonly color Tomato                    = new color(0xFF,0xFF,0x63,0x47);

		/* #FFFFFF */
		public static readonly color Transparent               = new color(0x00,0xFF,0xFF,0xFF);

		/* #40E0D0 */
		public static readonly color Turquoise                 = new color(0xFF,0x40,0xE0,0xD0);

		/* #EE82EE */
		public static readonly color Violet                    = new color(0xFF,0xEE,0x82,0xEE);

		/* #F5DEB3 */
		public static readonly color Wheat                     = new color(0xFF,0xF5,0xDE,0xB3);

		/* #FFFFFF */
		public static readonly color White                     = new color(0xFF,0xFF,0xFF,0xFF);

		/* #F5F5F5 */
		public static readonly color WhiteSmoke                = new color(0xFF,0xF5,0xF5,0xF5);

		/* #FFFF00 */
		public static readonly color Yellow                    = new color(0xFF,0xFF,0xFF,0x00);

		/* #9ACD32 */
		public static readonly color YellowGreen               = new color(0xFF,0x9A,0xCD,0x32);
	}
}
