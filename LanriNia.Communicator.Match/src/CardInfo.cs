/*
 * Captures the look and sounds of a display button as plain values. Reset fills every field with
 * empty strings, -1 sentinels and new sound objects. CopyFrom resets first and then overwrites the
 * fields from a DisplayButton. Any other kind of display object keeps the reset defaults.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.Match
{
    class CardInfo
    {
        string _pictureFileName;
        string _text;
        string _font;

        int _fontSize;
        int _foreColor;
        int _backColor;
        int _borderColor;
        int _borderThickness;
        /// <summary>
        /// Neither Reset nor CopyFrom touches this field, so it keeps whatever a caller last
        /// assigned.
        /// </summary>
        int _originalPos;
        ButtonEffect _gradient;
        SoundInfo _soundOnClick;
        SoundInfo _audibleCue;

        public   CardInfo()
        {
            Reset();
        }

        public int OriginalPos { get { return _originalPos; } set { _originalPos = value; } }
        /// <summary>
        /// These sound properties are read-only, but Reset swaps in a new SoundInfo. A reference
        /// taken earlier no longer belongs to this card after Reset or CopyFrom runs.
        /// </summary>
        public SoundInfo SoundOnClick { get { return _soundOnClick; } }
        public SoundInfo AudibleCue { get { return _audibleCue; } }
        public string PictureFileName { get { return _pictureFileName; } set { _pictureFileName = value; } }
        public string Text { get { return _text; } set { _text = value; } }
        public string Font { get { return _font; } set { _font = value; } }
        public int FontSize { get { return _fontSize; } set { _fontSize = value; } }
        public int ForeColor { get { return _foreColor; } set { _foreColor = value; } }
        public int BackColor { get { return _backColor; } set { _backColor = value; } }
        public int BorderColor { get { return _borderColor; } set { _borderColor = value; } }
        public int BorderThickness { get { return _borderThickness; } set { _borderThickness = value; } }
        public ButtonEffect Gradient { get { return _gradient; } set { _gradient = value; } }

        public void Reset()
        {
            _soundOnClick = new SoundInfo();
            _audibleCue = new SoundInfo();
            _pictureFileName = "";
            _text = "";
            _font = "";
            // -1 marks each numeric styling value as unset; a copied button overwrites all five
            // with its own values.
            _fontSize = -1;
            _foreColor = -1;
            _backColor = -1;
            _borderColor = -1;
            _borderThickness = -1;
            _gradient = ButtonEffect.EFFECT_NONE;
        }

        public void CopyFrom(VSCommunicatorLib.IDisplayObject displayObject)
        {
            // Resetting first means that a failed type test below still leaves a fully defaulted
            // card, not values left over from an earlier copy.
            Reset();
            if (displayObject is VSCommunicatorLib.DisplayButton)
            {
                VSCommunicatorLib.DisplayButton db = (VSCommunicatorLib.DisplayButton)displayObject;
                this.PictureFileName = db.PictureFileName;
                this.Text = db.TextObject.Text;
                this.Font = db.TextFont.Name;
                this.FontSize = db.TextFont.Size;
                this.ForeColor = db.TextObject.TextColor;
                this.BackColor = db.BackgroundColor;
                this.BorderColor = db.BorderColor;
                this.BorderThickness = db.BorderThickness;
                // The sounds are filled in place, through SoundInfo.CopyFrom, into the objects
                // that Reset just created.
                this.AudibleCue.CopyFrom(db.AudibleCueObject);
                this.SoundOnClick.CopyFrom(db.SoundOnClick);
                this._gradient = db.ButtonEffect;
            }
        }

    }
}
