/*
 * Declares a single-method contract for types that expose a Release operation.
 */
using System.Security.Cryptography;
using System.Runtime.Versioning;
internal interface IReleasable
{
    void Release();
}
