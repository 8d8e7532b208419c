// Part of the audio player control's stand-in (AudioDjStudio): its tag reader, handing on to TagLibSharp.
namespace AudioDjStudio
{
    using System;

    [Flags]
    public enum enumTagAvailable { TAG_FLAG_NONE = 0, TAG_FLAG_ID3V1 = 1, TAG_FLAG_ID3V2 = 2, TAG_FLAG_WMA = 4, TAG_FLAG_MP4 = 8 }

    public enum enumTagFields { TAG_FIELD_TITLE, TAG_FIELD_ARTIST, TAG_FIELD_ALBUM, TAG_FIELD_TRACK }

    /// <summary>Reads the tags of one sound file; the common frames come from the last file analyzed.</summary>
    public class TagsReaderMan
    {
        private TagLib.Tag _tag;

        public enumTagAvailable ALL_AnalyzeSoundFile(string path)
        {
            _tag = null;
            try
            {
                using (var file = TagLib.File.Create(path))
                {
                    _tag = file.Tag;
                    var types = file.TagTypes;
                    var found = enumTagAvailable.TAG_FLAG_NONE;
                    if ((types & TagLib.TagTypes.Id3v1) != 0) found |= enumTagAvailable.TAG_FLAG_ID3V1;
                    if ((types & TagLib.TagTypes.Id3v2) != 0) found |= enumTagAvailable.TAG_FLAG_ID3V2;
                    if ((types & TagLib.TagTypes.Asf) != 0) found |= enumTagAvailable.TAG_FLAG_WMA;
                    if ((types & TagLib.TagTypes.Apple) != 0) found |= enumTagAvailable.TAG_FLAG_MP4;
                    return found;
                }
            }
            catch (Exception)
            {
                return enumTagAvailable.TAG_FLAG_NONE;
            }
        }

        public string ALL_CommonFrameGet(enumTagFields field)
        {
            if (_tag == null)
                return string.Empty;
            switch (field)
            {
                case enumTagFields.TAG_FIELD_TITLE: return _tag.Title ?? string.Empty;
                case enumTagFields.TAG_FIELD_ARTIST: return _tag.FirstPerformer ?? string.Empty;
                case enumTagFields.TAG_FIELD_ALBUM: return _tag.Album ?? string.Empty;
                default: return _tag.Track == 0 ? string.Empty : _tag.Track.ToString();
            }
        }

        internal static TimeSpan Duration(string path)
        {
            try
            {
                using (var file = TagLib.File.Create(path))
                    return file.Properties != null ? file.Properties.Duration : TimeSpan.Zero;
            }
            catch (Exception)
            {
                // No sound TagLibSharp can read.
                return TimeSpan.FromTicks(-1);
            }
        }
    }
}
