/*
 * String helpers for clipping and cutting text, plus RSA encryption for the stored password.
 * Encryption and decryption open the same persisted key container, so text encrypted with a key
 * decrypts later with that key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Obsalin;

public static class StringHelper
{
    /// <summary>
    /// Clips to at most length characters, so Left("abc", 5) gives "abc".
    /// </summary>
    public static string Left(string text, int length) => text.Substring(0, Math.Min(length, text.Length));

    public static string Right(string text, int length) => text.Substring(Math.Max(0, text.Length - length));

    public static string GetBetween(string text, string start, string end)
    {
        var from = text.IndexOf(start);
        // The end marker is searched only after the start marker, so GetBetween("a[b]c", "[", "]")
        // gives "b"; if either marker is missing, the result is "".
        var to = from < 0 ? -1 : text.IndexOf(end, from + start.Length);
        return to < 0 ? "" : text.Substring(from + start.Length, to - from - start.Length);
    }

    public static string EncryptRSA(this string text, string key)
    {
        using var rsa = KeyPair(key);
        // The true argument selects OAEP padding, and the cipher bytes come back as Base64.
        return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using var rsa = KeyPair(key);
        return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
    }

    // The key pair persists in a key container named by the key, the program's own when the key is "".
    static RSACryptoServiceProvider KeyPair(string key) =>
        new(new CspParameters { KeyContainerName = key == "" ? "Obsalin" : key });
}
