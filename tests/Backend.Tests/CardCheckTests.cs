/*
 * Exercises the card helpers: the Luhn check with and without spaces, the check digit on 16- and
 * 15-digit numbers, the brand read from the leading digits, and the range NumberRand returns.
 */
using Xunit;

public class CardCheckTests
{
    [Fact]
    public void ValidateCreditCardNumberRunsTheLuhnCheck()
    {
        // Luhn trace for 4111111111111111: doubling every second digit from the right gives 8 plus
        // seven 2s (22), and the other eight 1s add 8, so the total is 30 and the check passes.
        Assert.True(Functions.ValidateCreditCardNumber("4111 1111 1111 1111"));
        Assert.True(Functions.ValidateCreditCardNumber("378282246310005"));
        Assert.False(Functions.ValidateCreditCardNumber("4111111111111112"));
        // For these twelve digits, the doubled ones give 8 plus five 2s (18), and the rest add 6,
        // so the total is 24 and the check fails.
        Assert.False(Functions.ValidateCreditCardNumber("411111111111"));
    }

    [Fact]
    public void CreditCardCheckDigitChecksTheLastDigitForEvenAndOddLengths()
    {
        Assert.True(Functions.CreditCardCheckDigit("4111111111111111"));
        Assert.True(Functions.CreditCardCheckDigit("378282246310005"));
        Assert.False(Functions.CreditCardCheckDigit("4111111111111112"));
        Assert.False(Functions.CreditCardCheckDigit("378282246310006"));
    }

    [Theory]
    [InlineData("378282246310005", "Amex")]
    [InlineData("5105105105105100", "MasterCard")]
    [InlineData("4111111111111111", "Visa")]
    [InlineData("30569309025904", "Diners")]
    [InlineData("38520000023237", "Diners")]
    [InlineData("201400000000009", "enRoute")]
    [InlineData("6011111111111117", "Discover")]
    [InlineData("3530111333300000", "JBC")]
    [InlineData("213100000000000", "JBC")]
    [InlineData("9111111111111111", "Unknown")]
    public void CreditCardTypIsTakenFromThePrefix(string number, string type)
    {
        Assert.Equal(type, Functions.CreditCardTyp(number));
    }

    [Fact]
    public void NumberRandStaysBelowAMillion()
    {
        int r = Functions.NumberRand();
        Assert.InRange(r, 0, 999999);
    }
}
