/*
 * Holds one Guid, ManagedListId, which stays Guid.Empty until a caller assigns it.
 */
using System;

namespace CysaVik
{
    public class CSVListSettings
    {
        Guid _ManagedListId = Guid.Empty;

        public CSVListSettings()
        {
        }


        public Guid ManagedListId
        {
            get { return _ManagedListId; }
            set { _ManagedListId = value; }
        }
    }
}
