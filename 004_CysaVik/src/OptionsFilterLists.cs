/*
 * Holds the configured filter list definitions in a replaceable list that starts empty. The setter
 * stores the given reference as is, including null.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CysaVik
{
	/// <summary>
	/// Filterlisten-Optionen
	/// </summary>
	[Serializable]
    public class OptionsFilterLists
	{
        private List<FilterList> _filterLists = new List<FilterList>();

		public OptionsFilterLists()
		{
         
		}

      public List<FilterList> Items
      {
         get
         {
            return _filterLists;
         }

         set
         {
            _filterLists = value;
         }
      }

		
	}
}
