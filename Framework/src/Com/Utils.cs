using System;
using System.Diagnostics;
using System.Web;
using Framework.Com.SMTP;

namespace Framework.Com
{
    /// <summary>Helpers of the page error handler.</summary>
    public class Utils
    {
        /// <summary>True when the request comes from this machine.</summary>
        public static bool IsLocal
        {
            get { return HttpContext.Current != null && HttpContext.Current.Request.IsLocal; }
        }

        /// <summary>Mails the error to the application's mail account (Config.SMTPUser) through Config.SMTPServer.</summary>
        public static void LogToMail(Exception ex)
        {
            if (ex == null || Config.SMTPServer == "") return;
            new Mailer().SendMail(Config.SMTPUser, Config.SMTPUser, "", "", "Error: " + ex.Message,
                HttpUtility.HtmlEncode(ex.ToString()), Config.SMTPUser, Config.SMTPPass, Config.SMTPServer);
        }
    }

    /// <summary>Measures elapsed time; started at once when asked.</summary>
    public class HiPerfTimer
    {
        private readonly Stopwatch watch = new Stopwatch();

        public HiPerfTimer(bool start)
        {
            if (start) watch.Start();
        }
    }

    /// <summary>Settings of the board: its time zone.</summary>
    public class BoardSettings
    {
        public TimeSpan TimeZone;
    }
}
