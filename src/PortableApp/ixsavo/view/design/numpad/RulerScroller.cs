using System;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.vectors;

namespace ixsavo.view.design.numpad {
	/// <summary>
	/// A vertical ruler that the user drags to change a value: the contents draw it, and this class
	/// follows the drag.
	/// </summary>
	class RulerScroller : APortableView<IPlainNativeView> {
		stylesheet inheritedStyleSheet, accentStyleSheet, darkStyleSheet;
		readonly RulerScrollerContents contents = new RulerScrollerContents();

		/// <summary>What draws the ruler: its ticks, limits and the value at its centre.</summary>
		RulerScrollerContents getNativeView() => contents;

		/// <summary>The ruler's size (x: width, y: height).</summary>
		Vector realBounds => new Vector(frame.width, frame.height);

		public void setBounds(double x, double y, double width, double height) {
			frame = new rectangle(x, y, width, height);
			LayoutSubviews(); // what draws the ruler takes its size
		}

		/// <summary>Called with the value at the ruler's centre when a drag moves it past a whole number.</summary>
		public Action<decimal> EdgeNumberChange;
		decimal currentValueAtTouchStart;
		bool reportingEdge;

		/// <summary>Moves the ruler by <paramref name="offset"/> from the value it shows; while dragged, reports crossing a whole number.</summary>
		public void setCurrentValue(decimal offset, bool animated) {
			// before and after are whole values, the base value plus the offset, so the
			// whole-number check sees what the user sees.
			var before = getNativeView().value + getNativeView().getCurrentValue();
			getNativeView().setCurrentValue(offset, animated);
			var after = getNativeView().value + getNativeView().getCurrentValue();
			// Reported only while dragged, only when the whole part changes, and never from inside
			// the handler: 4.7 to 5.2 reports 5, while 5.2 to 5.9 reports nothing.
			if (isTracking && !reportingEdge && Math.Floor(after) != Math.Floor(before)) {
				// what the numpad types in answer moves the ruler too: that is not reported again
				reportingEdge = true;
				// finally clears the flag even if the handler throws, so later crossings are still
				// reported.
				try { EdgeNumberChange?.Invoke(Math.Floor(after)); }
				finally { reportingEdge = false; }
			}
			invalidate();
		}

		/// <summary>The ruler's offset: while dragged, the offset at the touch plus one unit per minor tick dragged.</summary>
		decimal getCurrentValue() => isTracking ? currentValueAtTouchStart + (decimal)Math.Round(screenYShift / minorTickScreenSpacing) : getNativeView().getCurrentValue();

		public stylesheet style {set {
			inheritedStyleSheet = value;
			getNativeView().inheritedStyle = value; }}
		public stylesheet accentStyle {set {
			accentStyleSheet = value;
			getNativeView().accentStyle = value; }}
		public stylesheet darkStyle {set {
			darkStyleSheet = value;
			getNativeView().darkStyle = value; }}

		public bool compactLayout {set { getNativeView().compactLayout = value; }}

		/// <summary>
		/// This uses incrementPower as it stands, so set incrementPow first or the view gets the
		/// old power.
		/// </summary>
		bool usePowersOf2 {set { 
			powersOf2 = value;
			getNativeView().usePowersOf2 = value ? incrementPower : 0;
		}}

		/// <summary>
		/// The "Power" in "Power of N".
		/// </summary>
		int incrementPow {set {
			incrementPower = value;
			getNativeView().incrementPow = value; }}

		/// <summary>
		/// What N should be in Power of N.
		/// </summary>
		int rulerBase { get { 
			// The tick count is the absolute value of base to the power: base 10 with power 2
			// gives 100, and base 2 with power 3 gives 8.
			return !powersOf2 ? // Metric or US Imperial
				10 :
				incrementPower > 0 ? 2 : -2;
		} }

		/// <summary>
		/// How many one's place digits should appear in a medium-sized tick mark?
		/// </summary>
		int minorTickCount { get { return Math.Abs((int)Math.Pow(rulerBase, incrementPower)); } }
		decimal? MinScrollerValue {set { getNativeView().minScrollerValue = value.HasValue ? (double?) value.Value : null; }}
		decimal? MaxScrollerValue {set { getNativeView().maxScrollerValue = value.HasValue ? (double?) value.Value : null; }}

		public void setValue(in decimal initialScrollerValue,
							 in decimal? MinScrollerValue,
							 in decimal? MaxScrollerValue,
							 in bool usePowersOf2)
		{
			getNativeView().value = initialScrollerValue;
			this.MinScrollerValue = MinScrollerValue;
			this.MaxScrollerValue = MaxScrollerValue;
			// usePowersOf2 reads incrementPower, so it picks up the power that was set before this
			// call.
			this.usePowersOf2 = usePowersOf2;
		}

		bool powersOf2, isTracking;
		double screenYCenter, screenYShift;
		int incrementPower;
		/// <summary>
		/// Major ticks are 30 points apart and minor ticks 15; a drag of one minor tick moves the
		/// value one unit.
		/// </summary>
		double majorTickScreenSpacing { get { return 30; } }
		double minorTickScreenSpacing { get { return majorTickScreenSpacing / 2; } }
		Vector initialLocation;

		public override void wireEvents() {
		}

		public override void unwireEvents() {
		}

		public override void LayoutSubviews() {
			// The contents fill this view from its own origin, not from the frame's x and y.
			getNativeView().setBounds(0, 0, realBounds.x, realBounds.y );
		}

		public override void paint(IGraphics g) {
			/// Repaint.
			base.paint(g);
			
			/// Don't paint the box shadow for the ruler scroller.
			getNativeView().renderContentsToGraphics(g, minorTickScreenSpacing, minorTickCount);
		}

		protected override void touchesBegan(touch_args args) {
			// A touch with no location starts no drag, and the moves that follow are ignored.
			if(args.location == null)
				return;
			isTracking = true;
			initialLocation = args.location;
			screenYCenter = args.location.y;
			// A drag adds to the offset shown at the touch, not to the offset at the last move.
			currentValueAtTouchStart = getNativeView().getCurrentValue();
			screenYShift = 0;
			clampVerticalShift();
		}

		protected override void touchesMoved(touch_args args) {
			// Make sure we don't continue a move when we're not supposed to.
			if(!isTracking)
				return;
			var newLocation = args.location;
			if(newLocation == null)
				return;
			// Negated, so moving the touch to a smaller y raises the value: 47 points that way
			// gives 47 / 15 ≈ 3.13, which rounds to 3 units.
			screenYShift = -(newLocation.y - initialLocation.y);
			setCurrentValue(getCurrentValue(),true);
		}

		protected override void touchesEnded(touch_args args) {
			// Once tracking stops, getCurrentValue reads the view's offset again.
			isTracking = false;
		}

		protected override void touchesCancelled(touch_args args) {
			isTracking = false;
		}

		/// <summary>
		/// For a 200-point ruler in a 200-point container, the shift is kept between −70 and 70.
		/// </summary>
		private void clampVerticalShift() {
			// Without a portable superview the ruler measures against itself, so delta is zero.
			var mainRender = superview() is IPortableView container ? new Vector(container.frame.width, container.frame.height) : new Vector(frame.width, frame.height);
			var localMainRender = new Vector(frame.width, frame.height);
			var delta = mainRender - localMainRender;
			
			// Clamp up to no stroke
			screenYShift = Math.Max(screenYShift, - localMainRender.y / 2 + majorTickScreenSpacing);
			// Clamp down to no stroke
			screenYShift = Math.Min(screenYShift, localMainRender.y / 2 - majorTickScreenSpacing + delta.y / 2);
		}
	}
}
