using Microsoft.Office.Interop.Outlook;

namespace IxriLor.Client
{
    public class OutlookController : ControllerBase
    {
        /// <summary>Submits a mail: its subject as the title, its body as the content.</summary>
        public void SubmitItem(object item)
        {
            var mail = (MailItem)item;
            Submit(mail.Subject, mail.Body);
        }
    }
}
