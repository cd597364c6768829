/*
 * Wraps a replaceable list of managed column data sources and offers a copy of it sorted by Name.
 */
using System.Collections.Generic;
using System.Linq;


namespace CysaVik
{
	public class OptionsManagedColumnDataSources
	{
		private List<ManagedColumnDataSource> _Items = new List<ManagedColumnDataSource>();
		public List<ManagedColumnDataSource> Items
		{
			get { return _Items; }
			set { _Items = value; }
		}

		/// <summary>
		/// Returns a new list, so Items keeps its own order.
		/// </summary>
		public List<ManagedColumnDataSource> GetItemsSorted()
		{
			return Items.OrderBy(x => x.Name).ToList();
		}
	}
}
