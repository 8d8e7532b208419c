// Replacement for the ID3 tag reader library (UltraID3Lib): reads an mp3's tags and duration through TagLibSharp.
namespace HundredMilesSoftware.UltraID3Lib
{
    using System;

    public class ID3Tag
    {
        public bool ExistsInFile { get; internal set; }
        public string Title { get; internal set; }
        public string Artist { get; internal set; }
        public string Album { get; internal set; }
    }

    public class UltraID3
    {
        public ID3Tag ID3v1Tag { get; private set; } = new ID3Tag();
        public ID3Tag ID3v2Tag { get; private set; } = new ID3Tag();
        public short? TrackNum { get; private set; }
        public TimeSpan Duration { get; private set; }

        public void Read(string path)
        {
            using (var file = TagLib.File.Create(path))
            {
                ID3v1Tag = FromTag(file.GetTag(TagLib.TagTypes.Id3v1, false));
                ID3v2Tag = FromTag(file.GetTag(TagLib.TagTypes.Id3v2, false));
                uint track = file.Tag.Track;
                TrackNum = track == 0 ? (short?)null : (short)track;
                Duration = file.Properties != null ? file.Properties.Duration : TimeSpan.Zero;
            }
        }

        private static ID3Tag FromTag(TagLib.Tag tag)
        {
            if (tag == null)
            {
                return new ID3Tag();
            }
            return new ID3Tag { ExistsInFile = true, Title = tag.Title ?? string.Empty, Artist = tag.FirstPerformer ?? string.Empty, Album = tag.Album ?? string.Empty };
        }
    }
}
