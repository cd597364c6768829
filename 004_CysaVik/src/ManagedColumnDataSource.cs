/*
 * Describes where a column's allowed values come from: either a fixed list of strings kept here,
 * or a column of another managed list picked by Ids in ShortcutMappingSettings. SourceType chooses
 * between the two, and TryGetRows resolves that choice against the lists the caller passes in.
 * TryGetRows returns a cleaned, sorted array, or false with a message. GetSourceTypeDescription
 * gives display text for each source kind.
 */
namespace CysaVik {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ManagedColumnDataSource {
        /// <summary>
        /// Not set at construction, so it starts as StaticList, the enum's first member with value
        /// 0.
        /// </summary>
        private SourceTypes sourceType;
        private Guid id = Guid.NewGuid();
        private string name = dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd.dje_zZJ3CTWH8D9WZECTDZVK8E3L7VEYQ_ejd();
        /// <summary>
        /// Both settings objects exist from construction, so TryGetRows can read either one
        /// whichever SourceType is chosen.
        /// </summary>
        private StaticListSettings staticList = new StaticListSettings();
        private ShortcutMappingSettings shortcutMapping = new ShortcutMappingSettings();

        public ManagedColumnDataSource() {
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

        public SourceTypes SourceType {
            get {
                return this.sourceType;
            }
            set {
                this.sourceType = value;
            }
        }

        public StaticListSettings StaticList {
            get {
                return this.staticList;
            }
            set {
                this.staticList = value;
            }
        }

        public ShortcutMappingSettings ShortcutMapping {
            get {
                return this.shortcutMapping;
            }
            set {
                this.shortcutMapping = value;
            }
        }

        /// <summary>
        /// Any value outside the two known members gets an empty string rather than an exception.
        /// </summary>
        public static string GetSourceTypeDescription(SourceTypes sourceType) {
            switch (sourceType) {
                case SourceTypes.StaticList:
                    return dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd.dje_zT8WWU7JCFMN5YTR333LY3G9L57CCNLEZ5ZJZ72MY_ejd();
                case SourceTypes.ShortcutMapping:
                    return dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd.dje_qCRCCFNNHTKH9E4CQW8LEQZXTWCT93YNDSUFYZPZYCQAN7QPSY22A_ejd();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Errors are turned into a false result: any exception inside the try, including a null
        /// managedLists or a null StaticList.Rows, becomes errorMsg with rows set to null.
        /// </summary>
        public bool TryGetRows(List<ManagedList> managedLists, out string[] rows, out string errorMsg) {
            var success = default(bool);
            errorMsg = string.Empty;
            try {
                if (this.SourceType == SourceTypes.ShortcutMapping) {
                    // Only the first list whose Id matches is used; if managedLists is null,
                    // FirstOrDefault throws and the catch below reports that error.
                    var managedList = managedLists.FirstOrDefault(list => list.Id == this.ShortcutMapping.ManagedListId);
                    if (managedList == null) {
                        // The message joins a fixed text, a separator and this source's Name, so
                        // the user can tell which source failed.
                        throw new Exception(dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd.dje_qYFXW5VYDPERF9GT668LQW76R9H8DALALBKPL4PPHP5X57VNEM2VAGR979PY2R8B37Q4HXUYLVYP4EUTH8MVKRJZ6GG8PL8P2HFE78B2_ejd() + dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049796373) + this.Name);
                    }

                    // Both columns must exist in the matched list, or the method fails with the
                    // source name in the message.
                    var shortcutColumn = managedList.Columns.FirstOrDefault(column => column.Id == this.ShortcutMapping.ShortcutColumnId);
                    var resultColumn = managedList.Columns.FirstOrDefault(column => column.Id == this.ShortcutMapping.ResultColumnId);
                    if (shortcutColumn == null || resultColumn == null) {
                        throw new Exception(dje_z2E3CB29CSVZG6RVPS6D93ETB9MPA_ejd.dje_q2B4XRTJTPBXSDVLD9RY8VEKLPR6WH95KVMSY6RA3XNXVAVDR4Y74X9X6KBH2TZNBUBSDC6CRKJWKR54FQN5KEJFRWEPGQ6FV6ZEFKSQ_ejd() + dje_zKLAAMP37K3567Q6CMLV6P4XVDUZAFFT29A_ejd.dje_z3REK7M6R_ejd(2049796373) + this.Name);
                    }

                    // The values come from the shortcut column; the result column is only checked
                    // for existence here.
                    rows = shortcutColumn.Rows.ToArray();
                } else {
                    rows = this.StaticList.Rows.ToArray();
                }
                // The cleanup works in three steps: duplicates are removed, blank, whitespace-only
                // and null entries are dropped, then the rest are sorted with the default string
                // comparer. Example: ["b", "", "a", "b", "  "] becomes ["b", "", "a", "  "], then
                // ["b", "a"], then ["a", "b"].
                rows = rows.Distinct().Where(row => !string.IsNullOrWhiteSpace(row)).OrderBy(row => row).ToArray();
                success = true;
            } catch (Exception ex) {
                // The inner exception's message is preferred when one exists, because it usually
                // holds the more specific cause.
                errorMsg = (ex.InnerException ?? ex).Message;
                success = false;
                // On failure the out array is null, not empty, so callers must check the return
                // value before using rows.
                rows = null;
            }

            return success;
        }

        public enum SourceTypes {
            StaticList,
            ShortcutMapping
        }

        /// <summary>
        /// All three Ids start as Guid.Empty; until they are set, a ShortcutMapping lookup finds no
        /// list and fails.
        /// </summary>
        public class ShortcutMappingSettings {
            private Guid managedListId = Guid.Empty;
            private Guid shortcutColumnId = Guid.Empty;
            private Guid resultColumnId = Guid.Empty;

            public ShortcutMappingSettings() {
                return;
            }

            public Guid ManagedListId {
                get {
                    return this.managedListId;
                }
                set {
                    this.managedListId = value;
                }
            }

            public Guid ShortcutColumnId {
                get {
                    return this.shortcutColumnId;
                }
                set {
                    this.shortcutColumnId = value;
                }
            }

            public Guid ResultColumnId {
                get {
                    return this.resultColumnId;
                }
                set {
                    this.resultColumnId = value;
                }
            }
        }

        /// <summary>
        /// Holds the fixed values used when SourceType is StaticList.
        /// </summary>
        public class StaticListSettings {
            private List<string> rows = new List<string>();

            public StaticListSettings() {
                return;
            }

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
}
