using System.Collections.Generic;

namespace jalrofen.localization;

internal abstract class AbstractLocalizableStringFactory
{
	private readonly Dictionary<string, LocalizableString> values = new();

	/// <summary>
	/// This and AUTO both return this same factory, so ____[x] and AUTO[x] reach the same entry as
	/// this[x].
	/// </summary>
	protected AbstractLocalizableStringFactory ____ => this;

	protected AbstractLocalizableStringFactory AUTO => this;

	public LocalizableString this[string label] {
		// Reading a label never set throws KeyNotFoundException. Setting one again replaces it.
		get => values[label];
		protected set => values[label] = value;
	}

	/// <summary>
	/// Sets the string a label stands for, in the language the app's strings are written in.
	/// </summary>
	protected void setString(string label, string value)
	{
		this[label] = new LocalizableString { [L.en] = value };
	}

	/// <summary>
	/// The label goes through ToString, so an object and its string form share an entry. A null
	/// label throws.
	/// </summary>
	public LocalizableString this[object label] {
		get => this[label.ToString()];
		protected set => this[label.ToString()] = value;
	}
}
