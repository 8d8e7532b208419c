/*
 * Holds an optional set of appearance settings for a Communicator display button and copies them
 * onto a button or reads them off one. A setting counts as unset while it holds a sentinel: -1 for
 * numbers and enum codes, Tristate.Undefined for flags, null for text and picture, and the empty
 * string for the font name. The Has properties test for those sentinels. ApplyButtonAttributes
 * writes only the settings that are set and leaves the button's other values alone, while
 * ExtractButtonAttributes overwrites every field from a button. Extracting from one button and
 * then applying to another copies every value that is not a sentinel.
 */
using System;

using VSCommunicatorLib;

using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.PluginUtilities.Displays {
    /// <summary>
    /// This simple class is used to store a button property.
    /// If the given property is not set, it will not be applied
    /// to buttons.
    /// </summary>
    public class ButtonAttributes {
        /// <summary>
        /// Integer fields use -1 to mean not set; alignment, effect and shape are kept as int codes
        /// of the library enums so they can share that sentinel.
        /// </summary>
        private int _bgColor, _fgColor, _borderColor, _borderThickness, _aligment;         
        /// <summary>
        /// Flags are Tristate so that Undefined can mean leave the button's flag alone, as distinct
        /// from an explicit true or false.
        /// </summary>
        private Tristate _cursive, _fat, _underlined, _transparang, _selectable, _visible;
        private int _buttonEffect, _shape, _fontSize;

        /// <summary>
        /// _text and _picture are unset when null, but _font is unset when empty, which is why the
        /// constructor starts it at string.Empty rather than null.
        /// </summary>
        private String _text, _picture, _font;

        /// <summary>
        /// Starts every setting at its sentinel, so a fresh instance changes nothing on a button
        /// until some properties are assigned.
        /// </summary>
        public ButtonAttributes() {
            _bgColor = -1;
            _fgColor = -1;
            _borderColor = -1;
            _borderThickness = -1;
            _cursive = Tristate.Undefined;
            _fat = Tristate.Undefined;
            _underlined = Tristate.Undefined;
            _transparang = Tristate.Undefined;
            _selectable = Tristate.Undefined;
            _font = string.Empty;
            _fontSize = -1;
            _picture = null;
            _aligment = -1;
            _buttonEffect = -1;
            _shape = -1;
            _text = null;
            _visible = Tristate.Undefined;
        }

        /// <summary>
        /// Extracs all of the given Communicator buttons
        /// attributes into this.
        /// </summary>
        public ButtonAttributes(IDisplayButton button) {
            // Every field is filled by reading the button; this constructor does not first assign
            // the sentinels that the parameterless one uses.
            ExtractButtonAttributes(button);
        }

        #region properties
        /// <summary>
        /// Only null counts as unset, so an empty string is applied and replaces the button's text
        /// with nothing.
        /// </summary>
        public bool HasText {
            get {
                if (_text == null)
                    return false;
                return true;
            }
        }

        public String Text {
            get { return _text; }
            set { _text = value; }
        }

        public int Shape {
            get { return _shape; }
            set { _shape = value; }
        }

        public int ButtonEffect {
            get { return _buttonEffect; }
            set { _buttonEffect = value; }
        }

        /// <summary>
        /// Holds an int code for the library's TextPlacement enum, cast back to that enum when
        /// applied.
        /// </summary>
        public int Aligment {
            get { return _aligment; }
            set { _aligment = value; }
        }

        public String Picture {
            get { return _picture; }
            set { _picture = value; }
        }

        public bool HasShape {
            get {
                if (_shape == -1)
                    return false;
                return true;
            }
        }

        public bool HasButtonEffect {
            get {
                if (_buttonEffect == -1)
                    return false;
                return true;
            }
        }

        public bool HasPicture {
            get {
                if (_picture == null)
                    return false;
                return true;
            }
        }

        public bool HasAligment {
            get {
                if (_aligment == -1)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Because -1 is the sentinel, assigning -1 to BGColor cannot be told apart from never
        /// setting it, and no color is applied; the same holds for every int setting here.
        /// </summary>
        public bool HasBGColor {
            get {
                if (_bgColor == -1)
                    return false;
                return true;
            }
        }

        public bool HasFGColor {
            get {
                if (_fgColor == -1)
                    return false;
                return true;
            }
        }

        public bool HasBorderColor {
            get {
                if (_borderColor == -1)
                    return false;
                return true;
            }
        }

        public bool HasBorderThickness {
            get {
                if (_borderThickness == -1)
                    return false; ;
                return true;
            }
        }

        public bool HasCursive {
            get {
                if (_cursive == Tristate.Undefined)
                    return false;
                return true;
            }
        }

        public bool HasTransparang {
            get {
                if (_transparang == Tristate.Undefined)
                    return false;
                return true;
            }
        }

        public bool HasSelectable {
            get {
                if (_selectable == Tristate.Undefined)
                    return false;
                return true;
            }
        }

        public Tristate Selectable {
            get { return _selectable; }
            set { _selectable = value; }
        }

        public bool HasFat {
            get {
                if (_fat == Tristate.Undefined)
                    return false;
                return true;
            }
        }

        public bool HasUnderLined {
            get {
                if (_underlined == Tristate.Undefined)
                    return false;
                return true;
            }
        }

        public bool HasVisible {
            get {
                if (_visible == Tristate.Undefined)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Compares only against the empty string, so any other value, including null, counts as
        /// set.
        /// </summary>
        public bool HasFont {
            get {
                if (_font == "")
                    return false;
                return true;
            }
        }

        public bool HasFontSize {
            get {
                if (_fontSize == -1)
                    return false;
                return true;
            }
        }

        public int BGColor {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        public int FGColor {
            get { return _fgColor; }
            set { _fgColor = value; }
        }

        public int BorderColor {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public int BorderThickness {
            get { return _borderThickness; }
            set { _borderThickness = value; }
        }

        public Tristate Cursive {
            get { return _cursive; }
            set { _cursive = value; }
        }

        public Tristate Fat {
            get { return _fat; }
            set { _fat = value; }
        }

        public Tristate UnderLined {
            get { return _underlined; }
            set { _underlined = value; }
        }

        public Tristate Transparang {
            get { return _transparang; }
            set { _transparang = value; }
        }

        public Tristate Visible {
            get { return _visible; }
            set { _visible = value; }
        }

        public String Font {
            get { return _font; }
            set { _font = value; }
        }

        public int FontSize {
            get { return _fontSize; }
            set { _fontSize = value; }
        }
        #endregion

        /// <summary>
        /// Applys all set properties to the given button
        /// </summary>        
        ///<param name="button">The button to apply properties to</param>
        public void ApplyButtonAttributes(IDisplayButton button) {
            // A null button is skipped without an error.
            if (button == null)
                return;

            if (HasBGColor)
                button.BackgroundColor = _bgColor;

            // The foreground color goes to the button's text object rather than to the button
            // itself.
            if (HasFGColor)
                button.TextObject.TextColor = _fgColor;

            if (HasBorderColor)
                button.BorderColor = _borderColor;

            // Thickness and font size are stored as int but narrowed to short here; in an
            // unchecked context a value above 32767 wraps, for example 70000 becomes 4464.
            if (HasBorderThickness)
                button.BorderThickness = (short)_borderThickness;

            // For each font flag, a defined Tristate that is not true writes false, while
            // Undefined leaves the button's current setting untouched.
            if (HasCursive) {
                if (_cursive.IsTrue)
                    button.TextFont.Italic = true;
                else
                    button.TextFont.Italic = false;
            }

            if (HasFat) {
                if (_fat.IsTrue)
                    button.TextFont.Bold = true;
                else
                    button.TextFont.Bold = false;
            }

            if (HasUnderLined) {
                if (_underlined.IsTrue)
                    button.TextFont.Underlined = true;
                else
                    button.TextFont.Underlined = false;
            }

            if (HasFont)
                button.TextFont.Name = _font;

            if (HasFontSize)
                button.TextFont.Size = (short)_fontSize;

            if (HasPicture)
                button.PictureFileName = _picture;

            // Casting an int to an enum does not check its range, so whatever code was stored is
            // passed to the button as it is.
            if (HasAligment)
                button.TextObject.TextPlacement = (TextPlacement)_aligment;

            if (HasButtonEffect)
                button.ButtonEffect = (ButtonEffect)_buttonEffect;

            if (HasShape)
                button.ButtonStyle = (ButtonStyle)_shape;

            // Applied after placement, effect and shape, and only when the text is non-null.
            if (HasText)
                button.TextObject.Text = _text;

            if (HasTransparang) {
                if (_transparang.IsTrue)
                    button.Transparent = true;
                else
                    button.Transparent = false;
            }

            if (HasSelectable) {
                // Selectable is assigned only when it differs from the button's current value, so
                // a button that already matches gets no assignment.
                if (_selectable.IsTrue) {
                    if (!button.Selectable)
                        button.Selectable = true;
                } else {
                    if (button.Selectable)
                        button.Selectable = false;
                }
            }

            if (HasVisible) {
                // Visible is read through IDisplayObject, so the button is cast to it; the cast
                // throws if the object does not implement that interface.
                IDisplayObject displayObject = (IDisplayObject)button;
                if (_visible.IsTrue) {
                    if (!displayObject.Visible)
                        displayObject.Visible = true;
                }
                else {
                    // As with Selectable, the property is written only when it would actually
                    // change.
                    if (displayObject.Visible)
                        displayObject.Visible = false;
                }
            }
        }

        /// <summary>
        /// Reads every setting from the button and overwrites every field, the reverse of
        /// ApplyButtonAttributes. Afterwards each flag holds a defined Tristate built from a bool,
        /// and the other settings count as set unless the button reports a sentinel itself, such as
        /// a null text or picture, an empty font name, or -1 for a number.
        /// </summary>
        public void ExtractButtonAttributes(IDisplayButton button) {
            // A null button leaves all current values as they are.
            if (button == null)
                return;

            _bgColor = button.BackgroundColor;
            // The text color is taken from the text object, mirroring where ApplyButtonAttributes
            // writes it.
            _fgColor = button.TextObject.TextColor;
            _borderColor = button.BorderColor;
            _borderThickness = button.BorderThickness;

            _cursive = new Tristate(button.TextFont.Italic);
            _fat = new Tristate(button.TextFont.Bold);
            _underlined = new Tristate(button.TextFont.Underlined);
            _font = button.TextFont.Name;
            _fontSize = button.TextFont.Size;
            _picture = button.PictureFileName;
            // Enum values are stored as their int codes so the casts in ApplyButtonAttributes can
            // turn them back into the same enum members.
            _aligment = (int)button.TextObject.TextPlacement;
            _buttonEffect = (int)button.ButtonEffect;
            _shape = (int)button.ButtonStyle;
            _text = button.TextObject.Text;
            _transparang = new Tristate(button.Transparent);
            _selectable = new Tristate(button.Selectable);
            // Uses the same IDisplayObject cast as ApplyButtonAttributes to reach Visible.
            _visible = new Tristate(((IDisplayObject)button).Visible);
        }
    }
}
