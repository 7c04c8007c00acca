using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using static gardelio.Tests.UiScript;

namespace gardelio.Tests.gardelio.App
{
    /// <summary>The Start tab of the started program, under the user's mouse.</summary>
    [Collection("Data")]
    public class StartTabTests
    {
        [Fact]
        public void TheMouseOverTheEmptyInfoLinkOfTheStartTabRaisesNoError()
        {
            Exception error = null;
            ProgramStartTests.RunTheProgram(On<MainForm>(main =>
            {
                var label = Field<HyperlinkLabelControl>(main, "infoHyperlinkLabel");
                try
                {
                    typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(label, new object[] { new MouseEventArgs(MouseButtons.None, 0, 2, 2, 0) });
                }
                catch (TargetInvocationException e)
                {
                    error = e.InnerException;
                }
            }));

            Assert.Null(error);
        }
    }
}
