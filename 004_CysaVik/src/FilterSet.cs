using CysaVik;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    /// <summary>
    /// A list of criteria combined under one logic mode. In Or mode the analyzer treats every
    /// active criterion as its own OR block.
    /// </summary>
    public class FilterSet
    {
        public enum LogicMode
        {
            And,
            Or
        }

        #region Members

        /// <summary>
        /// Set through the public setter, so other code can replace this list, including with null.
        /// </summary>
        private List<FilterCriteria> _Criteria = new List<FilterCriteria>();

        #endregion Members

        //------------------------------------------------------------
        #region Properties

        public List<FilterCriteria> Criteria
        {
            get { return _Criteria; }
            set { _Criteria = value; }
        }

        private LogicMode _Logic;

        public LogicMode Logic
        {
            get { return _Logic; }
            set { _Logic = value; }
        }
        #endregion Properties

        //------------------------------------------------------------
        #region Methods

        /// <summary>
        /// Get the number of active filter criteria
        /// </summary>
        /// <returns>Number of active filters</returns>
        public int GetActiveFilterCount()
        {
            // Only active criteria are counted. Inactive ones stay in the list but take no part.
            return Criteria.Count(f => f.Active);
        }

        /// <summary>
        /// Check if any filters are active
        /// </summary>
        /// <returns>True if at least one filter is active</returns>
        public bool HasActiveFilters()
        {
            return Criteria.Any(f => f.Active);
        }

        #endregion Methods

        //------------------------------------------------------------
        #region Overriden Object Methods 

        /// <summary>
        /// Get a string representation of this class.
        /// </summary>
        /// <returns>The string representation of this class.</returns>
        /// <remarks>
        /// This method was overloaded to help diagnose the state of the 
        /// class. Do not rely on this string being formatted in a 
        /// particular way, as it may change at any time.
        /// </remarks>
        public override string ToString()
        {
            // Only active criteria are counted here, so the number can be smaller than
            // Criteria.Count.
            return $"{GetActiveFilterCount()} criteria, {Logic})";
        }

        #endregion // Overriden Object Methods
    }
}
