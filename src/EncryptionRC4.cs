using System;
using System.Configuration;
using System.Text;

public class EncryptionRC4
{
    /// <summary>
    /// The key, from the EncryptionRC4Key setting of Web.config.
    /// </summary>
    public string EncKey
    {
        get => ConfigurationManager.AppSettings["EncryptionRC4Key"];
    }

    /// <summary>
    /// RC4 of the UTF-8 bytes of the text, as upper-case hex, so that the same text and key always
    /// give the same stored value.
    /// </summary>
    public string Encrypt(string stringToEncrypt, string sEncryptionKey)
    {
        byte[] key = Encoding.UTF8.GetBytes(sEncryptionKey);
        byte[] data = Encoding.UTF8.GetBytes(stringToEncrypt);
        int[] s = new int[256];
        for (int i = 0; i < 256; i++)
            s[i] = i;

        for (int i = 0, j = 0; i < 256; i++)
        {
            j = (j + s[i] + key[i % key.Length]) % 256;
            int t = s[i]; s[i] = s[j]; s[j] = t;
        }

        StringBuilder sbResult = new StringBuilder(data.Length * 2);
        for (int n = 0, i = 0, j = 0; n < data.Length; n++)
        {
            i = (i + 1) % 256;
            j = (j + s[i]) % 256;
            int t = s[i]; s[i] = s[j]; s[j] = t;
            sbResult.Append((data[n] ^ s[(s[i] + s[j]) % 256]).ToString("X2"));
        }

        return sbResult.ToString();
    }
}
