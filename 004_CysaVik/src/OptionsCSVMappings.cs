/*
 * Holds a replaceable list of CSVMapping entries as one settable options group.
 */
using System.Collections.Generic;

namespace CysaVik
{
    public class OptionsCSVMappings
    {
        private List<CSVMapping> _Items = new List<CSVMapping>();

        public OptionsCSVMappings()
        {
        }

        public List<CSVMapping> Items { get => _Items; set => _Items = value; }
    }
}
