using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;

/// <summary>A collection that can be enumerated with a typed enumerator.</summary>
/// <typeparam name="T">The type of the enumerator value.</typeparam>
internal interface ITypedEnumerable<T> : IBasicEnumerable
{
    /// <summary>Returns a typed enumerator over the collection.</summary>
    /// <returns>A typed enumerator over the collection.</returns>
    ITypedEnumerator<T> GetEnumerator();
}
