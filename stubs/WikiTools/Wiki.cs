// Stand-in for the WikiTools library, which no registry serves: works over a MediaWiki's web API, api.php.
namespace WikiTools.Access
{
    using System.Net;
    using System.Text;
    using System.Xml;

    public class Wiki
    {
        private readonly string apiUri;
        private readonly CookieContainer cookies = new CookieContainer();

        public Wiki(string uri)
        {
            apiUri = uri.TrimEnd('/') + "/api.php";
        }

        public void Login(string user, string password)
        {
            string token = Post("action", "query", "meta", "tokens", "type", "login").SelectSingleNode("//@logintoken").Value;
            string result = Post("action", "login", "lgname", user, "lgpassword", password, "lgtoken", token).SelectSingleNode("//@result").Value;
            if (result != "Success")
                throw new WebException("Login failed: " + result);
        }

        public void CreatePage(string title, string text, bool overwrite)
        {
            string token = Post("action", "query", "meta", "tokens").SelectSingleNode("//@csrftoken").Value;
            Post("action", "edit", "title", title, "text", text, "token", token, overwrite ? "recreate" : "createonly", "1");
        }

        /// <summary>Posts the name/value pairs and returns the XML answer; an API error throws.</summary>
        private XmlDocument Post(params string[] pairs)
        {
            var query = new StringBuilder("format=xml");
            for (int i = 0; i < pairs.Length; i += 2)
                query.Append('&').Append(pairs[i]).Append('=').Append(WebUtility.UrlEncode(pairs[i + 1]));
            var request = (HttpWebRequest)WebRequest.Create(apiUri);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.CookieContainer = cookies;
            byte[] body = Encoding.UTF8.GetBytes(query.ToString());
            using (var stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);

            var answer = new XmlDocument();
            using (var response = request.GetResponse())
                answer.Load(response.GetResponseStream());
            XmlNode error = answer.SelectSingleNode("/api/error/@info");
            if (error != null)
                throw new WebException(error.Value);
            return answer;
        }
    }
}
