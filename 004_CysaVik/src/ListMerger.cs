/*
 * Builds every concatenation that takes one string from each input list, in list order, by folding
 * the lists pairwise from left to right: for example, [a, b] and [x, y] give [ax, ay, bx, by].
 */
using System.Collections.Generic;
using System.Linq;

namespace CysaVik
{
    public class ListMerger
    {
        public static List<string> GetMerged(List<List<string>> lists)
        {
            if (!lists.Any())
            {
                return new List<string>();
            }

            // With only one list, that same list instance is returned unchanged.
            var merged = lists[0];

            for (var i = 1; i < lists.Count; i++)
            {
                merged = Merge(merged, lists[i]);
            }

            return merged;
        }

        private static List<string> Merge(List<string> a, List<string> b)
        {
            // An empty list on either side makes the product empty.
            var result = new List<string>();

            foreach (var aItem in a)
            {
                foreach (var bItem in b)
                {
                    result.Add(aItem + bItem);
                }
            }

            return result;
        }
    }
}
