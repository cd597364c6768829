// Stand-in for Rebex.Security.Certificates and Rebex.Security.Cryptography.Pkcs, written from their callers (SmimeHelper); hands on to System.Security.Cryptography.X509Certificates.
using System.Security.Cryptography.X509Certificates;

namespace Rebex.Security.Certificates
{
    public class Certificate
    {
        public Certificate(X509Certificate2 certificate)
        {
            Inner = certificate;
        }

        internal X509Certificate2 Inner { get; }
    }

    public class CertificateChain
    {
        private CertificateChain(List<Certificate> certificates)
        {
            Certificates = certificates;
        }

        internal List<Certificate> Certificates { get; }

        public static CertificateChain BuildFrom(Certificate certificate)
        {
            var list = new List<Certificate> { certificate };
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.Build(certificate.Inner);
                foreach (X509ChainElement element in chain.ChainElements)
                {
                    if (element.Certificate.Thumbprint != certificate.Inner.Thumbprint)
                        list.Add(new Certificate(element.Certificate));
                }
            }
            return new CertificateChain(list);
        }
    }

    public class CertificateFinder : Rebex.Security.Cryptography.Pkcs.ICertificateFinder
    {
        private readonly List<Certificate> _certificates;

        private CertificateFinder(List<Certificate> certificates)
        {
            _certificates = certificates;
        }

        public static Rebex.Security.Cryptography.Pkcs.ICertificateFinder CreateFinder(params CertificateChain[] chains)
        {
            return new CertificateFinder(chains.SelectMany(c => c.Certificates).ToList());
        }

        IEnumerable<X509Certificate2> Rebex.Security.Cryptography.Pkcs.ICertificateFinder.GetCertificates()
        {
            return _certificates.Select(c => c.Inner);
        }
    }
}

namespace Rebex.Security.Cryptography.Pkcs
{
    /// <summary>Supplies the certificates (with private keys where known) that decrypt and verify S/MIME messages.</summary>
    public interface ICertificateFinder
    {
        IEnumerable<X509Certificate2> GetCertificates();
    }

    /// <summary>The finder a message uses when none is set: the current user's personal certificate store.</summary>
    internal sealed class StoreCertificateFinder : ICertificateFinder
    {
        public IEnumerable<X509Certificate2> GetCertificates()
        {
            var result = new List<X509Certificate2>();
            try
            {
                using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.ReadOnly);
                    foreach (X509Certificate2 certificate in store.Certificates)
                        result.Add(certificate);
                }
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // no store on this machine: no certificates
            }
            return result;
        }
    }
}
