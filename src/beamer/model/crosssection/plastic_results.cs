using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.drawing;

using beamer.model.render;

using UI.Controller;
using UI.Controller.Core;
using UI.Models.Rendering;
using UI.Widgets;

namespace beamer.crosssection {
	/// <summary>
	///       Represents the results from a <seealso cref="PlasticSectionModulusCalculator.calculate"/> operation.
	/// </summary>
	internal struct plastic_results {
		/// <summary>
		/// A struct: every field stays 0 until set. Assigning the struct copies it, so set the
		/// values on the variable that is returned.
		/// </summary>
		private double _plastic_section_modulus_xx;
		private double _plastic_neutral_axis_xx;
		private double _plastic_section_modulus_yy;
		private double _plastic_neutral_axis_yy;

		/// <summary>
		///       Applicable to neutral axis xx and axis balance yy.
		/// </summary>
		public double plastic_section_modulus_xx {
			// A plain read of the stored value. Only the setter carries the NoInlining attribute.
			get { return this._plastic_section_modulus_xx; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._plastic_section_modulus_xx = value;
		}

		/// <summary>
		///       Applicable to neutral axis xx and axis balance yy.
		/// </summary>
		public double plastic_neutral_axis_xx {
			get { return this._plastic_neutral_axis_xx; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._plastic_neutral_axis_xx = value;
		}

		/// <summary>
		///       Applicable to neutral axis yy and axis balance xx.
		/// </summary>
		public double plastic_section_modulus_yy {
			get { return this._plastic_section_modulus_yy; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._plastic_section_modulus_yy = value;
		}

		/// <summary>
		///       Applicable to neutral axis yy and axis balance xx.
		/// </summary>
		public double plastic_neutral_axis_yy {
			get { return this._plastic_neutral_axis_yy; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._plastic_neutral_axis_yy = value;
		}
	}
}
