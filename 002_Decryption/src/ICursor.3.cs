/*
 * Declares an untyped cursor contract: advance with a bool result, read the current item as
 * object, rewind.
 */
using System.Security.Cryptography;
using System.Runtime.Versioning;
internal interface ICursor
{
    bool Advance();
    object GetCurrent();
    void Rewind();
}
