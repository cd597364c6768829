/*
 * Holds the fields decoded from a license key; defaults fail the quantity check.
 */
using System;

namespace Decryption.Version4
{
    public class PLInfo
    {
        public PIDType LType = PIDType.Demo_30_Days;
        public DateTime PurchaseDate = DateTime.MinValue;
        public string RegName = string.Empty;

        public int Quantity = 0;
    }
}
