using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;

/// <summary>An untyped enumerator.</summary>
internal interface IBasicEnumerator
{
    /// <summary>Gets the current element in the collection.</summary>
    /// <returns>The current element in the collection.</returns>
    object GetCurrent();

    /// <summary>Advances the enumerator to the next element of the collection.</summary>
    /// <returns>true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.</returns>
    bool AdvanceToNext();

    /// <summary>Sets the enumerator to its initial position, which is before the first element in the collection.</summary>
    void ResetPosition();
}
