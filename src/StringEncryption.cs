using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Hashing and encryption of the saved data: CommonUtil stores each key as its MD5-16 and each
/// value DES-encrypted; the password is sent to the server as its MD5-16.
/// </summary>
public class StringEncryption
{
    /// <summary>
    /// The middle 16 hex characters of the MD5 of the text.
    /// </summary>
    public static string GetMd5_16(string text)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(text));
        return BitConverter.ToString(hash, 4, 8).Replace("-", string.Empty);
    }

    /// <summary>
    /// DES (CBC) with the key's first 8 bytes, zero-padded, as both key and IV; the result is
    /// Base64.
    /// </summary>
    public static string EncryptDES(string text, string key)
    {
        byte[] data = Encoding.UTF8.GetBytes(text);
        using (DES des = DES.Create())
        using (ICryptoTransform encryptor = des.CreateEncryptor(GetKey(key), GetKey(key)))
        {
            return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
        }
    }

    public static string DecryptDES(string text, string key)
    {
        byte[] data = Convert.FromBase64String(text);
        using (DES des = DES.Create())
        using (ICryptoTransform decryptor = des.CreateDecryptor(GetKey(key), GetKey(key)))
        {
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
        }
    }

    private static byte[] GetKey(string key)
    {
        byte[] keyBytes = new byte[8];
        byte[] source = Encoding.UTF8.GetBytes(key);
        Array.Copy(source, keyBytes, Math.Min(source.Length, keyBytes.Length));
        return keyBytes;
    }
}
