// Stand-in for fastJSON's JSON.Parse, written from its callers in 006 (CheckBox, RadioButton,
// InputOrderExpandControl, DropDownSelect): parses with Newtonsoft.Json and hands back plain values,
// an object as Dictionary<string, object>, an array as List<object>, numbers as long or double.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace fastJSON
{
    public static class JSON
    {
        public static object Parse(string json)
        {
            return ToPlain(JToken.Parse(json));
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    return ((JObject)token).Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
                case JTokenType.Array:
                    return token.Select(ToPlain).ToList();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
