namespace CysaVik {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class SharedResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SharedResources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        internal static global::System.Resources.ResourceManager GetResourceManager() {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new KeyNameResourceManager(StringDecryptor.Decrypt(2049785411), typeof(SharedResources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        internal static global::System.Globalization.CultureInfo GetCulture() {
            return resourceCulture;
        }
        
        internal static void SetCulture(global::System.Globalization.CultureInfo culture) {
            resourceCulture = culture;
        }
        
        internal static string ProfinetDeviceName() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785455), resourceCulture);
        }
        
        internal static string CloudAuHibNumber() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785375), resourceCulture);
        }
        
        internal static string CustomPairingPassword() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785397), resourceCulture);
        }
        
        internal static string UseCookieInHttpRequests() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785536), resourceCulture);
        }
        
        internal static string ProgrammingHeader() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785500), resourceCulture);
        }
        
        internal static string ProgrammingHeaderAlternate() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785487), resourceCulture);
        }
        
        internal static string UseProxyAuthentication() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785529), resourceCulture);
        }
        
        internal static string CloudSoftwareVersion() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785689), resourceCulture);
        }
        
        internal static string CloudTimestampUtc() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785714), resourceCulture);
        }
        
        internal static string KeyPairingPassword() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785697), resourceCulture);
        }
        
        internal static string KeyId() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785617), resourceCulture);
        }
        
        internal static string MacAddress() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785605), resourceCulture);
        }
        
        internal static string EnableTracking() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785657), resourceCulture);
        }
        
        internal static string UseProxyServer() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785818), resourceCulture);
        }
        
        internal static string GatewayAddress() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785803), resourceCulture);
        }
        
        internal static string DomainName() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785824), resourceCulture);
        }
        
        internal static string AutoBindForeignKeys() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785741), resourceCulture);
        }
        
        internal static string ManagementToken() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049785763), resourceCulture);
        }
        
        internal static string UseProxyUserAgent() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783896), resourceCulture);
        }
        
        internal static string Index() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783922), resourceCulture);
        }
        
        internal static string InterfaceName() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783912), resourceCulture);
        }
        
        internal static string MainMemory() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783820), resourceCulture);
        }
        
        internal static string NetworkConfigurations() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783857), resourceCulture);
        }
        
        internal static string Port() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784013), resourceCulture);
        }
        
        internal static string Exceptions() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784036), resourceCulture);
        }
        
        internal static string ProxySettings() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783964), resourceCulture);
        }
        
        internal static string Proxy() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783937), resourceCulture);
        }
        
        internal static string RemoteMachineIpAddress() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783987), resourceCulture);
        }
        
        internal static string RemoteMachineCpuArchitecture() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783980), resourceCulture);
        }
        
        internal static string RemoteMachineWlanMacAddress() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784134), resourceCulture);
        }
        
        internal static string RemoteMachineMacAddress() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784191), resourceCulture);
        }
        
        internal static string RemoteMachineNameWithoutDomain() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784171), resourceCulture);
        }
        
        internal static string SystemUserName() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784071), resourceCulture);
        }
        
        internal static string DiskSerialNumber() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784112), resourceCulture);
        }
        
        internal static string DiskModel() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784104), resourceCulture);
        }
        
        internal static string InterfaceBinding() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784308), resourceCulture);
        }
        
        internal static string SmtpPassword() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784214), resourceCulture);
        }
        
        internal static string SmtpServer() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784216), resourceCulture);
        }
        
        internal static string SmtpPort() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784203), resourceCulture);
        }
        
        internal static string CachedPairingPassword() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784229), resourceCulture);
        }
        
        internal static string SerialPortLibraryLicenseNotice() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784412), resourceCulture);
        }
        
        internal static string SerialPortLibraryLicenseNoticeCopy() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784427), resourceCulture);
        }
        
        internal static string CloudTenantAndDeviceNumber() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784328), resourceCulture);
        }
        
        internal static string SetIpv6ProtectionLevelFailed() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784519), resourceCulture);
        }
        
        internal static string AllowIpv6Unavailable() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784554), resourceCulture);
        }
        
        internal static string CertificateValidationStepFailed() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784476), resourceCulture);
        }
        
        internal static string TlsCertificateValidationFailed() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784508), resourceCulture);
        }
        
        internal static string CreateAdapterEnumerator() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784665), resourceCulture);
        }
        
        internal static string FilePosition() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784697), resourceCulture);
        }
        
        internal static string SoftwareVersionBuiltOn() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784578), resourceCulture);
        }
        
        internal static string EndpointsDecryptionFailed() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784784), resourceCulture);
        }
        
        internal static string Base64DecodingFailed() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784825), resourceCulture);
        }
        
        internal static string OwnCertificateCorrupt() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784814), resourceCulture);
        }
        
        internal static string DecryptionFailed() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784732), resourceCulture);
        }
        
        internal static string NullText() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049784757), resourceCulture);
        }
        
        internal static string LicensedTo() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782868), resourceCulture);
        }
        
        internal static string LineBreak() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782901), resourceCulture);
        }
        
        internal static string InvalidUserAgent() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782887), resourceCulture);
        }
        
        internal static string ProxyServerUnknownHint() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782804), resourceCulture);
        }
        
        internal static string ProxyPermissionHint() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782837), resourceCulture);
        }
        
        internal static string NotForProductionUse() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782997), resourceCulture);
        }
        
        internal static string Certificate() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783027), resourceCulture);
        }
        
        internal static string NoneText() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783023), resourceCulture);
        }
        
        internal static string EndpointCertificateInvalid() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782929), resourceCulture);
        }
        
        internal static string QuoteEntity() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782963), resourceCulture);
        }
        
        internal static string LessThanEntity() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049782958), resourceCulture);
        }
        
        internal static string NonBreakingSpaceEntity() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783132), resourceCulture);
        }
        
        internal static string ApostropheEntity() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783119), resourceCulture);
        }
        
        internal static string HashSign() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783165), resourceCulture);
        }
        
        internal static string AmpersandEntity() {
            return GetResourceManager().GetString(StringDecryptor.Decrypt(2049783148), resourceCulture);
        }
    }
}
