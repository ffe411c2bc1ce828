/*
 * Tests the form validators in Functions using WebForms controls built in memory. Each validator
 * takes an error Label and then each field paired with its label. It returns one "- ...<br>" line
 * per failing field in form order and marks that field's class as "field error". On failure it
 * also sets the heading in the error label. The constructor gives every test a current HttpContext
 * from Web.Request.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Xunit;

public class ValidationTests
{
    public ValidationTests()
    {
        Web.Request();
    }

    /// <summary>
    /// Gives the control the base class "field", so a failed check shows up as "field error".
    /// </summary>
    static T Styled<T>(T control) where T : WebControl
    {
        control.Attributes["class"] = "field";
        return control;
    }

    static TextBox Box(string text)
    {
        return Styled(new TextBox { Text = text });
    }

    /// <summary>
    /// An empty value is shown as a prompt meaning nothing is chosen. The selected value has to be
    /// among the values, or setting SelectedValue throws.
    /// </summary>
    static DropDownList List(string selected, params string[] values)
    {
        var list = Styled(new DropDownList());
        foreach (string value in values)
            list.Items.Add(new ListItem(value == "" ? "-- choose --" : value, value));
        list.SelectedValue = selected;
        return list;
    }

    static HtmlGenericControl Label()
    {
        return new HtmlGenericControl("label");
    }

    /// <summary>
    /// Every other contact field gets a valid value, so only first name, county and postcode can
    /// fail. The first-name box, its label and the error label are handed back for checking.
    /// </summary>
    string ContactForm(string firstName, string zip, string county, out TextBox firstBox, out Label error, out HtmlGenericControl firstLabel)
    {
        error = new Label();
        firstBox = Box(firstName);
        firstLabel = Label();
        return Functions.ValidateContactForm(error, firstBox, firstLabel, Box("O'Neil"), Label(), Box("1 High Street"), Label(),
            Box(""), Label(), Box("Truro"), Label(), List(county, "", "Cornwall"), Label(), Box(zip), Label(),
            Box("01872 123456"), Label(), Box("john.smith@example.com"), Label());
    }

    [Fact]
    public void ContactFormGivesTheDatabasesMessageForEachBadField()
    {
        Assert.Equal("", ContactForm("John", "TR1 2AB", "Cornwall", out TextBox first, out Label error, out _));
        Assert.Equal("", error.Text);

        // J0hn fails because of its digit, 12345 fails as a postcode, and an empty county counts
        // as no choice. The messages follow the argument order: first name, county, postcode.
        string msg = ContactForm("J0hn", "12345", "", out first, out error, out HtmlGenericControl firstLabel);
        Assert.Equal("- First name is missing or invalid.<br>- Please choose a county.<br>- Postcode is missing or invalid.<br>", msg);
        Assert.Equal("field error", first.Attributes["class"]);
        // A failed field's label is coloured #4da6ff with a trailing space, which the exact
        // comparison requires.
        Assert.Equal("#4da6ff ", firstLabel.Style["color"]);
        Assert.Equal("Fields are required *", error.Text);
    }

    [Fact]
    public void CardFormChecksNameNumberDateCodeAndAgreement()
    {
        int nextYear = DateTime.Now.Year + 1;
        var error = new Label();
        // December of next year is used, so the date is valid whenever the test runs.
        string msg = Functions.ValidateCCForm(error, Box("John Smith"), Label(), Box("4111111111111111"), Label(),
            List("12", "12"), List(nextYear.ToString(), nextYear.ToString()), Label(), Box("123"), Label(),
            new CheckBox { Checked = true }, Label());
        Assert.Equal("", msg);
        Assert.Equal("", error.Text);

        var month = List("1", "1");
        var year = List("2020", "2020");
        var agree = new CheckBox();
        // Five failures: a digit in the name, a card number one digit off the valid one above,
        // January 2020 already past, a two-digit code and an unticked agreement box.
        msg = Functions.ValidateCCForm(error, Box("John 5mith"), Label(), Box("4111111111111112"), Label(), month, year, Label(),
            Box("12"), Label(), agree, Label());
        Assert.Equal("- Name on card is missing or invalid.<br>- Card number is missing or invalid.<br>- This card has expired.<br>" +
            "- Security code is missing or invalid.<br>- You must agree to the terms and conditions.<br>", msg);
        // An expiry failure marks both the month list and the year list.
        Assert.Equal("field error", month.Attributes["class"]);
        Assert.Equal("field error", year.Attributes["class"]);
        Assert.Equal("Fields are required *", error.Text);
    }

    [Fact]
    public void ShortCardFormChecksNumberDateAndCode()
    {
        int thisYear = DateTime.Now.Year;
        var error = new Label();
        // A field fixed after a failed check loses its error style; one with no class at all passes too.
        var fixedNumber = Box("378282246310005");
        fixedNumber.Attributes["class"] = "field error";
        string msg = Functions.ValidateCCForm(error, fixedNumber, Label(), List(DateTime.Now.Month.ToString(), DateTime.Now.Month.ToString()),
            List(thisYear.ToString(), thisYear.ToString()), Label(), new TextBox { Text = "1234" }, Label());
        Assert.Equal("", msg);
        Assert.DoesNotContain("error", fixedNumber.Attributes["class"]);

        var number = Box("card");
        // Any month of last year is expired.
        msg = Functions.ValidateCCForm(error, number, Label(), List("1", "1"), List((thisYear - 1).ToString(), (thisYear - 1).ToString()), Label(), Box(""), Label());
        Assert.Equal("- Card number is missing or invalid.<br>- This card has expired.<br>- Security code is missing or invalid.<br>", msg);
        Assert.Equal("field error", number.Attributes["class"]);
        Assert.Equal("Fields are required *", error.Text);
    }

    [Fact]
    public void FormWithoutCardHolderColoursTheBadFields()
    {
        int nextYear = DateTime.Now.Year + 1;
        var error = new Label();
        var numberLabel = Label();
        // This variant also colours labels, #ffffff for a valid field and #ff3000 for a bad one.
        // Its messages and heading differ in wording and capitals from ValidateCCForm.
        string msg = Functions.ValidateCCFormWithoutCardHolder(error, Box("4111111111111111"), numberLabel, List("6", "6"),
            List(nextYear.ToString(), nextYear.ToString()), Label(), Box("123"), Label(), new CheckBox { Checked = true }, Label());
        Assert.Equal("", msg);
        Assert.Equal("#ffffff", numberLabel.Style["color"]);

        var dateLabel = Label();
        // numberLabel is reused, so its change from #ffffff to #ff3000 shows the colour is set
        // again on every call.
        msg = Functions.ValidateCCFormWithoutCardHolder(error, Box("4111111111111112"), numberLabel, List("1", "1"),
            List("2020", "2020"), dateLabel, Box("123"), Label(), new CheckBox { Checked = true }, Label());
        Assert.Equal("- Card Number is either missing or invalid.<br>This Credit Card is already expired.<br>", msg);
        Assert.Equal("#ff3000", numberLabel.Style["color"]);
        Assert.Equal("#ff3000", dateLabel.Style["color"]);
        Assert.Equal("Fields are Required *", error.Text);
    }
}
