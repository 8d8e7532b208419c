// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>A word class (noun, verb, ...) of a grammar and its inflection forms.</summary>
    public class WordClass
    {
        private readonly List<InflectionForm> _forms = new List<InflectionForm>();

        public string ID { get; set; }
        public string Name { get; set; }
        public int InflectionFormCount { get { return _forms.Count; } }

        /// <summary>Adds an inflection form to the class.</summary>
        public InflectionForm AddInflectionForm(string id, string translatedName)
        {
            var form = new InflectionForm { ID = id, TranslatedName = translatedName, WordClass = this };
            _forms.Add(form);
            return form;
        }

        public InflectionForm GetInflectionFormAt(int index)
        {
            return _forms[index];
        }

        public InflectionForm GetInflectionFormById(string id)
        {
            return _forms.Find(f => f.ID == id);
        }
    }
}
