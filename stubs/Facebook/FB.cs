// Stand-in for the Facebook SDK's sign-in and Graph API (FB, AccessToken, IFacebookCallbackHandler).
// Facebook cannot be reached here: a Graph query is answered at once from the id it names.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public class AccessToken { }

    public interface IFacebookCallbackHandler { }

    public static class FB
    {
        /// <summary>"/ID?fields=name" answers name = ID; "/ID/picture..." a blank 128x128 texture.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            string id = query.TrimStart('/').Split('/', '?')[0];
            var result = new GraphResult();
            if (query.Contains("/picture"))
                result.Texture = new Texture2D(128, 128) { name = "picture of " + id };
            else
                result.ResultDictionary["name"] = id;
            callback(result);
        }

        /// <summary>This stand-in keeps no session, so there is nothing to forget.</summary>
        public static void LogOut() { }

        class GraphResult : IGraphResult
        {
            public string Error { get { return null; } }
            public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
            public string RawResult { get { return null; } }
            public bool Cancelled { get { return false; } }
            public IList<object> ResultList { get { return null; } }
            public Texture2D Texture { get; set; }
        }
    }
}
