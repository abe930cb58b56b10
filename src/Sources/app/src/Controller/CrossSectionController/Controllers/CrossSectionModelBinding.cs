/*
 * Base for the objects that link one dimension of a cross-section model to its entry input. A
 * binding carries how to read and write the value, where its dimension label goes, and which
 * database property keys it answers to. There are two ways to place the label. One configure
 * overload uses a label side plus a spacing level. The other uses two outline points, each given
 * by a path and an index. labelAs sets the key list.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

using jalrofen.numerics;

using beamer.model.crosssection;

namespace beamer.crosssection.controller {
	/// <remarks>
	///         A CrossSectionModelBinding is a glue between model and parameter entry. This object makes is so 
	///         <seealso cref="CrossSectionParameterEntryView"/> can communicate with it's respective
	///         <seealso cref="CrossSectionShapeModel"/>.
	/// </remarks>
	internal abstract class CrossSectionModelBinding {
		/// <summary>
		/// Write-only here; nothing in this class reads it.
		/// </summary>
		private string _key;

		/// <summary>
		///       abstract gets value from section model.
		/// </summary>
		public abstract Func<value_with_units> getter { get; }

		private LabelSide _labelSide;
		/// <summary>
		/// The point overload sets these to a path number (0 or 1) and an index; the side overload
		/// sets all four to -1.
		/// </summary>
		private int _screenPointAPath, _screenPointAIndex, _screenPointBPath, _screenPointBIndex;

		/// <summary>
		/// Null until labelAs runs. It holds the exact array passed in, or the array built from the
		/// params list.
		/// </summary>
		public beamer.model.db.shape_property_key[] propertyKeys;
		private bool _omitInSummary;

		public string key {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._key = value;
		}

		public LabelSide labelSide {
			get => this._labelSide;
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			private set => this._labelSide = value;
		}

		private int screenPointAPath {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._screenPointAPath = value;
		}

		private int screenPointAIndex {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._screenPointAIndex = value;
		}

		private int screenPointBPath {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._screenPointBPath = value;
		}

		private int screenPointBIndex {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._screenPointBIndex = value;
		}

		/// <summary>
		/// Set only by configure: the side overload uses its level argument (0 by default) and the
		/// point overload always uses 0.
		/// </summary>
		public int Level { [MethodImplAttribute(MethodImplOptions.NoInlining)] get; private set; }

		public bool omitInSummary {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set => this._omitInSummary = value;
		}

		/// <summary>
		///       abstract writes value to section model.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public abstract void write(CrossSectionShapeModel model, value_with_units value);

		/// <param name="level">used for rendering dimensions of different lengths with proper spacing.</param>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void configure(LabelSide dimensionType, int level = 0) {
			// The chained assignment runs right to left through the setters, so all four point
			// fields end up -1.
			this.screenPointAPath = this.screenPointAIndex = this.screenPointBPath = this.screenPointBIndex = -1;

			this._labelSide = dimensionType;
			this.Level = level;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void configure(int A, int B, bool pointAIsInSecondPath = false, bool pointBIsInSecondPath = false) {
			// Path 1 means the second outline path, and 0 the first. A and B are indexes into the
			// chosen path.
			this.screenPointAPath = pointAIsInSecondPath ? 1 : 0;
			this.screenPointAIndex = A;
			this.screenPointBPath = pointBIsInSecondPath ? 1 : 0;
			this.screenPointBIndex = B;

			// Point-anchored dimensions always get label side BOTH, which replaces any side set
			// earlier.
			this._labelSide = LabelSide.BOTH;
			this.Level = 0;
		}

		/// <summary>
		/// Each call replaces the key list instead of adding to it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void labelAs(params beamer.model.db.shape_property_key[] _columnTypes) => this.propertyKeys = _columnTypes;
	}
}
