/*
 * String keys for the built-in section shapes. Each shape model's renderHint returns one of them,
 * and every key equals its constant's name; values lists all eleven in a fixed order.
 */
using System.Runtime.CompilerServices;

namespace beamer.model.db
{
	/// <summary>
	/// Enumerates the internal section types understood by the app.
	/// </summary>
	static class SectionTypes
	{
		public const string i_beam = "i_beam";

		public const string c_channel = "c_channel";

		public const string lipped_c_channel = "lipped_c_channel";

		public const string angle = "angle";

		public const string lipped_angle = "lipped_angle";

		public const string t_beam = "t_beam";

		public const string round_solid = "round_solid";

		public const string round_pipe = "round_pipe";

		public const string rectangular_pipe = "rectangular_pipe";

		public const string rectangular_solid = "rectangular_solid";

		public const string lipped_z = "lipped_z";

		/// <summary>
		/// Returns all available internal section types.
		/// </summary>
		public static string[] values
		{
			// Initialised once, so each read returns the same array instance, and an element
			// written through it is seen by every later reader.
			[MethodImpl(MethodImplOptions.NoInlining)] get;
		} = new string[]
		{
			i_beam,
			c_channel,
			lipped_c_channel,
			angle,
			lipped_angle,
			t_beam,
			round_solid,
			round_pipe,
			rectangular_pipe,
			rectangular_solid,
			lipped_z
		};
	}
}
