using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLGeneration.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithPickListsAndIcons()
        {
            using (Harness h = new Harness())
            {
                Assert.True(h.Form.Visible);
                Assert.Equal("Select", h.Get<ComboBox>("comboBoxCommandList").Text);
                ComboBox keywords = h.Get<ComboBox>("comboBoxKeyWord");
                Assert.Equal(30, keywords.Items.Count);
                Assert.Contains("Where", keywords.Items.Cast<string>());
                Assert.NotNull(h.Form.Icon);
                MessageBoxWithOption dialog = new MessageBoxWithOption("t", "m", false, true);
                Assert.NotNull(((Label)dialog.Controls["InforMessage"]).Image);
                Assert.NotNull(((Label)dialog.Controls["MsgContent"]).Image);
                dialog.Dispose();
            }
        }
    }
}
