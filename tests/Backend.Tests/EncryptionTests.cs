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
        Assert.NotEqual("4111111111111111 O'Neil", des.Decrypt(cipher, "hgfedcba"));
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
