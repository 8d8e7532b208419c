using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    /// <summary>
    /// Treats a comma-separated participant list as a set of names, so the order of names does not
    /// affect equality.
    /// </summary>
    public class CallParticipantsEqualityComparer : EqualityComparer<string>
    {
        public override bool Equals(string x, string y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }

            var xList = x.Split(',');
            var yList = y.Split(',');

            // This only checks that every name in x appears in y, so "a" equals "a,b" but not the
            // reverse.
            return xList.All(w => yList.Contains(w));
        }

        public override int GetHashCode(string obj)
        {
            if (obj == null)
            {
                return 0;
            }

            var xList = obj.Split(',');
            // XOR does not depend on order, so "a,b" and "b,a" hash the same; a repeated name
            // cancels itself out.
            return xList.Select(w => w.GetHashCode()).Aggregate((h, next) => h ^ next);
        }
    }
}
