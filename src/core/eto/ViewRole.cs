using System;

namespace jalrofen.view
{
	/// <summary>What a view stands for, which sets the colours <see cref="jalrofen.core.config.theme.stylize"/> gives it.</summary>
	enum ViewRole { Bar, ToolIndicatorActive, ToolIndicatorInactive }
}
