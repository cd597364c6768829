using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace CysaVik
{
	/// <summary>
	/// The lookup tables (managed lists, CSV mappings) and filter lists of a V3 options file, for
	/// the import dialog. The options file keeps them as arrays named after their types; the
	/// names of the V3 options format are not in the tree, so the type names are used.
	/// </summary>
	public partial class ProfileImporterV3
	{
		public static (List<ManagedList> ManagedLists, List<CSVMapping> CsvMappings, List<string> Warnings) ImportCSVMappingsFromV3Options( string optionsJson )
		{
			var warnings = new List<string>();
			JObject options = JObject.Parse( optionsJson );
			List<ManagedList> managedLists = ReadOptionsArray<ManagedList>( options, "ManagedLists", warnings );
			List<CSVMapping> csvMappings = ReadOptionsArray<CSVMapping>( options, "CSVMappings", warnings );
			return (managedLists, csvMappings, warnings);
		}

		public static (List<FilterList> FilterLists, List<string> Warnings) ImportFilterListsFromV3Options( string optionsJson )
		{
			var warnings = new List<string>();
			JObject options = JObject.Parse( optionsJson );
			return (ReadOptionsArray<FilterList>( options, "FilterLists", warnings ), warnings);
		}

		/// <summary>
		/// The entries of the array property (searched anywhere in the file); an entry that cannot
		/// be read is skipped with a warning.
		/// </summary>
		private static List<T> ReadOptionsArray<T>( JObject options, string propertyName, List<string> warnings )
		{
			var result = new List<T>();
			JArray array = options[propertyName] as JArray
				?? (options.SelectToken( "$.." + propertyName ) as JArray);
			if (array == null)
				return result;
			foreach (JToken entry in array)
			{
				try
				{
					T item = entry.ToObject<T>();
					if (item != null)
						result.Add( item );
				}
				catch (Exception ex)
				{
					warnings.Add( propertyName + ": " + ex.Message );
				}
			}
			return result;
		}
	}
}
