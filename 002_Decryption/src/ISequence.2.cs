/*
 * Declares a sequence contract whose only member hands out an untyped ICursor.
 */
using System.Security.Cryptography;
using System.Runtime.Versioning;
internal interface ISequence
{
    ICursor GetCursor();
}
