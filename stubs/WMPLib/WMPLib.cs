// Stand-in for the media player control's library (WMPLib): a media collection that holds the items added to it; no player program behind it.
namespace WMPLib
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface IWMPMedia
    {
        string sourceURL { get; }
        string getItemInfo(string bstrItemName);
        void setItemInfo(string bstrItemName, string bstrVal);
    }

    public interface IWMPPlaylist
    {
        int count { get; }
        IWMPMedia this[int lIndex] { get; }
    }

    public interface IWMPMediaCollection
    {
        IWMPMedia add(string bstrURL);
        IWMPPlaylist getByAttribute(string bstrAttribute, string bstrValue);
    }

    public interface WindowsMediaPlayer
    {
        IWMPMediaCollection mediaCollection { get; }
    }

    public class WindowsMediaPlayerClass : WindowsMediaPlayer
    {
        public IWMPMediaCollection mediaCollection { get; } = new MediaCollection();

        private class Media : IWMPMedia
        {
            private readonly Dictionary<string, string> _info = new Dictionary<string, string>();
            public Media(string url) { sourceURL = url; }
            public string sourceURL { get; }
            public string getItemInfo(string bstrItemName) { string v; return _info.TryGetValue(bstrItemName, out v) ? v : string.Empty; }
            public void setItemInfo(string bstrItemName, string bstrVal) { _info[bstrItemName] = bstrVal; }
        }

        private class Playlist : IWMPPlaylist
        {
            private readonly List<IWMPMedia> _items;
            public Playlist(List<IWMPMedia> items) { _items = items; }
            public int count { get { return _items.Count; } }
            // An index past the end gives no item, which the callers check for.
            public IWMPMedia this[int lIndex] { get { return lIndex >= 0 && lIndex < _items.Count ? _items[lIndex] : null; } }
        }

        private class MediaCollection : IWMPMediaCollection
        {
            private readonly List<IWMPMedia> _items = new List<IWMPMedia>();
            public IWMPMedia add(string bstrURL) { var m = new Media(bstrURL); _items.Add(m); return m; }
            public IWMPPlaylist getByAttribute(string bstrAttribute, string bstrValue)
            {
                return new Playlist(_items.Where(m => string.Equals(m.getItemInfo(bstrAttribute), bstrValue, StringComparison.Ordinal)).ToList());
            }
        }
    }
}
