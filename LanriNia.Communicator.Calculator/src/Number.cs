/*
 * Wraps a double so calculator code can do arithmetic through static methods and compare values.
 * Add, Subtract and Multiply pass straight through to double arithmetic. Divide and Square_Root
 * return 0 instead of infinity or NaN when their input is out of range. Equality compares the raw
 * doubles.
 */
using System;

namespace LanriNia.Communicator.Calculator
{


    public struct Number
    {
        private double numValue;

        public Number(double n)
        {
            numValue = n;
        }

        public double NumValue
        {
            get { return numValue; }
            set { numValue = value; }
        }

        public static Number Add(Number a, Number b)
        {
            return new Number(a.numValue + b.numValue);
        }

        public static Number Subtract(Number a, Number b)
        {
            return new Number(a.numValue - b.numValue);
        }

        public static Number Multiply(Number a, Number b)
        {
            return new Number(a.numValue * b.numValue);
        }

        public static Number Divide(Number a, Number b)
        {
            // A zero divisor gives 0, so 5 / 0 yields 0 rather than infinity.
            if (0 == b.numValue)
                return new Number(0);

            return new Number(a.numValue / b.numValue);
        }

        public static Number Square_Root(Number a)
        {
            // The negated test also catches NaN, so sqrt(-4), sqrt(0) and sqrt(NaN) all give 0.
            if (!(a.numValue > 0))
                return new Number(0);

            return new Number(System.Math.Sqrt(a.numValue));
        }

        public static bool operator ==(Number a, Number b)
        {
            return (a.numValue == b.numValue);
        }

        public static bool operator !=(Number a, Number b)
        {
            return !(a.numValue == b.numValue);
        }

        public override bool Equals(object b)
        {
            if (!(b is Number))
                return false;

            return (this.numValue == ((Number)b).numValue);
        }

        public override int GetHashCode()
        {
            // Truncates toward zero, so 2.3 and 2.9 share hash 2, while equal values still hash
            // equally.
            return (int)this.numValue;
        }

        public override String ToString()
        {
            return numValue.ToString();
        }
    }
}
