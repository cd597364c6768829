using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;

/// <summary>A collection that can be enumerated with an untyped enumerator.</summary>
internal interface IBasicEnumerable
{
    /// <summary>Returns an enumerator that iterates through the collection.</summary>
    /// <returns>An <see cref="IBasicEnumerator" /> that can be used to iterate through the collection.</returns>
    IBasicEnumerator GetBasicEnumerator();
}
