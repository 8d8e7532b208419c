using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Xunit;

namespace Tests.PluginHandler
{
    public class EditButtonTypeDialogTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture _host;

        public EditButtonTypeDialogTests(HostFixture host)
        {
            _host = host;
        }

        // The button type dialog opens on the tab of the button type being edited, with its property editor; OK gives
        // the properties back as the editor converts them (Calendar's today's date: showAppointments "yes" is "0").
        [Fact]
        public void TheButtonTypeDialogGivesThePropertiesAsTheButtonTypesEditorConvertsThem()
        {
            const string TodaysDate = "{FDB6C741-D31D-4a02-8CB1-6971CFA0AAFD}";
            _host.ScriptDialog.SetButtonType(TodaysDate);
            _host.ScriptDialog.ClearButtonTypeParameters();
            _host.ScriptDialog.AddEditButtonTypeParameter("showAppointments", "yes");
            using (var timer = new Timer { Interval = 500 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count > 0) Application.OpenForms[Application.OpenForms.Count - 1].AcceptButton.PerformClick();
                };
                timer.Start();
                Assert.True(_host.ScriptDialog.ShowEditButtonTypeDialog());
            }

            string name, value;
            _host.ScriptDialog.GetEditButtonTypeParameter(0, out name, out value);
            Assert.Equal(TodaysDate + " showAppointments=0", _host.ScriptDialog.GetButtonType() + " " + name + "=" + value);
        }
    }
}
