/*
 * Tests the first two wizard screens: the window opens on the help text with its title taken from
 * the resources, Start moves to the source path screen, and Back returns to help.
 */
using System.Windows.Forms;
using Xunit;

namespace OLMConverterWizard.Tests
{
    /// <summary>
    /// The wizard's screens.
    /// </summary>
    public class ScreenTests
    {
        [Fact]
        public void OpensOnHelpThenNextShowsSourceAndBackReturns()
        {
            using (MainWindow window = Olm.Window())
            {
                Assert.True(window.Get<RichTextBox>("rtbHelp").Visible);
                Assert.Contains("OLM Converter Wizard", window.Get<RichTextBox>("rtbHelp").Text);
                // The title is compared with the resource string, so changing either one breaks
                // this test.
                Assert.Equal(Resources.MainWindow.PreInstallMsg, window.Text);

                window.Get<Button>("btnStart").PerformClick();
                Assert.True(window.Get<TextBox>("txtboxSourcePath").Visible);
                Assert.False(window.Get<RichTextBox>("rtbHelp").Visible);

                window.Get<Button>("btnBack").PerformClick();
                Assert.True(window.Get<RichTextBox>("rtbHelp").Visible);
                Assert.False(window.Get<TextBox>("txtboxSourcePath").Visible);
            }
        }
    }
}
