using System.Net;
using System.Net.Security;
using obsania.Sftp;
using Xunit;

namespace obsania.Tests
{
    public class CertificateCheckTests
    {
        [Fact]
        public void NameMismatch_IsForgivenForTheLogServiceHostsOnly()
        {
            HttpWebRequest service = (HttpWebRequest)WebRequest.Create("https://snw-syrinex.valbelix.com:8443/NdmsInterface/services/");
            HttpWebRequest other = (HttpWebRequest)WebRequest.Create("https://snw-syrinex.valbelix.com.cn/NdmsInterface/services/");

            Assert.True(HttpsUploadFile.ValidateServerCertificate(service, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
            Assert.False(HttpsUploadFile.ValidateServerCertificate(other, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
        }
    }
}
