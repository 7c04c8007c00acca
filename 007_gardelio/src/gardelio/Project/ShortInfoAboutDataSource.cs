/*
 * Keeps a short summary of one data source plus a flag, true until CheckColumns finds a
 * difference.
 */
namespace gardelio.Project
{
    using System.Collections.Generic;
    using Data;

    class ShortInfoAboutDataSource
	{
		public string Path { get; set; }
		public string Name { get; set; }
		public SourceDb TypeDb { get; set; }
		public List<string> ColumnNames { get; set; }
        public ReaderConfiguration Configuration { get; set; }
        private bool _same = true;

		public bool AreColumnsSame
		{
			get { return _same; }
		}

		/// <summary>
		/// Same means equal counts and every own name found in the other list, so [A,B] against
		/// [B,A] is same; a null list on either side is different.
		/// </summary>
		public void CheckColumns(ShortInfoAboutDataSource that)
		{
			if (this.ColumnNames == null || that.ColumnNames == null)
			{
				_same = false;
				return;
			}
			if (ColumnNames.Count != that.ColumnNames.Count)
			{
				_same = false;
				return;
			}
			_same = true;
			foreach (string coln in ColumnNames)
			{
				if (!that.ColumnNames.Contains(coln))
					_same = false;
			}
		}
	}
}
