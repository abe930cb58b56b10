namespace jalrofen.view
{
	/// <summary>
	/// A native view of a portable view, with the arguments it was made with, as foreachNativeView hands them.
	/// </summary>
	internal class native_view_args<N> where N : class, INativeView
	{
		public readonly N _nativeView;
		public readonly INativeViewFactoryArguments args;
		object _value;

		public native_view_args(N nativeView, INativeViewFactoryArguments args)
		{
			this._nativeView = nativeView;
			this.args = args;
		}

		public void setValueOnAllArgs(object value)
		{
			this._value = value;
		}
	}
}
