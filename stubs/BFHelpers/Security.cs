// Stand-in for the MD5 helper of the BF.NetChannel data library: the MD5 hash of the UTF-8 text
// as lower-case hex.
using System.Security.Cryptography;
using System.Text;

namespace BF.NetChannel.Common.DataHelper.DataEncrypt
{
    public static class Security
    {
        public static string MD5Encrypt(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hex = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
