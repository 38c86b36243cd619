// Stand-in for the TLS types that Mono 6 removed from Mono.Security and that Debian's xsp4 4.2 still
// names. It lets the patched xsp4 (see xsp4.sh) start; HTTPS is not supported. Every other
// Mono.Security type that xsp4 uses is forwarded to the real Mono.Security assembly.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

[assembly: AssemblyVersion("4.0.0.0")]
[assembly: TypeForwardedTo(typeof(Mono.Security.Authenticode.PrivateKey))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.PKCS12))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.X509Certificate))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.X509CertificateCollection))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.X509Extension))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.X509ExtensionCollection))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.Extensions.ExtendedKeyUsageExtension))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.Extensions.KeyUsageExtension))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.Extensions.KeyUsages))]
[assembly: TypeForwardedTo(typeof(Mono.Security.X509.Extensions.NetscapeCertTypeExtension))]

namespace Mono.Security.Protocol.Tls
{
	public enum SecurityProtocolType { Default = -1073741824, Ssl2 = 12, Ssl3 = 48, Tls = 192 }

	public delegate AsymmetricAlgorithm PrivateKeySelectionCallback(X509Certificate certificate, string targetHost);

	public delegate bool CertificateValidationCallback(X509Certificate certificate, int[] certificateErrors);

	public class SslStreamBase : MemoryStream
	{
		public int CipherStrength { get { return 0; } }
		public int KeyExchangeStrength { get { return 0; } }
	}

	public class SslServerStream : SslStreamBase
	{
		public PrivateKeySelectionCallback PrivateKeyCertSelectionDelegate { get; set; }
		public CertificateValidationCallback ClientCertValidationDelegate { get; set; }

		public SslServerStream(Stream stream, X509Certificate certificate, bool clientCertificateRequired, bool ownsStream)
		{
			throw new NotSupportedException("HTTPS is not supported by this host.");
		}
	}
}
