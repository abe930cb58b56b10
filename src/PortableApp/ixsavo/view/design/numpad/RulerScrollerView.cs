using System;
using jalrofen.config;
using jalrofen.core.config;
using jalrofen.drawing;
using jalrofen.view;
using jalrofen.vectors;

namespace ixsavo.view.design.numpad {
	class RulerScroller : APortableView<IPlainNativeView> {
		stylesheet inheritedStyleSheet, accentStyleSheet, darkStyleSheet;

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
			this.MinScrollerValue = MinScrollerValue;
			this.MaxScrollerValue = MaxScrollerValue;
			this.usePowersOf2 = usePowersOf2;
		}

		bool powersOf2, isTracking;
		double screenYCenter, screenYShift;
		int incrementPower;
		double majorTickScreenSpacing { get { return 30; } }
		double minorTickScreenSpacing { get { return majorTickScreenSpacing / 2; } }
		Vector initialLocation;

		public override void wireEvents() {
		}

		public override void unwireEvents() {
		}

		public override void LayoutSubviews() {
			getNativeView().setBounds(0, 0, realBounds.x, realBounds.y );
		}

		public override void paint(IGraphics g) {
			/// Repaint.
			base.paint(g);
			
			/// Don't paint the box shadow for the ruler scroller.
			getNativeView().renderContentsToGraphics(g);
		}

		protected override void touchesBegan(touch_args args) {
			isTracking = true;
			initialLocation = args.touches[0].frameContainerLocation;
			screenYCenter = args.touches[0].frameContainerLocation.y;
			screenYShift = 0;
			clampVerticalShift();
		}

		protected override void touchesMoved(touch_args args) {
			// Make sure we don't continue a move when we're not supposed to.
			if(!isTracking)
				return;
			var newLocation = args.touches[0].frameContainerLocation;
			screenYShift = -(newLocation.y - initialLocation.y);
			getNativeView().setCurrentValue(getNativeView().getCurrentValue(),true);
		}

		private void clampVerticalShift() {
			var mainRender = View.getContainingFrame(this).renderSize;
			var localMainRender = View.getContainingFrame(this).renderSize;
			var delta = mainRender - localMainRender;
			
			// Clamp up to no stroke
			screenYShift = Math.Max(screenYShift, - localMainRender.y / 2 + majorTickScreenSpacing);
			// Clamp down to no stroke
			screenYShift = Math.Min(screenYShift, localMainRender.y / 2 - majorTickScreenSpacing + delta.y / 2);
		}
	}
}
