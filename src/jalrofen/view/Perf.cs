namespace jalrofen.view
{
	using System;
	using System.Diagnostics;

	/// <summary>Times a block (using (Perf.Measure(name)) { ... }) and writes its duration to the debug output.</summary>
	internal static class Perf
	{
		public static IDisposable Measure(string name) => new measurement(name);

		sealed class measurement : IDisposable
		{
			readonly string _name;
			/// <summary>
			/// Timing starts when Measure makes this object, not at the block's first statement.
			/// </summary>
			readonly Stopwatch _watch = Stopwatch.StartNew();

			public measurement(string name)
			{
				this._name = name;
			}

			public void Dispose()
			{
				this._watch.Stop();
				// Debug.WriteLine compiles to nothing without DEBUG, but the stopwatch still runs.
				// Disposing twice writes a second line.
				Debug.WriteLine(this._name + ": " + this._watch.Elapsed.TotalMilliseconds + " ms");
			}
		}
	}
}
