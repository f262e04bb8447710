/*
 * Runs the help command with the program folder pointed at the built assembly's folder and checks
 * the help file found there. It then checks the text of the version dialog that the harness
 * recorded.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SQLGeneration.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpFileBesideTheExeAndVersionDialog()
        {
            using (Harness h = new Harness())
            {
                Harness.ProgramFolder(Path.GetDirectoryName(new System.Uri(typeof(SQLGeneration).Assembly.CodeBase).LocalPath));
                h.Call("menuItemHelp_Click");
                string chm = Encoding.ASCII.GetString(File.ReadAllBytes(Application.StartupPath + "\\SQLGeneration.chm"));
                // ITSF is the signature that compiled HTML Help files start with, so reading the
                // bytes as ASCII is enough to find it and the page name.
                Assert.StartsWith("ITSF", chm);
                Assert.Contains("/SQLGeneration.html", chm);

                h.Call("menuItemVersion_Click");
                Assert.StartsWith("バージョン情報: ", h.Dialogs.Last());
                Assert.Contains("Verssion 3.4", h.Dialogs.Last());
            }
        }
    }
}
