// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's link to the Windows input method (IME): its state as set, and the candidate
    /// list that the input method offers (as the host is given it).
    /// </summary>
    public class ImeHandler
    {
        private readonly List<string> _candidates = new List<string>();
        private bool _isImeOn;
        private bool _isConvertionAuto;
        private JapaneseInputMode _inputMode;
        private int _selectedCandidateIndex;

        /// <summary>The candidates of the current composition.</summary>
        public List<string> Candidates { get { return _candidates; } }

        /// <summary>Whether a composition is going on.</summary>
        public bool InComposition { get; set; }

        /// <summary>The keys typed so far for the current composition, as the input method shows them.</summary>
        public string ReadingString { get; set; }

        /// <summary>The input language (0 when the input method is not Japanese).</summary>
        public int InputLanguage { get; set; }

        public int CandidateListPageSize { get; private set; }

        public bool IsInComposition() { return InComposition; }
        public int GetInputLanguage() { return InputLanguage; }
        public string GetReadingString() { return ReadingString ?? string.Empty; }
        public bool GetIsImeOn() { return _isImeOn; }
        public void TurnImeOn() { _isImeOn = true; }
        public void TurnImeOff() { _isImeOn = false; }
        public void ToggleImeOnOff() { _isImeOn = !_isImeOn; }
        public int GetImputMode() { return (int)_inputMode; }
        public void SetImputMode(JapaneseInputMode mode) { _inputMode = mode; }
        public bool GetIsConvertionAuto() { return _isConvertionAuto; }
        public void SetConvertionStatus(bool auto) { _isConvertionAuto = auto; }
        public void ToggleConvertionStatus() { _isConvertionAuto = !_isConvertionAuto; }
        public void SetCandidateListPageSize(int pageSize) { CandidateListPageSize = pageSize; }
        public int GetCandidateCount() { return _candidates.Count; }
        public int GetSelectedCandidateIndex() { return _selectedCandidateIndex; }
        public void SelectCandidateAt(int index) { _selectedCandidateIndex = index; }

        public string GetCandidateAt(int index)
        {
            return index >= 0 && index < _candidates.Count ? _candidates[index] : string.Empty;
        }

        /// <summary>Ends the composition; its candidates go with it.</summary>
        public void TerminateComposition()
        {
            InComposition = false;
            _candidates.Clear();
            _selectedCandidateIndex = 0;
        }

        /// <summary>The input method's own settings window; not shown here.</summary>
        public void OpenImeSettingsDialog()
        {
        }
    }
}
