/*
 * Models one keyboard emulation event: a list of key codes, a byte of modifier bits, and two flags
 * that mark a press and a release. Events are built only through private constructors, reached
 * from the static factories, the two operators and the ready-made static instances. Nothing in the
 * class changes an event after construction, so + and - always return a new event and leave their
 * operands as they were. Presets near the end are composed from earlier presets, which works
 * because static initializers run in declaration order. A key code of zero stands for "no key" and
 * is never stored.
 */
using System.Collections.Generic;
using System.Linq;

namespace Briteza.AccessIt
{
    /// <summary>
    /// Keyboard emulation event that can be sent via AccessItLib.
    /// </summary>
    public class KeyboardEvent : AccessItEvent
    {
        /// <summary>
        /// Priv Variables
        /// </summary>
        private List<byte> _keys;

        #region Functions
        /// <summary>
        /// Generate a keyboard event with a single key
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static KeyboardEvent WithKey(byte key)
        {
            // A zero key produces an event with an empty key list, because the constructor drops
            // zero. Example: WithKey(0x04) gives Keys [0x04], Modifiers 0, and both flags false.
            return new KeyboardEvent(key, 0, false, false);
        }

        /// <summary>
        /// Generate a keyboard event with no keys and a single modifier
        /// </summary>
        /// <param name="modifier"></param>
        /// <returns></returns>
        public static KeyboardEvent WithModifier(byte modifier)
        {
            // Passing 0 gives a fully empty event, which is how None is built. Example:
            // WithModifier(1 << 1) gives no keys and Modifiers 0x02, the same event as LShift.
            return new KeyboardEvent(0, modifier, false, false);
        }

        /// <summary>
        /// Generate a keyboard event with a key and a modifier
        /// </summary>
        /// <param name="key"></param>
        /// <param name="modifier"></param>
        /// <returns></returns>
        public static KeyboardEvent WithKeyAndModifier(byte key, byte modifier)
        {
            // Builds in one call what LShift + One builds with the operator.
            // WithKeyAndModifier(0x1e, 0x02) gives Keys [0x1e] and Modifiers 0x02.
            return new KeyboardEvent(key, modifier, false, false);
        }

        /// <summary>
        /// Generate a keyboard event with no key or modifiers.  Used to generate
        /// press and/or release key sequences.
        /// </summary>
        /// <param name="press"></param>
        /// <param name="release"></param>
        /// <returns></returns>
        public static KeyboardEvent WithKeyState(bool press, bool release)
        {
            // Carries only flags, with no keys and no modifiers, so adding it to a key event
            // attaches the press or release action to that event. Press and Release are built from
            // this, and Stroke combines them.
            return new KeyboardEvent(0, 0, press, release);
        }
        #endregion
        
        #region Members
        /// <summary>
        /// Keys list
        /// </summary>
        public IReadOnlyList<byte> Keys
        {
            get
            {
                // Returns the stored list itself, not a copy; it is read-only only through the
                // interface type. The list always exists, so an event with no keys yields an empty
                // list rather than null.
                return _keys;
            }
        }

        /// <summary>
        /// Modifier code
        /// </summary>
        public byte Modifiers
        {
            // Holds one bit per modifier. The presets below use bits 0 to 3 for the left-hand
            // modifiers and bits 4 to 7 for the right-hand ones, so several modifiers can be set
            // together in one byte.
            get;
            private set;
        }

        /// <summary>
        /// Has Press action
        /// </summary>
        public bool HasPress
        {
            get;
            private set;
        }

        /// <summary>
        /// Has Release action
        /// </summary>
        public bool HasRelease
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Generate a keyboard event with a key, modifier, and/or press-release flags.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="modifiers"></param>
        /// <param name="press"></param>
        /// <param name="release"></param>
        private KeyboardEvent(byte key, byte modifiers, bool press, bool release)
        {
            // The list is created even when key is zero, so Keys is never null and both operators
            // can iterate _keys without checking.
            _keys = new List<byte>();

            // Zero is used as the "no key" marker by WithModifier and WithKeyState, so a zero key
            // code can never appear in Keys.
            if (key != 0)
            {
                _keys.Add(key);
            }

            // Both constructors share Init, so modifiers and flags are set the same way whether
            // the event starts with one key or with a list.
            Init(modifiers, press, release);
        }

        /// <summary>
        /// Generate a keyboard event with multiple keys, modifier, and/or press-release flags.
        /// </summary>
        /// <param name="keys"></param>
        /// <param name="modifiers"></param>
        /// <param name="press"></param>
        /// <param name="release"></param>
        private KeyboardEvent(List<byte> keys, byte modifiers, bool press, bool release)
        {
            // Takes ownership of the caller's list without copying it. Only the operators call
            // this, and each passes a list it has just built, so no two events share a key list.
            _keys = keys;

            Init(modifiers, press, release);
        }

        /// <summary>
        /// Initialization wrapper.
        /// </summary>
        /// <param name="modifiers"></param>
        /// <param name="press"></param>
        /// <param name="release"></param>
        private void Init(byte modifiers, bool press, bool release)
        {
            // Stores the three values exactly as given; they are not checked against one another,
            // so an event can have both flags set, as Stroke does, or neither.
            Modifiers = modifiers;
            HasPress = press;
            HasRelease = release;
        }
        #endregion

        #region Operator Overloads
        /// <summary>
        /// Combine two keyboard events.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static KeyboardEvent operator +(KeyboardEvent left, KeyboardEvent right)
        {
            // Builds a fresh list so the result never aliases either operand's list. A null
            // operand throws NullReferenceException when its _keys field is read.
            List<byte> keys = new List<byte>();
            byte mods;
            bool press, release;

            // Left keys go first and right keys after them, so order is kept and duplicates are
            // not merged. Example: A + A gives Keys [0x04, 0x04].
            foreach (byte b in left._keys)
            {
                keys.Add(b);
            }

            foreach (byte b in right._keys)
            {
                keys.Add(b);
            }

            // The modifiers are joined with a bitwise OR, so shared bits appear once. Example:
            // LCtrl + LShift gives 0x01 | 0x02 = 0x03, and adding None leaves any event unchanged.
            mods = 0;
            mods |= left.Modifiers;
            mods |= right.Modifiers;

            // A flag set on either side survives. Press + Release therefore gives Stroke, with
            // both flags true, no keys and no modifiers.
            press = left.HasPress || right.HasPress;
            release = left.HasRelease || right.HasRelease;

            // The list ctor is used here because the merged list can hold any number of keys, zero
            // included.
            return new KeyboardEvent(keys, mods, press, release);
        }

        /// <summary>
        /// Subtract one keyboard event from another
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static KeyboardEvent operator -(KeyboardEvent left, KeyboardEvent right)
        {
            // Starts from a fresh copy of the left keys, so neither operand is changed. A null
            // operand throws NullReferenceException, as with +.
            List<byte> keys = new List<byte>();
            byte mods;
            bool press, release;

            foreach (byte b in left._keys)
            {
                keys.Add(b);
            }

            // Each right key removes at most one matching left key, and a right key that is
            // missing on the left is ignored. Duplicates on the right remove that many copies.
            foreach (byte b in right._keys)
            {
                if (keys.Contains(b))
                {
                    // The last occurrence is removed, not the first. Example: left [0x04, 0x05,
                    // 0x04] minus A gives [0x04, 0x05]; minus A + A gives [0x05].
                    keys.RemoveAt(keys.LastIndexOf(b));
                }
            }

            // Only bits set on the left and clear on the right are kept. Example: 0x03 minus
            // LShift (0x02) gives 0x03 & ~0x02 = 0x01, and a bit that only the right has changes
            // nothing.
            mods = left.Modifiers;
            // The cast is needed because ~ on a byte operand yields an int; casting keeps the low
            // eight bits, so the mask fits the byte.
            mods &= (byte)~right.Modifiers;

            // A press flag on the right clears the left's flag, but a right side without a press
            // never sets it. Example: Stroke - Press keeps only the release flag.
            press = left.HasPress;
            if (right.HasPress)
            {
                press = false;
            }

            // The release flag follows the same rule as the press flag above: it is cleared only
            // if the right side has it, and never set by subtraction.
            release = left.HasRelease;
            if (right.HasRelease)
            {
                release = false;
            }

            // The result may be an empty event with no keys, no modifiers and no flags, for
            // example when an event is subtracted from itself.
            return new KeyboardEvent(keys, mods, press, release);
        }
        #endregion

        #region Pre-configured Keyboard Events
        //Commands/Keycodes
        public static KeyboardEvent Press { get; } = KeyboardEvent.WithKeyState(true, false);
        /// <summary>
        /// Static initializers run in declaration order, so Press and Release must stay above
        /// Stroke.
        /// </summary>
        public static KeyboardEvent Release { get; } = KeyboardEvent.WithKeyState(false, true);
        /// <summary>
        /// Combines the two flag events with +, giving an event with no keys, no modifiers and both
        /// flags set. If it moved above Press or Release, one operand would still be null during
        /// type initialization and + would throw.
        /// </summary>
        public static KeyboardEvent Stroke { get; } = KeyboardEvent.Press + KeyboardEvent.Release;

        //Modifiers
        public static KeyboardEvent None { get; } = KeyboardEvent.WithModifier(0);
        /// <summary>
        /// Each modifier preset sets one bit, from 1 &lt;&lt; 0 = 0x01 up to 1 &lt;&lt; 7 = 0x80.
        /// Combining presets with + ORs the bits, so LCtrl + LAlt gives 0x05.
        /// </summary>
        public static KeyboardEvent LCtrl { get; } = KeyboardEvent.WithModifier(1 << 0);
        public static KeyboardEvent LShift { get; } = KeyboardEvent.WithModifier(1 << 1);
        public static KeyboardEvent LAlt { get; } = KeyboardEvent.WithModifier(1 << 2);
        public static KeyboardEvent LGui { get; } = KeyboardEvent.WithModifier(1 << 3);
        public static KeyboardEvent RCtrl { get; } = KeyboardEvent.WithModifier(1 << 4);
        public static KeyboardEvent RShift { get; } = KeyboardEvent.WithModifier(1 << 5);
        public static KeyboardEvent RAlt { get; } = KeyboardEvent.WithModifier(1 << 6);
        public static KeyboardEvent RGui { get; } = KeyboardEvent.WithModifier(1 << 7);

        //Common Keys
        public static KeyboardEvent A { get; } = KeyboardEvent.WithKey(0x04);
        /// <summary>
        /// Key presets each hold one key code and no modifiers. Letters run in consecutive codes,
        /// from A at 0x04 to Z at 0x1d.
        /// </summary>
        public static KeyboardEvent B { get; } = KeyboardEvent.WithKey(0x05);
        public static KeyboardEvent C { get; } = KeyboardEvent.WithKey(0x06);
        public static KeyboardEvent D { get; } = KeyboardEvent.WithKey(0x07);
        public static KeyboardEvent E { get; } = KeyboardEvent.WithKey(0x08);
        public static KeyboardEvent F { get; } = KeyboardEvent.WithKey(0x09);
        public static KeyboardEvent G { get; } = KeyboardEvent.WithKey(0x0a);
        public static KeyboardEvent H { get; } = KeyboardEvent.WithKey(0x0b);
        public static KeyboardEvent I { get; } = KeyboardEvent.WithKey(0x0c);
        public static KeyboardEvent J { get; } = KeyboardEvent.WithKey(0x0d);
        public static KeyboardEvent K { get; } = KeyboardEvent.WithKey(0x0e);
        public static KeyboardEvent L { get; } = KeyboardEvent.WithKey(0x0f);
        public static KeyboardEvent M { get; } = KeyboardEvent.WithKey(0x10);
        public static KeyboardEvent N { get; } = KeyboardEvent.WithKey(0x11);
        public static KeyboardEvent O { get; } = KeyboardEvent.WithKey(0x12);
        public static KeyboardEvent P { get; } = KeyboardEvent.WithKey(0x13);
        public static KeyboardEvent Q { get; } = KeyboardEvent.WithKey(0x14);
        public static KeyboardEvent R { get; } = KeyboardEvent.WithKey(0x15);
        public static KeyboardEvent S { get; } = KeyboardEvent.WithKey(0x16);
        public static KeyboardEvent T { get; } = KeyboardEvent.WithKey(0x17);
        public static KeyboardEvent U { get; } = KeyboardEvent.WithKey(0x18);
        public static KeyboardEvent V { get; } = KeyboardEvent.WithKey(0x19);
        public static KeyboardEvent W { get; } = KeyboardEvent.WithKey(0x1a);
        public static KeyboardEvent X { get; } = KeyboardEvent.WithKey(0x1b);
        public static KeyboardEvent Y { get; } = KeyboardEvent.WithKey(0x1c);
        public static KeyboardEvent Z { get; } = KeyboardEvent.WithKey(0x1d);

        /// <summary>
        /// Digit keys run from One at 0x1e to Nine at 0x26, and Zero comes after Nine at 0x27, not
        /// before One.
        /// </summary>
        public static KeyboardEvent One { get; } = KeyboardEvent.WithKey(0x1e);
        public static KeyboardEvent Two { get; } = KeyboardEvent.WithKey(0x1f);
        public static KeyboardEvent Three { get; } = KeyboardEvent.WithKey(0x20);
        public static KeyboardEvent Four { get; } = KeyboardEvent.WithKey(0x21);
        public static KeyboardEvent Five { get; } = KeyboardEvent.WithKey(0x22);
        public static KeyboardEvent Six { get; } = KeyboardEvent.WithKey(0x23);
        public static KeyboardEvent Seven { get; } = KeyboardEvent.WithKey(0x24);
        public static KeyboardEvent Eight { get; } = KeyboardEvent.WithKey(0x25);
        public static KeyboardEvent Nine { get; } = KeyboardEvent.WithKey(0x26);
        public static KeyboardEvent Zero { get; } = KeyboardEvent.WithKey(0x27);

        /// <summary>
        /// Each preset is one shared instance, returned every time the property is read. Since no
        /// member changes an event, combining presets with + or - never alters them.
        /// </summary>
        public static KeyboardEvent Enter { get; } = KeyboardEvent.WithKey(0x28);
        public static KeyboardEvent Esc { get; } = KeyboardEvent.WithKey(0x29);
        public static KeyboardEvent Backspace { get; } = KeyboardEvent.WithKey(0x2a);
        public static KeyboardEvent Tab { get; } = KeyboardEvent.WithKey(0x2b);
        public static KeyboardEvent Space { get; } = KeyboardEvent.WithKey(0x2c);
        public static KeyboardEvent Dash { get; } = KeyboardEvent.WithKey(0x2d);
        public static KeyboardEvent Equalz { get; } = KeyboardEvent.WithKey(0x2e);
        public static KeyboardEvent LBracket { get; } = KeyboardEvent.WithKey(0x2f);
        public static KeyboardEvent RBracket { get; } = KeyboardEvent.WithKey(0x30);
        public static KeyboardEvent Backslash { get; } = KeyboardEvent.WithKey(0x31);

        /// <summary>
        /// The remaining single-key presets continue the codes in order, with gaps: nothing is
        /// defined from 0xa5 to 0xaf or from 0xde to 0xdf.
        /// </summary>
        public static KeyboardEvent Key_Number { get; } = KeyboardEvent.WithKey(0x32);
        public static KeyboardEvent Semicolon { get; } = KeyboardEvent.WithKey(0x33);
        public static KeyboardEvent SingleQuote { get; } = KeyboardEvent.WithKey(0x34);
        public static KeyboardEvent Grave { get; } = KeyboardEvent.WithKey(0x35);
        public static KeyboardEvent Comma { get; } = KeyboardEvent.WithKey(0x36);
        public static KeyboardEvent Period { get; } = KeyboardEvent.WithKey(0x37);
        public static KeyboardEvent ForwardSlash { get; } = KeyboardEvent.WithKey(0x38);

        public static KeyboardEvent CapsLock { get; } = KeyboardEvent.WithKey(0x39);

        public static KeyboardEvent F1 { get; } = KeyboardEvent.WithKey(0x3a);
        public static KeyboardEvent F2 { get; } = KeyboardEvent.WithKey(0x3b);
        public static KeyboardEvent F3 { get; } = KeyboardEvent.WithKey(0x3c);
        public static KeyboardEvent F4 { get; } = KeyboardEvent.WithKey(0x3d);
        public static KeyboardEvent F5 { get; } = KeyboardEvent.WithKey(0x3e);
        public static KeyboardEvent F6 { get; } = KeyboardEvent.WithKey(0x3f);
        public static KeyboardEvent F7 { get; } = KeyboardEvent.WithKey(0x40);
        public static KeyboardEvent F8 { get; } = KeyboardEvent.WithKey(0x41);
        public static KeyboardEvent F9 { get; } = KeyboardEvent.WithKey(0x42);
        public static KeyboardEvent F10 { get; } = KeyboardEvent.WithKey(0x43);
        public static KeyboardEvent F11 { get; } = KeyboardEvent.WithKey(0x44);
        public static KeyboardEvent F12 { get; } = KeyboardEvent.WithKey(0x45);

        public static KeyboardEvent PrtSc { get; } = KeyboardEvent.WithKey(0x46);
        public static KeyboardEvent ScrollLock { get; } = KeyboardEvent.WithKey(0x47);
        public static KeyboardEvent Pause { get; } = KeyboardEvent.WithKey(0x48);
        public static KeyboardEvent Insert { get; } = KeyboardEvent.WithKey(0x49);
        public static KeyboardEvent Home { get; } = KeyboardEvent.WithKey(0x4a);
        public static KeyboardEvent PageUp { get; } = KeyboardEvent.WithKey(0x4b);
        public static KeyboardEvent Delete { get; } = KeyboardEvent.WithKey(0x4c);
        public static KeyboardEvent End { get; } = KeyboardEvent.WithKey(0x4d);
        public static KeyboardEvent PageDown { get; } = KeyboardEvent.WithKey(0x4e);

        public static KeyboardEvent RightArrow { get; } = KeyboardEvent.WithKey(0x4f);
        public static KeyboardEvent LeftArrow { get; } = KeyboardEvent.WithKey(0x50);
        public static KeyboardEvent DownArrow { get; } = KeyboardEvent.WithKey(0x51);
        public static KeyboardEvent UpArrow { get; } = KeyboardEvent.WithKey(0x52);

        public static KeyboardEvent NumLock { get; } = KeyboardEvent.WithKey(0x53);
        public static KeyboardEvent Keypad_Slash { get; } = KeyboardEvent.WithKey(0x54);
        public static KeyboardEvent Keypad_Asterisk { get; } = KeyboardEvent.WithKey(0x55);
        public static KeyboardEvent Keypad_Minus { get; } = KeyboardEvent.WithKey(0x56);
        public static KeyboardEvent Keypad_Plus { get; } = KeyboardEvent.WithKey(0x57);
        public static KeyboardEvent Keypad_Enter { get; } = KeyboardEvent.WithKey(0x58);
        public static KeyboardEvent Keypad_1 { get; } = KeyboardEvent.WithKey(0x59);
        public static KeyboardEvent Keypad_2 { get; } = KeyboardEvent.WithKey(0x5a);
        public static KeyboardEvent Keypad_3 { get; } = KeyboardEvent.WithKey(0x5b);
        public static KeyboardEvent Keypad_4 { get; } = KeyboardEvent.WithKey(0x5c);
        public static KeyboardEvent Keypad_5 { get; } = KeyboardEvent.WithKey(0x5d);
        public static KeyboardEvent Keypad_6 { get; } = KeyboardEvent.WithKey(0x5e);
        public static KeyboardEvent Keypad_7 { get; } = KeyboardEvent.WithKey(0x5f);
        public static KeyboardEvent Keypad_8 { get; } = KeyboardEvent.WithKey(0x60);
        public static KeyboardEvent Keypad_9 { get; } = KeyboardEvent.WithKey(0x61);
        public static KeyboardEvent Keypad_0 { get; } = KeyboardEvent.WithKey(0x62);
        public static KeyboardEvent Keypad_Dot { get; } = KeyboardEvent.WithKey(0x63);
        public static KeyboardEvent Keypad_Backslash { get; } = KeyboardEvent.WithKey(0x64);
        public static KeyboardEvent Keypad_App { get; } = KeyboardEvent.WithKey(0x65);
        public static KeyboardEvent Keypad_Power { get; } = KeyboardEvent.WithKey(0x66);
        public static KeyboardEvent Keypad_Equals { get; } = KeyboardEvent.WithKey(0x67);
        public static KeyboardEvent F13 { get; } = KeyboardEvent.WithKey(0x68);
        public static KeyboardEvent F14 { get; } = KeyboardEvent.WithKey(0x69);
        public static KeyboardEvent F15 { get; } = KeyboardEvent.WithKey(0x6a);
        public static KeyboardEvent F16 { get; } = KeyboardEvent.WithKey(0x6b);
        public static KeyboardEvent F17 { get; } = KeyboardEvent.WithKey(0x6c);
        public static KeyboardEvent F18 { get; } = KeyboardEvent.WithKey(0x6d);
        public static KeyboardEvent F19 { get; } = KeyboardEvent.WithKey(0x6e);
        public static KeyboardEvent F20 { get; } = KeyboardEvent.WithKey(0x6f);
        public static KeyboardEvent F21 { get; } = KeyboardEvent.WithKey(0x70);
        public static KeyboardEvent F22 { get; } = KeyboardEvent.WithKey(0x71);
        public static KeyboardEvent F23 { get; } = KeyboardEvent.WithKey(0x72);
        public static KeyboardEvent F24 { get; } = KeyboardEvent.WithKey(0x73);
        public static KeyboardEvent Execute { get; } = KeyboardEvent.WithKey(0x74);
        public static KeyboardEvent Help { get; } = KeyboardEvent.WithKey(0x75);
        public static KeyboardEvent Menu { get; } = KeyboardEvent.WithKey(0x76);
        public static KeyboardEvent Select { get; } = KeyboardEvent.WithKey(0x77);
        public static KeyboardEvent Stop { get; } = KeyboardEvent.WithKey(0x78);
        public static KeyboardEvent Again { get; } = KeyboardEvent.WithKey(0x79);
        public static KeyboardEvent Undo { get; } = KeyboardEvent.WithKey(0x7a);
        public static KeyboardEvent Cut { get; } = KeyboardEvent.WithKey(0x7b);
        public static KeyboardEvent Copy { get; } = KeyboardEvent.WithKey(0x7c);
        public static KeyboardEvent Paste { get; } = KeyboardEvent.WithKey(0x7d);
        public static KeyboardEvent Find { get; } = KeyboardEvent.WithKey(0x7e);
        public static KeyboardEvent Mute { get; } = KeyboardEvent.WithKey(0x7f);
        public static KeyboardEvent VolumeU { get; } = KeyboardEvent.WithKey(0x80);
        public static KeyboardEvent VolumeD { get; } = KeyboardEvent.WithKey(0x81);
        public static KeyboardEvent LockCaps { get; } = KeyboardEvent.WithKey(0x82);
        public static KeyboardEvent LockNum { get; } = KeyboardEvent.WithKey(0x83);
        public static KeyboardEvent LockScroll { get; } = KeyboardEvent.WithKey(0x84);
        public static KeyboardEvent Keypad_Comma { get; } = KeyboardEvent.WithKey(0x85);
        public static KeyboardEvent Keypad_EqualSign { get; } = KeyboardEvent.WithKey(0x86);
        public static KeyboardEvent Inter1 { get; } = KeyboardEvent.WithKey(0x87);
        public static KeyboardEvent Inter2 { get; } = KeyboardEvent.WithKey(0x88);
        public static KeyboardEvent Inter3 { get; } = KeyboardEvent.WithKey(0x89);
        public static KeyboardEvent Inter4 { get; } = KeyboardEvent.WithKey(0x8a);
        public static KeyboardEvent Inter5 { get; } = KeyboardEvent.WithKey(0x8b);
        public static KeyboardEvent Inter6 { get; } = KeyboardEvent.WithKey(0x8c);
        public static KeyboardEvent Inter7 { get; } = KeyboardEvent.WithKey(0x8d);
        public static KeyboardEvent Inter8 { get; } = KeyboardEvent.WithKey(0x8e);
        public static KeyboardEvent Inter9 { get; } = KeyboardEvent.WithKey(0x8f);
        public static KeyboardEvent LANG1 { get; } = KeyboardEvent.WithKey(0x90);
        public static KeyboardEvent LANG2 { get; } = KeyboardEvent.WithKey(0x91);
        public static KeyboardEvent LANG3 { get; } = KeyboardEvent.WithKey(0x92);
        public static KeyboardEvent LANG4 { get; } = KeyboardEvent.WithKey(0x93);
        public static KeyboardEvent LANG5 { get; } = KeyboardEvent.WithKey(0x94);
        public static KeyboardEvent LANG6 { get; } = KeyboardEvent.WithKey(0x95);
        public static KeyboardEvent LANG7 { get; } = KeyboardEvent.WithKey(0x96);
        public static KeyboardEvent LANG8 { get; } = KeyboardEvent.WithKey(0x97);
        public static KeyboardEvent LANG9 { get; } = KeyboardEvent.WithKey(0x98);
        public static KeyboardEvent AltErase { get; } = KeyboardEvent.WithKey(0x99);
        public static KeyboardEvent SysReq { get; } = KeyboardEvent.WithKey(0x9a);
        public static KeyboardEvent Cancel { get; } = KeyboardEvent.WithKey(0x9b);
        public static KeyboardEvent Clear { get; } = KeyboardEvent.WithKey(0x9c);
        public static KeyboardEvent Prior { get; } = KeyboardEvent.WithKey(0x9d);
        public static KeyboardEvent Return { get; } = KeyboardEvent.WithKey(0x9e);
        public static KeyboardEvent Separator { get; } = KeyboardEvent.WithKey(0x9f);
        public static KeyboardEvent Out { get; } = KeyboardEvent.WithKey(0xa0);
        public static KeyboardEvent Oper { get; } = KeyboardEvent.WithKey(0xa1);
        public static KeyboardEvent ClrAgain { get; } = KeyboardEvent.WithKey(0xa2);
        public static KeyboardEvent CrSel { get; } = KeyboardEvent.WithKey(0xa3);
        public static KeyboardEvent ExSel { get; } = KeyboardEvent.WithKey(0xa4);
        /// <summary>
        /// The keypad and separator presets pick up again at 0xb0 after the gap that follows ExSel
        /// at 0xa4.
        /// </summary>
        public static KeyboardEvent Keypad_Double0 { get; } = KeyboardEvent.WithKey(0xb0);
        public static KeyboardEvent Keypad_Triple0 { get; } = KeyboardEvent.WithKey(0xb1);
        public static KeyboardEvent ThousandsSeparator { get; } = KeyboardEvent.WithKey(0xb2);
        public static KeyboardEvent DecimalSeparator { get; } = KeyboardEvent.WithKey(0xb3);
        public static KeyboardEvent CurrencyUnit { get; } = KeyboardEvent.WithKey(0xb4);
        public static KeyboardEvent CurrencySubUnit { get; } = KeyboardEvent.WithKey(0xb5);
        public static KeyboardEvent Keypad_LParenthesis { get; } = KeyboardEvent.WithKey(0xb6);
        public static KeyboardEvent Keypad_RParenthesis { get; } = KeyboardEvent.WithKey(0xb7);
        public static KeyboardEvent Keypad_LBrace { get; } = KeyboardEvent.WithKey(0xb8);
        public static KeyboardEvent Keypad_RBrace { get; } = KeyboardEvent.WithKey(0xb9);
        public static KeyboardEvent Keypad_Tab { get; } = KeyboardEvent.WithKey(0xba);
        public static KeyboardEvent Keypad_Backspace { get; } = KeyboardEvent.WithKey(0xbb);
        public static KeyboardEvent Keypad_A { get; } = KeyboardEvent.WithKey(0xbc);
        public static KeyboardEvent Keypad_B { get; } = KeyboardEvent.WithKey(0xbd);
        public static KeyboardEvent Keypad_C { get; } = KeyboardEvent.WithKey(0xbe);
        public static KeyboardEvent Keypad_D { get; } = KeyboardEvent.WithKey(0xbf);
        public static KeyboardEvent Keypad_E { get; } = KeyboardEvent.WithKey(0xc0);
        public static KeyboardEvent Keypad_F { get; } = KeyboardEvent.WithKey(0xc1);
        public static KeyboardEvent Keypad_XOR { get; } = KeyboardEvent.WithKey(0xc2);
        public static KeyboardEvent Keypad_Hat { get; } = KeyboardEvent.WithKey(0xc3);
        public static KeyboardEvent Keypad_Percent { get; } = KeyboardEvent.WithKey(0xc4);
        public static KeyboardEvent Keypad_LessThan { get; } = KeyboardEvent.WithKey(0xc5);
        public static KeyboardEvent Keypad_GreaterThan { get; } = KeyboardEvent.WithKey(0xc6);
        public static KeyboardEvent Keypad_And { get; } = KeyboardEvent.WithKey(0xc7);
        public static KeyboardEvent Keypad_DoubleAnd { get; } = KeyboardEvent.WithKey(0xc8);
        public static KeyboardEvent Keypad_Or { get; } = KeyboardEvent.WithKey(0xc9);
        public static KeyboardEvent Keypad_DoubleOr { get; } = KeyboardEvent.WithKey(0xca);
        public static KeyboardEvent Keypad_Colon { get; } = KeyboardEvent.WithKey(0xcb);
        public static KeyboardEvent Keypad_Number { get; } = KeyboardEvent.WithKey(0xcc);
        public static KeyboardEvent Keypad_Space { get; } = KeyboardEvent.WithKey(0xcd);
        public static KeyboardEvent Keypad_At { get; } = KeyboardEvent.WithKey(0xce);
        public static KeyboardEvent Keypad_Exclamation { get; } = KeyboardEvent.WithKey(0xcf);
        public static KeyboardEvent Keypad_MemStore { get; } = KeyboardEvent.WithKey(0xd0);
        public static KeyboardEvent Keypad_MemRecall { get; } = KeyboardEvent.WithKey(0xd1);
        public static KeyboardEvent Keypad_MemClear { get; } = KeyboardEvent.WithKey(0xd2);
        public static KeyboardEvent Keypad_MemAdd { get; } = KeyboardEvent.WithKey(0xd3);
        public static KeyboardEvent Keypad_MemSubtract { get; } = KeyboardEvent.WithKey(0xd4);
        public static KeyboardEvent Keypad_MemMultiply { get; } = KeyboardEvent.WithKey(0xd5);
        public static KeyboardEvent Keypad_MemDivide { get; } = KeyboardEvent.WithKey(0xd6);
        public static KeyboardEvent Keypad_PlusMinus { get; } = KeyboardEvent.WithKey(0xd7);
        public static KeyboardEvent Keypad_Clear { get; } = KeyboardEvent.WithKey(0xd8);
        public static KeyboardEvent Keypad_ClearEntry { get; } = KeyboardEvent.WithKey(0xd9);
        public static KeyboardEvent Keypad_Binary { get; } = KeyboardEvent.WithKey(0xda);
        public static KeyboardEvent Keypad_Octal { get; } = KeyboardEvent.WithKey(0xdb);
        public static KeyboardEvent Keypad_Decimal { get; } = KeyboardEvent.WithKey(0xdc);
        public static KeyboardEvent Keypad_Hexadecimal { get; } = KeyboardEvent.WithKey(0xdd);

        /// <summary>
        /// These presets put a key code in Keys, while LCtrl and the other modifier presets set
        /// bits in Modifiers. The operators treat the two kinds separately, so LCtrl - Key_LCtrl
        /// leaves the LCtrl bit set.
        /// </summary>
        public static KeyboardEvent Key_LCtrl { get; } = KeyboardEvent.WithKey(0xe0);
        public static KeyboardEvent Key_LShift { get; } = KeyboardEvent.WithKey(0xe1);
        public static KeyboardEvent Key_LAlt { get; } = KeyboardEvent.WithKey(0xe2);
        public static KeyboardEvent Key_LGui { get; } = KeyboardEvent.WithKey(0xe3);
        public static KeyboardEvent Key_RCtrl { get; } = KeyboardEvent.WithKey(0xe4);
        public static KeyboardEvent Key_RShift { get; } = KeyboardEvent.WithKey(0xe5);
        public static KeyboardEvent Key_RAlt { get; } = KeyboardEvent.WithKey(0xe6);
        public static KeyboardEvent Key_RGui { get; } = KeyboardEvent.WithKey(0xe7);

        //Common Keys with Modifiers
        public static KeyboardEvent Exclamation { get; } = LShift + One;   //'!'
        /// <summary>
        /// Symbol presets pair the LShift bit with a base key, built with +, so these lines must
        /// stay below the modifier and key presets they use. Example: At gives Keys [0x1f] and
        /// Modifiers 0x02.
        /// </summary>
        public static KeyboardEvent At { get; } = LShift + Two;           //'@'
        public static KeyboardEvent Number { get; } = LShift + Three;       //'#'
        public static KeyboardEvent Dollar { get; } = LShift + Four;        //'$'
        public static KeyboardEvent Percent { get; } = LShift + Five;       //'%'
        public static KeyboardEvent Caret { get; } = LShift + Six;         //'^'
        public static KeyboardEvent Ampersand { get; } = LShift + Seven;     //'&'
        public static KeyboardEvent Asterisk { get; } = LShift + Eight;     //'*'
        public static KeyboardEvent LParenthesis { get; } = LShift + Nine;    //'('
        public static KeyboardEvent RParenthesis { get; } = LShift + Zero;     //')'

        /// <summary>
        /// The punctuation presets use the same pattern as the digit symbols above: Tilde gives
        /// Keys [0x35] (Grave) with Modifiers 0x02.
        /// </summary>
        public static KeyboardEvent Tilde { get; } = LShift + Grave;       //'~'
        public static KeyboardEvent Underscore { get; } = LShift + Dash;        //'_'
        public static KeyboardEvent Plus { get; } = LShift + Equalz;      //'+'
        public static KeyboardEvent LBrace { get; } = LShift + LBracket;    //'{'
        public static KeyboardEvent RBrace { get; } = LShift + RBracket;    //'}'
        public static KeyboardEvent VBar { get; } = LShift + Backslash;   //'|'
        public static KeyboardEvent Colon { get; } = LShift + Semicolon;   //':'
        public static KeyboardEvent DoubleQuote { get; } = LShift + SingleQuote; //'"'
        public static KeyboardEvent LessThan { get; } = LShift + Comma;     //'<'
        public static KeyboardEvent GreaterThan { get; } = LShift + Period;    //'>'
        /// <summary>
        /// The last preset. Subtracting LShift from it gives back an event equal in content to
        /// ForwardSlash, though it is a new instance rather than the same one.
        /// </summary>
        public static KeyboardEvent QuestionMark { get; } = LShift + ForwardSlash; //'?'
        #endregion
    }
}
