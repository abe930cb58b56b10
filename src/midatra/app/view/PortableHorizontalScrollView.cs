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
	}
}
