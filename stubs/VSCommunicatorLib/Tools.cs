// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Globalization;

namespace VSCommunicatorLib
{
    public interface ITools
    {
        ButtonTypeHandler ButtonTypeHandler { get; }
        Window Window { get; }
        MessageWindowCollection MessageWindowCollection { get; }
        SpeechController SpeechController { get; }
        Version3CommandConverter CommandConverter { get; }
        WordPrediction WordPrediction { get; }
        SendKeysHandler SendKeysHandler { get; }
        StartupInfo StartupInfo { get; }
        ContentBundleCollection ContentBundleCollection { get; }
        ActionsClipBoard ActionsClipBoard { get; }
        PhrasePrediction PhrasePrediction { get; }
    }

    /// <summary>The host's tools (Application.Tools), each a part of the host that plug-ins use.</summary>
    public class Tools : ITools
    {
        private readonly ButtonTypeHandler _buttonTypeHandler = new ButtonTypeHandler();
        private readonly Window _window = new Window();
        private readonly MessageWindowCollection _messageWindowCollection;
        private readonly SpeechController _speechController = new SpeechController();
        private readonly Version3CommandConverter _commandConverter = new Version3CommandConverter();
        private readonly WordPrediction _wordPrediction;
        private readonly SendKeysHandler _sendKeysHandler = new SendKeysHandler();
        private readonly StartupInfo _startupInfo = new StartupInfo();
        private readonly ContentBundleCollection _contentBundleCollection = new ContentBundleCollection();
        private readonly ActionsClipBoard _actionsClipBoard = new ActionsClipBoard();
        private readonly NavigationHandler _navigationHandler = new NavigationHandler();
        private readonly ImeHandler _imeHandler = new ImeHandler();
        private readonly MyTobiiWrapper _myTobiiWrapper = new MyTobiiWrapper();
        private readonly WebCam _webCam = new WebCam();
        private readonly PageSetInfoProvider _pageSetInfoProvider = new PageSetInfoProvider();
        private readonly PhrasePrediction _phrasePrediction;
        private readonly ThemeHandler _themeHandler = new ThemeHandler();
        private readonly ThirdPartyContent _thirdPartyContent = new ThirdPartyContent();
        private readonly VerbConjugator _verbConjugator = new VerbConjugator();
        private readonly GrammarHandler _grammarHandler = new GrammarHandler();
        private readonly MouseEmulation _mouseEmulation = new MouseEmulation();
        private readonly ButtonSelectionSequenceHandler _buttonSelectionSequenceHandler = new ButtonSelectionSequenceHandler();
        private readonly DisplayThumbnailCollection _displayThumbnailCollection = new DisplayThumbnailCollection();
        private readonly HTMLButtonHandler _htmlButtonHandler = new HTMLButtonHandler();

        public Tools()
        {
            _messageWindowCollection = new MessageWindowCollection(_speechController);
            _phrasePrediction = new PhrasePrediction(_messageWindowCollection);
            _wordPrediction = new WordPrediction(_messageWindowCollection);
        }

        public ButtonTypeHandler ButtonTypeHandler { get { return _buttonTypeHandler; } }
        public Window Window { get { return _window; } }
        public MessageWindowCollection MessageWindowCollection { get { return _messageWindowCollection; } }
        public SpeechController SpeechController { get { return _speechController; } }
        public Version3CommandConverter CommandConverter { get { return _commandConverter; } }
        public WordPrediction WordPrediction { get { return _wordPrediction; } }
        public SendKeysHandler SendKeysHandler { get { return _sendKeysHandler; } }
        public StartupInfo StartupInfo { get { return _startupInfo; } }
        public ContentBundleCollection ContentBundleCollection { get { return _contentBundleCollection; } }
        public ActionsClipBoard ActionsClipBoard { get { return _actionsClipBoard; } }
        public NavigationHandler NavigationHandler { get { return _navigationHandler; } }
        public ImeHandler ImeHandler { get { return _imeHandler; } }
        public MyTobiiWrapper MyTobiiWrapper { get { return _myTobiiWrapper; } }
        public WebCam WebCam { get { return _webCam; } }
        public PageSetInfoProvider PageSetInfoProvider { get { return _pageSetInfoProvider; } }
        public PhrasePrediction PhrasePrediction { get { return _phrasePrediction; } }
        public ThemeHandler ThemeHandler { get { return _themeHandler; } }
        public ThirdPartyContent ThirdPartyContent { get { return _thirdPartyContent; } }
        public VerbConjugator VerbConjugator { get { return _verbConjugator; } }
        public GrammarHandler GrammarHandler { get { return _grammarHandler; } }
        public MouseEmulation MouseEmulation { get { return _mouseEmulation; } }
        public ButtonSelectionSequenceHandler ButtonSelectionSequenceHandler { get { return _buttonSelectionSequenceHandler; } }
        public DisplayThumbnailCollection DisplayThumbnailCollection { get { return _displayThumbnailCollection; } }
        public HTMLButtonHandler HTMLButtonHandler { get { return _htmlButtonHandler; } }

        /// <summary>The name of the language of a culture ("sv-SE"); an unknown culture gives back what was passed.</summary>
        public string GetLanguageNameByCultureInfo(string cultureName)
        {
            try
            {
                return new CultureInfo(cultureName).DisplayName;
            }
            catch (ArgumentException)
            {
                return cultureName;
            }
        }
    }
}
