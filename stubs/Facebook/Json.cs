// Stand-in for the Facebook client SDK's JSON values: an object whose members are read by name (absent ones read as null) and an array.
namespace Facebook
{
    using System.Collections.Generic;
    using System.Dynamic;

    public class JsonObject : DynamicObject, IDictionary<string, object>
    {
        private readonly Dictionary<string, object> _members = new Dictionary<string, object>();

        public object this[string key]
        {
            get { object value; return _members.TryGetValue(key, out value) ? value : null; }
            set { _members[key] = value; }
        }

        public ICollection<string> Keys { get { return _members.Keys; } }
        public ICollection<object> Values { get { return _members.Values; } }
        public int Count { get { return _members.Count; } }
        public bool IsReadOnly { get { return false; } }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _members.Keys;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            result = this[binder.Name];
            return true;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            _members[binder.Name] = value;
            return true;
        }

        public bool ContainsKey(string key) { return _members.ContainsKey(key); }
        public void Add(string key, object value) { _members.Add(key, value); }
        public bool Remove(string key) { return _members.Remove(key); }
        public bool TryGetValue(string key, out object value) { return _members.TryGetValue(key, out value); }
        public void Add(KeyValuePair<string, object> item) { _members.Add(item.Key, item.Value); }
        public void Clear() { _members.Clear(); }
        public bool Contains(KeyValuePair<string, object> item) { return ((ICollection<KeyValuePair<string, object>>)_members).Contains(item); }
        public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) { ((ICollection<KeyValuePair<string, object>>)_members).CopyTo(array, arrayIndex); }
        public bool Remove(KeyValuePair<string, object> item) { return ((ICollection<KeyValuePair<string, object>>)_members).Remove(item); }
        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { return _members.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _members.GetEnumerator(); }
    }

    public class JsonArray : List<object>
    {
    }
}
