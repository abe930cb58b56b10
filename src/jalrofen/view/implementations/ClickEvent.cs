using System;
using System.Linq;

namespace jalrofen.view
{
	/// <summary>A press that ended on the view.</summary>
	class ClickEvent : view_event
	{
	}
}
