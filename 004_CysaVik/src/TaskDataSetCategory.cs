/*
 * Category-task record listing the categories applied in this run and joining them into its log
 * detail.
 */
using System.Collections.Generic;
using CysaVik;

namespace CysaVik {
    public class TaskDataSetCategory : TaskData {
        private List<string> _AppliedCategories = new();

        public TaskDataSetCategory() {}

        /// <summary>Categories that were added to the email in this run (for logging).</summary>
        public List<string> AppliedCategories {
            get => _AppliedCategories;
            set => _AppliedCategories = value;
        }

        protected override string GetLogCaption() => SharedGlobalStrings.LogKategorieGesetzt;

        protected override string GetLogDetail() {
            // A null list makes the null-conditional comparison false, so null and empty both give
            // an empty detail; ["Red", "Blue"] gives "Red, Blue".
            if (AppliedCategories?.Count > 0)
                return string.Join(", ", AppliedCategories);
            return string.Empty;
        }
    }
}
