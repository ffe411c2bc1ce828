using System;
using Xunit;

public class EncryptionTests
{
    [Fact]
    public void DesRoundTripsWithTheSameKeyOnly()
    {
        var des = new Encryption64();
        string cipher = des.Encrypt("4111111111111111 O'Neil", "abcdefgh");

        Assert.NotEqual("4111111111111111 O'Neil", cipher);
        Assert.Equal("4111111111111111 O'Neil", des.Decrypt(cipher, "abcdefgh"));
        Assert.ThrowsAny<Exception>(() => des.Decrypt(cipher, "hgfedcba"));
        // Failures throw: no error text comes back as plain or cipher text.
        Assert.Throws<FormatException>(() => des.Decrypt("not base64!", "abcdefgh"));
        Assert.ThrowsAny<Exception>(() => des.Encrypt("4111111111111111", "short"));
        // The key is its first 8 bytes, so a key with non-ASCII characters works as well.
        Assert.Equal("4111111111111111", des.Decrypt(des.Encrypt("4111111111111111", "clé secrète"), "clé secrète"));
    }

    [Fact]
    public void RC4GivesTheSameTextForTheSameCardAndKey()
    {
        var rc4 = new EncryptionRC4();
        string cipher = rc4.Encrypt("4111111111111111", rc4.EncKey);

        Assert.Matches("^[0-9A-F]{32}$", cipher);
        Assert.Equal(cipher, rc4.Encrypt("4111111111111111", rc4.EncKey));
        Assert.NotEqual(cipher, rc4.Encrypt("4111111111111111", "another key"));
        // The RC4 test vector: key "Key", plain text "Plaintext".
        Assert.Equal("BBF316E8D940AF0AD3", rc4.Encrypt("Plaintext", "Key"));
    }
}
