using System;
using jalrofen.drawing;
using jalrofen.view;
using ixsavo.view.design.controller;

namespace ixsavo.view.design.editor
{
	partial class DesignView
	{
		/// <summary>The width of the results panel at the screen's right edge.</summary>
		const double resultsPanelWidth = 320;

		/// <summary>The left and right buttons' place: their padding and width.</summary>
		static class LeftRightButton
		{
			public const double contentPadding = 8, width = 32;
		}

		/// <summary>Whether a tap on the screen (not taken by a view on it) releases the focus.</summary>
		bool releaseFocusOnTap;

		protected override void touchesEnded(touch_args args)
		{
			if(releaseFocusOnTap)
				releaseFocus();
		}

		/// <summary>The views whose taps the screen listens to: the left and right buttons.</summary>
		LabelButtonUIViewEx[] receiveTap => new[] { leftButton, rightButton };

		void addListener(LabelButtonUIViewEx[] views, Action<IPortableView> onTap)
		{
			foreach(var view in views)
				view.onClick += onTap;
		}

		void removeListener(LabelButtonUIViewEx[] views, Action<IPortableView> onTap)
		{
			foreach(var view in views)
				view.onClick -= onTap;
		}

		/// <summary>The design controller handed to the screen (PortableController.setContext) is the one it edits with.</summary>
		public override void setModel(object model)
		{
			appController = (BeamDesignViewController)model;
			base.setModel(model);
		}

		/// <summary>The value when the design has one (null: the limit does not apply to it); logged when it has none.</summary>
		static OtherProductPanel gvs(OtherProductPanel value, double threshold, jalrofen.numerics.unit_info units, Action<string> log, string name)
		{
			if(value == null)
				log(name + ": none");
			return value;
		}

		static void logger(string message) => System.Diagnostics.Debug.WriteLine(message);

		static void background(Action work) => System.Threading.Tasks.Task.Run(work);

		static void nop()
		{
		}

		static double max(double a, double b) => Math.Max(a, b);

		static double sqrt(double v) => Math.Sqrt(v);

		const double PI = Math.PI;
	}
}
