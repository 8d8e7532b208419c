/*
 * Supplies the stream engine license text, read once from a resource embedded in this assembly and
 * decoded as UTF-16. StreamEngine caches the result on first access.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

using ZalreRia.FrameworkAbstraction.Client.Licensing;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    internal class RedBoxLicenseProvider : ILicenseProvider
    {
        private string _streamEngine;

        public string StreamEngine
        {
            // Only null triggers a read, so an empty result from a missing resource is cached too
            // and never retried.
            get { return _streamEngine ?? (_streamEngine = ReadStreamEngineLicense()); }
        }

        private static string ReadStreamEngineLicense()
        {
            var license = string.Empty;

            // The resource name is built from this class's namespace, so moving the class to
            // another namespace changes which resource is looked up.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(RedBoxLicenseProvider).Namespace + ".se_license_key_CSAS"))
            {
                if (stream != null)
                {
                    license = Encoding.Unicode.GetString(GetBytes(stream));
                }
            }

            return license;
        }

        private static byte[] GetBytes(Stream stream)
        {
            if (stream == null)
                return null;
            if (!stream.CanRead)
                throw new ArgumentException("Stream Engine license file stream cannot be read.");
            int offset = 0;
            var length = stream.Length;
            var buffer = new byte[length];
            // Read may return fewer bytes than requested, so the loop continues until the buffer
            // is full or the stream reports its end.
            while (offset < length)
            {
                var bytesRead = stream.Read(buffer, offset, (int)length - offset);
                if (bytesRead == 0)
                    break;
                offset += bytesRead;
            }
            return buffer;
        }
    }
}
