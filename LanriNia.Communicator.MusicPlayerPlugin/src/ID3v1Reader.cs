/*
 * Reads the fixed 128-byte ID3v1 block at the end of the file named by Filename and fills the
 * public fields from it. The constructors only reset the fields to empty strings, zeros and HasTag
 * false, and store the name; nothing is read until Read is called. Read sets HasTag to show
 * whether the block began with TAG.
 */
using System;
using System.Text;
using System.IO;
namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// Reads the ID3v1 tag at the end of an mp3 file.
    /// </summary>
    public class ID3v1Reader
    {
        public string Filename;
        public string Title;
        public string Artist;
        public string Album;
        public string Year;
        public string Comment;
        public int GenreID;
        public int Track;
        public bool HasTag;


        private void InitializeComponents()
        {
            HasTag = false;
            Filename = string.Empty;
            Title = string.Empty;
            Artist = string.Empty;
            Album = string.Empty;
            Year = string.Empty;
            Comment = string.Empty;
            GenreID = 0;
            Track = 0;
        }

        public ID3v1Reader()
        {
            InitializeComponents();
        }

        public ID3v1Reader(string filename)
        {
            InitializeComponents();

            Filename = filename;

        }

        public void Read()
        {
            // Init stream
            FileStream fs = new FileStream(Filename, System.IO.FileMode.Open, FileAccess.Read);

            // Init buffer
            byte[] b = new byte[128];

            // Seeks 128 bytes back from the end. The block is decoded as ASCII, so each byte maps
            // to one character and the Substring offsets match byte offsets.
            fs.Seek(-128, SeekOrigin.End);
            fs.Read(b, 0,128);
            fs.Close();
            Encoding enc = new ASCIIEncoding();

            string str = enc.GetString(b);
            if (str.Substring(0, 3) == "TAG")
            {
                // After the 3-byte TAG come title, artist and album at 30 bytes each, then a
                // 4-byte year, then the comment.
                Title = str.Substring(3, 30).Trim();
                Artist = str.Substring(33, 30).Trim();
                Album = str.Substring(63, 30).Trim();
                Year = str.Substring(93, 4).Trim();
                Comment = str.Substring(97, 28).Trim();
                // A zero byte at offset 125 marks the ID3v1.1 form, in which byte 126 holds the
                // track number and the comment is the 28 bytes read above.
                if (str[125] == 0)
                {
                    Track = b[126];
                }
                else
                {
                    Track = 0;
                }
                // The genre is kept as its raw byte number, 0 to 255.
                GenreID = b[127];
                HasTag = true;
            }
            else
            {
                HasTag = false;
            }
        }
    }
}
