/*
 * Sets the device's left and right volume from its current application volume. Center keeps both
 * sides at that volume; Left or Right keeps one side and sets the other to 0. With volume 80, Left
 * gives 80 and 0. Any other value throws ArgumentOutOfRangeException, which SetBalance catches and
 * logs.
 */
using System;
using Chant.SpeechKit;
using Chant.Shared;


namespace LanriNia.Communicator.Audio.TTS.ChantCommandQueueSystem
{

    internal class OutputDeviceHandler
    {
        internal void SetDeviceBalance(OutputDeviceBalance balance, string deviceName)
        {
            int volume = DeviceAccess.ApplicationVolumeControl.GetAppVolume(deviceName);
            int leftVolume;
            int rightVolume;

            switch (balance)
            {
                case OutputDeviceBalance.Center:
                    leftVolume = volume;
                    rightVolume = volume;
                    break;
                case OutputDeviceBalance.Left:
                    leftVolume = volume;
                    rightVolume = 0;
                    break;
                case OutputDeviceBalance.Right:
                    leftVolume = 0;
                    rightVolume = volume;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            DeviceAccess.ApplicationVolumeControl.SetAppVolumeValuesInPercent(deviceName, leftVolume, rightVolume);
        }
    }
}
