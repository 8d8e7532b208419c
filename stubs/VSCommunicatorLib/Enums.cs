// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    // The files name some values in several spellings; names of one value share it.

    public enum ButtonEffect { EFFECT_NONE = 0 }

    public enum ButtonStyle { }

    public enum TextPlacement
    {
        Center = 0,
        TextPlacement_LeftTop = 4,
        tpLeftTop = TextPlacement_LeftTop,
        tlTop = 1,
        txtpBottomRight = 2,
        RIGHT_OF_PICTURE = 3
    }

    public enum UserFolder
    {
        MyScripts,
        Settings,
        SettingsFolder = Settings,
        UserFolder_Settings = Settings,
        uSettings = Settings,
        AppData,
        vsUserFolderMyAppData = AppData,
        Documents,
        ufDocs = Documents,
        CsidlPersonal = Documents,
        ufPictures,
        MyWebCam,
        vsWebCamDefFolder = MyWebCam,
        Displays,
        DefaultFolder_Plugins,
        EDefaultFolder_DefaultSettings,
        eWindowsSettingsFolder,
        eAppFolder,
        vsUserFolderPublic
    }

    public enum CommandConverterSource
    {
        csScript,
        csButton,
        csButtonStandalone,
        csButtonType,
        cvsClipboardPaste,
        cvsFromDeletedCommands,
        cvsLinkFile,
        CVT_SRC_DATABASE,
        CVT_SRC_DISPLAY_BUTTON,
        CVT_SRC_DISPLAY_OBJECT,
        dfConverterFromDisplayScreen,
        dfConverterFromOutsideEditor,
        dfConverterFromScript,
        dfConverterFromServerCommand,
        Display,
        DISPLAY = Display,
        DISPLAY_OBJECT,
        Page,
        PAGE = Page,
        DynamicVocab,
        Element,
        MessageGroup,
        BasicControls,
        COMMUNICATOR_4_8,
        WordsPlus,
        vcsButtonExecutionCommand,
        vcsPlugin,
        vsScriptConvFromBreeze3Button,
        vsScriptConvFromBreeze3Display,
        vsScriptConvFromVersion4Command
    }

    public enum PhoneNumberUsage
    {
        PhoneNumberUsageBoth,
        Both = PhoneNumberUsageBoth,
        ContactsPhoneNumberUsage_All = PhoneNumberUsageBoth,
        pnuMessagingAndCalling = PhoneNumberUsageBoth,
        pnuShowAll = PhoneNumberUsageBoth,
        PhoneNumberUsageCallingOnly,
        PhoneOnly = PhoneNumberUsageCallingOnly,
        pnuCallingOnly = PhoneNumberUsageCallingOnly,
        pnuCallsOnly = PhoneNumberUsageCallingOnly,
        PhoneNumberUsageTextMessageOnly,
        MessagingOnly = PhoneNumberUsageTextMessageOnly,
        pnuMessagesOnly = PhoneNumberUsageTextMessageOnly,
        pnuMessagingOnly = PhoneNumberUsageTextMessageOnly,
        phoneUsageIMandVoIP
    }

    public enum ScanSwitchModeType
    {
        KEY_SCAN_SWITCH,
        SCAN_MODE_TYPE_KEYSCAN = KEY_SCAN_SWITCH,
        MOUSE_SCAN_SWITCH,
        SCAN_MODE_TYPE_MOUSESCAN = MOUSE_SCAN_SWITCH,
        JOYSTICK_SCAN_SWITCH,
        SCAN_MODE_TYPE_JOYSTICK = JOYSTICK_SCAN_SWITCH,
        ISERIES_GM_SWITCH_SCAN,
        SCAN_MODE_TYPE_DEVICE_SWITCH = ISERIES_GM_SWITCH_SCAN
    }

    /// <summary>How the user selects buttons.</summary>
    public enum InputMode
    {
        MouseClick,
        INPUT_MODE_MOUSECLICK = MouseClick,
        MouseDwell,
        INPUT_MODE_MOUSEDWELL = MouseDwell,
        Scanning,
        INPUT_MODE_SCAN = Scanning,
        MyTobii,
        INPUT_MODE_MYTOBII = MyTobii,
        vsMouseEmulation
    }

    public enum StartupDisplay
    {
        None,
        sdWelcomePage,
        WelcomePage = sdWelcomePage,
        sdDefaultDisplay,
        UserHomePage = sdDefaultDisplay
    }

    public enum JapaneseInputMode
    {
        imHiragana,
        imFullWidthKatakana,
        imHalfWidthKatakana,
        imFullWidthAlphanumeric,
        imHalfWidthAlphanumeric
    }

    public enum FavoriteType { COMMUNICATION_BOARD, KEYBOARD, EMAIL, TEXT_MESSAGING }

    public enum SoundType
    {
        WAV,
        SoundFile = WAV,
        SAPI,
        TTS
    }

    public enum WindowsControlType { WindowsControlType_None, WindowsControlType_GazeSelection, WindowsControlType_MouseEmulation }

    public enum VerbTense
    {
        Infinitive,
        InfiniteTense = Infinitive,
        TENSE_INFINITIVE = Infinitive,
        vtInfinitive = Infinitive,
        Present,
        PresentTense = Present,
        TENSE_PRESENT_SIMPLE = Present,
        vtPresent = Present,
        Past,
        PastTense = Past,
        TENSE_PAST_SIMPLE = Past,
        vtPast = Past,
        vtPreterite,
        PastParticiple,
        PastParticipleTense = PastParticiple,
        TENSE_PERFECT_PARTICIPLE = PastParticiple,
        vtPerfectParticiple = PastParticiple,
        PresentParticiple,
        PresentParticipleTense = PresentParticiple,
        Perfect,
        PerfectTense = Perfect,
        vtPluperfect,
        Future,
        FutureTense = Future,
        vtImperative
    }

    public enum VerbPerson
    {
        NotSet,
        PERSON_NONE = NotSet,
        First,
        FirstPerson = First,
        vp1st = First,
        Second,
        SecondPerson = Second,
        vp2nd = Second,
        Third,
        ThirdPerson = Third,
        vp3rd = Third
    }

    public enum VerbNumber
    {
        NotSet,
        Singular,
        SingularNumber = Singular,
        NUMBER_SINGULAR = Singular,
        vnSing = Singular,
        PluralNumber,
        vnPlural = PluralNumber
    }

    public enum DisplayCategory
    {
        MyDisplays,
        SymbolCommunication,
        TextCommunication,
        Keyboard,
        Email,
        TextMessaging,
        Telecommunication,
        Games,
        Paper,
        Misc
    }
}
