using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;

/// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
internal interface IReleasable
{
    /// <summary>Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
    void ReleaseResources();
}
