/*
 * Models a mouse event as optional press and release flags for the left, right and middle buttons,
 * optional X, Y and scroll values, and a continuous flag. Static presets and With factories build
 * single-part events, and the + and - operators merge or remove parts to form compound events such
 * as clicks. Null means a part is absent, which lets the message builder tell whether to send a
 * move or scroll at all. Instances are immutable once built, and the operators always return new
 * events.
 */
using System;
using System.Collections.Generic;

namespace Briteza.AccessIt
{
    public class MouseEvent : AccessItEvent
    {
        /// <summary>
        /// These indexes into _buttons must stay declared above the static event properties. Static
        /// initializers run in textual order, and LeftClick and the other compound presets already
        /// call operator+, which reads these indexes.
        /// </summary>
        private static int LButton = 0;
        private static int RButton = 1;
        private static int MButton = 2;

        /// <summary>
        /// Every part is null, so adding None leaves the other operand's values unchanged.
        /// </summary>
        public static MouseEvent None { get; } = new MouseEvent(null, null, null, null, null, null, false);

        public static MouseEvent LeftPress { get; } = MouseEvent.WithLState(true, false);
        public static MouseEvent LeftRelease { get; } = MouseEvent.WithLState(false, true);
        /// <summary>
        /// LeftPress + LeftRelease ORs the two pairs into {true, true}, which the message builder
        /// sends as a click.
        /// </summary>
        public static MouseEvent LeftClick { get; } = LeftPress + LeftRelease;

        public static MouseEvent RightPress { get; } = MouseEvent.WithRState(true, false);
        public static MouseEvent RightRelease { get; } = MouseEvent.WithRState(false, true);
        public static MouseEvent RightClick { get; } = RightPress + RightRelease;

        public static MouseEvent MiddlePress { get; } = MouseEvent.WithMState(true, false);
        public static MouseEvent MiddleRelease { get; } = MouseEvent.WithMState(false, true);
        public static MouseEvent MiddleClick { get; } = MiddlePress + MiddleRelease;

        /// <summary>
        /// Only IsContinuous is set, so adding it to a move marks the move to be sent as a
        /// continuous move message.
        /// </summary>
        public static MouseEvent ContinuousMove { get; } = new MouseEvent(null, null, null, null, null, null, true);

        public static MouseEvent WithLState(bool press, bool release)
        {
            return new MouseEvent(new bool[] { press, release }, null, null, null, null, null, false);
        }

        public static MouseEvent WithRState(bool press, bool release)
        {
            return new MouseEvent(null, new bool[] { press, release }, null, null, null, null, false);
        }

        public static MouseEvent WithMState(bool press, bool release)
        {
            return new MouseEvent(null, null, new bool[] { press, release }, null, null, null, false);
        }

        public static MouseEvent WithMove(short x, short y)
        {
            return new MouseEvent(null, null, null, x, y, null, false);
        }

        public static MouseEvent WithScroll(sbyte s)
        {
            return new MouseEvent(null, null, null, null, null, s, false);
        }

        /// <summary>
        /// Three slots in L, R, M order. A null slot means the event says nothing about that
        /// button, and the getters read it as false.
        /// </summary>
        private List<bool[]> _buttons;

        public bool LPress { get { return _buttons[LButton]?[0] ?? false; } }
        public bool LRelease { get { return _buttons[LButton]?[1] ?? false; } }

        public bool RPress { get { return _buttons[RButton]?[0] ?? false; } }
        public bool RRelease { get { return _buttons[RButton]?[1] ?? false; } }

        public bool MPress { get { return _buttons[MButton]?[0] ?? false; } }
        public bool MRelease { get { return _buttons[MButton]?[1] ?? false; } }

        public bool IsContinuous { get; private set; }

        public Int16? X { get; private set; }
        public Int16? Y { get; private set; }
        public sbyte? S { get; private set; }

        private MouseEvent(bool[] lstate, bool[] rstate, bool[] mstate, short? x, short? y, sbyte? s, bool isContinuous)
        {
            this._buttons = new List<bool[]>();
            this._buttons.Add(lstate);
            this._buttons.Add(rstate);
            this._buttons.Add(mstate);

            this.X = x;
            this.Y = y;
            this.S = s;

            this.IsContinuous = isContinuous;
        }

        /// <summary>
        /// Merges two events: button flags are OR-ed, axes are summed and continuity is OR-ed.
        /// Neither operand is changed.
        /// </summary>
        public static MouseEvent operator+(MouseEvent left, MouseEvent right)
        {
            bool[] CombineState(bool[] leftstate, bool[] rightstate)
            {
                bool[] combinedstate = null;
                // The result is null only when both sides are null, so a button absent from both
                // stays absent.
                if (leftstate != null || rightstate != null)
                {
                    combinedstate = new bool[2];
                    if (leftstate != null)
                    {
                        combinedstate[0] = leftstate[0];
                        combinedstate[1] = leftstate[1];
                    }
                    if (rightstate != null)
                    {
                        combinedstate[0] |= rightstate[0];
                        combinedstate[1] |= rightstate[1];
                    }
                }
                return combinedstate;
            }

            bool[] lstate = CombineState(left._buttons[LButton], right._buttons[LButton]);
            bool[] rstate = CombineState(left._buttons[RButton], right._buttons[RButton]);
            bool[] mstate = CombineState(left._buttons[MButton], right._buttons[MButton]);

            // Sums are computed in int and capped at the type's maximum, so 30000 + 10000 gives
            // 32767.
            short? x = Combine(left.X, right.X, (l, r) => { return (short)Math.Min(l + r, (int)short.MaxValue); });
            short? y = Combine(left.Y, right.Y, (l, r) => { return (short)Math.Min(l + r, (int)short.MaxValue); });
            sbyte? s = Combine(left.S, right.S, (l, r) => { return (sbyte)Math.Min(l + r, (int)sbyte.MaxValue); });

            bool isContinuous = left.IsContinuous || right.IsContinuous;

            return new MouseEvent(lstate, rstate, mstate, x, y, s, isContinuous);
        }

        /// <summary>
        /// Removes from left what right sets. Flags set on both sides are cleared, axes are
        /// subtracted, and nulls on the left are kept.
        /// </summary>
        public static MouseEvent operator -(MouseEvent left, MouseEvent right)
        {
            bool[] ReduceState(bool[] leftstate, bool[] rightstate)
            {
                bool[] combinedstate = null;
                // A button absent on the left stays null whatever the right holds.
                if (leftstate != null)
                {
                    combinedstate = new bool[] { leftstate[0], leftstate[1] };
                    if (rightstate != null)
                    {
                        if (combinedstate[0] == true && rightstate[0] == true)
                        {
                            combinedstate[0] = false;
                        }
                        if (combinedstate[1] == true && rightstate[1] == true)
                        {
                            combinedstate[1] = false;
                        }
                    }
                }
                return combinedstate;
            }

            bool[] lstate = ReduceState(left._buttons[LButton], right._buttons[LButton]);
            bool[] rstate = ReduceState(left._buttons[RButton], right._buttons[RButton]);
            bool[] mstate = ReduceState(left._buttons[MButton], right._buttons[MButton]);

            // Differences are floored at the type's minimum, so -30000 - 10000 gives -32768.
            short? x = Reduce(left.X, right.X, (l, r) => { return (short)Math.Max(l - r, (int)short.MinValue); });
            short? y = Reduce(left.Y, right.Y, (l, r) => { return (short)Math.Max(l - r, (int)short.MinValue); });
            sbyte? s = Reduce(left.S, right.S, (l, r) => { return (sbyte)Math.Max(l - r, (int)sbyte.MinValue); });

            // The result stays continuous only if left is continuous and right is not.
            bool isContinuous = left.IsContinuous;
            if (isContinuous && right.IsContinuous)
            {
                isContinuous = false;
            }

            return new MouseEvent(lstate, rstate, mstate, x, y, s, isContinuous);
        }

        /// <summary>
        /// Returns null when both are null and the present value when only one is; otherwise it
        /// returns combiner's result. For example, X null + 5 gives 5.
        /// </summary>
        internal static T? Combine<T>(T? leftvalue, T? rightvalue, Func<T,T,T> combiner) where T: struct
        {
            T? combinedvalue = null;
            if (leftvalue.HasValue || rightvalue.HasValue)
            {
                combinedvalue = leftvalue;
                if (rightvalue.HasValue)
                {
                    if (combinedvalue.HasValue)
                    {
                        combinedvalue = combiner(combinedvalue.Value, rightvalue.Value);    
                    }
                    else
                    {
                        combinedvalue = rightvalue;
                    }
                }
            }
            return combinedvalue;
        }

        /// <summary>
        /// Unlike Combine, a lone right value is dropped, so null - 5 stays null, while 7 - 5 gives
        /// 2 with the subtraction lambdas.
        /// </summary>
        internal static T? Reduce<T>(T? leftvalue, T? rightvalue, Func<T, T, T> reducer) where T : struct
        {
            T? combinedvalue = null;
            if (leftvalue.HasValue || rightvalue.HasValue)
            {
                combinedvalue = leftvalue;
                if (rightvalue.HasValue)
                {
                    if (combinedvalue.HasValue)
                    {
                        combinedvalue = reducer(combinedvalue.Value, rightvalue.Value);
                    }
                }
            }
            return combinedvalue;
        }

    }
}
