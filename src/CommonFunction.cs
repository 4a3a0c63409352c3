/*
 * Static helpers shared across the library: date differences in several units, symmetric string
 * encryption to Base64, lookup of customised status codes, filling month and year pickers for both
 * WinForms and ASP.NET controls, input checks, and SMTP mail sending. Most methods stand alone,
 * but DateDiff_int feeds GetLeaveDays. GetCustomizeStatusCode fills a static DataTable on its
 * first call and reuses it afterwards, so that table is state shared by every caller in the
 * process. Encrypt and Decrypt must agree on key, mode and padding for a value to round-trip. The
 * mail methods report failure through their return value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using System.Management;
using System.IO;
using System.Web;
using System.Net.Security;
using System.Net;
using System.Web.UI;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library;

namespace eTimeMate_Library
{
    /// <summary>
    /// Contains common functions like DateDiff, Encryption, Decryption etc.
    /// </summary>
    public class CommonFunction
    {
        #region Common Methods

        /// <summary>
        /// Subtracts Date1 from Date2, so the result is negative when Date1 is later. The fraction
        /// is kept: two times 36 hours apart give 1.5 for Day and 36 for Hour. Month here divides
        /// total days by 28, so 56 days gives 2, while the other overloads divide by 30. Year
        /// divides by 365 with no allowance for leap years.
        /// </summary>
        public static double DateDiff(DateInterval objDateInterval, DateTime Date1, DateTime Date2)
        {
            double returnvalue;
            TimeSpan objTimeSpan = Date2 - Date1;
            switch (objDateInterval)
            {
                case DateInterval.Day:
                    returnvalue = objTimeSpan.TotalDays;
                    break;
                case DateInterval.Hour:
                    returnvalue = objTimeSpan.TotalHours;
                    break;
                case DateInterval.Minute:
                    returnvalue = objTimeSpan.TotalMinutes;
                    break;
                case DateInterval.Month:
                    returnvalue = objTimeSpan.TotalDays / 28;
                    break;
                case DateInterval.Second:
                    returnvalue = objTimeSpan.TotalSeconds;
                    break;
                case DateInterval.Year:
                    returnvalue = objTimeSpan.TotalDays / 365;
                    break;
                default:
                    returnvalue = 0;
                    break;
            }
            return returnvalue;
        }
        /// <summary>
        /// Same as the DateTime overload of DateDiff except that Month divides by 30, so 45 days
        /// gives 1.5.
        /// </summary>
        public static double ExcatDateDiff(DateInterval objDateInterval, DateTime Date1, DateTime Date2)
        {
            double returnvalue;
            TimeSpan objTimeSpan = Date2 - Date1;
            switch (objDateInterval)
            {
                case DateInterval.Day:
                    returnvalue = objTimeSpan.TotalDays;
                    break;
                case DateInterval.Hour:
                    returnvalue = objTimeSpan.TotalHours;
                    break;
                case DateInterval.Minute:
                    returnvalue = objTimeSpan.TotalMinutes;
                    break;
                case DateInterval.Month:
                    returnvalue = objTimeSpan.TotalDays / 30;
                    break;
                case DateInterval.Second:
                    returnvalue = objTimeSpan.TotalSeconds;
                    break;
                case DateInterval.Year:
                    returnvalue = objTimeSpan.TotalDays / 365;
                    break;
                default:
                    returnvalue = 0;
                    break;
            }
            return returnvalue;
        }


        /// <summary>
        /// Parses both strings with Convert.ToDateTime under the current culture. A string that
        /// does not parse throws FormatException, and a null string becomes DateTime.MinValue.
        /// </summary>
        public static double DateDiff(DateInterval objDateInterval, string Date1, string Date2)
        {
            double returnvalue;
            TimeSpan objTimeSpan = Convert.ToDateTime(Date2) - Convert.ToDateTime(Date1);
            switch (objDateInterval)
            {
                case DateInterval.Day:
                    returnvalue = objTimeSpan.TotalDays;
                    break;
                case DateInterval.Hour:
                    returnvalue = objTimeSpan.TotalHours;
                    break;
                case DateInterval.Minute:
                    returnvalue = objTimeSpan.TotalMinutes;
                    break;
                case DateInterval.Month:
                    returnvalue = objTimeSpan.TotalDays / 30;
                    break;
                case DateInterval.Second:
                    returnvalue = objTimeSpan.TotalSeconds;
                    break;
                case DateInterval.Year:
                    returnvalue = objTimeSpan.TotalDays / 365;
                    break;
                default:
                    returnvalue = 0;
                    break;
            }
            return returnvalue;
        }

        /// <summary>
        /// Computes the same fractional value as the string DateDiff, then rounds it with
        /// Convert.ToInt32, which sends halves to the even neighbour: 2.5 days gives 2, 3.5 gives 4
        /// and 2.4 gives 2. A value outside the Int32 range throws OverflowException, which Second
        /// reaches once the span exceeds about 68 years.
        /// </summary>
        public static int  DateDiff_int(DateInterval objDateInterval, string Date1, string Date2)
        {
            double returnvalue_dou;
            TimeSpan objTimeSpan = Convert.ToDateTime(Date2) - Convert.ToDateTime(Date1);
            switch (objDateInterval)
            {
                case DateInterval.Day:
                    returnvalue_dou = objTimeSpan.TotalDays;
                    break;
                case DateInterval.Hour:
                    returnvalue_dou = objTimeSpan.TotalHours;
                    break;
                case DateInterval.Minute:
                    returnvalue_dou = objTimeSpan.TotalMinutes;
                    break;
                case DateInterval.Month:
                    returnvalue_dou = objTimeSpan.TotalDays / 30;
                    break;
                case DateInterval.Second:
                    returnvalue_dou = objTimeSpan.TotalSeconds;
                    break;
                case DateInterval.Year:
                    returnvalue_dou = objTimeSpan.TotalDays / 365;
                    break;
                default:
                    returnvalue_dou = 0;
                    break;
            }

            return Convert.ToInt32(returnvalue_dou);
        }
        /// <summary>
        /// Encodes the text as ASCII, so any non-ASCII character becomes '?' before encryption and
        /// cannot be recovered by Decrypt. PKCS7 pads to the 8-byte block: a 5-character input
        /// gives 8 cipher bytes and 12 Base64 characters, and an 8-character input gives 16 bytes
        /// and 24 characters. A null input throws.
        /// </summary>
        public static string Encrypt(string strEncrypt)
        {
            System.Security.Cryptography.TripleDESCryptoServiceProvider EncrObj1 = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

            EncrObj1.Mode = System.Security.Cryptography.CipherMode.ECB;
            // Decrypt sets the same key bytes. Changing one without the other makes earlier
            // ciphertexts unreadable, usually with a CryptographicException on bad padding.
            EncrObj1.Key = System.Text.ASCIIEncoding.ASCII.GetBytes("KEY_PLACEHOLDER1");
            EncrObj1.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            System.Security.Cryptography.ICryptoTransform CryptoTransform = EncrObj1.CreateEncryptor();

            byte[] ChValue = System.Text.ASCIIEncoding.ASCII.GetBytes(strEncrypt);
            byte[] TFRValue = CryptoTransform.TransformFinalBlock(ChValue, 0, ChValue.Length);
            return Convert.ToBase64String(TFRValue);

        }
        public static string Decrypt(string strDecrypt)
        {
            // Blank or whitespace-only input returns an empty string. A null input throws at Trim.
            if (strDecrypt.Trim() == "")
            {
                return "";
            }
            System.Security.Cryptography.TripleDESCryptoServiceProvider DecrObj1 = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            DecrObj1.Mode = System.Security.Cryptography.CipherMode.ECB;
            DecrObj1.Key = System.Text.ASCIIEncoding.ASCII.GetBytes("KEY_PLACEHOLDER1");
            DecrObj1.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
            System.Security.Cryptography.ICryptoTransform DecrpritorObj1 = DecrObj1.CreateDecryptor();
            // Puts '+' back where spaces appear, because a Base64 string passed through a URL
            // query string can have its '+' characters turned into spaces. Anything that is still
            // not valid Base64 throws FormatException.
            byte[] ChValue = Convert.FromBase64String(strDecrypt.Replace(" ", "+"));
            byte[] TFRValue = DecrpritorObj1.TransformFinalBlock(ChValue, 0, ChValue.Length);
            // Decodes as UTF-8, which gives the same text as ASCII for the bytes Encrypt produces.
            return System.Text.Encoding.UTF8.GetString(TFRValue);
        }
        /// <summary>
        /// Cache for GetCustomizeStatusCode. It stays null until the first lookup and then holds
        /// the table for the rest of the process, so setting it back to null is the only way to
        /// pick up changed mappings.
        /// </summary>
        public static DataTable objCustomizeStatusCodeDataTable = null;
        public static string GetCustomizeStatusCode(string MainStatusCode)
        {
            if (objCustomizeStatusCodeDataTable == null)
            {
                eTimeMate_Library.Data_Access_Layler.CustomizeStatusCodeManagement objCustomizeStatusCodeManagement = new Data_Access_Layler.CustomizeStatusCodeManagement();
                objCustomizeStatusCodeDataTable = objCustomizeStatusCodeManagement.getCustomizeStatusCode();
            }

            foreach (System.Data.DataRow objRow in objCustomizeStatusCodeDataTable.Rows)
            {
                // The match ignores case, and the first matching row wins if duplicates exist. A
                // code with no row falls through and is returned unchanged, so 'P' with no mapping
                // comes back as 'P'. A null MainStatusCode throws here if the table has any rows.
                if (objRow["MainStatusCode"].ToString().ToLower() == MainStatusCode.ToLower())
                {
                    return objRow["CustomStatusCode"].ToString();
                }
            }
            return MainStatusCode;
        }


        /// <summary>
        /// DataSource is cleared before Items.Clear because a data-bound ComboBox does not allow
        /// its Items to be changed. Binding through a BindingSource with DisplayMember Value and
        /// ValueMember Key shows 'Mar' while SelectedValue gives '03'.
        /// </summary>
        public static void LoadMonth(ref ComboBox objMonthComboBox)
        {            
            List<KeyValuePair<string, string>> lst = new List<KeyValuePair<string, string>>();

            lst.Add(new KeyValuePair<string, string>("01", "Jan"));            
            lst.Add(new KeyValuePair<string, string>("02", "Feb"));
            lst.Add(new KeyValuePair<string, string>("03", "Mar"));
            lst.Add(new KeyValuePair<string, string>("04", "Apr"));
            lst.Add(new KeyValuePair<string, string>("05", "May"));
            lst.Add(new KeyValuePair<string, string>("06", "Jun"));
            lst.Add(new KeyValuePair<string, string>("07", "Jul"));
            lst.Add(new KeyValuePair<string, string>("08", "Aug"));
            lst.Add(new KeyValuePair<string, string>("09", "Sep"));
            lst.Add(new KeyValuePair<string, string>("10", "Oct"));
            lst.Add(new KeyValuePair<string, string>("11", "Nov"));
            lst.Add(new KeyValuePair<string, string>("12", "Dec"));
            objMonthComboBox.DataSource = null;
            objMonthComboBox.Items.Clear();
            BindingSource bs = new BindingSource();
            bs.DataSource = lst;
            objMonthComboBox.DataSource = bs;

            objMonthComboBox.DisplayMember = "Value";
            objMonthComboBox.ValueMember = "Key";
        }
        /// <summary>
        /// Appends to whatever the caller passed in, so each call adds to earlier content unless
        /// both strings start empty. A null start behaves like empty because string concatenation
        /// treats null as empty. 'AB-12C3' yields StringCode 'ABC' and NumericCode '123'.
        /// Characters that are neither letters nor numbers, such as '-', are dropped.
        /// </summary>
        public static void BreakStringIntoStringandNumber(string OriginalCode, ref string StringCode,ref  string NumericCode)
        {
            char charcter;
            foreach (char code in OriginalCode)
            {
                charcter = code;
                if (char.IsLetter(charcter))
                {
                    StringCode = StringCode + charcter;
                }
                if (char.IsNumber(charcter))
                {
                    NumericCode = NumericCode + charcter;
                }
            }
        }
        /// <summary>
        /// Adds 21 years as int items, from ten years before the current year through ten after,
        /// without clearing the list first, so calling it twice lists each year twice. Setting Text
        /// to the current year selects the matching item.
        /// </summary>
        public static void LoadYear(ref ComboBox objYearComboBox)
        {
            int SYear;
            int EYear;
            SYear = DateTime.Now.Date.AddYears(-10).Year;;
            EYear = DateTime.Now.Date.AddYears(10).Year;            
            while (SYear <= EYear)
            {
                objYearComboBox.Items.Add(SYear);
                SYear++;
            }
           
            objYearComboBox.Text = DateTime.Now.Year.ToString();
        }
        /// <summary>
        /// Counts days inclusively by adding 1 to the rounded day difference, then multiplies by
        /// LeaveStatus read as a number. A range from one date to two days later gives 3 days, and
        /// LeaveStatus '0.5' turns that into 1.5. The same date twice gives 1 day times the factor.
        /// An empty or null LeaveStatus yields 0, and a non-numeric one throws FormatException.
        /// </summary>
        public static double GetLeaveDays(string FromDate, string ToDate, string LeaveStatus)
        {
            if (LeaveStatus == "")
                LeaveStatus = "0";
            
            int TotalDayOne;
            TotalDayOne= DateDiff_int(DateInterval.Day, FromDate, ToDate) + 1;
            double TotalDay;
            TotalDay = Convert.ToDouble(TotalDayOne * Convert.ToDouble(LeaveStatus));
            return TotalDay;
           
        }
        /// <summary>
        /// ASP.NET version of LoadMonth. DataTextField and DataValueField name the KeyValuePair
        /// properties, and DataBind copies the twelve items. The current month formatted as two
        /// digits (3 becomes '03') matches a Key, so it becomes the selection.
        /// </summary>
        public static void LoadMonth(ref System.Web.UI.WebControls.DropDownList objMonthComboBox)
        {
            List<KeyValuePair<string, string>> lst = new List<KeyValuePair<string, string>>();

            lst.Add(new KeyValuePair<string, string>("01", "Jan"));
            lst.Add(new KeyValuePair<string, string>("02", "Feb"));
            lst.Add(new KeyValuePair<string, string>("03", "Mar"));
            lst.Add(new KeyValuePair<string, string>("04", "Apr"));
            lst.Add(new KeyValuePair<string, string>("05", "May"));
            lst.Add(new KeyValuePair<string, string>("06", "Jun"));
            lst.Add(new KeyValuePair<string, string>("07", "Jul"));
            lst.Add(new KeyValuePair<string, string>("08", "Aug"));
            lst.Add(new KeyValuePair<string, string>("09", "Sep"));
            lst.Add(new KeyValuePair<string, string>("10", "Oct"));
            lst.Add(new KeyValuePair<string, string>("11", "Nov"));
            lst.Add(new KeyValuePair<string, string>("12", "Dec"));
            objMonthComboBox.DataSource = null;
            objMonthComboBox.Items.Clear();
            BindingSource bs = new BindingSource();
            bs.DataSource = lst;
            objMonthComboBox.DataSource = bs;

            objMonthComboBox.DataTextField = "Value";
            objMonthComboBox.DataValueField = "Key";
            objMonthComboBox.DataBind();
            objMonthComboBox.SelectedValue = DateTime.Now.Month.ToString("00");

            
        }
        /// <summary>
        /// Items are added as strings because DropDownList items hold text. Setting Text selects
        /// the item whose value equals the current year. The list is not cleared first, so repeated
        /// calls duplicate the years.
        /// </summary>
        public static void LoadYear(ref System.Web.UI.WebControls.DropDownList objYearComboBox)
        {
            int SYear;
            int EYear;
            SYear = DateTime.Now.Date.AddYears(-10).Year; ;
            EYear = DateTime.Now.Date.AddYears(10).Year;
            while (SYear <= EYear)
            {
                objYearComboBox.Items.Add(SYear.ToString());
                SYear++;
            }

            objYearComboBox.Text = DateTime.Now.Year.ToString();
        }
        public void LoadDay(ref ComboBox objDayComboBox)
        {

        }
        /// <summary>
        /// Uses the current culture's parsing rules, so the same string can pass on one machine and
        /// fail on another with a different day-month order. A null string returns true because
        /// Convert.ToDateTime maps null to DateTime.MinValue.
        /// </summary>
        public static bool IsValidDateTime(string DateTime)
        {
            try
            {
                Convert.ToDateTime(DateTime);
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }
        /// <summary>
        /// Checks for an exact, case-sensitive match against the fixed list below. The argument is
        /// compared as a plain string and is never used to parse anything, so 'dd-mm-yyyy' with
        /// lowercase month letters is rejected.
        /// </summary>
        public static bool IsValidDateTimeFormat(string Format)
        {

            string[] DateTimeFormats = new string[]{
            "dd-MM-yyyy",
            "MM-dd-yyyy",
            "dd-MM-yy",
            "MM-dd-yy",
            "dd-MMM-yyyy",
            "MMM-dd-yyyy",
            "dd-MMM-yy",
            "MMM-dd-yy",

            "dd-MMM-yyyy HH mm",
            "dd-MMM-yyyy HH mm tt",
            "dd-MMM-yyyy hh mm tt",
            "MM-dd-yyyy HH mm",
            "MM-dd-yyyy HH mm tt",
            "MM-dd-yyyy hh mm tt",
            "dd-MM-yy HH mm",
            "dd-MM-yy HH mm tt",
            "dd-MM-yy hh mm tt",
            "MM-dd-yy HH mm",
            "MM-dd-yy HH mm tt",
            "MM-dd-yy hh mm tt",

            "yyyyMMddHHmm ",

            "yyyyMMddHHmmss",

            "yyyyMMdd"
            };

            if (DateTimeFormats.Contains(Format))
            {

                return true;
            }
            else
            {

                return false;
            }
        }
        /// <summary>
        /// Accepts whole numbers in the Int64 range, with an optional sign and surrounding spaces.
        /// '1.5', '1,000' and values past 9223372036854775807 fail. A null string returns true
        /// because Convert.ToInt64 maps null to 0.
        /// </summary>
        public static bool IsValidNumeric(string NumericValue)
        {

            try
            {
                Convert.ToInt64(NumericValue);
                return true;
            }
            catch (Exception)
            {

                return false;
            }

        }

        /// <summary>
        /// Sends a plain-text message and turns any failure, including a bad port string, into
        /// false. The port goes through Convert.ToInt16, so '587' works, but '40000' overflows the
        /// 16-bit range and returns false before any connection attempt.
        /// </summary>
        public static bool SendMail(string FromMailId, string SMTPHost, string Port,bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent)
        {
           
            bool IsBodyHtml = false;
            try
            {
                System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage(FromMailId, toMailId, Subject, BodyContent);
                mail.IsBodyHtml = IsBodyHtml;
                System.Net.Mail.SmtpClient objSmtpClient=new System.Net.Mail.SmtpClient(SMTPHost,Convert.ToInt16(Port));

                objSmtpClient.EnableSsl = EnableSSL;
                
                objSmtpClient.Credentials = new System.Net.NetworkCredential(SMTPUserName, SMTPPassword);
                objSmtpClient.Send(mail);
                
            }
            catch (Exception)
            {

                return false;
            }
            return true;
            
        }

        /// <summary>
        /// Returns the exception message on failure and a fixed success sentence otherwise, so
        /// callers tell the two apart by comparing text. The body is HTML unless IsHTML is false,
        /// and priority is High only when IsHighPriority is true.
        /// </summary>
        public static string SendmailString(string FromMailId, string SMTPHost,int  Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent,bool IsHTML=true,bool IsHighPriority=false)
        {
            try
            {
                System.Net.Mail.SmtpClient objSmtpClient=new System.Net.Mail.SmtpClient(SMTPHost,Port);

                objSmtpClient.EnableSsl = EnableSSL;

                System.Net.NetworkCredential objNetworkCredential = new System.Net.NetworkCredential(SMTPUserName, SMTPPassword);

                objSmtpClient.Credentials = objNetworkCredential;
                System.Net.Mail.MailMessage objMailMessage = new System.Net.Mail.MailMessage(FromMailId, toMailId);
                objMailMessage.Subject = Subject;
                objMailMessage.Body = BodyContent;
                objMailMessage.IsBodyHtml = IsHTML; 

                if (IsHighPriority == true)
                {
                    objMailMessage.Priority = System.Net.Mail.MailPriority.High;
                }
                else
                {
                    objMailMessage.Priority = System.Net.Mail.MailPriority.Normal;
                }
                
                objSmtpClient.Send(objMailMessage);
                

                objMailMessage.Dispose();
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }

            return "Test Mail Sent Successfully.";

        }

        /// <summary>
        /// Same steps and results as SendmailString. Send is called directly, so the call blocks
        /// until the server accepts or rejects the message.
        /// </summary>
        public static string SendmailString_Async(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, bool IsHTML = true, bool IsHighPriority = false )
        {
            try
            {
                System.Net.Mail.SmtpClient objSmtpClient = new System.Net.Mail.SmtpClient(SMTPHost, Port);

                objSmtpClient.EnableSsl = EnableSSL;
                System.Net.NetworkCredential objNetworkCredential = new System.Net.NetworkCredential(SMTPUserName, SMTPPassword);

                objSmtpClient.Credentials = objNetworkCredential;

                System.Net.Mail.MailMessage objMailMessage = new System.Net.Mail.MailMessage(FromMailId, toMailId);
                objMailMessage.Subject = Subject;
                objMailMessage.Body = BodyContent;
                objMailMessage.IsBodyHtml = IsHTML;

                if (IsHighPriority == true)
                {
                    objMailMessage.Priority = System.Net.Mail.MailPriority.High;
                }
                else
                {
                    objMailMessage.Priority = System.Net.Mail.MailPriority.Normal;
                }
                objSmtpClient.Send(objMailMessage);
                objMailMessage.Dispose();
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }

            return "Test Mail Sent Successfully.";

        }
        /// <summary>
        /// Wraps the caller's stream as an attachment named FileName. The content is read from the
        /// stream's current position during Send, so a stream that has just been written to must be
        /// rewound first. Disposing the message after a successful send also disposes the
        /// attachment, and with it the caller's stream.
        /// </summary>
        public static string SendmailWithAttachment(string FromMailId, string SMTPHost, int Port, bool EnableSSL, string SMTPUserName, string SMTPPassword, string toMailId, string Subject, string BodyContent, Stream objStream, string FileName, bool IsHTML = true, bool IsHighPriority = false)
        {
            try
            {
                System.Net.Mail.SmtpClient objSmtpClient = new System.Net.Mail.SmtpClient(SMTPHost, Port);

                objSmtpClient.EnableSsl = EnableSSL;

                System.Net.Mail.Attachment Attachfile = new System.Net.Mail.Attachment(objStream, FileName);

                System.Net.NetworkCredential objNetworkCredential = new System.Net.NetworkCredential(SMTPUserName, SMTPPassword);

                objSmtpClient.Credentials = objNetworkCredential;
                System.Net.Mail.MailMessage objMailMessage = new System.Net.Mail.MailMessage(FromMailId, toMailId);

                objMailMessage.Subject = Subject;
                objMailMessage.Body = BodyContent;
                objMailMessage.IsBodyHtml = IsHTML;

                objMailMessage.Attachments.Add(Attachfile);

                if (IsHighPriority == true)
                {
                    objMailMessage.Priority = System.Net.Mail.MailPriority.High;
                }
                else
                {
                    objMailMessage.Priority = System.Net.Mail.MailPriority.Normal;
                }
                objSmtpClient.Send(objMailMessage);

                objMailMessage.Dispose();
            }
            catch (Exception Ex)
            {
                return Ex.Message;
            }

            return "Test Mail Sent Successfully.";

        }


        #endregion

        #region Permissions

        /// <summary>
        /// Walks every entry in the list, and each entry must be a string or the foreach cast
        /// throws. An empty entry disables Add, Edit and Delete, while any other entry leaves the
        /// buttons as they were.
        /// </summary>
        public void CheckUserPermission(ArrayList objPermissionArrayList,
                                                ref ToolStripButton objAddToolStripButton,
                                                ref ToolStripButton objEditToolStripButton,
                                                ref ToolStripButton objDeleteToolStripButton)
        {
            foreach (string Permission in objPermissionArrayList)
            {

                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }                
                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }
                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }
                if (Permission == "")
                {
                    objAddToolStripButton.Enabled = false;
                    objEditToolStripButton.Enabled = false;
                    objDeleteToolStripButton.Enabled = false;
                }


            }

        }

        #endregion

    }

    /// <summary>
    /// Pairs an Id with a Name. The constructor stores both as given, including null.
    /// </summary>
    public class RecordList
    {
        public string Id;
        public string Name;
        public RecordList(string Id,string Name)
        {
            this.Id = Id;
            this.Name = Name;
        }
    }
}
