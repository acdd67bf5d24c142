/*
 * Holds fixed caption and status strings for the forms, plus a helper that sends an HTML email
 * through a fixed SMTP host on port 25 with fixed credentials and reports the outcome as a string.
 */
namespace PmsBLayer
{
    using System;
    using System.Net.Mail;
    using System.Net;

    public class PMSMessage
    {
        #region Form Caption Messages

        static private readonly string ADDED_SUCCESSFULLY = "Added Successfully";
        static private readonly string UPDATED_SUCCESSFULLY = "Updated Successfully";
        static private readonly string TITLE = "PMS";
        static private readonly string ENTER_ALL = "Please enter all fields";
        /// <summary>
        /// The leading space lets a name be prefixed: "Ward" + IsAlreadyAvailable gives "Ward is
        /// already available".
        /// </summary>
        static private readonly string AVAILABLE = " is already available";

        public static string Title
        {
            get { return TITLE; }
        }
        public static string EnterAll
        {
            get { return ENTER_ALL; }
        }
        public static string AddedSuccessfully
        {
            get { return ADDED_SUCCESSFULLY; }
        }
        public static string IsAlreadyAvailable
        {
            get { return AVAILABLE; }
        }
        public static string UpdatedSuccessfully
        {
            get { return UPDATED_SUCCESSFULLY; }
        }


        /// <summary>
        /// Returns "Mail Send" on success, or the exception's message otherwise, so callers must
        /// compare strings to tell the two apart. A malformed tomailId fails in To.Add and is
        /// caught the same way. The body is sent as HTML, so message is treated as markup.
        /// </summary>
        public static string SendMail(string tomailId, string message)
        {

            try
            {

                MailMessage msgMail = new MailMessage();
                msgMail.To.Add(tomailId);
                msgMail.From = new MailAddress("support@clinicsoft.example");
                msgMail.Subject = "Doctor PMS - Password ";
                msgMail.IsBodyHtml = true;

                msgMail.Body = message;

                SmtpClient client = new SmtpClient("mail.clinicsoft.example", 25);
                client.Credentials = new NetworkCredential("support@clinicsoft.example", "<smtp-password>");
                client.Send(msgMail);
                return ("Mail Send");
            }
            catch (Exception ex)
            {
                return (ex.Message);
            }

        }


        #endregion
    }

}
