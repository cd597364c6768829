using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;

/// <summary>A typed enumerator that can also release its resources.</summary>
internal interface ITypedEnumerator<T> : IBasicEnumerator, IReleasable
{
    /// <summary>Gets the current element in the collection.</summary>
    /// <returns>The current element in the collection.</returns>
    [System.Runtime.CompilerServices.SpecialName]
    T GetCurrent();
}
