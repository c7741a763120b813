using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NewFirewall;
using Xunit;

// The key is the stand-in under stubs/usbkey: `usbkey plug` makes it beside the libraries and
// `usbkey issue` is the certificate server. GreatWall loads the libraries from the current folder.
public class GreatWallTests
{
    const string KeyId = "5A3F09C1D2E4B867";
    static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');

    static GreatWallTests()
    {
        Environment.CurrentDirectory = Dir;
    }

    static string Usbkey(params string[] args)
    {
        var p = Process.Start(new ProcessStartInfo(Path.Combine(Dir, "usbkey"), string.Join(" ", args))
        {
            UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Dir,
        });
        string output = p.StandardOutput.ReadToEnd().Trim();
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
        return output;
    }

    static void PlugKey(string pin = "000001")
    {
        Usbkey("plug", Dir, KeyId, pin);
        new GreatWall();
        GreatWall.initialCertificate(0);
    }

    // The key's requests, answered by the server: the certificates' hex, GM then GJ.
    static string RequestCertificates(int days)
    {
        Assert.True(GreatWall.MakeCertFileFun(out string gjgm));
        return Usbkey("issue", days.ToString(), gjgm);
    }

    static string InstallCertificates(int days)
    {
        string certs = RequestCertificates(days);
        GreatWall.HexStringToCerFile(certs);
        return certs;
    }

    [Fact]
    public void DeviceIdsComeFromTheMachineAndTheKey()
    {
        PlugKey();
        string cpu = GreatWall.GetCurrentDevID1();
        Assert.Matches("^[0-9A-F]{16}$", cpu);
        Assert.NotEqual(new string('F', 16), cpu);
        Assert.Equal(cpu.Select(c => (byte)Convert.ToInt32(c.ToString(), 16)), GreatWall.GetCurrentDevID());
        Assert.False(string.IsNullOrEmpty(GreatWall.GetPhysicalMedia()));
        Assert.Equal(KeyId, GreatWall.GetDevID(0));
    }

    [Fact]
    public void CertificateIsRequestedInstalledReadAndAnalysed()
    {
        PlugKey();
        InstallCertificates(30);
        Assert.False(File.Exists(Path.Combine(Dir, KeyId + "_Gj.bin")));

        Result r = GreatWall.analyCert(out int days);
        Assert.True(r.isSuccess, r.message);
        Assert.Equal(30, days);

        int len = 0;
        byte[] cert = new byte[200];
        Assert.True(GreatWall.certificateReading(1, ref len, ref cert).isSuccess);
        Assert.Equal(156, cert.Length);
        Assert.Equal(KeyId, Encoding.ASCII.GetString(cert, 5, 16));
    }

    [Fact]
    public void KeyEncryptsAndDecrypts()
    {
        PlugKey();
        InstallCertificates(30);
        byte[] data = Enumerable.Range(1, 96).Select(i => (byte)i).ToArray();
        int len = 0;
        Assert.True(GreatWall.publicKeyEncryption(data, ref len, out byte[] enc).isSuccess);
        Assert.Equal(192, len);
        Assert.Equal(data, GreatWall.GetDevKeyDec(0, enc.Take(len).ToArray()));

        byte[] key = Enumerable.Range(0, 16).Select(i => (byte)(i * 7)).ToArray();
        Assert.True(GreatWall.SymmetricKeyEncryptionAndDecryption(0, 16, key, GreatWall.CalcMode.ENC, ref len, out byte[] sym).isSuccess);
        int certLen = 0;
        byte[] cert = new byte[200];
        GreatWall.certificateReading(0, ref certLen, ref cert);
        using (var aes = Aes.Create())
        {
            aes.Mode = CipherMode.ECB;
            aes.Key = key;
            Assert.Equal(aes.CreateEncryptor().TransformFinalBlock(cert, 5, 28), sym);
        }
    }

    [Fact]
    public void ExpiredCertificateFailsAnalysis()
    {
        PlugKey();
        InstallCertificates(-1);
        Result r = GreatWall.analyCert(out int days);
        Assert.False(r.isSuccess);
        Assert.True(r.message.Contains("证书已过期"), r.message);
        Assert.Equal(0, days);
    }

    [Fact]
    public void CertificateThatIsAlteredOrForAnotherKeyIsNotInstalled()
    {
        PlugKey();
        string certs = RequestCertificates(30);
        string gj = certs.Substring(certs.Length / 2);
        string file = Path.Combine(Dir, "gj.ict");
        string root = Dir + "\\GJ_root.rct";
        GreatWall.initialCertificate(0);
        // The end date (bytes 21-23) moved to 99-12-31.
        File.WriteAllBytes(file, GreatWall.ToBytesFromHexString1(gj.Substring(0, 42) + "991231" + gj.Substring(48)));
        Assert.Contains("验证身份证书失败", GreatWall.importCert(root, file).message);

        File.WriteAllBytes(file, GreatWall.ToBytesFromHexString1(gj));
        PlugKey();
        Assert.Contains("是与设备不匹配", GreatWall.importCert(root, file).message);
        Assert.Contains("证书不存在", GreatWall.analyCert(out _).message);
    }

    [Fact]
    public void AlteredCiphertextIsRefused()
    {
        PlugKey();
        int len = 0;
        GreatWall.publicKeyEncryption(new byte[16], ref len, out byte[] enc);
        enc[100] ^= 1;
        int outLen = 0;
        Assert.Contains("ECC加解密失败", GreatWall.privateKeyDecryption(0, enc.Take(len).ToArray(), ref outLen, out _).message);
    }

    [Fact]
    public void EnvironmentNeedsThePluggedKeyAndItsPin()
    {
        PlugKey("123456");
        Assert.Contains("PIN码错误", GreatWall.initialCertificate(0).message);
        File.Delete(Path.Combine(Dir, "USK200C_GM.key"));
        Assert.Contains("设备已移除", GreatWall.initialCertificate(1).message);
    }
}
