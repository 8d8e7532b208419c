/*
 * Keeps display buttons in step with the GSM call state, showing the current call's recipient,
 * recipient picture, status text, status picture or running duration. The constructor subscribes
 * to the call handler's current-call and outgoing-recipient events. Each of these events, and a
 * one-second timer that runs while a call is in progress, asks Document.UpdateButtonsHelper to
 * refresh buttons of this type. UpdateButton reads the stored property number, picks the recipient
 * from either the live call or the next outgoing call, and writes text or a picture file path to
 * the button. StartEdit and StopEdit pass that number through a shared editor control and must be
 * called in that order for StopEdit to return a value. The five status pictures are shared by all
 * buttons of this type and are created lazily on the first update.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using ButtonPropertiesUserControl=LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl;
using Resources=LanriNia.Communicator.GSMPlugin.Properties.Resources;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    /// <summary>
    /// Button showing one chosen property of the current call: recipient, recipient picture,
    /// status, status picture or duration.
    /// </summary>
    class CurrentCallButtonType : PluginButtonTypeClass<GSMDocument>
    {
        /// <summary>
        /// Identifies this button type to the base class, to UpdateButtonsHelper and to
        /// GetButtonCountByType, so refreshes and page checks match only buttons of this type.
        /// </summary>
        public const string ButtonTypeID = "{E5B81C0B-21BD-484f-B674-BD82F23F2B6A}";
        /// <summary>
        /// Created lazily by StartEdit, then read and set to null by StopEdit, so a StopEdit with
        /// no earlier StartEdit returns an empty property list.
        /// </summary>
        private CurrentCallButtonTypeControl _userControl;

        /// <summary>
        /// These stay null until the first UpdateButton call and are reused by every later update;
        /// only UpdateButtonStatusPicture reads their Path values.
        /// </summary>
        private TempFile _readyPicture;
        private TempFile _incommingCallPicture;
        private TempFile _outgoingCallPicture;
        private TempFile _callInProgressPicture;
        private TempFile _disabledPicture;

        /// <summary>
        /// Runs only while a call is in progress so the duration button ticks once a second.
        /// </summary>
        private FormsBasedTimer _callInProgressTimer;

        /// <summary>
        /// Document is assigned before the handlers are attached because each handler calls
        /// Document.UpdateButtonsHelper and would otherwise have no document to use.
        /// </summary>
        public CurrentCallButtonType ( GSMDocument document )
            : base ( ButtonTypeID, Resources.CurrentCallButtonTypeName, Resources.CurrentCallButtonTypeDescription, Resources.DialMainCommandGroupName, Resources.DialMainCommandSubGroupName )
        {
            Document = document;
            document.CallHandler.CurrentCallInfo.CurrentCallInfoChanged += CurrentCallInfoCurrentCallInfoChanged;
            document.CallHandler.OutgoingCallRecipientChanged += GsmDocumentOutgoingCallRecipientChanged;
        }

        /// <summary>
        /// Stored in the button properties as its integer value, so the order of these members must
        /// not change.
        /// </summary>
        public enum CurrentCallProperty
        {
            /// <summary>
            /// The members take the values 0 to 4 in this order, so a stored "3" selects
            /// StatusPicture and a stored "4" selects Duration.
            /// </summary>
            Recipient,
            RecipientPicture,
            Status,
            StatusPicture,
            Duration
        }

        /// <summary>
        /// The key under which the selected CurrentCallProperty is kept as text in the button's
        /// property list.
        /// </summary>
        public const string CallPropertyName = "CallProperty";


        /// <summary>
        /// Any exception raised here, including one from creating the picture files, is caught and
        /// passed to ExceptionHandler.ShowException, so a failed refresh never reaches the caller.
        /// </summary>
        public override void UpdateButton ( int buttonID, System.Collections.Generic.List < IProperty > properties )
        {
            try
            {
                // The status pictures are written to temporary files on first use, because buttons
                // take a picture file path rather than image data.
                CreatePictures ();

                // This is null when no button has this ID, and then the button is left as it is.
                var button = Plugin.DisplayDocument.Display.GetButtonFromID ( buttonID );

                if ( button != null )
                {
                    var currentCallInfo = Document.CallHandler.CurrentCallInfo;

                    if ( currentCallInfo == null )
                    {
                        // With no call info, every view only clears its text, and any picture file
                        // name already on the button stays.
                        button.TextObject.Text = string.Empty;
                    }
                    else
                    {
                        #region determine property to display
                        CurrentCallProperty currentCallProperty;
                        // A missing or non-numeric property falls back to showing the recipient.
                        try
                        {
                            // Convert.ToInt32 turns "2" into Status. A number outside 0 to 4, such
                            // as "7", still casts without error, matches no case in the switch
                            // below, and leaves the button unchanged.
                            currentCallProperty = ( CurrentCallProperty ) Convert.ToInt32 ( GetPropertyValue ( properties, CallPropertyName ) );
                        }
                        catch
                        {
                            currentCallProperty = CurrentCallProperty.Recipient;
                        }
                        #endregion

                        #region determine recipient, using the outgoing call recipient while no call is initializing or in progress
                        Contact recipient;
                        // While a call is initializing or in progress, the call's own recipient is
                        // shown; an unknown caller is shown as a contact named by its number.
                        if ( ( currentCallInfo.Info.State == DialState.Initializing ) || ( currentCallInfo.Info.State == DialState.InProgress ) )
                        {
                            recipient = currentCallInfo.Recipient;

                            if ( recipient == null )
                            {
                                // Since Name is set to the number, the Recipient and
                                // RecipientPicture views show that number whenever it is not
                                // empty.
                                recipient = new Contact {Name = currentCallInfo.Info.PhoneNumber,PhoneNumber = currentCallInfo.Info.PhoneNumber};
                            }
                        }
                        else
                        {
                            // Otherwise the recipient chosen for the next outgoing call is shown,
                            // which may be null.
                            recipient = Document.CallHandler.OutgoingCallRecipient;
                        }
                        #endregion

                        // Each case writes only what its view needs. Recipient and Status touch
                        // only the text, and Duration may write nothing at all.
                        switch ( currentCallProperty )
                        {
                            case CurrentCallProperty.Recipient:
                                UpdateButtonRecipient ( button, recipient );
                                break;
                            case CurrentCallProperty.RecipientPicture:
                                UpdateButtonRecipientPicture ( button, recipient );
                                break;
                            case CurrentCallProperty.Status:
                                UpdateButtonStatus ( button, currentCallInfo );
                                break;
                            case CurrentCallProperty.StatusPicture:
                                UpdateButtonStatusPicture(currentCallInfo, button);
                                break;
                            case CurrentCallProperty.Duration:
                                UpdateButtonDuration(button, currentCallInfo);
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ExceptionHandler.ShowException ( exception );
            }
        }

        /// <summary>
        /// The duration is recomputed from StartedAt to DateTime.Now on every call, so it advances
        /// only when something triggers a refresh, such as the in-progress timer. Only the Hours,
        /// Minutes and Seconds components are formatted.
        /// </summary>
        private static void UpdateButtonDuration ( VSCommunicatorLib.DisplayButton button, CurrentCallInfo currentCallInfo )
        {
            // DateTime.MinValue marks a call that has no start time.
            if ( currentCallInfo.Info.StartedAt == DateTime.MinValue )
            {
                button.TextObject.Text = string.Empty;
            }
            else
            {
                // For example, a call that started 95 seconds ago gives Minutes 1 and Seconds 35,
                // which is shown as "01:35".
                var callTimeSpan = DateTime.Now.Subtract ( currentCallInfo.Info.StartedAt );

                // Example: 1 h 2 min 5 s shows "01:02:05", 2 min 5 s shows "02:05", 5 s shows
                // "00:05".
                if ( callTimeSpan.Hours >= 1 )
                {
                    button.TextObject.Text = string.Format ("{0}:{1}:{2}", callTimeSpan.Hours.ToString("00"), callTimeSpan.Minutes.ToString("00"), callTimeSpan.Seconds.ToString("00") );
                }
                else
                {
                    if ( callTimeSpan.Minutes >= 1 )
                    {
                        button.TextObject.Text = string.Format ( "{0}:{1}", callTimeSpan.Minutes.ToString("00"), callTimeSpan.Seconds.ToString("00") );
                    }
                    else
                    {
                        // Under one second the text is left unchanged, so the previous value stays
                        // until the next tick.
                        if ( callTimeSpan.Seconds >= 1 )
                        {
                            button.TextObject.Text = string.Format ( "00:{0}", callTimeSpan.Seconds.ToString("00") );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The picture depends on the state and, while a call is initializing, on its direction.
        /// The Path reads need CreatePictures to have run first, which UpdateButton does before
        /// calling this method.
        /// </summary>
        private void UpdateButtonStatusPicture ( CurrentCallInfo currentCallInfo, VSCommunicatorLib.DisplayButton button )
        {
            button.TextObject.Text = string.Empty;

            switch ( currentCallInfo.Info.State )
            {
                case DialState.Unavailable:
                    button.PictureFileName = _disabledPicture.Path;
                    break;
                case DialState.Available:
                    button.PictureFileName = _readyPicture.Path;
                    break;
                case DialState.Initializing:
                    // An initializing call with no direction shows the ready picture, as no call
                    // is running yet.
                    switch ( currentCallInfo.Info.Direction )
                    {
                        case DialDirection.NoActiveCall:
                            button.PictureFileName = _readyPicture.Path;
                            break;
                        case DialDirection.OutBound:
                            button.PictureFileName = _outgoingCallPicture.Path;
                            break;
                        case DialDirection.InBound:
                            button.PictureFileName = _incommingCallPicture.Path;
                            break;
                        default:
                            // Any other direction clears the picture, and the text stays cleared
                            // from the top of the method.
                            button.PictureFileName = string.Empty;
                            break;
                    }
                    break;
                case DialState.InProgress:
                    // Only the in-call state puts text on the status picture button; every other
                    // state clears it first.
                    button.TextObject.Text = Resources.CallInProgress;
                    button.PictureFileName = _callInProgressPicture.Path;
                    break;
                default:
                    button.TextObject.Text = string.Empty;
                    button.PictureFileName = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// This follows the same split by state and direction as the status picture view but writes
        /// only resource text; an unknown state or direction clears the text.
        /// </summary>
        private static void UpdateButtonStatus ( VSCommunicatorLib.DisplayButton button, CurrentCallInfo currentCallInfo )
        {
            switch ( currentCallInfo.Info.State )
            {
                case DialState.Unavailable:
                    button.TextObject.Text = Resources.Unavailable;
                    break;
                case DialState.Available:
                    button.TextObject.Text = Resources.NoCurrentCall;
                    break;
                case DialState.Initializing:
                    switch ( currentCallInfo.Info.Direction )
                    {
                        case DialDirection.NoActiveCall:
                            button.TextObject.Text = Resources.NoCurrentCall;
                            break;
                        case DialDirection.OutBound:
                            button.TextObject.Text = Resources.OutgoingCallInitializing;
                            break;
                        case DialDirection.InBound:
                            button.TextObject.Text = Resources.IncommingCallInInitializing;
                            break;
                        default:
                            button.TextObject.Text = string.Empty;
                            break;
                    }
                    break;
                case DialState.InProgress:
                    button.TextObject.Text = Resources.CallInProgress;
                    break;
                default:
                    button.TextObject.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Both the text and the picture come from the contact. PictureFilePath is passed to the
        /// button as it is, so an empty path shows no picture.
        /// </summary>
        private static void UpdateButtonRecipientPicture ( VSCommunicatorLib.DisplayButton button, Contact recipient )
        {
            if ( recipient == null )
            {
                button.TextObject.Text = string.Empty;
                button.PictureFileName = string.Empty;
            }
            else
            {
                // The name is shown when known, otherwise the phone number.
                if ( !string.IsNullOrEmpty ( recipient.Name ) )
                {
                    button.TextObject.Text = recipient.Name;
                }
                else
                {
                    button.TextObject.Text = recipient.PhoneNumber;
                }

                button.PictureFileName = recipient.PictureFilePath;
            }
        }

        /// <summary>
        /// This uses the same rule as the picture view, name first and number second, but leaves
        /// the button's picture file name untouched.
        /// </summary>
        private static void UpdateButtonRecipient ( VSCommunicatorLib.DisplayButton button, Contact recipient )
        {
            if ( recipient == null )
            {
                button.TextObject.Text = string.Empty;
            }
            else
            {
                if ( !string.IsNullOrEmpty ( recipient.Name ) )
                {
                    button.TextObject.Text = recipient.Name;
                }
                else
                {
                    button.TextObject.Text = recipient.PhoneNumber;
                }
            }
        }

        /// <summary>
        /// In setup view the button shows a fixed label that names the chosen property instead of
        /// live call data. LockNormalText is set before the label is written.
        /// </summary>
        public override void UpdateButtonSetupView ( int buttonID, System.Collections.Generic.List < IProperty > properties )
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID ( buttonID );

            if ( button != null )
            {
                button.LockNormalText = true;

                // This has the same fallback as UpdateButton, so a missing or non-numeric value is
                // labelled as Recipient.
                var currentCallProperty = GetCurrentCallProperty ( properties );

                SetButtonSetupViewText ( button, currentCallProperty );
            }
        }

        /// <summary>
        /// The resource format string is filled with the property's display name. A value outside
        /// the enum matches no case and leaves FixedSetupViewText as it was.
        /// </summary>
        private void SetButtonSetupViewText ( VSCommunicatorLib.DisplayButton button, CurrentCallProperty property )
        {
            switch ( property )
            {
                case CurrentCallProperty.Recipient:
                    button.FixedSetupViewText = string.Format ( Resources.CallButtonTypeFixedSetupViewText, Resources.CallPropertyRecipient );
                        break;
                case CurrentCallProperty.RecipientPicture:
                    button.FixedSetupViewText = string.Format ( Resources.CallButtonTypeFixedSetupViewText, Resources.CallPropertyRecipientPicture );
                    break;
                case CurrentCallProperty.Status:
                    button.FixedSetupViewText = string.Format ( Resources.CallButtonTypeFixedSetupViewText, Resources.CallPropertyStatus );
                    break;
                case CurrentCallProperty.StatusPicture:
                    button.FixedSetupViewText = string.Format ( Resources.CallButtonTypeFixedSetupViewText, Resources.CallPropertyStatusPicture );
                    break;
                case CurrentCallProperty.Duration:
                    button.FixedSetupViewText = string.Format ( Resources.CallButtonTypeFixedSetupViewText, Resources.CallPropertyDuration );
                    break;
            }
        }

        private CurrentCallProperty GetCurrentCallProperty ( System.Collections.Generic.List < IProperty > properties )
        {
            try
            {
                return ( CurrentCallProperty ) Convert.ToInt32 ( GetPropertyValue ( properties, CallPropertyName ) );
            }
            catch
            {
                return CurrentCallProperty.Recipient;
            }
        }

        /// <summary>
        /// The control is reused when StopEdit has not yet cleared it, so two StartEdit calls in a
        /// row share one control and the second overwrites its Property.
        /// </summary>
        public override ButtonPropertiesUserControl StartEdit ( System.Collections.Generic.List < IProperty > properties )
        {
            if ( _userControl == null )
            {
                _userControl = new CurrentCallButtonTypeControl ();
            }

            CurrentCallProperty callProperty;
            try
            {
                callProperty = ( CurrentCallProperty ) Convert.ToInt32 ( GetPropertyValue ( properties, CallPropertyName ) );
            }
            catch
            {
                // This is reached when the value is missing or not a number, and the fallback
                // Recipient is written back as "0".
                callProperty = CurrentCallProperty.Recipient;

                // The default is written back into the property list so the stored value matches
                // what the editor shows.
                properties.Add ( new PropertyClass ( CallPropertyName, string.Empty + ( int ) callProperty ) );
            }

            // The chosen value is loaded into the control before it is returned, so the editor
            // opens on the stored selection.
            _userControl.Property = callProperty;

            return _userControl;
        }

        /// <summary>
        /// This builds a new list holding at most one entry. For example, a control set to
        /// StatusPicture yields CallProperty = "3".
        /// </summary>
        public override System.Collections.Generic.List < IProperty > StopEdit ()
        {
            var properties = new System.Collections.Generic.List < IProperty >();

            if ( _userControl != null )
            {
                var property = _userControl.Property;

                // Saved as the enum's integer value in text, the form the parse in UpdateButton
                // expects.
                properties.Add ( new PropertyClass ( CallPropertyName, string.Empty + ( int ) property ) );
            }

            // The field is cleared whether or not a control existed, so a second StopEdit in a row
            // returns an empty list and the next StartEdit builds a new control.
            _userControl = null;

            return properties;
        }

        /// <summary>
        /// Each TempFile is built from an embedded resource and a file name; the buttons then refer
        /// to these files through their Path.
        /// </summary>
        private void CreatePictures ()
        {
            // All five files are created together, so checking one is enough to know whether they
            // exist.
            if ( _readyPicture == null )
            {
                _readyPicture = new TempFile ( Resources.ReadyPicture, "Ready.png" );
                _incommingCallPicture = new TempFile ( Resources.IncommingCallPicture, "IncommingCall.png" );
                _outgoingCallPicture = new TempFile ( Resources.OutgoingCallPicture, "OutgoingCall.png" );
                _callInProgressPicture = new TempFile ( Resources.CallInProgressPicture, "CallInProgress.png" );
                _disabledPicture = new TempFile ( Resources.DisabledPicture, "Disabled.png" );
            }
        }

        /// <summary>
        /// A new outgoing recipient only changes what is displayed while no call is initializing or
        /// in progress, because only then does UpdateButton read
        /// Document.CallHandler.OutgoingCallRecipient.
        /// </summary>
        private void GsmDocumentOutgoingCallRecipientChanged ( Contact recipient )
        {
            try
            {
                // The second argument tells the helper whether a current-call button is on the
                // active page.
                Document.UpdateButtonsHelper ( ButtonTypeID, IsCurrentCallButtonOnPage () );
            }
            catch ( Exception exception )
            {
                ExceptionHandler.ShowException ( exception );
            }
        }

        /// <summary>
        /// The buttons are refreshed first, and then the timer is started or stopped to match the
        /// new state, so the Duration view starts counting as soon as a call goes InProgress.
        /// </summary>
        private void CurrentCallInfoCurrentCallInfoChanged ( CurrentCallInfo info )
        {
            try
            {
                Document.UpdateButtonsHelper ( ButtonTypeID, IsCurrentCallButtonOnPage () );


                // The timer is created once when a call starts and disposed when the state leaves
                // InCall, so there is never more than one.
                if ( ( info.Info.State == DialState.InProgress ) && ( _callInProgressTimer == null ) )
                {
                    // The 1000 ms interval makes each tick refresh the buttons about once a second
                    // while the call lasts.
                    _callInProgressTimer = new FormsBasedTimer ( 1000, true );
                    _callInProgressTimer.OnTick += CallInProgressTimerTick;
                    _callInProgressTimer.Enabled = true;
                }
                else if ( ( info.Info.State != DialState.InProgress ) &&
                          ( _callInProgressTimer != null ) )
                {
                    // The timer is disabled before it is disposed, and the field is set to null so
                    // the next InProgress notification can create a new timer.
                    _callInProgressTimer.Enabled = false;
                    _callInProgressTimer.Dispose ();
                    _callInProgressTimer = null;
                }
            }
            catch ( Exception exception )
            {
                ExceptionHandler.ShowException ( exception );
            }
        }

        /// <summary>
        /// Each tick refreshes every button of this type, not only the Duration buttons, through
        /// the same helper the event handlers use.
        /// </summary>
        private void CallInProgressTimerTick ()
        {
            try
            {
                Document.UpdateButtonsHelper ( ButtonTypeID, IsCurrentCallButtonOnPage () );
            }
            catch ( Exception exception )
            {
                ExceptionHandler.ShowException ( exception );
            }
        }

        /// <summary>
        /// Only the active page is counted, so buttons of this type on other pages do not make this
        /// return true.
        /// </summary>
        private bool IsCurrentCallButtonOnPage ()
        {
            return ( Document.DisplayDocument.Display.ActivePage.GetButtonCountByType ( ButtonTypeID ) > 0 );
        }
    }
}
