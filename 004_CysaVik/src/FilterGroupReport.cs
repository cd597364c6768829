/*
 * Collects the outcome of evaluating one indexed group of filter criteria: the criteria it holds,
 * those that failed and those that were skipped.
 */
using System;
using System.Collections.Generic;

namespace CysaVik
{
    public class FilterGroupReport
    {
        public FilterGroupReport()
        {
        }
        private int _Index;

        public int Index
        {
            get { return this._Index; }
            set { this._Index = value; }
        }
        private readonly List<FilterCriteria> _Criteria = new List<FilterCriteria>();

        public List<FilterCriteria> Criteria
        {
            get { return this._Criteria; }
        }
        /// <summary>
        /// The three lists are get-only references but stay mutable, so callers fill them with Add
        /// rather than replacing them.
        /// </summary>
        private readonly List<FilterCriteria> _Failed = new List<FilterCriteria>();

        public List<FilterCriteria> Failed
        {
            get { return this._Failed; }
        }
        private readonly List<FilterCriteria> _Skipped = new List<FilterCriteria>();

        public List<FilterCriteria> Skipped
        {
            get { return this._Skipped; }
        }
        /// <summary>
        /// Only failures decide the result: skipped criteria do not prevent a match, and a report
        /// with no failed entries, including an empty one, counts as matched.
        /// </summary>
        public bool Matched
        {
            get { return this.Failed.Count == 0; }
        }
    }
}
