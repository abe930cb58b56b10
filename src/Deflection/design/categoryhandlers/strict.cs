using jalrofen.core.config;

namespace ixsavo.view.design.materialcard
{
	/// <summary>A setting's value as it stands.</summary>
	struct strict<T>
	{
		readonly T value;
		public strict(T value) { this.value = value; }
		public T strict_value() => value;
	}
}
