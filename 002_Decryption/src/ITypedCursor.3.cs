/*
 * Joins ICursor and IReleasable, and adds a GetCurrent returning T that hides the object version.
 */
using System.Security.Cryptography;
using System.Runtime.Versioning;
internal interface ITypedCursor<T> : ICursor, IReleasable
{
    [System.Runtime.CompilerServices.SpecialName]
    new T GetCurrent();
}
