using System;
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using Resources = LanriNia.Communicator.GSMPlugin.Properties.Resources;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    /// <summary>
    /// Shows the phone's signal quality as text; empty while no phone is connected.
    /// </summary>
    internal class SignalQualityButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{21453690-2CD3-4e03-AEE4-98E5EDFB4D24}";

        public SignalQualityButtonType(GSMDocument document)
            : base(ButtonTypeID, Resources.SignalQualityButtonTypeName, Resources.SignalQualityButtonTypeDescription,
                   Resources.MainGroupName, Resources.SubIndicators)
        {
            Document = document;
            Document.SignalQualityHandler.SignalQualityChanged += SignalQualityChanged;
        }

        private void SignalQualityChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                ISignalQuality signalQuality = Document.SignalQualityHandler.SignalQuality;
                button.TextObject.Text = signalQuality == null
                    ? string.Empty
                    : signalQuality.GetSignalQualityAsString(signalQuality.CurrentLevel);
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                button.FixedSetupViewText = Name;
            }
        }
    }

    /// <summary>
    /// Shows the phone's signal quality as a picture of bars, one filled bar per level above the
    /// minimum; no picture while no phone is connected.
    /// </summary>
    internal class SignalQualityPictureButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{5C3B5E0A-8F2D-4B6E-9C1A-2E7D4F8A9B31}";

        /// <summary>
        /// One picture per level, made when first shown.
        /// </summary>
        private readonly Dictionary<int, TempFile> _pictures = new Dictionary<int, TempFile>();

        public SignalQualityPictureButtonType(GSMDocument document)
            : base(ButtonTypeID, Resources.SignalQualityPictureButtonTypeName, Resources.SignalQualityPictureButtonTypeDescription,
                   Resources.MainGroupName, Resources.SubIndicators)
        {
            Document = document;
            Document.SignalQualityHandler.SignalQualityChanged += SignalQualityChanged;
        }

        private void SignalQualityChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                ISignalQuality signalQuality = Document.SignalQualityHandler.SignalQuality;
                if (signalQuality == null)
                {
                    button.PictureFileName = string.Empty;
                    return;
                }
                int bars = Math.Max(1, signalQuality.MaxLevel - signalQuality.MinLevel);
                int level = Math.Min(bars, Math.Max(0, signalQuality.CurrentLevel - signalQuality.MinLevel));
                button.PictureFileName = GetPicture(level, bars).Path;
            }
        }

        private TempFile GetPicture(int level, int bars)
        {
            TempFile picture;
            if (!_pictures.TryGetValue(level * 100 + bars, out picture))
            {
                const int barWidth = 8, gap = 2, height = 40;
                using (Bitmap bitmap = new Bitmap(bars * (barWidth + gap), height))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    for (int i = 0; i < bars; i++)
                    {
                        int barHeight = height * (i + 1) / bars;
                        Rectangle bar = new Rectangle(i * (barWidth + gap), height - barHeight, barWidth, barHeight);
                        graphics.FillRectangle(i < level ? Brushes.Black : Brushes.LightGray, bar);
                    }
                    picture = new TempFile(bitmap, "SignalQuality" + level + "of" + bars + ".png");
                }
                _pictures[level * 100 + bars] = picture;
            }
            return picture;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                button.FixedSetupViewText = Name;
            }
        }
    }
}
