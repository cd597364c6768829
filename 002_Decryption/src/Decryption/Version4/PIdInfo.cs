/*
 * Holds the identifier strings for each product type and maps every PIDType to its array.
 * LManager4 calls InitPLinfo before decoding a key, then tries each string of each type in turn,
 * so these arrays are the candidate keys for decryption. The fields are public and can be set
 * before a read, but the dictionary picks them up only when InitPLinfo runs.
 */
using System.Collections.Generic;

namespace Decryption.Version4
{
    public class PIdInfo
    {
        /// <summary>
        /// An array allows several identifiers per type; within one array, the first string that
        /// decrypts the key wins.
        /// </summary>
        public string[] PID_Demo_30_Days = {"PID_PLACEHOLDER"};

        /// <summary>
        /// Types are grouped by term: lifetime, one year and three years. Only the demo type gets
        /// the 30-day rule in LManager4; all others go through the signed-info check.
        /// </summary>
        public string[] PID_Users_1_Lifetime = {"PID_PLACEHOLDER"};
        public string[] PID_Users_5_Lifetime = {"PID_PLACEHOLDER"};
        public string[] PID_Users_10_Lifetime = {"PID_PLACEHOLDER"};
        public string[] PID_Users_25_Lifetime = {"PID_PLACEHOLDER"};
        public string[] PID_Users_100_Lifetime = {"PID_PLACEHOLDER"};
        public string[] PID_Site_Lifetime = {"PID_PLACEHOLDER"};
        public string[] PID_Enterprise_Lifetime = {"PID_PLACEHOLDER"};
        public string[] PID_UsersC_Lifetime = {"PID_PLACEHOLDER"};

        public string[] PID_Users1_Years1 = {"PID_PLACEHOLDER"};
        public string[] PID_Users5_Years1 = {"PID_PLACEHOLDER"};
        public string[] PID_Users10_Years1 = {"PID_PLACEHOLDER"};
        public string[] PID_Users25_Years1 = {"PID_PLACEHOLDER"};
        public string[] PID_Users100_Years1 = {"PID_PLACEHOLDER"};
        public string[] PID_Site_Years1 = {"PID_PLACEHOLDER"};
        public string[] PID_Enterprise_Years1 = {"PID_PLACEHOLDER"};
        public string[] PID_UsersC_Years1 = {"PID_PLACEHOLDER"};

        public string[] PID_Users1_Years3 = {"PID_PLACEHOLDER"};
        public string[] PID_Users5_Years3 = {"PID_PLACEHOLDER"};
        public string[] PID_Users10_Years3 = {"PID_PLACEHOLDER"};
        public string[] PID_Users25_Years3 = {"PID_PLACEHOLDER"};
        public string[] PID_Users100_Years3 = {"PID_PLACEHOLDER"};
        public string[] PID_Site_Years3 = {"PID_PLACEHOLDER"};
        public string[] PID_Enterprise_Years3 = {"PID_PLACEHOLDER"};
        public string[] PID_UsersC_Years3 = {"PID_PLACEHOLDER"};

        /// <summary>
        /// Null until InitPLinfo runs. LManager4's decode indexes it by every PIDType value, so it
        /// must be built first and cover the whole enum.
        /// </summary>
        internal Dictionary<PIDType, string[]> PIDs;

        internal void InitPLinfo()
        {
            // Each entry holds a reference to the field's array, so changing an element shows at
            // once, while assigning a new array to a field needs another call. A new dictionary is
            // built on each call, so repeated calls replace the old one.
            PIDs = new Dictionary<PIDType, string[]>
            {
                { PIDType.Demo_30_Days, PID_Demo_30_Days },

                { PIDType.Users1_Lifetime, PID_Users_1_Lifetime },
                { PIDType.Users5_Lifetime, PID_Users_5_Lifetime },
                { PIDType.Users10_Lifetime, PID_Users_10_Lifetime },
                { PIDType.Users25_Lifetime, PID_Users_25_Lifetime },
                { PIDType.Users100_Lifetime, PID_Users_100_Lifetime },
                { PIDType.Site_Lifetime, PID_Site_Lifetime },
                { PIDType.Enterprise_Lifetime, PID_Enterprise_Lifetime },
                { PIDType.UsersC_Lifetime, PID_UsersC_Lifetime },

                { PIDType.Users1_Years1, PID_Users1_Years1 },
                { PIDType.Users5_Years1, PID_Users5_Years1 },
                { PIDType.Users10_Years1, PID_Users10_Years1 },
                { PIDType.Users25_Years1, PID_Users25_Years1 },
                { PIDType.Users100_Years1, PID_Users100_Years1 },
                { PIDType.Site_Years1, PID_Site_Years1 },
                { PIDType.Enterprise_Years1, PID_Enterprise_Years1 },
                { PIDType.UsersC_Years1, PID_UsersC_Years1 },

                { PIDType.Users1_Years3, PID_Users1_Years3 },
                { PIDType.Users5_Years3, PID_Users5_Years3 },
                { PIDType.Users10_Years3, PID_Users10_Years3 },
                { PIDType.Users25_Years3, PID_Users25_Years3 },
                { PIDType.Users100_Years3, PID_Users100_Years3 },
                { PIDType.Site_Years3, PID_Site_Years3 },
                { PIDType.Enterprise_Years3, PID_Enterprise_Years3 },
                { PIDType.UsersC_Years3, PID_UsersC_Years3 }
            };
        }
    }
}
