using System;
using System.Collections;
using System.Collections.Generic;

namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// A scrambler class which will use to scramble (well no such thang in c#).
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Scrambler<T> : IComparer<T> where T : IComparable
    {
        private Random _random;     
        public Scrambler()
        {
            _random = new Random((int)(DateTime.Now.Ticks % Int32.MaxValue));
        }

        /// <summary>
        /// will return a zero if the comparison fails or if they are equal.
        /// or a negetive number or a positive number depending on the the random thang
        /// that was chosen.
        /// </summary>
        public int Compare(T x, T y)
        {
            try
            {
                IComparable compareX = x;
                IComparable compareY = y;

                // Two nulls are equal. A null compared with a non-null value gets a random order.
                if (compareX == null)
                {
                    if (compareY == null)
                        return 0;
                    
                    if (_random.NextDouble() > 0.5)
                        return 1;

                    return -1;
                }

                int retVal = compareX.CompareTo(compareY);

                if (retVal == 0)
                {
                    return 0;
                }

                if (_random.NextDouble() > 0.5)
                    return 1;

                return -1;
                
            }
            catch (Exception)
            {

            }
            return 0;
        }

    }

}
