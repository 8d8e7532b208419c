using System;
using System.Drawing;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Class which wraps simple button properties from button object
    /// to make it easier to implement PluginButtonType's.
    /// </summary>
    public sealed class ButtonAttributes : IEquatable<ButtonAttributes>
    {
        /// <summary>
        /// Shared instance whose properties are all null. It is mutable, so code that writes to
        /// Empty changes it for every caller.
        /// </summary>
        private static ButtonAttributes _empty = new ButtonAttributes();

        public ButtonAttributes()
        {
        }

        public ButtonAttributes(IDisplayButton button)
        {
            ExtractButtonAttributes(button);
        }

        /// <summary>
        /// Gets button attributes with null values.
        /// </summary>
        /// <value>
        /// The button attributes with null values.
        /// </value>
        public static ButtonAttributes Empty
        {
            get
            {
                return _empty;
            }
        }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        /// <value>
        /// The text in the button.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets button effect.
        /// </summary>
        /// <value>
        /// The button effect.
        /// </value>
        public ButtonEffect? ButtonEffect { get; set; }

        /// <summary>
        /// Gets or sets the aligment.
        /// </summary>
        /// <value>
        /// The aligment of the button text.
        /// </value>
        public TextPlacement? Aligment { get; set; }

        /// <summary>
        /// Gets or sets the picture.
        /// </summary>
        /// <value>
        /// The name of picture file in the timeline or project.
        /// </value>
        public string Picture { get; set; }

        /// <summary>
        /// Gets or sets the selectable state of the button.
        /// </summary>
        /// <value>
        /// The selectable state of the button, true if the button can be selected.
        /// </value>
        public bool? Selectable { get; set; }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        /// <value>
        /// The background color.
        /// </value>
        public Color? BackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        /// <value>
        /// The color of the text.
        /// </value>
        public Color? TextColor { get; set; }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>
        /// The color of the border.
        /// </value>
        public Color? BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the border thickness.
        /// </summary>
        /// <value>
        /// The border thickness.
        /// </value>
        public int? BorderThickness { get; set; }

        /// <summary>
        /// Gets or sets whether the font is Italic.
        /// </summary>
        /// <value><c>true</c> if the font is Italic; otherwise, <c>false</c>.</value>
        public bool? Italic { get; set; }

        /// <summary>
        /// Gets or sets whether the font is Bold.
        /// </summary>
        /// <value><c>true</c> if the font is Bold; otherwise, <c>false</c>.</value>
        public bool? Bold { get; set; }

        /// <summary>
        /// Gets or sets whether the font is underlined.
        /// </summary>
        /// <value><c>true</c> if the font is underlined; otherwise, <c>false</c>.</value>
        public bool? UnderLined { get; set; }

        /// <summary>
        /// Gets or sets whether the button's a transparent.
        /// </summary>
        /// <value><c>true</c> if the colors used is transparent.</value>
        public bool? Transparent { get; set; }
        
        /// <summary>
        /// Gets or sets whether button visability.
        /// </summary>
        /// <value><c>true</c> if the button is visable.</value>
        public bool? Visible { get; set; }

        /// <summary>
        /// Gets or sets the font name.
        /// </summary>
        /// <value>
        /// The name of the font.
        /// </value>
        public string Font { get; set; }

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        /// <value>
        /// The size of the font.
        /// </value>
        public int? FontSize { get; set; }

        /// <summary>
        /// Gets or sets the size reduction factor.
        /// </summary>
        /// <value>
        /// The size reduction factor.
        /// </value>
        public int? SizeReductionFactor { get; set; }

        /// <summary>
        /// Goes through object.Equals(left, right), which handles nulls before calling the instance
        /// Equals, so two null references compare equal.
        /// </summary>
        public static bool operator == (ButtonAttributes left, ButtonAttributes right)
        {
            return Equals(left, right);
        }

        public static bool operator != (ButtonAttributes left, ButtonAttributes right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Overlay merge: b wins for every property that has a value, and a fills the rest.
        /// Example: a.Bold=true and b.Bold=null gives Bold=true. Neither argument may be null.
        /// </summary>
        public static ButtonAttributes Combine(ButtonAttributes a, ButtonAttributes b)
        {
            ButtonAttributes result = new ButtonAttributes
            {
                BackgroundColor = b.BackgroundColor ?? a.BackgroundColor,
                TextColor = b.TextColor ?? a.TextColor,
                BorderColor = b.BorderColor ?? a.BorderColor,
                BorderThickness = b.BorderThickness ?? a.BorderThickness,
                Italic = b.Italic ?? a.Italic,
                Bold = b.Bold ?? a.Bold,
                UnderLined = b.UnderLined ?? a.UnderLined,
                Font = b.Font ?? a.Font,
                FontSize = b.FontSize ?? a.FontSize,
                Picture = b.Picture ?? a.Picture,
                Aligment = b.Aligment ?? a.Aligment,
                ButtonEffect = b.ButtonEffect ?? a.ButtonEffect,
                Text = b.Text ?? a.Text,
                Transparent = b.Transparent ?? a.Transparent,
                Selectable = b.Selectable ?? a.Selectable,
                Visible = b.Visible ?? a.Visible,
                SizeReductionFactor = b.SizeReductionFactor ?? a.SizeReductionFactor
            };

            return result;
        }

        /// <summary>
        /// Keeps only b's values that differ from a's and nulls the rest. Applying the result to a
        /// button changes just the differing attributes. Neither argument may be null.
        /// </summary>
        public static ButtonAttributes Diff(ButtonAttributes a, ButtonAttributes b)
        {
            return new ButtonAttributes
            {
                BackgroundColor = Diff(a.BackgroundColor, b.BackgroundColor),
                TextColor = Diff(a.TextColor, b.TextColor),
                BorderColor = Diff(a.BorderColor, b.BorderColor),
                BorderThickness = Diff(a.BorderThickness, b.BorderThickness),
                Italic = Diff(a.Italic, b.Italic),
                Bold = Diff(a.Bold, b.Bold),
                UnderLined = Diff(a.UnderLined, b.UnderLined),
                Font = Diff(a.Font, b.Font),
                FontSize = Diff(a.FontSize, b.FontSize),
                Picture = Diff(a.Picture, b.Picture),
                Aligment = Diff(a.Aligment, b.Aligment),
                ButtonEffect = Diff(a.ButtonEffect, b.ButtonEffect),
                Text = Diff(a.Text, b.Text),
                Transparent = Diff(a.Transparent, b.Transparent),
                Selectable = Diff(a.Selectable, b.Selectable),
                Visible = Diff(a.Visible, b.Visible),
                SizeReductionFactor = Diff(a.SizeReductionFactor, b.SizeReductionFactor)
            };
        }

        /// <summary>
        /// Apply the extracted button attributes to another button
        /// </summary>
        /// <param name="button">
        /// The button to apply the button attributes to.
        /// </param>
        public void ApplyButtonAttributes(IDisplayButton button)
        {
            // A null button is ignored instead of throwing.
            if (button == null)
            {
                return;
            }

            // Null properties are skipped, so only the attributes that were set overwrite the
            // button. Colors are stored on the button as ARGB ints.
            if (BackgroundColor != null)
            {
                button.BackgroundColor = ((Color)BackgroundColor).ToArgb();
            }

            ApplyTextObjectButtonAttributes(button);

            if (BorderColor != null)
            {
                button.BorderColor = ((Color)BorderColor).ToArgb();
            }

            if (BorderThickness != null)
            {
                button.BorderThickness = (int)BorderThickness;
            }

            ApplyTextFontButtonAttributes(button);

            if (Picture != null)
            {
                button.PictureFileName = Picture;
            }

            if (ButtonEffect != null)
            {
                button.ButtonEffect = (ButtonEffect)ButtonEffect;
            }

            if (Transparent != null)
            {
                button.Transparent = (bool)Transparent;
            }

            if (Selectable != null)
            {
                // Writes Selectable only when it actually differs from the button's current value.
                if((bool)Selectable != button.Selectable)
                {
                    button.Selectable = (bool)Selectable;
                }
            }

            if (Visible != null)
            {
                button.Visible = (bool)Visible;
            }

            if(SizeReductionFactor != null)
            {
                button.SizeReductionFactor = (int) SizeReductionFactor;
            }
        }

        /// <summary>
        /// Extracts Button attributes from an IDisplayButton object.
        /// </summary>
        /// <param name="button">The button to extract attributes from</param>
        public void ExtractButtonAttributes(IDisplayButton button)
        {
            if (button == null)
            {
                return;
            }

            // Reads every attribute, so after extraction nothing is null. This assumes TextObject
            // and TextFont are non-null on the button.
            BackgroundColor = Color.FromArgb(button.BackgroundColor);
            TextColor = Color.FromArgb(button.TextObject.TextColor);
            BorderColor = Color.FromArgb(button.BorderColor);
            BorderThickness = button.BorderThickness;
            Italic = button.TextFont.Italic;
            Bold = button.TextFont.Bold;
            UnderLined = button.TextFont.Underlined;
            Font = button.TextFont.Name;
            FontSize = button.TextFont.Size;
            Picture = button.PictureFileName;
            Aligment = button.TextObject.TextPlacement;
            ButtonEffect = button.ButtonEffect;
            Text = button.TextObject.Text;
            Transparent = button.Transparent;
            Selectable = button.Selectable;
            Visible = button.Visible;
            SizeReductionFactor = button.SizeReductionFactor;
        }

        /// <summary>
        /// SizeReductionFactor is not compared here or in GetHashCode, so two instances that differ
        /// only in that property are equal.
        /// </summary>
        public bool Equals(ButtonAttributes other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(Text, other.Text) && 
                ButtonEffect == other.ButtonEffect && 
                Aligment == other.Aligment && 
                string.Equals(Picture, other.Picture) && 
                Selectable.Equals(other.Selectable) && 
                BackgroundColor.Equals(other.BackgroundColor) && 
                TextColor.Equals(other.TextColor) && 
                BorderColor.Equals(other.BorderColor) && 
                BorderThickness == other.BorderThickness && 
                Italic.Equals(other.Italic) && 
                Bold.Equals(other.Bold) && 
                UnderLined.Equals(other.UnderLined) && 
                Transparent.Equals(other.Transparent) &&
                Visible.Equals(other.Visible) && 
                string.Equals(Font, other.Font) && 
                FontSize == other.FontSize;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            
            // Exact type check. The class is sealed, so this only rejects objects of other types.
            if (obj.GetType() != typeof(ButtonAttributes))
            {
                return false;
            }
            
            return Equals((ButtonAttributes) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (Text != null ? Text.GetHashCode() : 0);
                // 397 is an odd multiplier that spreads each property's bits before the XOR.
                // unchecked lets the product wrap around instead of overflowing.
                hashCode = (hashCode * 397) ^ ButtonEffect.GetHashCode();
                hashCode = (hashCode * 397) ^ Aligment.GetHashCode();
                hashCode = (hashCode * 397) ^ (Picture != null ? Picture.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Selectable.GetHashCode();
                hashCode = (hashCode * 397) ^ BackgroundColor.GetHashCode();
                hashCode = (hashCode * 397) ^ TextColor.GetHashCode();
                hashCode = (hashCode * 397) ^ BorderColor.GetHashCode();
                hashCode = (hashCode * 397) ^ BorderThickness.GetHashCode();
                hashCode = (hashCode * 397) ^ Italic.GetHashCode();
                hashCode = (hashCode * 397) ^ Bold.GetHashCode();
                hashCode = (hashCode * 397) ^ UnderLined.GetHashCode();
                hashCode = (hashCode * 397) ^ Transparent.GetHashCode();
                hashCode = (hashCode * 397) ^ Visible.GetHashCode();
                hashCode = (hashCode * 397) ^ (Font != null ? Font.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ FontSize.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Uses object.Equals, so strings compare by value. Returns null when both are equal and b
        /// otherwise.
        /// </summary>
        private static T Diff<T>(T a, T b) where T : class
        {
            return Equals(a, b) ? null : b;
        }

        /// <summary>
        /// Same rule for nullable values: a boxed null equals only another null, so changing from
        /// null to a value keeps that value.
        /// </summary>
        private static T? Diff<T>(T? a, T? b) where T : struct
        {
            return !Equals(a, b) ? b : null;
        }

        /// <summary>
        /// Apply the font related extracted button attributes to button object of the button.
        /// </summary>
        /// <param name="button">
        /// The button to apply the attributes to.
        /// </param>
        private void ApplyTextFontButtonAttributes(IDisplayButton button)
        {
            if (Italic != null)
            {
                button.TextFont.Italic = (bool)Italic;
            }

            if (Bold != null)
            {
                button.TextFont.Bold = (bool)Bold;
            }

            if (UnderLined != null)
            {
                button.TextFont.Underlined = (bool)UnderLined;
            }

            if (Font != null)
            {
                button.TextFont.Name = Font;
            }

            if (FontSize != null)
            {
                button.TextFont.Size = (int)FontSize;
            }
        }

        /// <summary>
        /// Apply the text related extracted button attributes to text object of the button.
        /// </summary>
        /// <param name="button">
        /// The button to apply the attributes to.
        /// </param>
        private void ApplyTextObjectButtonAttributes(IDisplayButton button)
        {
            if (TextColor != null)
            {
                button.TextObject.TextColor = ((Color)TextColor).ToArgb();
            }

            if (Aligment != null)
            {
                button.TextObject.TextPlacement = (TextPlacement)Aligment;
            }

            if (Text != null)
            {
                button.TextObject.Text = Text;
            }
        }
    }
}
