using System;
using System.Security.Cryptography;
using System.Text;

namespace Kryptografia
{
    /// <summary>
    /// Skrót SHA-1 hasła wysyłany przy logowaniu: Base64 z bajtów UTF-8, jak skrót MD5
    /// zapisywany w lokalnej bazie.
    /// </summary>
    public static class AlgSHA1
    {
        public static string EncryptAndGetString(string tekst)
        {
            using (SHA1 sha1 = SHA1.Create())
                return Convert.ToBase64String(sha1.ComputeHash(Encoding.UTF8.GetBytes(tekst)));
        }
    }

    /// <summary>
    /// Skrót MD5 hasła (klucz logowania): Base64 z bajtów UTF-8.
    /// </summary>
    public static class AlgMD5
    {
        public static string EncryptAndGetString(string tekst)
        {
            using (MD5 md5 = MD5.Create())
                return Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(tekst)));
        }
    }
}
