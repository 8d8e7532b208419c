/*
 * Maps between percentage levels and native device values, kept as pairs sorted by percentage.
 * IncreaseLevel and DecreaseLevel step one pair from a native value, clamped to the ends.
 * NearestValue finds the pair closest to a percentage, and PercentageOf goes the other way. Native
 * lookups use Equals and take the first match.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.DeviceAccess.Util
{
    internal class LevelConverter<T>
    {
        private readonly List<Level> _levels; 

        /// <summary>
        /// Pairs percentageLevels[i] with values[i], so values needs at least as many entries;
        /// OrderBy is stable, so equal percentages keep their input order.
        /// </summary>
        internal LevelConverter(IList<int> percentageLevels, IList<T> values)
        {
            var levels = new List<Level>(percentageLevels.Count);

            for (var i = 0; i < percentageLevels.Count; i++)
            {
                levels.Add(new Level(percentageLevels[i], values[i]));
            }

            _levels = levels.OrderBy(e => e.Percentage).ToList();
        }

        internal T IncreaseLevel(T level)
        {
            // With levels 10, 50, 100, the value 50 moves from index 1 to 2, giving 100. From 100,
            // index 3 clamps to 2, and an unknown value gives -1 + 1 = 0.
            return _levels[ClampIndex(IndexOfValue(level) + 1)].NativeLevel;
        }

        internal T DecreaseLevel(T level)
        {
            return _levels[ClampIndex(IndexOfValue(level) - 1)].NativeLevel;
        }

        internal T NearestValue(int percentage)
        {
            return _levels[NearestPercentageIndex(percentage)].NativeLevel;
        }

        internal int PercentageOf(T value)
        {
            // An unknown value yields index -1, which the list indexer rejects with
            // ArgumentOutOfRangeException.
            return _levels[IndexOfValue(value)].Percentage;
        }

        private int ClampIndex(int i)
        {
            return System.Math.Max(0, System.Math.Min(i, _levels.Count - 1));
        }

        private int IndexOfValue(T value)
        {
            return _levels.FindIndex(e => e.NativeLevel.Equals(value));
        }

        /// <summary>
        /// Compares the first level above the value with the one below it, and ties go to the
        /// higher level. With 0, 40, 100 and 65, 100 is 35 away and 40 is 25 away, so 40 wins; with
        /// 70 both are 30 away, so 100 wins.
        /// </summary>
        private int NearestPercentageIndex(int value)
        {
            if (_levels.Count == 1)
            {
                return 0;
            }

            var indexOfSmallestSuperiorValue = _levels.FindIndex(e => e.Percentage > value);

            // No level lies above the value, so the highest level is nearest.
            if (indexOfSmallestSuperiorValue == -1)
            {
                return _levels.Count - 1;
            }

            // Every level lies above the value, so the lowest is nearest.
            if (indexOfSmallestSuperiorValue == 0)
            {
                return 0;
            }

            var indexOfBiggestInferior = indexOfSmallestSuperiorValue - 1;

            var distanceToSmallestSuperior = System.Math.Abs(_levels[indexOfSmallestSuperiorValue].Percentage - value);
            var distanceToBiggestInferior = System.Math.Abs(_levels[indexOfBiggestInferior].Percentage - value);

            if (distanceToSmallestSuperior > distanceToBiggestInferior)
            {
                return indexOfBiggestInferior;
            }
            return indexOfSmallestSuperiorValue;
        }

        private class Level
        {
            internal readonly int Percentage;
            internal readonly T NativeLevel;

            internal Level(int percentage, T nativeLevel)
            {
                Percentage = percentage;
                NativeLevel = nativeLevel;
            }
        }
    }
}
