// Stand-in for DevExpress.Data.Filtering: its caller (005 ProfileSelectionItem) only imports the namespace.
namespace DevExpress.Data.Filtering
{
    internal static class NamespaceMarker
    {
    }
}
