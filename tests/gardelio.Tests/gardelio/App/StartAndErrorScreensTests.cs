using System.Windows.Forms;
using DevExpress.XtraEditors;
using gardelio.ErrorHandler;
using gardelio.Forms;
using gardelio.Licensing;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.App
{
    /// <summary>The splash screen of the start and the form of an error nothing caught.</summary>
    [Collection("Data")]
    public class StartAndErrorScreensTests
    {
        [Fact]
        public void TheSplashScreenAndTheErrorFormLinkToTheProgramsAddresses()
        {
            object mail = null, privacy = null;
            // As the program shows them at its start and after an error.
            using (var splash = new SplashScreen())
                Run(() => splash.ShowDialog(), On<SplashScreen>(form =>
                {
                    mail = Field<HyperlinkLabelControl>(form, "mailLinkLabel").Links[0].LinkData;
                    Click(form, "Proceed");
                }));
            using (var errorForm = new ErrorHandlerForm())
                Run(() => errorForm.ShowDialog(), On<ErrorHandlerForm>(form =>
                {
                    privacy = Field<HyperlinkLabelControl>(form, "privacyPolicyLinkLabel").Links[0].LinkData;
                    Click(form, "Ignore");
                }));

            Assert.Equal("mailto:" + Registration.EmailSupport, mail);
            Assert.Equal(Registration.PrivacyPolicyLink, privacy);
        }
    }
}
