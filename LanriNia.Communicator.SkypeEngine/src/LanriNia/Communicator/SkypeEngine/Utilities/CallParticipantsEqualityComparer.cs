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

            // Every name in x must appear in y and every name in y must appear in x.
            return xList.All(w => yList.Contains(w)) && yList.All(w => xList.Contains(w));
        }

        public override int GetHashCode(string obj)
        {
            if (obj == null)
            {
                return 0;
            }

            var xList = obj.Split(',').Distinct();
            // XOR does not depend on order, so "a,b" and "b,a" hash the same; a repeated name
            // is counted once.
            return xList.Select(w => w.GetHashCode()).Aggregate((h, next) => h ^ next);
        }
    }
}
