/*
 * Changes the system master output volume by a step up or down or to a fixed percentage, or
 * toggles mute, and lets the user pick these settings in a dialog. The settings travel as a
 * property list of four keys, and Execute, ShowDialog and GetDetails read them with the same
 * defaults: increase, 20, 20 and 100. On Windows Vista or newer, Execute works on the endpoint
 * master volume as a 0–1 scalar. On older systems it drives the speaker line of the wave mixer on
 * two channels in the range 0–65535. If the mixer library cannot be loaded, it falls back to the
 * audio handler's default output device, and only this older path tells the document that the
 * output volume changed.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.WindowsVersion;
using LanriNia.Communicator.Utilities.WaveLibMixer.VistaVolumeControl;
using LanriNia.Communicator.Utilities.WaveLibMixer;
using AudioMixer = LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer;
using LanriNia.Communicator.Sound.Properties;

namespace LanriNia.Communicator.Sound
{
    /// <summary>
    /// Command to set or change the master volume.
    /// </summary>
    public class SetMasterVolumeCommand : PluginCommandClass<SoundPlugin>
    {
        /// <summary>
        /// Gets the ID of the command
        /// </summary>
        public static string CommandID
        {
            // Fixed identifier for this command, returned unchanged on every call.
            get { return "{069E39C4-DCF5-4c50-8A0A-F79B0822DFD1}"; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public SetMasterVolumeCommand()
            : base(CommandID,
            SoundResources.SetMasterVolumeCommandName,
            SoundResources.SetMasterVolumeCommandDescription,
            SoundResources.SoundPluginName,
            SoundResources.VolumeSubGroup)
        {
            // With HasDialog set, the settings are edited through ShowDialog below.
            this.HasDialog = true;
            this.Level = 1;
        }

        public override void Execute(List<IProperty> properties)
        {
            // A property that is missing falls back to these defaults: increase by 20, decrease by
            // 20, fixed at 100. ShowDialog and GetDetails use the same defaults, so change all
            // three together.
            SetMasterVolumeCommand.VolumeChangeType type = (SetMasterVolumeCommand.VolumeChangeType)GetPropertyValue(properties, TypeProperty, (int)VolumeChangeType.IncreaseVolume);
            int increase = GetPropertyValue(properties, IncreaseProperty, 20);
            int decrease = GetPropertyValue(properties, DecreaseProperty, 20);
            int fixedie = GetPropertyValue(properties, FixedProperty, 100);

            #region WinVista

            if (WindowsVersionRecognizer.IsWIndowsVistaOrNewer())
            {
                // These starting values are overwritten in every branch that uses them.
                float currentVolume = 0.5f;
                float change = 0.5f;
                EndpointVolume vistaEndpointVolume = null;

                // If the endpoint cannot be created, the error is shown and the volume is left
                // alone, because the null check below skips all changes.
                try
                {
                    vistaEndpointVolume = new EndpointVolume();
                }
                catch (Exception ex)
                {
                    Utilities.ExceptionHandler.ShowException(ex);
                }

                if (vistaEndpointVolume != null)
                {
                    switch (type)
                    {
                        case VolumeChangeType.IncreaseVolume:
                            // The endpoint level is a float from 0 to 1, so a percentage step is
                            // divided by 100: for example, 0.7 plus 20/100 gives 0.9, and 0.9 plus
                            // 0.2 is capped at 1.
                            currentVolume = vistaEndpointVolume.MasterVolume;
                            change = (float)increase / 100;

                            currentVolume = currentVolume + change;
                            if (currentVolume > 1)
                            { currentVolume = 1; }

                            vistaEndpointVolume.MasterVolume = currentVolume;
                            break;
                        case VolumeChangeType.DecreaseVolume:
                            currentVolume = vistaEndpointVolume.MasterVolume;
                            change = (float)decrease / 100;
                            // The level is floored at 0, so a decrease of 30 from 0.2 gives 0
                            // rather than -0.1.
                            currentVolume = currentVolume - change;
                            if (currentVolume < 0)
                            { currentVolume = 0; }

                            vistaEndpointVolume.MasterVolume = currentVolume;
                            break;
                        case VolumeChangeType.FixedVolume:
                            // The fixed percentage becomes a scalar directly, so 50 sets 0.5; it
                            // is not clamped here.
                            vistaEndpointVolume.MasterVolume = (float)fixedie / 100;
                            break;
                        case VolumeChangeType.ToggleMute:
                            vistaEndpointVolume.Mute = !vistaEndpointVolume.Mute;
                            break;
                        default:
                            break;
                    }

                    //Set the volume to no mute
                    if (type != VolumeChangeType.ToggleMute)
                    {
                        // Any volume change also unmutes, so the new level can be heard; only
                        // ToggleMute leaves the mute state to the switch above.
                        if (vistaEndpointVolume.Mute)
                        { vistaEndpointVolume.Mute = false; }
                    }

                    // The endpoint is released before leaving the Vista branch.
                    vistaEndpointVolume.Dispose();
                }
            }

            #endregion WinVista

            #region WinXP

            else
            {
                AudioMixer.Mixers mixer = null;
                try
                {
                    // When the mixer library is missing, the change goes to ChangeOutputDevice
                    // instead; mixer stays null, so the mixer block below is skipped.
                    mixer = new AudioMixer.Mixers();
                }
                catch (DllNotFoundException)
                {
                    ChangeOutputDevice(type, increase, decrease, fixedie);
                }
                catch (Exception ex)
                {
                    Utilities.ExceptionHandler.ShowException(ex);
                }

                if (mixer != null)
                {
                    AudioMixer.MixerLines line = mixer.Playback.Lines;
                    // The first speaker destination line of the playback mixer serves as the
                    // master line.
                    AudioMixer.MixerLine masterline = line.GetMixerFirstLineByComponentType(AudioMixer.MIXERLINE_COMPONENTTYPE.DST_SPEAKERS);

                    if (type != VolumeChangeType.ToggleMute)
                    {
                        // The mixer line reads and writes the volume of whichever channel is
                        // selected, so the channel must be set before each Volume access.
                        masterline.Channel = AudioMixer.Channel.Center; //Left
                        int oldleft = masterline.Volume;
                        masterline.Channel = AudioMixer.Channel.Rear; //Right
                        int oldright = masterline.Volume;

                        int newright = 0;
                        int newleft = 0;

                        // The channel ratios keep the balance: the louder channel gets ratio 1 and
                        // the quieter one its share of it. For example, left 32768 and right 16384
                        // give 1 and 0.5.
                        int maxold = Math.Max(oldleft, oldright);
                        float percLeft;
                        float percRight;
                        if (maxold > 0)
                        {
                            percLeft = (float)oldleft / maxold;
                            percRight = (float)oldright / maxold;
                        }
                        else
                        {
                            // When both channels are silent, dividing by maxold would divide by
                            // zero, so both channels get equal ratios and move by the same amount.
                            percLeft = 1F;
                            percRight = 1F;
                        }

                        switch (type)
                        {
                            #region winXp IncreaseVolume
                            case VolumeChangeType.IncreaseVolume:
                                // A step is a percentage of 65536, scaled by each channel's ratio.
                                // For example, with left 32768, right 16384 and increase 20, left
                                // rises by 13107 to 45875 and right by 6553 to 22937.
                                newright = (int)(oldright + (percRight * 65536F * increase / 100));
                                newleft = (int)(oldleft + (percLeft * 65536F * increase / 100));
                                // If either channel passes 65535, the channel that overshoots more
                                // is pinned at 65535, and the other rises by the same percentage
                                // of full scale as the pinned one had left as headroom.
                                if (newright > 65535 || newleft > 65535)
                                {
                                    if (newright > newleft)
                                    {
                                        newright = 65535;
                                        int left = 65535 - oldright;
                                        percRight = (float)left * 100 / 65535; ;
                                        newleft = (int)(oldleft + (percLeft * 65536F * percRight / 100));
                                    }
                                    else if (newright < newleft)
                                    {
                                        // Example: left 60000, right 30000, increase 20. Then
                                        // newleft is 73107 and newright is 36553, so left is
                                        // pinned at 65535. Its headroom of 5535 is 8.45 percent,
                                        // so right rises by 0.5 × 65536 × 8.45 / 100, about 2767,
                                        // to about 32767.
                                        newleft = 65535;
                                        int right = 65535 - oldleft;
                                        percLeft = (float)right * 100 / 65535; ;
                                        newright = (int)(oldright + (percRight * 65536F * percLeft / 100));
                                    }
                                    else
                                    {
                                        // Equal overshoot means the channels were balanced, so
                                        // both go to full scale.
                                        newright = 65535;
                                        newleft = 65535;
                                    }
                                }
                                break;
                            #endregion winXp IncreaseVolume
                            #region winXp DecreaseVolume
                            case VolumeChangeType.DecreaseVolume:
                                // A decrease mirrors the increase: each channel falls by its ratio
                                // times the step percentage of 65536.
                                newright = (int)(oldright - (percRight * 65536F * decrease / 100));
                                newleft = (int)(oldleft - (percLeft * 65536F * decrease / 100));
                                // If either channel drops below 0, the one that undershoots more
                                // is set to 0, and the other falls by the same percentage of full
                                // scale as the zeroed channel had.
                                if (newright < 0 || newleft < 0)
                                {
                                    if (newright < newleft)
                                    {
                                        // Example: right 5000, left 2500, decrease 20. Right goes
                                        // to 0, and 5000 is 7.63 percent of 65535, so left falls
                                        // by 0.5 × 65536 × 7.63 / 100, about 2500, to about 0.
                                        newright = 0;
                                        int left = oldright;
                                        percRight = (float)left * 100 / 65535; ;
                                        newleft = (int)(oldleft - (percLeft * 65536F * percRight / 100));
                                    }
                                    else if (newright > newleft)
                                    {
                                        newleft = 0;
                                        int right = oldleft;
                                        percLeft = (float)right * 100 / 65535; ;
                                        newright = (int)(oldright - (percRight * 65536F * percLeft / 100));
                                    }
                                    else
                                    {
                                        newright = 0;
                                        newleft = 0;
                                    }
                                }
                                break;
                            #endregion winXp DecreaseVolume
                            #region winxp FixedVolume
                            case VolumeChangeType.FixedVolume:
                            default:
                                // The louder channel is set to the fixed percentage of 65535, and
                                // the other keeps its share. For example, fixed 50 with ratios 1
                                // and 0.5 gives 32767 and 16383.
                                newleft = (int)(percLeft * 65535F * fixedie / 100);
                                newright = (int)(percRight * 65535F * fixedie / 100);
                                break;
                            #endregion winxp FixedVolume
                        }


                        masterline.Channel = AudioMixer.Channel.Center; //Left
                        masterline.Volume = newleft;
                        masterline.Channel = AudioMixer.Channel.Rear; //Right
                        masterline.Volume = newright;

                        // As on the Vista path, setting a level clears mute.
                        if (masterline.Mute)
                        { masterline.Mute = false; }
                    }
                    else
                    {
                        // For ToggleMute the channel volumes are not read or written at all.
                        masterline.Mute = !masterline.Mute;
                    }
                }
            }

            #endregion WinXP

            // Only the pre-Vista path, including the output device fallback, raises the document's
            // output volume change.
            if (!WindowsVersionRecognizer.IsWIndowsVistaOrNewer())
            {
                Document.OnOutputVolumeChanged();
            }
        }

        /// <summary>
        /// Where the Windows mixer can't be had, the change goes to the default output device
        /// (setting a level unmutes it there too).
        /// </summary>
        private void ChangeOutputDevice(VolumeChangeType type, int increase, int decrease, int fixedie)
        {
            // The decrease is passed as a negative change to the same ChangeDeviceVolume call used
            // for increases. FixedVolume, and any other value, sets the absolute level.
            OutputDeviceHandler outputDevices = AudioHandlerSingleton.Instance.OutputDeviceHandler;
            switch (type)
            {
                case VolumeChangeType.IncreaseVolume:
                    outputDevices.ChangeDeviceVolume(Document.DefaultOutputDevice, increase);
                    break;
                case VolumeChangeType.DecreaseVolume:
                    outputDevices.ChangeDeviceVolume(Document.DefaultOutputDevice, -decrease);
                    break;
                case VolumeChangeType.ToggleMute:
                    outputDevices.ToggleMute(Document.DefaultOutputDevice);
                    break;
                default:
                    outputDevices.SetDeviceVolume(Document.DefaultOutputDevice, fixedie);
                    break;
            }
        }

        #region dialog

        /// <summary>
        /// Specifies the change type
        /// </summary>
        public enum VolumeChangeType
        {
            /// <summary>
            /// Increase the volume
            /// </summary>
            IncreaseVolume = 0,


            /// <summary>
            /// Decrease the volume
            /// </summary>
            DecreaseVolume = 1,


            /// <summary>
            /// Set the volume volume with a aboslute value
            /// </summary>
            FixedVolume = 2,

            /// <summary>
            /// Toggles the value from mute to not mute
            /// </summary>
            ToggleMute = 3
        }

        /// <summary>
        /// Property name for the change type
        /// </summary>
        public const string TypeProperty = "VolumeChangeType";

        /// <summary>
        /// Property name for the increase value
        /// </summary>
        public const string IncreaseProperty = "IncreaseVolumeChange";

        /// <summary>
        /// Property name for the decrease value
        /// </summary>
        public const string DecreaseProperty = "DecreaseVolumeChange";

        /// <summary>
        /// Property name for the fixed volume value
        /// </summary>
        public const string FixedProperty = "FixedVolume";


        /// <summary>
        /// Fills the dialog from the stored properties with the same defaults as Execute and
        /// returns true only when the user confirms with OK.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetMasterVolumeDialog dlg = new SetMasterVolumeDialog();
            dlg.DialogText = this.Name;


            // Errors while filling the dialog are swallowed, so it still opens, showing whatever
            // values its controls already hold.
            try
            {
                dlg.VolumeChangeType = (VolumeChangeType)GetPropertyValue(properties, TypeProperty, (int)VolumeChangeType.IncreaseVolume);
                dlg.IncreaseVolumeChange = GetPropertyValue(properties, IncreaseProperty, 20);
                dlg.DecreaseVolumeChange = GetPropertyValue(properties, DecreaseProperty, 20);
                dlg.FixedVolume = GetPropertyValue(properties, FixedProperty, 100);

            }
            catch (Exception)
            { }

            // The dialog's OK handler keeps it open while the value of the selected type is
            // outside 0–100, so only values in that range come back through OK.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The list is rebuilt with all four keys as strings, with the type as its integer
                // value, so every setting is stored even when it does not apply to the chosen
                // type.
                properties.Clear();
                properties.Add(new PropertyClass(TypeProperty, ((int)dlg.VolumeChangeType).ToString()));
                properties.Add(new PropertyClass(IncreaseProperty, dlg.IncreaseVolumeChange.ToString()));
                properties.Add(new PropertyClass(DecreaseProperty, dlg.DecreaseVolumeChange.ToString()));
                properties.Add(new PropertyClass(FixedProperty, dlg.FixedVolume.ToString()));

                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion dialog

        /// <summary>
        /// We override this to produce a meaningfull details for the command
        /// </summary>
        /// <param name="properties">The properties</param>
        /// <returns>The command detials</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            string returnThis = string.Empty;

            // The type selects a resource text, and its %1 placeholder is replaced by the matching
            // amount.
            VolumeChangeType changeType = (VolumeChangeType)GetPropertyValue(properties, TypeProperty, (int)VolumeChangeType.IncreaseVolume);


            if (changeType == VolumeChangeType.IncreaseVolume)
            {
                returnThis = SoundResources.IncreaseVolumeWith;
                returnThis = returnThis.Replace("%1", GetPropertyValue(properties, IncreaseProperty, 20).ToString());
            }
            else if (changeType == VolumeChangeType.DecreaseVolume)
            {
                returnThis = SoundResources.DecreaseVolumeWith;
                returnThis = returnThis.Replace("%1", GetPropertyValue(properties, DecreaseProperty, 20).ToString());
            }
            else if (changeType == VolumeChangeType.ToggleMute)
            {
                // ToggleMute has no amount, so its text is used as it is.
                returnThis = SoundResources.ToggleMute;
            }
            else
            {
                // FixedVolume, and any type value not matched above, shows the fixed-volume text.
                returnThis = SoundResources.SetFixedVolumeTo;
                returnThis = returnThis.Replace("%1", GetPropertyValue(properties, FixedProperty, 100).ToString());
            }

            return returnThis;
        }

    }
}
