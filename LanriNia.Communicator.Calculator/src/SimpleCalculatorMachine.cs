/*
 * Runs a calculator that keeps the whole expression as a list of number and operator tokens; key
 * handlers edit the last token. Digit entry builds each number arithmetically. DecimalFactor
 * counts integer digits while positive and marks the next fraction position while negative. A
 * sealed number counts as finished, so the next digit or separator replaces it instead of
 * extending it. DoEvaluate consumes the list through an operator stack and a number stack and
 * leaves a single sealed result token; memory is a separate token outside the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.Calculator
{
    public class SimpleCalculatorMachine
    {
        #region Private Members

        /// <summary>
        /// Read from the end by CurrentToken and consumed from the front by FetchToken; Reset
        /// leaves it holding one zero token.
        /// </summary>
        private List<Token> TokenList = new List<Token>();
        private Token MemoryToken = new Token(Token.TokenType.TokenNumber);
        /// <summary>
        /// Most fraction digits accepted: digit entry stops once DecimalFactor drops below -4.
        /// </summary>
        private int _precision = 4;
        /// <summary>
        /// Bound on the integer DecimalFactor. A new number token starts at 1 and digits are
        /// appended only while it is below 9, so at most eight appends follow.
        /// </summary>
        private int _maxDigitsBeforeComma = 9;

        #endregion

        public SimpleCalculatorMachine()
        {
            Reset();
        }

        private void Reset()
        {
            TokenList.Clear();
            AddNumberToken(new Number(0.0));
        }

        private void AddNumberToken(Number number)
        {
            Token t = new Token(Token.TokenType.TokenNumber);
            t.TokenNumber = number;
            t.DecimalFactor = 1;
            TokenList.Add(t);
        }

        private void AddOperatorToken(Token.TokenType type)
        {
            Token t = new Token(type);
            TokenList.Add(t);
        }

        private void RemoveCurrentToken()
        {
            if (TokenList != null && TokenList.Count > 0)
            {
                TokenList.RemoveAt(TokenList.Count - 1);
            }
        }

        /// <summary>
        /// Removes and returns the first token, so repeated calls empty the list. On an empty list
        /// it returns a Nil token, which ends the loop in DoEvaluate.
        /// </summary>
        private Token FetchToken()
        {
            if (TokenList != null && TokenList.Count > 0)
            {
                Token first = TokenList[0];
                TokenList.RemoveAt(0);
                return first;
            }
            else
            {
                return new Token(Token.TokenType.Nil);
            }
        }

        /// <summary>
        /// On an empty list the returned Nil token is not part of the list, so any write to it is
        /// lost.
        /// </summary>
        private Token CurrentToken()
        {
            if (TokenList != null && TokenList.Count > 0)
            {
                return TokenList[TokenList.Count-1];

            }
            else
            {
                return new Token(Token.TokenType.Nil);
            }
        }


        #region Calls from Form

        public void DoMemorySet()
        {
            if (CurrentToken().IsNumber())
            {
                MemoryToken.TokenNumber = CurrentToken().TokenNumber;
            }
        }

        public void DoMemoryPlus()
        {
            if (CurrentToken().IsNumber())
            {
                MemoryToken.TokenNumber = Number.Add(MemoryToken.TokenNumber, CurrentToken().TokenNumber);
            }
        }

        public void DoMemoryClear()
        {
            MemoryToken.TokenNumber = new Number(0.0);
        }

        /// <summary>
        /// Acts only when memory differs from zero. The recalled number replaces a number being
        /// typed or follows an operator, and it is sealed so the next digit starts over.
        /// </summary>
        public void DoMemoryRecall()
        {
            if (MemoryToken.TokenNumber != new Number(0.0))
            {
                if (CurrentToken().IsNumber())
                {
                    RemoveCurrentToken();
                }
                AddNumberToken(MemoryToken.TokenNumber);
                CurrentToken().IsSealed = true;
            }
        }

        /// <summary>
        /// A sealed number is removed and a fresh zero added, so a separator after a result starts
        /// a new "0.". A second separator does nothing because DecimalFactor is already negative.
        /// The integer count is saved in IntegDecimalFactor for DoBack.
        /// </summary>
        public void DoDecimal()
        {
            if (CurrentToken().IsNumber() && CurrentToken().IsSealed == true)
            {
                RemoveCurrentToken();
            }
            if (!CurrentToken().IsNumber())
            {
                AddNumberToken(new Number(0.0));
            }
            if (CurrentToken().DecimalFactor >= 0)
            {
                CurrentToken().IntegDecimalFactor = CurrentToken().DecimalFactor;
                CurrentToken().DecimalFactor = -1;
            }

        }

        public void DoDigit(int n)
        {
            if (CurrentToken().Type == Token.TokenType.TokenNumber && CurrentToken().IsSealed == true)
            {
                RemoveCurrentToken();
                AddNumberToken(new Number(0.0));
            }
 
            if (CurrentToken().Type == Token.TokenType.TokenNumber)
            {
                Token t = CurrentToken();
                // Integer mode multiplies the value by 10 and adds the digit, signed like the
                // value, so 12 and 5 give 125 while -12 and 5 give -125.
                if (t.DecimalFactor >= 0)
                {
                    if (t.DecimalFactor < _maxDigitsBeforeComma)
                    {
                        t.TokenNumber = Number.Add( Number.Multiply(t.TokenNumber, new Number(10)), new Number(t.TokenNumber.NumValue < 0 ? -n : n));
                        t.DecimalFactor += 1;
                    }
                }
                else
                {
                    // Fraction mode scales the digit by 10 to the DecimalFactor: 3, separator, 7,
                    // 5 gives 3 + 0.7 = 3.7, then 3.7 + 0.05 = 3.75. After four fraction digits
                    // the factor is -5 and further digits are ignored.
                    if (t.DecimalFactor < _precision * -1)
                    {
                        //do nothing, set to max
                    }
                    else
                    {
                        t.TokenNumber = Number.Add( t.TokenNumber, 
                            Number.Multiply( new Number(t.TokenNumber.NumValue < 0 ? -n : n), new Number( Math.Pow(10, t.DecimalFactor))));
                        t.DecimalFactor -= 1;
                    }
                }
            }
            else
            {
                AddNumberToken(new Number(n));
            }

           
 
        }

        /// <summary>
        /// A trailing operator is replaced, so pressing + then * keeps only *.
        /// </summary>
        public void DoOperator(Token.TokenType type)
        {
            if (CurrentToken().IsOperator())
            {
                RemoveCurrentToken();
            }
            else if (CurrentToken().IsNumber() && TokenList.Count == 1)
            {
                // means that it's evaluate and put operation on the current result
                CurrentToken().IsSealed = true;
            }

            AddOperatorToken(type);
        }

        public void DoNegative()
        {
 
            if (CurrentToken().IsNumber())
            {
                CurrentToken().TokenNumber = Number.Multiply(CurrentToken().TokenNumber, new Number(-1.0));
            }
        }

        public void DoOneOver()
        {
            if (CurrentToken().IsNumber())
            {
                if (CurrentToken().TokenNumber == new Number(0.0))
                {
                    CurrentToken().TokenNumber = new Number(0.0);
                }
                else
                {
                    CurrentToken().TokenNumber = Number.Divide(new Number(1.0),CurrentToken().TokenNumber);
                }
                CurrentToken().IsSealed = true;
            }
 
        }

        public void DoClearAll()
        {
            Reset();
        }

        /// <summary>
        /// A zero number that is not the only token is removed, exposing the operator before it.
        /// Any other number becomes a fresh, unsealed zero, and a trailing operator is removed.
        /// </summary>
        public void DoClearCurrentToken()
        {
            if (CurrentToken().IsNumber())
            {
                if (CurrentToken().TokenNumber == new Number(0.0) && TokenList.Count > 1)
                {
                    RemoveCurrentToken();
                }
                else
                {
                    RemoveCurrentToken();
                    AddNumberToken(new Number(0.0));
                }
            }
            else if (CurrentToken().IsOperator())
            {
                RemoveCurrentToken();
            }
 
        }

        public void DoBack()
        {
  
            if (CurrentToken().IsNumber())
            {
                if (CurrentToken().DecimalFactor != -1) // Until decimal
                {
                    double number = CurrentToken().TokenNumber.NumValue;
                    // With one integer digit counted the token goes, and an emptied list gets a
                    // zero token again.
                    if (CurrentToken().DecimalFactor == 1)
                    {
                        RemoveCurrentToken();
                        if (TokenList.Count == 0)
                        {
                            AddNumberToken(new Number(0.0));
                        }
                    }
                    else if (CurrentToken().DecimalFactor  > 1 )
                    {
                        // Drops the last integer digit: 125 gives (125 - 5) / 10 = 12. The C#
                        // remainder keeps the sign, so -125 gives (-125 + 5) / 10 = -12.
                        CurrentToken().TokenNumber = new Number((number - number % 10) / 10);
                        CurrentToken().DecimalFactor -= 1;
                    }
                    else
                    {
                        // Fraction digits: 3.75 at factor -3 is scaled by 10^2 to 375, cut to 37,
                        // and scaled by 10^-1 back to 3.7, leaving the factor at -2.
                        number *= Math.Pow(10, (CurrentToken().DecimalFactor+1) * -1);
                        number = (number - number % 10) / 10;
                        CurrentToken().TokenNumber = new Number(number * Math.Pow(10, (CurrentToken().DecimalFactor + 2) ));
                        CurrentToken().DecimalFactor += 1;
                    }

                }
                else
                {
                    // At factor -1 no fraction digit was typed, so only the separator is undone by
                    // restoring the saved integer count.
                    CurrentToken().DecimalFactor = CurrentToken().IntegDecimalFactor;
                }

            }
            else if (CurrentToken().IsOperator())
            {
                RemoveCurrentToken();
                Token last = CurrentToken();
                last.IsSealed = false; // un seal it, since it becomes the last
            }

        }

        public void DoPercent()
        {
 
            if (CurrentToken().IsNumber())
            {
                CurrentToken().TokenNumber = Number.Divide(CurrentToken().TokenNumber, new Number(100.0));
                CurrentToken().IsSealed = true;
            }
        }

        public void DoSqrt()
        {
            if (CurrentToken().IsNumber())
            {
                CurrentToken().TokenNumber = Number.Square_Root(CurrentToken().TokenNumber);
                CurrentToken().IsSealed = true;
            }
        }

        /// <summary>
        /// Builds a new number token from the two operands; its DecimalFactor is not set here, and
        /// DoEvaluate re-adds the final value through AddNumberToken.
        /// </summary>
        private static Token TokenEvalBinOp(Token tokOp, Token aToken, Token bToken)
        {
            Token t = new Token(Token.TokenType.TokenNumber);
            switch (tokOp.Type)
            {
                case Token.TokenType.Add:
                    t.TokenNumber = Number.Add(aToken.TokenNumber, bToken.TokenNumber);
                    break;
                case Token.TokenType.Subtract:
                    t.TokenNumber = Number.Subtract(aToken.TokenNumber, bToken.TokenNumber);
                    break;
                case Token.TokenType.Multiply:
                    t.TokenNumber = Number.Multiply(aToken.TokenNumber, bToken.TokenNumber);
                    break;
                case Token.TokenType.Divide:
                    t.TokenNumber = Number.Divide(aToken.TokenNumber, bToken.TokenNumber);
                    break;
            }
            return t;   
        }

        /// <summary>
        /// The right operand is on top of the number stack, so it is popped first; with 8 and 3
        /// pushed, Subtract computes 8 - 3.
        /// </summary>
        private static void DoBinaryEval(Stack<Token> operatorStack, Stack<Token> numberStack)
        {
            Token tokOp = operatorStack.Pop();
            Token bNumber = numberStack.Pop();
            Token aNumber = numberStack.Pop();

            numberStack.Push(TokenEvalBinOp(tokOp, aNumber, bNumber));
        }

        public void DoEvaluate()
        {
            Stack<Token> operatorStack = new Stack<Token>();
            Stack<Token> numberStack = new Stack<Token>();

    
            // A trailing operator has no right operand, so it is dropped before evaluation.
            if (CurrentToken().IsOperator())
            {
                RemoveCurrentToken();
            }

            Token tok;
            while ((tok = FetchToken()).Type != Token.TokenType.Nil)
            {

                if (tok.IsNumber())
                {
                    numberStack.Push(tok);
                }

                else if (tok.IsOperator())
                {
                    while (operatorStack.Count > 0)
                    {
                        Token tokenTopStack = operatorStack.Peek();

                        // Operators of the same or higher precedence already on the stack are
                        // applied first, which keeps a - b - c left associative; reduction stops
                        // at the first lower precedence operator.
                        if (tok.IsLessThanOrEqualTo(tokenTopStack))
                        {
                            DoBinaryEval(operatorStack, numberStack);
                        }
                        else
                        {
                            break;
                        }

                    }
               
                    operatorStack.Push(tok);
                }

            }

            // Leftover operators are applied from the top of the stack. In 8 - 3 - 2 the first
            // minus was already reduced to 5 when the second arrived, so this pass computes 5 - 2
            // = 3.
            while (operatorStack.Count > 0)
            {
                DoBinaryEval(operatorStack, numberStack);
            }

            // Reset adds a zero token, which RemoveCurrentToken takes away again, so the list ends
            // holding only the sealed result with DecimalFactor 1.
            Token result = numberStack.Pop();
            Reset();
            RemoveCurrentToken();
            AddNumberToken(result.TokenNumber);
            CurrentToken().IsSealed = true;

            

        }


        /// <summary>
        /// Each token is padded with a space on both sides, so neighbouring tokens end up two
        /// spaces apart.
        /// </summary>
        public string Render()
        {
            string displayString;

            displayString = "";
            foreach (Token t in TokenList)
            {
                displayString = displayString + " " + t.ToString() + " ";
            }


            return displayString;
        }

        public string RenderTreeLines()
        {
            string displayString;

            displayString = "";
            foreach (Token t in TokenList)
            {
                displayString = displayString + " " + t.ToString() + " ";
            }


            return displayString;
        }

        /// <summary>
        /// An empty string is returned when memory compares equal to a zero Number.
        /// </summary>
        public string RenderMemory()
        {
            string memoryString = "";
            if (MemoryToken.TokenNumber != new Number(0.0))
            {
                memoryString = MemoryToken.ToString();
            }
            return memoryString;
        }

        #endregion
    }
}
