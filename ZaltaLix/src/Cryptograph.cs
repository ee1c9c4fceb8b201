/*
 * Creates a Rijndael cipher whose key and IV come from PBKDF2 (Rfc2898DeriveBytes, 1000
 * iterations) over a rebuilt password and salt. Every instance therefore shares one key and IV,
 * and the caller owns and disposes it.
 */
using System.Security.Cryptography;
using System.Text;

namespace ZaltaLix
{
    // Rijndael暗号化アルゴリズムクラス
    public static class Cryptograph
    {
        /// <summary>
        /// インスタンスを生成
        /// </summary>
        /// <returns>暗号アルゴリズム</returns>
        public static RijndaelManaged CreateRijndael()
        {
            using (Rfc2898DeriveBytes deriv = new Rfc2898DeriveBytes(
                Password,
                Salt,
                1000))
            {
                RijndaelManaged rijndael = new RijndaelManaged();
                // Key is drawn before IV from one derived stream, so swapping the order changes
                // both. Default sizes take 32 and 16 bytes.
                rijndael.Key = deriv.GetBytes(rijndael.KeySize / 8);
                rijndael.IV = deriv.GetBytes(rijndael.BlockSize / 8);

                return rijndael;
            }
        }

        /// <summary>
        /// パスワード文字列
        /// </summary>
        private static string Password
        {
            get
            {
                StringBuilder result = new StringBuilder();
                string json = "PASSWORD_PLACEHOLDER";

                // Each output character is 256 minus the sum of a pair read from the end; with odd
                // length the first character is unused.
                for (int i = 0; i < (json.Length / 2); i++)
                {
                    result.Append((char)(256 - (json[json.Length - i * 2 - 1] + json[json.Length - i * 2 - 2])));
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// サルト文字列
        /// </summary>
        private static byte[] Salt
        {
            get
            {
                StringBuilder result = new StringBuilder();
                string json = "SALT_PLACEHOLDER";

                // Reverses the text, subtracts each code from 12576, then UTF-8 encodes.
                for (int i = 0; i < json.Length; i++)
                {
                    result.Append((char)(12576 - json[json.Length - i - 1]));
                }

                return Encoding.UTF8.GetBytes(result.ToString());
            }
        }
    }

}
