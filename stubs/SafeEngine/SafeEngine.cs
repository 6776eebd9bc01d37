// Stand-in for the USB key's two vendor libraries (the SafeEngine COM control and the CACan
// device library), which exist only for Windows and the real key. The "key" is a folder: the one
// named by the environment variable USBKEY, else ~/usbkey. It holds cert.pem (the key's
// certificate) and stamp.png (the key's stamp image); stubs/make-test-key.sh makes one. No folder
// means no key: ErrorCode turns non-zero and the image is null.
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace SAFEENGINECOMLib
{
    public interface ISafeEngineCtl
    {
        int ErrorCode { get; }
        void SEH_ClearSession();
        void SEH_InitialSession(int deviceType, string devParam, string pin, int timeout, int certType, string certChain, string crl);
        string SEH_GetSelfCertificate(int certType, string device, string pin);
        int SEH_IsOneCertType(string cert);
    }

    public class SafeEngineCtlClass : ISafeEngineCtl
    {
        /// <summary>签章证书扩展项</summary>
        const string SignCodeOid = "1.2.156.112570.13.101";

        public int ErrorCode { get; private set; }

        public void SEH_ClearSession()
        {
            ErrorCode = 0;
        }

        public void SEH_InitialSession(int deviceType, string devParam, string pin, int timeout, int certType, string certChain, string crl)
        {
            ErrorCode = File.Exists(CACanLib.USBDevice.KeyFile("cert.pem")) ? 0 : -1;
        }

        public string SEH_GetSelfCertificate(int certType, string device, string pin)
        {
            string path = CACanLib.USBDevice.KeyFile("cert.pem");
            if (!File.Exists(path))
            {
                ErrorCode = -1;
                return "";
            }
            ErrorCode = 0;
            return File.ReadAllText(path);
        }

        public int SEH_IsOneCertType(string cert)
        {
            try
            {
                X509Certificate2 x509 = new X509Certificate2(System.Text.Encoding.ASCII.GetBytes(cert));
                ErrorCode = 0;
                return x509.Extensions[SignCodeOid] != null ? 1 : 0;
            }
            catch (Exception)
            {
                ErrorCode = -2;
                return 0;
            }
        }
    }
}

namespace CACanLib
{
    public static class USBDevice
    {
        internal static string KeyFile(string name)
        {
            string dir = Environment.GetEnvironmentVariable("USBKEY");
            if (string.IsNullOrEmpty(dir))
            {
                dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "usbkey");
            }
            return Path.Combine(dir, name);
        }

        /// <summary>读取介质中的印章图片，没有介质时返回 null</summary>
        public static Image GetImgFromDevice()
        {
            string path = KeyFile("stamp.png");
            if (!File.Exists(path))
            {
                return null;
            }
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }
    }
}
