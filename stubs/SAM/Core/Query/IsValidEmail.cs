// Stand-in for SAM.Core.Query.IsValidEmail (SAM, which no registry serves).
namespace SAM.Core
{
    public static partial class Query
    {
        public static bool IsValidEmail(string email)
        {
            try
            {
                return new System.Net.Mail.MailAddress(email).Address == email.Trim();
            }
            catch (System.FormatException)
            {
                return false;
            }
        }
    }
}
