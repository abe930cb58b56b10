using System;

namespace beamer.db {
	/// <summary>
	///       The section database's loading state: how many rows are in and the last one read.
	/// </summary>
	internal static class Database {
		public static readonly LoadingProgress config = new LoadingProgress();

		internal class LoadingProgress {
			public int rowsLoaded;
			public string lastRow;
			public Action<int, string> progressChanged;

			public void advanceProgressBar(int rows, string row) {
				this.rowsLoaded += rows;
				this.lastRow = row;
				this.progressChanged?.Invoke(this.rowsLoaded, row);
			}
		}
	}
}
