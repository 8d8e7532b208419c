using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.UserControls;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PluginUtilities
{
    public class ContentContextChooserTests
    {
        private sealed class Provider : IContentContextCollectionProvider
        {
            public readonly ContentContextCollection Contexts = new ContentContextCollection();

            public IContentContextCollection ContentContextCollection
            {
                get { return Contexts; }
            }
        }

        // The user picks one of his own contexts, then the default one: both are valid names, so the
        // dialogs that hold the chooser keep their OK button.
        [Fact]
        public void AnOwnContextAndTheDefaultContextArePickedAsValidNames()
        {
            var provider = new Provider();
            provider.Contexts.GetOrAddByName("Work");
            var validity = new List<bool>();
            using (var chooser = new ContentContextChooserUserControl())
            {
                chooser.ContentContextChangedValidityEvent += validity.Add;
                chooser.PopulateContentContext(true, provider);

                chooser.SelectedContentContextIndex = 1;
                Assert.Equal("Work", chooser.SelectedContentContextName);
                chooser.SelectedContentContextIndex = 0;
                Assert.Equal("", chooser.SelectedContentContextName);
            }

            Assert.Empty(validity);
        }
    }
}
