/*
 * A dictionary from int keys to objects that wraps a private Dictionary and forwards most
 * IDictionary members to it. It differs from a plain Dictionary in three places. The indexer
 * returns null for a missing key instead of throwing, and its setter adds or replaces. Add(object)
 * picks the next key itself from the current count. GetValues reads several keys at once through
 * the indexer.
 */
namespace Calretro {
    using System.Collections.Generic;
    using System.Collections;
    using System;
    using System.Linq;


    public class IndexValueDictionary : IDictionary<int, object> {
        private Dictionary<int, object> _dictionary;

        public IndexValueDictionary() : this(null) {

        }

        /// <summary>
        /// The entries are copied into a new Dictionary, so later changes to the passed dictionary
        /// do not show up here. Null or empty input just starts empty.
        /// </summary>
        public IndexValueDictionary(IDictionary<int, object> dictionary) {
            if (dictionary != null && dictionary.Count > 0)
                _dictionary = new Dictionary<int, object>(dictionary);
            else
                _dictionary = new Dictionary<int, object>();
        }

        public IndexValueDictionary(int index, object value) {
            _dictionary = new Dictionary<int, object>();
            this.Add(index,value);
        }

        public object[] GetValues(int[] indexs) {
            // Result positions match indexs. A key with no entry gives null in its slot because
            // the indexer does not throw, e.g. entries {0:"a"} and indexs [0,7] give ["a", null].
            var values = new object[indexs.Length];

            for (int i = 0; i < indexs.Length; i++)
                values[i] = this[indexs[i]];

            return values;
        }

        public void Add(object value) {
            // The new key is Count, not the largest key plus one. With keys 0,1,2 the value lands
            // at 3, but with keys {0,5} it lands at 2. With the single key 1 it tries 1 again, and
            // Dictionary.Add throws on the duplicate.
            if (_dictionary != null && _dictionary.Count > 0)
                Add(_dictionary.Count, value);
            else
                Add(0,value);
        }

        #region IDictionary<int,object> 成员

        /// <summary>
        /// Unlike the indexer setter, this throws when the key already exists.
        /// </summary>
        public void Add(int key, object value) {
            _dictionary.Add(key, value);
        }

        public bool ContainsKey(int key) {
            return _dictionary.ContainsKey(key);
        }

        public bool ContainsValue(object value)
        {
            return _dictionary.ContainsValue(value);
        }

        public ICollection<int> Keys {
            get { return _dictionary.Keys; }
        }

        public bool Remove(int key) {
            return _dictionary.Remove(key);
        }

        public bool TryGetValue(int key, out object value) {
            return _dictionary.TryGetValue(key, out value);
        }

        public ICollection<object> Values {
            get { return _dictionary.Values; }
        }

        public object this[int key] {
            get {
                // A missing key reads as null, so a stored null and an absent key look the same.
                if (ContainsKey(key))
                    return _dictionary[key];
                else
                    return null;
            }
            set {
                if (ContainsKey(key))
                    _dictionary[key] = value;
                else
                    Add(key, value);
            }
        }

        #endregion

        #region ICollection<KeyValuePair<int,object>> 成员

        /// <summary>
        /// Dictionary implements the KeyValuePair Add explicitly, hence the cast. Like Add(int,
        /// object), it throws on a duplicate key.
        /// </summary>
        public void Add(KeyValuePair<int, object> item) {
            ((ICollection<KeyValuePair<int, object>>)_dictionary).Add(item);
        }

        public void Clear() {
            _dictionary.Clear();
        }

        public bool Contains(KeyValuePair<int, object> item) {
            // Matches only when both the key and the value equal a stored pair.
            return _dictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<int, object>[] array, int arrayIndex) {
            ((ICollection<KeyValuePair<int, object>>)_dictionary).CopyTo(array, arrayIndex);
        }

        public int Count {
            get { return _dictionary.Count; }
        }

        public bool IsReadOnly {
            get { return ((ICollection<KeyValuePair<int, object>>)_dictionary).IsReadOnly; }
        }

        public bool Remove(KeyValuePair<int, object> item) {
            return ((ICollection<KeyValuePair<int, object>>)_dictionary).Remove(item);
        }

        #endregion

        #region IEnumerable<KeyValuePair<int,object>> 成员

        public IEnumerator<KeyValuePair<int, object>> GetEnumerator() {
            return _dictionary.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator() {
            return ((IEnumerable)_dictionary).GetEnumerator();
        }

        #endregion


    }
}
