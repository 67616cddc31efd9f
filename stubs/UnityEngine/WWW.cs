// Stand-in for the Unity engine's WWW and WWWForm: the form is posted url-encoded over real HTTP.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Forms go out as real url-encoded HTTP posts.
    /// </summary>
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            if (value == null)
                throw new ArgumentNullException(nameof(value));
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<HttpResponseMessage> request;
        string body, failure;

        public WWW(string url, WWWForm form)
        {
            request = client.PostAsync(url, new FormUrlEncodedContent(form.fields));
        }

        public string text { get { Wait(); return body; } }
        public string data { get { return text; } }
        /// <summary>Null on a 2xx reply, else what failed.</summary>
        public string error { get { Wait(); return failure; } }

        /// <summary>
        /// Reading text or error blocks until the reply is in; Unity's WWW never blocks and is
        /// waited on by yielding it.
        /// </summary>
        internal void Wait()
        {
            if (body != null || failure != null)
                return;
            try
            {
                HttpResponseMessage reply = request.GetAwaiter().GetResult();
                body = reply.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                if (!reply.IsSuccessStatusCode)
                    failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e)
            {
                body = "";
                failure = e.GetBaseException().Message;
            }
        }
    }
}
