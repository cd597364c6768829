// Stand-in for Rebex.Licensing, written from its callers (RebexLicenseHelper); the stand-in needs no key, Key only holds the value it is given.
namespace Rebex
{
    public static class Licensing
    {
        public static string? Key { get; set; }
    }
}
