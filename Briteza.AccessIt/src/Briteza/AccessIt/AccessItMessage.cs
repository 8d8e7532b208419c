/*
 * Turns keyboard and mouse events into arrays of short byte messages, each laid out as a message
 * id byte, a payload length byte and the payload. CreateFromEvent dispatches on the event's
 * runtime type to a keyboard or a mouse builder. Each builder collects messages in a list and
 * returns null, not an empty array, when the event produces nothing. The mouse builder tests its
 * button state bytes with the ByteExtensions.HasFlag helper.
 */
using System.Collections.Generic;

namespace Briteza.AccessIt
{
    /// <summary>
    /// Instances come only from the static builders, since the constructor is private.
    /// </summary>
    public class AccessItMessage
    {
        public byte[] Data { get; private set; }

        private AccessItMessage(byte[] data)
        {
            this.Data = data;
        }

        /// <summary>
        /// Keyboard message ids. Mouse ids start at 0x20, and the button bits below are OR-ed
        /// together into one state byte.
        /// </summary>
        private static byte MsgId_Kb_Report = 0x00;
        private static byte MsgId_Kb_SetModifiers = 0x01;
        private static byte MsgId_Kb_Stroke = 0x02;
        private static byte MsgId_Kb_StrokeWithModifiers = 0x03;

        private static byte MsgId_Mouse_Report = 0x20;
        private static byte MsgId_Mouse_SetKeys = 0x21;
        private static byte MsgId_Mouse_Move = 0x22;
        private static byte MsgId_Mouse_MoveCont = 0x23;
        private static byte MsgId_Mouse_Scroll = 0x24;
        private static byte MsgId_Mouse_Click = 0x25;

        private static byte MouseBtn_Left = 0x01;
        private static byte MouseBtn_Right = 0x02;
        private static byte MouseBtn_Middle = 0x04;

        public static byte MsgId_Kb_OutReport = 0x80;

        /// <summary>
        /// Returns null for any event that is neither a KeyboardEvent nor a MouseEvent, and also
        /// when the chosen builder made no messages, so callers must check for null.
        /// </summary>
        public static AccessItMessage[] CreateFromEvent(AccessItEvent aevent)
        {
            if (aevent is KeyboardEvent kevent)
            {
                return CreateFromKeyboardEvent(kevent);
            }
            else if (aevent is MouseEvent mevent)
            {
                return CreateFromMouseEvent(mevent);
            }
            return null;
        }

        /// <summary>
        /// Picks one branch: press and release gives one stroke per key, press alone gives a
        /// modifier set or key reports, release alone gives an all-zero report, and neither gives
        /// null.
        /// </summary>
        private static AccessItMessage[] CreateFromKeyboardEvent(KeyboardEvent kevent)
        {
            List<AccessItMessage> messages = new List<AccessItMessage>();
            if (kevent.HasPress && kevent.HasRelease)
            {
                // Stroke
                foreach (byte key in kevent.Keys)
                {
                    // Every stroke repeats the same modifiers byte, so two keys with modifiers
                    // give two StrokeWithModifiers messages. A stroke event with no keys yields no
                    // message and so null.
                    if (kevent.Modifiers != 0)
                    {
                        messages.Add(new AccessItMessage(new byte[]
                        {
                            MsgId_Kb_StrokeWithModifiers,
                            (byte)2,
                            (byte)kevent.Modifiers,
                            (byte)key,
                        }));
                    }
                    else
                    {
                        messages.Add(new AccessItMessage(new byte[]
                        {
                            MsgId_Kb_Stroke,
                            (byte)1,
                            (byte)key,
                        }));
                    }
                }
            }
            else if (kevent.HasPress && !kevent.HasRelease)
            {
                // Press
                if (kevent.Keys.Count == 0 && kevent.Modifiers != 0)
                {
                    // Only modifiers
                    messages.Add(new AccessItMessage(new byte[]
                    {
                        MsgId_Kb_SetModifiers,
                        (byte)1,
                        (byte)kevent.Modifiers,
                    }));
                    
                }
                else
                {
                    // Report
                    for (int i = 0; i < kevent.Keys.Count; )
                    {
                        // Each report holds up to six keys at offsets 4 to 9, and unused slots
                        // stay 0. With eight keys, the first report takes keys 0-5 and sets i to
                        // 6. The second takes keys 6-7 with four zero slots, i becomes 8, and the
                        // loop ends. A press with neither keys nor modifiers runs this loop zero
                        // times, so the result is null.
                        var data = new byte[]
                        {
                            MsgId_Kb_Report,
                            (byte)(2 + 6),          // Modifiers + Reserved + Max Keys
                            (byte)kevent.Modifiers,
                            (byte)6,
                            0, 0, 0, 0, 0, 0,
                        };
                        int j = 0;
                        // The bound on j checks the count of keys left after i, so each report
                        // reads only keys within the list.
                        for (; j < 6 && j < kevent.Keys.Count - i; j++)
                        {
                            data[j + 4] = kevent.Keys[i + j];
                        }
                        messages.Add(new AccessItMessage(data));
                        // j is at least 1 while keys remain, so advancing by j guarantees the loop
                        // ends.
                        i += j;
                    }
                }
            }
            else if (kevent.HasRelease)
            {
                // Release
                messages.Add(new AccessItMessage(new byte[]
                {
                    MsgId_Kb_Report,
                    (byte)(2 + 6),          // Modifiers + Reserved + Max Keys
                    (byte)0,
                    (byte)6,
                    0, 0, 0, 0, 0, 0,
                }));
            }

            // An empty list becomes null, never a zero-length array.
            if (messages.Count > 0)
            {
                return messages.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Splits each button into click (press and release), press-only or release-only. It then
        /// emits a click message, then either a full report or a key-state message, then separate
        /// move and scroll messages, and finally a continuous move.
        /// </summary>
        private static AccessItMessage[] CreateFromMouseEvent(MouseEvent mevent)
        {
            List<AccessItMessage> messages = new List<AccessItMessage>();

            // press and release = click event
            byte clickState = 0x00;
            // LeftClick sets both flags, giving clickState 0x01 and a single Click message.
            if (mevent.LPress && mevent.LRelease)
            {
                clickState |= MouseBtn_Left;
            }
            if (mevent.RPress && mevent.RRelease)
            {
                clickState |= MouseBtn_Right;
            }
            if (mevent.MPress && mevent.MRelease)
            {
                clickState |= MouseBtn_Middle;
            }

            if (clickState != 0x00)
            {
                messages.Add(new AccessItMessage(new byte[]
                    {
                        MsgId_Mouse_Click,
                        (byte)1,
                        (byte)clickState,
                    }));
            }

            // press without release
            byte downstate = 0x00;
            // Buttons already sent as clicks are excluded, so each button lands in at most one of
            // clickState, downstate and upstate.
            if (mevent.LPress && !clickState.HasFlag(MouseBtn_Left))
            {
                downstate |= MouseBtn_Left;
            }
            if (mevent.RPress && !clickState.HasFlag(MouseBtn_Right))
            {
                downstate |= MouseBtn_Right;
            }
            if (mevent.MPress && !clickState.HasFlag(MouseBtn_Middle))
            {
                downstate |= MouseBtn_Middle;
            }

            // release without press
            byte upstate = 0x00;
            if (mevent.LRelease && !clickState.HasFlag(MouseBtn_Left))
            {
                upstate |= MouseBtn_Left;
            }
            if (mevent.RRelease && !clickState.HasFlag(MouseBtn_Right))
            {
                upstate |= MouseBtn_Right;
            }
            if (mevent.MRelease && !clickState.HasFlag(MouseBtn_Middle))
            {
                upstate |= MouseBtn_Middle;
            }

            // Is there actually movement or scrolling in this event?
            bool hasMove = mevent.X != null || mevent.Y != null;
            bool hasScroll = mevent.S != null;
            bool hasState = downstate != 0 || upstate != 0;

            // A full report is used only when move, scroll and button state are all present;
            // otherwise each part present is sent by its own branch below.
            bool combine = hasMove && hasScroll && hasState;
            if (mevent.IsContinuous)
            {
                // continuous moves get their own treatment
                combine = false;
            }
            if (combine)
            {
                short x = mevent.X ?? 0;
                short y = mevent.Y ?? 0;
                short s = mevent.S ?? 0;
                // downstate and upstate never share a bit, so mk equals downstate, and
                // release-only buttons appear only as cleared bits. For example, LPress alone plus
                // RRelease alone gives downstate 0x01, upstate 0x02 and mk 0x01.
                int mk = (downstate & (~upstate));
                // Coordinates are written low byte first as 16-bit values, so x = -2 becomes 0xFE,
                // 0xFF. Scroll takes one byte, and a null axis is sent as 0.
                messages.Add(new AccessItMessage(new byte[]
                {
                    MsgId_Mouse_Report,
                    (byte)(1 + 5),
                    (byte)mk,
                    (byte)x, (byte)(x >> 8),
                    (byte)y, (byte)(y >> 8),
                    (byte)s,
                }));
            }
            else if (hasState)
            {
                int mk = (downstate & (~upstate));
                messages.Add(new AccessItMessage(new byte[]
                {
                    MsgId_Mouse_SetKeys,
                    (byte)1,
                    (byte)mk,
                }));
            }
            // Continuous events skip this branch because they are sent as MoveCont at the end. An
            // all-zero move sends nothing.
            if (!combine && hasMove && !(mevent.IsContinuous))
            {
                short x = mevent.X ?? 0;
                short y = mevent.Y ?? 0;
                if (x != 0 || y != 0)
                {
                    messages.Add(new AccessItMessage(new byte[]
                    {
                        MsgId_Mouse_Move,
                        (byte)4,
                        (byte)x, (byte)(x >> 8),
                        (byte)y, (byte)(y >> 8),
                    }));
                }
            }
            // When combine is false, a scroll is sent on its own, and a zero scroll adds no
            // message.
            if (!combine && hasScroll)
            {
                short s = mevent.S ?? 0;
                if (s != 0)
                {
                    messages.Add(new AccessItMessage(new byte[]
                    {
                        MsgId_Mouse_Scroll,
                        (byte)1,
                        (byte)s,
                    }));
                }
            }

            // Because this comes last, any click, key-state and scroll messages in a continuous
            // event precede the MoveCont message.
            if (mevent.IsContinuous)
            {
                // continuous moves intentionally separated to mix with other event types
                short x = mevent.X ?? 0;
                short y = mevent.Y ?? 0;
                if (x != 0 || y != 0)
                {
                    messages.Add(new AccessItMessage(new byte[]
                    {
                        MsgId_Mouse_MoveCont,
                        (byte)4,
                        (byte)x, (byte)(x >> 8),
                        (byte)y, (byte)(y >> 8),
                    }));
                }
            }

            if (messages.Count > 0)
            {
                return messages.ToArray();
            }

            return null;
        }
    }

    public static class ByteExtensions
    {
        /// <summary>
        /// True when any bit of flag is set in value. For the single-bit button masks, this tests
        /// exactly that button.
        /// </summary>
        public static bool HasFlag(this byte value, byte flag)
        {
            return (value & flag) != 0;
        }
    }
}
