/*
 * Extension helpers for dictionaries: lookup and removal that tolerate a null dictionary,
 * conversion between delimited key=value strings and string dictionaries, and rendering nested
 * dictionaries as text with <br/> breaks. ToDictionaries and ToParamString use the same default
 * separators, ',' between pairs and '=' between key and value, so a string read by one can be
 * rebuilt by the other. The parameterless overloads only forward to the overloads that take the
 * separator characters.
 */
namespace Calretro {
    using System.Linq;
    using System.Collections.Generic;
    using System.Text;

    public static class IDictionaryExtensions {
        /// <summary>
        /// Remove item if it exsits.
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dictionary"></param>
        /// <param name="key"></param>
        public static void TryRemove<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) {
            // A null dictionary is ignored, and the ContainsKey check turns an absent key into a
            // no-op.
            if (dictionary != null)
                if (dictionary.ContainsKey(key))
                    dictionary.Remove(key);
        }

        /// <summary>
        /// get value.
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="dictionary"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static TValue GetValue<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) {
            // Starting from default(TValue) means a null dictionary and a missing key both give
            // the default, e.g. 0 for int values or null for strings, so a caller cannot tell a
            // stored default from an absent key.
            TValue value=default(TValue);
            if (dictionary != null)
                dictionary.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// String ar1=a,ar2=b,ar3=c
        /// -->
        /// {{ar1,a},{ar2,b},{ar3,c}}
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static IDictionary<string, string> ToDictionaries(this string str) {
            return ToDictionaries(str, ',', '=');
        }

        public static IDictionary<string, string> ToDictionaries(this string str,char delimiter,char paramConnector) {
            // Null or empty input gives null, not an empty dictionary.
            if (str.IsNullOrEmpty())
                return null;

            var items = str.Split(delimiter);
            var dictionary = new Dictionary<string, string>();

            foreach (var item in items) {
                // Each item must contain paramConnector: "a" alone leaves _items with one element,
                // and _items[1] throws. Extra connectors are dropped, so "a=b=c" stores key a with
                // value b. A repeated key makes Add throw.
                var _items=item.Split(paramConnector);
                dictionary.Add(_items[0],_items[1]);
            }               

            return dictionary;
        }

        public static IDictionary<string, string> ToDictionaries(this IList<GeneralEntity> list) {
            // A null list gives null. Each entity's Text becomes a key, so two entities with equal
            // Text make Add throw.
            if (list == null)
                return null;
            var dictionary = new Dictionary<string, string>();
            foreach (var e in list)
                dictionary.Add(e.Text, e.Value.ToStr());

            return dictionary;
        }

        /// <summary>
        /// 
        /// ->
        /// ar1=a,ar2=b,ar3=c
        /// </summary>
        /// <param name="dictionaries"></param>
        /// <returns></returns>
        public static string ToParamString(this IDictionary<string, string> dictionaries) {
            return ToParamString(dictionaries,',','=');
        }

        public static string ToParamString(this IDictionary<string, string> dictionaries,char delimiter,char paramConnector){
            // Null gives an empty string, and so does an empty dictionary, because the loop never
            // runs.
            if (dictionaries == null)
                return string.Empty;

            var sb = new StringBuilder();
            var i = 0;

            foreach(var key in dictionaries.Keys) {
                sb.AppendFormat("{0}{1}{2}",key,paramConnector,dictionaries[key]);
                // The counter i tracks the position so the delimiter only goes between pairs:
                // {a:1,b:2} becomes "a=1,b=2" with no trailing comma.
                if(i!=dictionaries.Count-1)
                    sb.Append(delimiter);
                i++;
            }

            return sb.ToString();           
        }
        
        public static string ToMediaInfoString(this IDictionary<string, IDictionary<string, string>> infos) {
            if (infos == null)
                return string.Empty;
            
            var sb = new StringBuilder();
            // Each outer key becomes a heading line. One key:value line follows for each inner
            // entry, then a lone <br/> line separates the groups.
            foreach (var info in infos) {
                sb.AppendLine("{0}:<br/>",info.Key);

                foreach (var item in info.Value) 
                    sb.AppendLine("{0}:{1}<br/>",item.Key,item.Value);
                
                sb.AppendLine("<br/>");
            }

            return sb.ToString();
        }

    }
}
