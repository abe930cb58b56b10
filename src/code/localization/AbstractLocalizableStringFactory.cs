using System.Collections.Generic;

namespace jalrofen.localization;

internal abstract class AbstractLocalizableStringFactory
{
	private readonly Dictionary<string, LocalizableString> values = new();

	protected AbstractLocalizableStringFactory ____ => this;

	protected AbstractLocalizableStringFactory AUTO => this;

	public LocalizableString this[string label] {
		get => values[label];
		protected set => values[label] = value;
	}

	public LocalizableString this[object label] {
		get => this[label.ToString()];
		protected set => this[label.ToString()] = value;
	}
}
