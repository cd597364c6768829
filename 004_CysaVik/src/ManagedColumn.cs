/*
 * Holds one column of a managed list: an Id, a display name, a data source Id and the column's
 * cell values as strings. ManagedColumnDataSource.TryGetRows looks columns up by Id inside a
 * ManagedList and reads their Rows.
 */
namespace CysaVik {
    using System;
    using System.Collections.Generic;

    public class ManagedColumn {
        /// <summary>
        /// Each new instance gets a fresh Guid, so columns stay distinct unless a caller assigns
        /// Id.
        /// </summary>
        private Guid id = Guid.NewGuid();
        private string name = dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd.dje_z7ZBJ4RRQVF4H5J97DHP5SNGERGRA_ejd();
        /// <summary>
        /// Stays Guid.Empty until a caller assigns a data source Id.
        /// </summary>
        private Guid dataSourceId = Guid.Empty;
        private List<string> rows = new List<string>();

        public ManagedColumn() {
            return;
        }

        public Guid Id {
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }

        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        public Guid DataSourceId {
            get {
                return this.dataSourceId;
            }
            set {
                this.dataSourceId = value;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so callers who add to it change this column in
        /// place; the setter swaps the whole reference.
        /// </summary>
        public List<string> Rows {
            get {
                return this.rows;
            }
            set {
                this.rows = value;
            }
        }
    }
}
