/*
 * Holds the per-user infrared state behind the plugin's commands and button types: the loaded
 * Configuration of remotes and transceiver units, the selected remote index, two scroll offsets
 * and the first button of a pending two-signal pair. DisplayDocument must be set and Init must run
 * before anything that touches _config, which starts out null. Button presses arrive through
 * CallRemoteButton or CallCurrentRemoteButton. These resolve a remote and a button, pick and
 * connect a transceiver unit, and hand off to HandleSignalSending. An unknown button can be
 * learned on the fly or stored as a disabled placeholder. The configure and tools dialogs edit a
 * copy of the configuration, and that copy replaces _config only on OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.IRPlugin;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.DeviceAccess;
using ButtonAttributes = LanriNia.Communicator.PluginBase.ButtonAttributes;

namespace LanriNia.Communicator.IRPlugin
{
    public class IRDocument
    {
        /// <summary>
        /// Shared by every IRDocument instance and keyed by model name. AddKnownUnitTypes fills it
        /// from each constructor, and assignment by key replaces entries instead of adding
        /// duplicates.
        /// </summary>
        private static Dictionary<String, ITransceiverModelInformation> _supportedModels = new Dictionary<String, ITransceiverModelInformation>();
        /// <summary>
        /// Init sets this to the active user's public Remotes folder with a trailing backslash; it
        /// stays empty until the first Init.
        /// </summary>
        private static String _irFilesFullPath = "";

        private VSCommunicatorLib.DisplayDocument _displayDocument;
        private int _remoteScrollLevelBegining;
        private int _buttonScrollLevelBegining;

        /// <summary>
        /// Position in the configuration's remote list that GetCurrentRemote reads; Init resets it
        /// to 0.
        /// </summary>
        private int _currentRemoteIndex;
        private bool _multipleIRCommandsActive = false;
        /// <summary>
        /// First button of a pending two-signal pair; null when no pair is in progress.
        /// </summary>
        private RemoteButton _storedButton = null;

        /// <summary>
        /// Null until Init runs, so any method that reaches _config before then fails.
        /// </summary>
        private Configuration _config = null;
        /// <summary>
        /// When set, NotifyButtonUp stops this model's transmission on the next button release and
        /// clears the field.
        /// </summary>
        public static ITransceiverModel ConstantlySender = null;

        /// <summary>
        /// Attribute snapshots per display button. RestoreOriginalAttributes reapplies and clears
        /// them, while ReleaseComResources only clears them.
        /// </summary>
        public Dictionary<VSCommunicatorLib.DisplayButton, ButtonAttributes> OriginalAttributes = new Dictionary<VSCommunicatorLib.DisplayButton, ButtonAttributes>();

        #region Public Properties

            public VSCommunicatorLib.DisplayDocument DisplayDocument
            {
                set
                {
                    _displayDocument = value;
                }
                get
                {
                    return _displayDocument;
                }
            }

            public int CurrentRemoteIndex
            {
                get
                {
                    return _currentRemoteIndex;
                }
                set
                {
                    _currentRemoteIndex = value;
                }
            }

            public int RemoteScrollLevelBegining
            {
                get
                {
                    return _remoteScrollLevelBegining;
                }
                set
                {
                    _remoteScrollLevelBegining = value;
                }
            }

            public int ButtonScrollLevelBegining
            {
                set
                {
                    _buttonScrollLevelBegining = value;
                }
                get
                {
                    return _buttonScrollLevelBegining;
                }
            }

            public static Dictionary<String, ITransceiverModelInformation> SupportedModels
            {
                get { return IRDocument._supportedModels; }
            }

            public static String IRFilesFullPath
            {
                get { return IRDocument._irFilesFullPath; }
            }

            public Configuration Config
            {
                get { return _config; }
            }

            public bool MultipleIRCommandsActive
            {
                set
                {
                    // Turning pairing off drops a half-collected pair, so a later press cannot
                    // fire a stale stored button.
                    if (!value)
                    {
                        _storedButton = null;
                    }

                    _multipleIRCommandsActive = value;

                    // Asks the host to update the toggle buttons so they show the new state; this
                    // needs DisplayDocument to be set.
                    IApplication comm = (IApplication)_displayDocument.Application;
                    comm.Tools.ButtonTypeHandler.UpdateButtonsByType(ToggleMultipleSignalsButtonType.ButtonTypeID);
                }
                get
                {
                    return _multipleIRCommandsActive;
                }
            }

        #endregion

        #region Plugin exposed Methods

            public IRDocument()
            {
                AddKnownUnitTypes();
            }

            public void ReleaseComResources()
            {
                // Drops the snapshots without reapplying them, unlike RestoreOriginalAttributes.
                OriginalAttributes.Clear();
            }

            /// <summary>
            /// Gives every button its snapshot back and drops the snapshots, so each button takes
            /// a fresh one on its next update.
            /// </summary>
            public void RestoreOriginalAttributes()
            {
                foreach (var entry in OriginalAttributes)
                {
                    entry.Value.ApplyButtonAttributes(entry.Key);
                }
                OriginalAttributes.Clear();
            }

            public void NotifyButtonUp()
            {
                if (ConstantlySender != null)
                {
                    try
                    {
                        // ConstantlySender is cleared only if StopSending returns. After the
                        // exception it stays set, so the next button-up tries again.
                        ConstantlySender.StopSending();
                        ConstantlySender = null;
                    }
                    catch (NullReferenceException)
                    {
                        //  The unit may have been unplugged and not detected in the middle of this.
                        //  Ignore the exception and try to keep pushing.
                    }
                }
            }

            public void ShowConfigureDialog()
            {
                // Non-premium users get only a message, with no dialog and no refresh.
                if (!DisplayDocument.Application.IsPremium)
                {
                    CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.NotPremiumMessage);
                    return;
                }

                // The dialog edits a copy, so _config changes only when the user presses OK.
                IRTransceiversDialog configDialog = new IRTransceiversDialog(new Configuration(this.Config));
                DialogResult result = configDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    _config = configDialog.Config;
                    _config.Save();
                }
                else
                {
                    // On cancel the copy is dropped after its units are disconnected, and _config
                    // keeps its previous state.
                    configDialog.Config.DisconnectAllUnits();
                }

                // The refresh runs after both OK and cancel.
                DoButtonRefresh();
            }

            public void ShowToolsDialog()
            {
                if (!DisplayDocument.Application.IsPremium)
                {
                    CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.NotPremiumMessage);
                    return;
                }

                // Same copy-then-commit pattern as ShowConfigureDialog.
                MyRemoteControlsDialog toolsDialog = new MyRemoteControlsDialog(new Configuration(_config));

                DialogResult result = toolsDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    _config = toolsDialog.Config;
                    _config.Save();
                }
                else
                {
                    toolsDialog.Config.DisconnectAllUnits();
                }

                DoButtonRefresh();
            }

            public void DoButtonRefresh()
            {
                IApplication comm = (IApplication)_displayDocument.Application;

                // Only send-signal buttons are updated here, then the whole window repaints.
                comm.Tools.ButtonTypeHandler.UpdateButtonsByType(SendSignalCommandButtonType.ButtonTypeID);
                comm.Tools.Window.Refresh();
            }

            /// <summary>
            /// Callers treat a null result as no current remote.
            /// </summary>
            public RemoteControl GetCurrentRemote()
            {
                return _config.GetRemoteAtPos(_currentRemoteIndex);
            }

            public List<RemoteControl> GetRemoteControls()
            {
                List<RemoteControl> remotes = new List<RemoteControl>();
                // Copies the configuration's remotes into a new list in position order.
                for (int i = 0; i < _config.GetRemoteCount(); i++)
                {
                    remotes.Add( _config.GetRemoteAtPos(i) );
                }
                return remotes;
            }

            /// <summary>
            /// Moves the first visible button offset by gain. A move that would leave the range 0
            /// to ButtonCount - 1 is rejected outright rather than clamped. Example: with 10
            /// buttons, offset 8 and gain 4 down, 8 + 4 = 12, which is at or past 10, so the offset
            /// stays 8. With offset 2 and gain 4 up, 2 - 4 = -2, so the offset stays 2.
            /// </summary>
            public void ScrollButtonsList(bool up, int gain)
            {
                RemoteControl remote = GetCurrentRemote();
                if (remote == null)
                {
                    return;
                }

                int oldScroll = _buttonScrollLevelBegining;
                if (!up)
                {
                    _buttonScrollLevelBegining += gain;
                    if (_buttonScrollLevelBegining >= remote.ButtonCount)
                    {
                        _buttonScrollLevelBegining = oldScroll;
                        return;
                    }
                }
                else
                {
                    _buttonScrollLevelBegining -= gain;
                    if (_buttonScrollLevelBegining < 0)
                    {
                        _buttonScrollLevelBegining = oldScroll;
                    }
                }
            }

            /// <summary>
            /// Same rule as ScrollButtonsList, checked against the configuration's remote count.
            /// With 5 remotes, offset 3 and gain 3 down, 3 + 3 = 6 is rejected and the offset stays
            /// 3.
            /// </summary>
            public void ScrollRemotsList(bool up, int gain)
            {
                int oldScroll = _remoteScrollLevelBegining;
                if (!up)
                {
                    _remoteScrollLevelBegining += gain;
                    if (_remoteScrollLevelBegining >= _config.GetRemoteCount())
                    {
                        _remoteScrollLevelBegining = oldScroll;
                        return;
                    }
                }
                else
                {
                    _remoteScrollLevelBegining -= gain;
                    if (_remoteScrollLevelBegining < 0)
                    {
                        _remoteScrollLevelBegining = oldScroll;
                    }
                }
            }

            public void SendSignal(string unitName, string modelName, IRSignal signal, int repeatCount)
            {
                // A signal learned on another model is ignored silently and is not sent through a
                // mismatched unit.
                if (modelName != signal.ModelID)
                {
                    return;
                }

                // Nothing is sent when no unit fits or the chosen unit cannot connect.
                TransceiverUnit candidate = _config.FindBestUnitForIdentifiers(unitName, modelName);
                if (candidate != null && candidate.TryToConnect())
                {
                    candidate.Model.Send(signal, repeatCount);
                }
            }

            public void PushUnitButton(string unitName, string modelName, IRSignal signal, int repeatCount)
            {
                // Same model check and unit selection as SendSignal; only the final call differs,
                // using SendFromUnit.
                if (modelName != signal.ModelID)
                {
                    return;
                }

                TransceiverUnit candidate = _config.FindBestUnitForIdentifiers(unitName, modelName);
                if (candidate != null && candidate.TryToConnect())
                {
                    candidate.Model.SendFromUnit(signal, repeatCount);
                }
            }

            public void CallRemoteButton(String remoteName, String buttonName, String remoteGUID, String buttonGUID)
            {
                bool foundButton = false;

                // Lookup by GUID comes first and the name is the fallback, so an item whose name
                // has changed still resolves by its identifier.
                RemoteControl remote = _config.GetRemoteByGUID(remoteGUID);
                if (remote == null)
                {
                    remote = _config.GetRemoteByName(remoteName);
                }

                if (remote != null)
                {
                    RemoteButton button = remote.GetButtonByGUID(buttonGUID);
                    if (button == null)
                    {
                        button = remote.GetButtonByName(buttonName);
                    }

                    if (button != null)
                    {
                        // Once the button exists, no prompt follows even if no transceiver
                        // connects, and the press is dropped silently.
                        foundButton = true;
                        TransceiverUnit transceiver = _config.FindBestUnitForIdentifiers(remote.UnitName, remote.ModelName);
                        if (transceiver != null && transceiver.TryToConnect())
                        {
                            HandleSignalSending(button, transceiver.Model);
                            return;
                        }
                    }
                }

                if (!foundButton)
                {
                    // For an unknown button the user can learn it now. Declining offers to store
                    // it as a disabled placeholder, and declining both leaves the configuration
                    // unchanged.
                    if (CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.NoRemoteWithButton, VsMsgBoxType.vsMsgBoxYesNo) == VsMsgBoxResult.vsMsgBoxResultYes)
                    {
                        LearnSignalOnTheFly(remoteName, buttonName);
                    }
                    else if (CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.WantToDisableButtonQuestion, VsMsgBoxType.vsMsgBoxYesNo) == VsMsgBoxResult.vsMsgBoxResultYes)
                    {
                        CreateDisabledButton(remoteName, buttonName);
                    }

                    return;
                }
            }

            /// <summary>
            /// Stores a button with no signal, so RemoteButton.SendSignal later returns without
            /// sending. The repeat count of 3 and a fresh GUID come from the constructor call.
            /// </summary>
            private void CreateDisabledButton(String remoteName, String buttonName)
            {
                //
                // Add the disabled button to the existing remote or a new one if the remote doesn't yet exist
                //

                RemoteControl remote = _config.GetRemoteByName(remoteName);
                bool newRemote = false;

                // A remote created here gets no unit or model name.
                if (remote == null)
                {
                    remote = new RemoteControl();
                    remote.RemoteName = remoteName;
                    newRemote = true;
                }

                RemoteButton button = new RemoteButton(buttonName, null, null, 3);
                remote.AddButton(button);

                //
                // If we've introduced a new remote, add it to the configuration
                //
                if (newRemote)
                {
                    _config.AddRemote(remote);
                }

                // Saves and refreshes so the placeholder shows up right away.
                _config.Save();
                DoButtonRefresh();

            }

            /// <summary>
            /// Finds the remote by name or creates one in memory, chooses a transceiver, learns one
            /// signal and stores it as a new button. A new remote joins the configuration only if
            /// learning succeeds, and DoButtonRefresh runs on every exit.
            /// </summary>
            private void LearnSignalOnTheFly(String remoteName, String buttonName)
            {
                //
                // First, check for an existing remote with the one to use
                //
                RemoteControl remote = _config.GetRemoteByName(remoteName);
                bool newRemote = false;

                if (remote == null)
                {
                    remote = new RemoteControl();
                    remote.RemoteName = remoteName;
                    newRemote = true;
                }

                //
                // Try to continue, by selecting a transceiver to record with
                //
                TransceiverUnit unit = _config.FindBestUnitForIdentifiers( remote.UnitName, remote.ModelName );
                // When no unit fits, the user is first told about the state of the units. Then no
                // connected unit aborts the learn, and exactly one connected unit is used without
                // asking.
                if (unit == null)
                {
                    CheckStateOfAllUnitsAndNotify();

                    IList<TransceiverUnit> transceiverList = _config.GetAllConnectedUnitsList();
                    if (transceiverList.Count == 0)
                    {
                        DoButtonRefresh();
                        return;
                    }
                    else if (transceiverList.Count == 1)
                    {
                        unit = transceiverList[0];
                    }
                }

                // Still null here only when two or more units are connected.
                if (unit == null)
                {
                    //
                    // We have multiple transceivers: ask the user
                    //
                    PickTransceiverUnit pickUnitDlg = new PickTransceiverUnit(this, unit);
                    // The dialog receives the current unit, which is null on this path.
                    if (pickUnitDlg.ShowDialog() == DialogResult.OK)
                    {
                        unit = pickUnitDlg.SelectedUnit;
                    }
                    else
                    {
                        DoButtonRefresh();
                        return;
                    }
                }

                //
                // Now, learn the signal from this unit
                //

                if (unit != null && unit.TryToConnect() && unit.Model != null)
                {
                    //
                    // Learn the signal
                    //

                    IRSignal signal = unit.Model.Learn(true);
                    // A missing or empty capture adds nothing and saves nothing.
                    if (signal != null && signal.Values.Count > 0)
                    {
                        //
                        // If we did, add this to the existing remote or a new one if the remote doesn't yet exist
                        //

                        RemoteButton button = new RemoteButton(buttonName, null, signal, 3);
                        remote.AddButton(button);

                        //
                        // If we've introduced a new remote, add it to the configuration
                        //
                        if (newRemote)
                        {
                            // The learning unit's ID and model are stamped only on a new remote;
                            // an existing remote keeps its own unit and model names.
                            remote.UnitName = unit.UnitID;
                            remote.ModelName = unit.Model.ModelInformation.ModelID;
                            _config.AddRemote(remote);
                        }

                        _config.Save();
                    }

                }

                //
                // And finally, re-enumerate the buttons
                //
                DoButtonRefresh();
            }

            /// <summary>
            /// Prompts the user when no units are configured, or when some unit is still offline
            /// after a connection attempt; disabled units alone produce no prompt.
            /// </summary>
            private void CheckStateOfAllUnitsAndNotify()
            {
                if (_config.GetUnitCount() == 0)
                {
                    if (CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.MessageNoTransceiverConfigured, VsMsgBoxType.vsMsgBoxYesNo) == VsMsgBoxResult.vsMsgBoxResultYes)
                    {
                        ShowConfigureDialog();
                    }

                    return;
                }

                int disabledCount = 0;
                int offlineCount = 0;

                // Iterates a copy of the unit list rather than the configuration's own list.
                IList<TransceiverUnit> units = _config.GetUnitListCopy();
                foreach (TransceiverUnit unit in units)
                {
                    // The connection result is not checked; State after the attempt decides which
                    // count grows.
                    unit.TryToConnect();
                    if (unit.State == TransceiverState.Disabled)
                    {
                        disabledCount++;
                    }
                    else if (unit.State == TransceiverState.EnabledButDisconnected)
                    {
                        offlineCount++;
                    }
                }

                if (offlineCount > 0)
                {
                    // The single-unit message is chosen when exactly one unit is offline and none
                    // is disabled, even if other units are connected. For units that are
                    // connected, offline and offline, offlineCount is 2, so the multiple-units
                    // message shows.
                    if (offlineCount == 1 && disabledCount == 0)
                    {
                        if (CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.MessageOnlyTransceiverOffline, VsMsgBoxType.vsMsgBoxYesNo) == VsMsgBoxResult.vsMsgBoxResultYes)
                        {
                            ShowConfigureDialog();
                        }
                    }
                    else
                    {
                        if (CommunicatorMessageBox.Show(Properties.IRResources.PluginName, Properties.IRResources.MessageMultipleTransceiversOffline,  VsMsgBoxType.vsMsgBoxYesNo) == VsMsgBoxResult.vsMsgBoxResultYes)
                        {
                            ShowConfigureDialog();
                        }
                    }
                }
            }

            /// <summary>
            /// Sends the button at buttonIndex of the current remote. The unit is chosen with
            /// FindBestUnitForRemote instead of by names, and nothing happens if no unit connects
            /// or the index yields no button.
            /// </summary>
            public void CallCurrentRemoteButton(int buttonIndex)
            {
                RemoteControl remote = GetCurrentRemote();
                if (remote == null)
                {
                    return;
                }

                TransceiverUnit candidate = _config.FindBestUnitForRemote(remote);
                if (candidate != null && candidate.TryToConnect())
                {
                    RemoteButton button = remote.GetAt(buttonIndex);
                    if (button != null)
                    {
                        HandleSignalSending(button, candidate.Model);
                    }
                }
            }

            #endregion

            public void Init(bool loadSettings)
            {
                // Both folders are recomputed on each call, so they follow the active user.
                String remotesDir    = System.IO.Path.Combine(_displayDocument.Application.ActiveUser.GetFolder(UserFolder.vsUserFolderPublic), "Remotes");
                String globalAppData = System.IO.Path.Combine(ApplicationPaths.Instance.CommonApplicationData, "Infrared");

                // The Configuration is created once; later calls, such as after a user switch,
                // reuse it and only reload user settings.
                if (_config == null)
                {
                    _config = new Configuration(remotesDir, globalAppData);
                }

                _config.ReloadUserSettings( remotesDir );

                // Selection and scroll offsets start over for the new user.
                _currentRemoteIndex = 0;
                _remoteScrollLevelBegining = 0;
                _buttonScrollLevelBegining = 0;

                // Same folder as remotesDir, built by concatenation with a trailing backslash.
                _irFilesFullPath = _displayDocument.Application.ActiveUser.GetFolder(UserFolder.vsUserFolderPublic) + "\\Remotes\\";
            }

    
            #region Private Methods

            /// <summary>
            /// In single mode each press sends at once. In pairing mode the first press is only
            /// stored, and the second press sends the stored button, waits, sends its own button
            /// and then leaves pairing mode. Both signals go through the second press's transceiver
            /// model, so RemoteButton.SendSignal skips a stored button whose signal belongs to
            /// another model.
            /// </summary>
            private void HandleSignalSending( RemoteButton button, ITransceiverModel model )
            {
                if (!MultipleIRCommandsActive)
                {
                    button.SendSignal(model);
                }
                else
                {
                    if (_storedButton == null)
                    {
                        //  Multiple commands active, store the first signal and do not send
                        _storedButton = button;
                        return;
                    }

                    //  If second signal, send the stored signal, wait and send the second signal. Clear the stored button
                    //  for a next pair of signals, if needed
                    _storedButton.SendSignal(model);

                    //  Delay of 1.5 seconds before issuing the second command. Most devices will drop the signal
                    //  if a signal is still present (like holding a button pressed).
                    System.Threading.Thread.Sleep(1500);

                    button.SendSignal(model);

                    _storedButton = null;
                    // Going through the property also updates the toggle buttons.
                    MultipleIRCommandsActive = false;
                }
            }

            /// <summary>
            /// Requires Init to have created _config.
            /// </summary>
            internal void Save()
            {
                _config.Save();
            }

            private void AddKnownUnitTypes()
            {
                // Fixed model names, each mapped to its model-information object.
                _supportedModels["Gewa"] = new GewaModelInformation();
                _supportedModels["Tira2"] = new TiraModelInformation();
                _supportedModels["USB-UIRT"] = new UsbUirtModelInformation();
            }

            #endregion
    }
}
