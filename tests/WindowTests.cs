/*
 * xUnit tests that exercise FrmMain in-process: the entry point with no arguments only shows a
 * message box, an encrypted argument fills txtUpdate with its notes field, and a left press on
 * lblTitle must go through without throwing.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Update.Tests
{
    public class WindowTests
    {
        static FrmMain NewForm()
        {
            return new FrmMain(new[] { CryptoHelper.Encrypt("http://127.0.0.1:1/Update.zip^http://127.0.0.1:1/m^Notes^http://127.0.0.1:1/") });
        }

        [Fact]
        public void StartWithoutArgumentOnlyShowsTheBox()
        {
            // Invokes the assembly's Main by reflection with an empty argument array; Boxes closes
            // the box it shows and returns its text.
            string box = Boxes.Dismiss(() => typeof(FrmMain).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));
            Assert.Equal("更新程序检测到新版会自动启动，无需人工启动！", box);
        }

        [Fact]
        public void StartWithArgumentShowsTheNotes()
        {
            using (FrmMain form = NewForm())
                Assert.Equal("Notes", form.Controls.Find("txtUpdate", true)[0].Text);
        }

        [Fact]
        public void PressOnTheTitleGoesThroughUser32()
        {
            using (FrmMain form = NewForm())
            {
                Control title = form.Controls.Find("lblTitle", true)[0];
                // OnMouseDown is protected, so it is reached by reflection; the test passes as
                // long as the handler throws nothing.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(title, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            }
        }
    }
}
