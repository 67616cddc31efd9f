// Stand-in for the SimpleJSON reader that the scripts call: JSON.Parse gives a JSONNode whose string
// indexer returns a member's value as text (null when missing), read through LitJson.
using LitJson;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonData data;

        internal JSONNode(JsonData data) { this.data = data; }

        public string this[string key]
        {
            get { return data.IsObject && data.ContainsKey(key) && data[key] != null ? data[key].ToString() : null; }
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string json) { return new JSONNode(JsonMapper.ToObject(json)); }
    }
}
