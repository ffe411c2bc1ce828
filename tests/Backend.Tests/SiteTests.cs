/*
 * Tests effects outside the database: the counter file in App_Data and error mail. SendException
 * is checked end to end against a minimal SMTP server on loopback port 2525. That server answers
 * every command, collects the DATA section and returns it as text for the assertions on subject
 * and body.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class SiteTests
{
    [Fact]
    public void CountersAreSetAndReadInAppData()
    {
        Web.Request();
        // The current value is saved first and written back in finally, so the shared Counter.xml
        // is left as it was even when an assertion fails.
        string before = Functions.GetCounterProperty("Visits");
        try
        {
            Functions.SetCounterProperty("Visits", "42");
            Assert.Equal("42", Functions.GetCounterProperty("Visits"));
            Assert.Contains("<Visits>42</Visits>", File.ReadAllText(Path.Combine(Web.Root, "App_Data", "Counter.xml")));
        }
        finally
        {
            Functions.SetCounterProperty("Visits", before);
        }
    }

    /// <summary>Receives one mail on 127.0.0.1:2525, where Web.config sends the error reports.</summary>
    static async Task<string> ReceiveMail(TcpListener listener)
    {
        // Only one connection is accepted, and the 220 greeting goes out before the client sends
        // anything, as SMTP requires.
        using (TcpClient client = await listener.AcceptTcpClientAsync())
        using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
        using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
        {
            var mail = new StringBuilder();
            writer.WriteLine("220 localhost");
            // Every command other than DATA and QUIT gets 250, which covers HELO, MAIL FROM and
            // RCPT TO.
            for (string line; (line = reader.ReadLine()) != null;)
            {
                if (line.StartsWith("DATA"))
                {
                    writer.WriteLine("354 go on");
                    // Body lines are gathered until the lone dot that ends SMTP data.
                    while ((line = reader.ReadLine()) != ".")
                        mail.AppendLine(line);
                    writer.WriteLine("250 queued");
                }
                else if (line.StartsWith("QUIT"))
                {
                    writer.WriteLine("221 bye");
                    break;
                }
                else
                {
                    writer.WriteLine("250 ok");
                }
            }
            return mail.ToString();
        }
    }

    [Fact]
    public async Task SendExceptionMailsThePageTheMessageAndTheException()
    {
        Web.Request();
        var listener = new TcpListener(IPAddress.Loopback, 2525);
        listener.Start();
        try
        {
            // The receive task starts before SendException, so the SMTP conversation runs while
            // the mail is being sent.
            Task<string> mail = ReceiveMail(listener);
            try
            {
                throw new InvalidOperationException("card store unavailable");
            }
            catch (Exception ex)
            {
                Functions.SendException("billing_info.aspx", 0, ex, "Functions.InsertCreditCardInfo");
            }

            // Fails after 20 seconds if no mail arrives, instead of waiting forever.
            Assert.Same(mail, await Task.WhenAny(mail, Task.Delay(TimeSpan.FromSeconds(20))));
            Assert.Contains("Subject: Landing page error", mail.Result);
            Assert.Contains("Page Name : billing_info.aspx", mail.Result);
            // The fourth argument of SendException shows up as a Message line of its own, separate
            // from the exception's message.
            Assert.Contains("Message : Functions.InsertCreditCardInfo", mail.Result);
            Assert.Contains("Message : card store unavailable", mail.Result);
        }
        finally
        {
            listener.Stop();
        }
    }
}
