/*
 * Tracks the scroll state of a horizontal scroll view. Content size is stored locally and pushed
 * to the native view asynchronously. The native side reports offsets through onScrolled, which
 * records them and fires the Scrolled callback. The update and reload members are only held here.
 */
using System;
using jalrofen.drawing;
using jalrofen.model;
using jalrofen.model.data;
using jalrofen.packing;
using jalrofen.vectors;
using jalrofen.image;

namespace jalrofen.view
{
	class PortableHorizontalScrollView : APortableView<INativeHorizontalScrollView>, PortableScrollView, IPortableView
	{
		bool _isDocument;
		public bool isDocument
		{
			set
			{
				_isDocument = value;
			}
		}
		System.Action<IPortableView> _scrolled;
		public System.Action<IPortableView> Scrolled
		{
			set
			{
				_scrolled = value;
			}
		}

		Vector _contentOffset;
		public Vector contentOffset
		{
			get
			{
				return _contentOffset;
			}
		}

		Vector _contentSize;
		public Vector contentSize
		{
			get
			{
				return _contentSize;
			}
			set
			{
				_contentSize = value;
				async(() => nativeView.contentSize = value); // what the native view scrolls over
			}
		}

		public int? updateLimit { get; set; }
		public int updateStep { get; set; }
		public System.Action<int> updateHandler { get; set; }
		public System.Action<int, System.Action, System.Action<NativeReloader>> updateLoader { get; set; }

		NativeReloader _reloader;
		public NativeReloader reloader
		{
			set
			{
				_reloader = value;
			}
		}

		/// <summary>
		/// The offset is stored before the callback runs, so a handler reading contentOffset sees
		/// the new value.
		/// </summary>
		public void onScrolled(Vector offset)
		{
			_contentOffset = offset;
			if (_scrolled != null)
				_scrolled(this);
		}
	}
}
