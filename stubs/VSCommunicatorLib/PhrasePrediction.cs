// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IPhrasePrediction
    {
        bool Active { get; set; }
    }

    /// <summary>The phrases the host predicts (as it was given them); writing one puts it in the active message window.</summary>
    public class PhrasePrediction : IPhrasePrediction
    {
        private readonly List<string> _predictedPhrases = new List<string>();
        private readonly MessageWindowCollection _messageWindows;

        public PhrasePrediction(MessageWindowCollection messageWindows)
        {
            _messageWindows = messageWindows;
        }

        public bool Active { get; set; }
        public List<string> PredictedPhrases { get { return _predictedPhrases; } }

        public string GetPredictedPhrase(int index)
        {
            return index >= 0 && index < _predictedPhrases.Count ? _predictedPhrases[index] : string.Empty;
        }

        public void WritePredictedPhrase(int index)
        {
            string phrase = GetPredictedPhrase(index);
            if (phrase.Length > 0)
            {
                _messageWindows.ActiveMessageWindow.Write(phrase, string.Empty, string.Empty);
            }
        }
    }
}
