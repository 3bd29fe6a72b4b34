// Stand-in for the Unity engine, not the engine itself: PlayerPrefs kept in a file, as a device keeps
// them, and WWW as a real HTTP POST of a form.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // The file PlayerPrefs.txt in the working folder, a line a key.
        const string file = "PlayerPrefs.txt";

        public static void SetString(string key, string value)
        {
            var lines = (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Where(l => !l.StartsWith(key + "=")).ToList();
            lines.Add(key + "=" + value);
            File.WriteAllLines(file, lines);
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    // Posts the form when made; the usual HTTP_PROXY setting points it at another server.
    public class WWW
    {
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public string text { get; private set; }

        public WWW(string url, WWWForm form)
        {
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                var reply = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                text = reply.Content.ReadAsStringAsync().Result;
                if (!reply.IsSuccessStatusCode) error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception x) { error = x.GetBaseException().Message; }
            isDone = true;
        }
    }
}
