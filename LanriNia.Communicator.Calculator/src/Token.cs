/*
 * Represents one calculator token: either one of four arithmetic operators or a number. A number
 * token holds a Number value, two decimal counters and a sealed flag, all settable from outside.
 * The enum's numeric order drives both IsOperator and the precedence check. ToString turns
 * operators into symbols through an array indexed by that enum value.
 */
using System;

namespace LanriNia.Communicator.Calculator
{

    public class Token
    {
        public enum TokenType
        {
            /// <summary>
            /// Add to Divide are 0 to 3, matching Symbols; TokenNumber is 4 and Nil sorts below
            /// all.
            /// </summary>
            Nil = -1, Add, Subtract, Multiply, Divide, TokenNumber
        };

        private TokenType TypeValue;
        private Number TokenNumberValue;
        private int DecimalFactorValue;
        private int IntegDecimalFactorValue;
        private bool IsSealedValue;

        public Token(TokenType type)
        {
            this.DecimalFactor = this.IntegDecimalFactor = 0;
            this.TypeValue = type;
        }

        public TokenType Type
        {
            get
            {
                return this.TypeValue;
            }
        }

        public Number TokenNumber
        {
            get
            {
                return this.TokenNumberValue;
            }
            set
            {
                this.TokenNumberValue = value;
            }
        }

        public int DecimalFactor
        {
            get { return this.DecimalFactorValue; }
            set { this.DecimalFactorValue = value; }
        }

        public int IntegDecimalFactor
        {
            get { return this.IntegDecimalFactorValue; }
            set { this.IntegDecimalFactorValue = value; }
        }

        public bool IsSealed
        {
            get { return this.IsSealedValue; }
            set { this.IsSealedValue = value; }
        }
        public bool IsOperator()
        {
            if (Type >= TokenType.Add && Type <= TokenType.Divide)
                return true;
            return false;
        }
        public bool IsNumber()
        {
            return (Type == TokenType.TokenNumber);
        }
        public bool IsLessThanOrEqualTo(Token tokenCompare)
        {
            // Compares raw enum values, so Add (0) ranks at or below Multiply (2), Nil is at or
            // below every type, and a number token (4) is never at or below an operator.
            return (Type <= tokenCompare.Type);
        }

        public override String ToString()
        {
            String stringValue;
            if (IsOperator())
                stringValue = new String(Symbols[(int)Type], 1);
            else
                stringValue = this.TokenNumberValue.ToString();
            return stringValue;
        }

        private static char[] Symbols = { '+', '-', 'x', '/' };
    }

}
