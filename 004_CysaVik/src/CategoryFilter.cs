/*
 * Decides whether an email's categories pass a filter built from a list of checked category names.
 * Both public checks treat an empty checked list as no filter and pass. Otherwise they run every
 * email category through ValidateCategory with the given operator.
 */
using System;
using System.Linq;
using System.Collections.Generic;



namespace CysaVik
{
    public class CategoryFilter
    {
        List<string> _CheckedCategories = new List<string>();

        public CategoryFilter()
        {
        }


        public List<string> CheckedCategories
        {
            get { return _CheckedCategories; }
            set { _CheckedCategories = value; }
        }


        public bool GetContainsIsValid(List<string> emailCategories, Filter.ComparisonOperators comparisonOperator)
        {
            if (!CheckedCategories.Any())
            {
                return true;
            }
            // The Any test is needed because All on an empty list is true, so an uncategorized
            // email fails here. With checked {Red}, the email {Red, Blue} also fails, because Blue
            // is not checked.
            return emailCategories.Any() && emailCategories.All(cat => ValidateCategory(cat, comparisonOperator));
        }


        public bool GetDoesNotContainIsValid(List<string> emailCategories, Filter.ComparisonOperators comparisonOperator)
        {
            if (!CheckedCategories.Any())
            {
                return true;
            }
            // There is no Any guard, so an email with no categories passes.
            return emailCategories.All(cat => ValidateCategory(cat, comparisonOperator));
        }


        /// <summary>
        /// Uses case-sensitive List.Contains. Any other operator returns false, so every non-empty
        /// category list fails.
        /// </summary>
        private bool ValidateCategory(string category, Filter.ComparisonOperators comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case Filter.ComparisonOperators.Contains:
                    return this.CheckedCategories.Contains(category);
                case Filter.ComparisonOperators.DoesNotContain:
                    return !this.CheckedCategories.Contains(category);
                default:
                    return false;
            }
        }
    }
}
