/*
 * Encrypts text to Base64 and back with DES, using the first 8 UTF-8 bytes of the caller's key and
 * a fixed IV. With DESCryptoServiceProvider's defaults this is CBC with PKCS7 padding, so Decrypt
 * reverses Encrypt only when both get the same key string.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

public class Encryption64
{
    private byte[] key = new byte[0];
    private byte[] IV = {18, 52, 86, 120, 144, 171, 205, 239};

    public string Decrypt(string stringToDecrypt, string sEncryptionKey)
    {
        byte[] inputByteArray = new byte[stringToDecrypt.Length + 1];
        
        // Only the first 8 UTF-8 bytes count, so keys that share them are interchangeable; a key
        // under 8 bytes gives a size DES rejects.
        key = System.Text.Encoding.UTF8.GetBytes(sEncryptionKey).Take(8).ToArray();
        using DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        inputByteArray = Convert.FromBase64String(stringToDecrypt);
        
        using MemoryStream ms = new MemoryStream();
        using ICryptoTransform transform = des.CreateDecryptor(key, IV);
        using CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);
       
        cs.Write(inputByteArray, 0, inputByteArray.Length);
        // Removing the padding here can throw when the key or the data does not match.
        cs.FlushFinalBlock();

        return System.Text.Encoding.UTF8.GetString(ms.ToArray());
    }

    public string Encrypt(string stringToEncrypt, string SEncryptionKey)
    {
        key = System.Text.Encoding.UTF8.GetBytes(SEncryptionKey).Take(8).ToArray();
        using DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(stringToEncrypt);
        using MemoryStream ms = new MemoryStream();
        using ICryptoTransform transform = des.CreateEncryptor(key, IV);
        using CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write);

        cs.Write(inputByteArray, 0, inputByteArray.Length);
        // Pads to a multiple of 8 bytes: 5 input bytes give 8 bytes (12 Base64 chars), and 8 give
        // 16 bytes (24 chars).
        cs.FlushFinalBlock();

        return Convert.ToBase64String(ms.ToArray());
    }
}
