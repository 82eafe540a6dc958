/*
 * Sends the submitted content unchanged to the server as the body of a WebClient upload (a POST by
 * default), ignoring the user name, password and title.
 */
namespace IxriLor.Client.Plugins
{
    using IxriLor.Client.Common.Interfaces;
    using System.Net;

    public class HttpPostSubmitter : ContentSubmitterBase 
    {
        public HttpPostSubmitter()
        {
        }

        private void postXmlTransaction(string url, string xmlData)
        {                        
            // The using block disposes the client after the single upload, and any failure from
            // UploadString reaches the caller.
            using (WebClient webClient = new WebClient())
            {
                webClient.UploadString(url, xmlData);
            }
        }

        public override void SubmitContent(string serverUri, string userName, string password, string title, string content)
        {
            postXmlTransaction(serverUri, content);
        }
    }
}
