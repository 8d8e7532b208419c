// Stand-in for the licensing core's resources: only the culture its dialog is shown in.
using System.Globalization;

namespace Tobii.Licensing.Properties
{
    public class Resources
    {
        public static CultureInfo Culture { get; set; }
    }
}
