// Stand-in for the online translation service (its web API cannot be reached here). It answers as the
// service answers a request whose app id it does not know: an error reply as JSON text. No translations.
using System.Linq;
using System.Text.RegularExpressions;

namespace TranslateClass
{
    public static class TanslateMain
    {
        /// <summary>Sends q for translation from one language to another and returns the service's JSON reply.</summary>
        public static string BaiduTans_Get(string appId, string q, string from, string to)
        {
            return "{\"error_code\":\"52003\",\"error_msg\":\"UNAUTHORIZED USER\"}";
        }

        /// <summary>The translated text of a reply (the dst of each result, one a line); "" for an error reply.</summary>
        public static string Analytical(string reply)
        {
            var dst = Regex.Matches(reply ?? "", "\"dst\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"");
            return string.Join("\n", dst.Cast<Match>().Select(m => Regex.Unescape(m.Groups[1].Value)));
        }
    }
}
