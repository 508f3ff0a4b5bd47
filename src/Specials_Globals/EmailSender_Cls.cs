/*
 * Sends a plain-text message from a fixed sender account to a fixed recipient over SMTP with SSL
 * on port 587, setting the caller's address as reply-to. The address is first checked by parsing
 * it and requiring the parsed form to equal the input. Every outcome (success, rejected address or
 * exception) is written to the Rhino command line and returned as the same text, so callers get a
 * status string instead of an exception.
 */
using System;
using System.Net;
using System.Net.Mail;
using Rhino;

namespace PrivoTo.Specials_Globals
{
    internal class EmailSender_Cls
    {
        public static string SendEmail (string userEmail, string subject, string userMessage)
        {
            // Each branch assigns this before the single return, so the caller and the command
            // line see identical text.
            string fullLogMessage = string.Empty;
            try
            {
                // Validate the email address
                if(IsValidEmail(userEmail))
                {
                    string senderEmail = "contact@plugin-support.example";
                    // The generated App Password is a setting of the machine, not of the assembly.
                    string appPassword = Environment.GetEnvironmentVariable("PRIVOTO_SMTP_PASSWORD");
                    string mySmtpServer = @"smtp.gmail.com";

                    // SMTP client setup
                    SmtpClient smtpClient = new SmtpClient(mySmtpServer)
                    {
                        Port = 587,
                        Credentials = new NetworkCredential(senderEmail, appPassword),
                        EnableSsl = true
                        
                    };

                    // Compose the email
                    MailMessage mailMessage = new MailMessage
                    {
                        From = new MailAddress(senderEmail),
                        Subject = subject,
                        Body = userMessage,
                        IsBodyHtml = false
                    };
                    mailMessage.To.Add("info@vendor-support.example");

                    // Replies to the message go to the user's address, while From stays the
                    // authenticated account.
                    mailMessage.ReplyToList.Add(new MailAddress(userEmail));

                    // Any authentication or network failure during the send lands in the catch and
                    // becomes the returned text.
                    smtpClient.Send(mailMessage);
                    fullLogMessage = "Message sent successfully!";
                    RhinoApp.WriteLine(fullLogMessage);
                }
                else
                {
                    fullLogMessage = "Invalid email address.";
                    RhinoApp.WriteLine(fullLogMessage);
                }
            }
            catch (Exception ex)
            {
                fullLogMessage = "Error sending email: " + ex.Message;
                RhinoApp.WriteLine(fullLogMessage);
            }

            return fullLogMessage;
        }

        // Email validation logic
        private static bool IsValidEmail(string email)
        {
            try
            {
                var addr = new MailAddress(email);
                // Input that parses but differs from its parsed address, such as a display name
                // with the address in angle brackets, yields false.
                return addr.Address == email;
            }
            catch
            {
                // Null, empty or malformed input makes MailAddress throw, which is reported here
                // as invalid.
                return false;
            }
        }

    }
}
