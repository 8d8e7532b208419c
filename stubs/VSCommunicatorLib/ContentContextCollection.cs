// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The user's content contexts by name; the first one is the default context.</summary>
    public class ContentContextCollection : IContentContextCollection
    {
        private readonly List<ContentContext> _items = new List<ContentContext>();
        private readonly List<string> _reservedNames = new List<string>();

        public ContentContextCollection()
        {
            _items.Add(new ContentContext { Name = "Default" });
        }

        /// <summary>Names that the host keeps for itself.</summary>
        public List<string> ReservedNames { get { return _reservedNames; } }

        public int Count { get { return _items.Count; } }

        public ContentContext Default { get { return _items[0]; } }

        public ContentContext GetAt(int index)
        {
            return _items[index];
        }

        /// <summary>An empty name stands for the default context, as the context chooser (016) gives it.</summary>
        public ContentContext GetByName(string name)
        {
            if (string.IsNullOrEmpty(name)) return Default;
            return _items.Find(c => c.Name == name);
        }

        public ContentContext GetOrAddByName(string name)
        {
            var context = GetByName(name);
            if (context == null)
            {
                context = new ContentContext { Name = name };
                _items.Add(context);
            }
            return context;
        }

        public bool HasByName(string name)
        {
            return GetByName(name) != null;
        }

        public bool IsNameDefault(string name)
        {
            return name == Default.Name;
        }

        public bool IsNameReserved(string name)
        {
            return IsNameDefault(name) || _reservedNames.Contains(name);
        }

        public bool IsNameValid(string name)
        {
            return !string.IsNullOrEmpty(name) && name.Trim().Length == name.Length;
        }

        /// <summary>The host stores the context with the user's settings; here it is kept in memory only.</summary>
        public void SaveContentContextByName(string name)
        {
        }
    }
}
