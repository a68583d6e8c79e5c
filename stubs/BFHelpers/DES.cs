// Stand-in for the DES helper of the BF.NetChannel data library: DES in CBC mode with the key
// as both key and IV (8 bytes), UTF-8 text in, Base64 text out.
using System;
using System.Security.Cryptography;
using System.Text;

namespace BF.NetChannel.Common.DataHelper.DataEncrypt
{
    public static class DES
    {
        public static string EncryptWebData(string text, byte[] key)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = key, IV = key })
            using (ICryptoTransform encryptor = des.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
