/*
 * Drives the main window's composing controls through Harness, with no database session: the pick
 * lists, the add buttons that insert combo-box text at the editor's caret, checkBox1's comma mode,
 * column sorting, and the editor's select-all, copy and clear actions. The expected strings show
 * each add's rule, such as a leading space per piece and a schema-qualified table after From.
 */
using System.Windows.Forms;
using Xunit;

namespace SQLGeneration.Tests
{
    public class ComposeTests
    {
        [Fact]
        public void PickListsAndAddButtonsBuildTheStatement()
        {
            using (Harness h = new Harness())
            {
                ComboBox kind = h.Get<ComboBox>("comboBoxCommand");
                // Index 1 is expected to fill comboBoxCommandList with the four data-changing
                // statements; index 0 then makes the command add write Select.
                kind.SelectedIndex = 1;
                Assert.Equal(new[] { "Delete", "Insert into", "Merge into", "Update" }, h.Items("comboBoxCommandList"));
                kind.SelectedIndex = 0;
                h.Call("buttonCommandAdd_Click");
                h.Get<ComboBox>("comboBoxFunction").Text = "Count(";
                h.Call("buttonFunADD_Click");
                h.Get<ComboBox>("comboBoxDataList").Text = "*)";
                h.Call("buttonDataAdd_Click");
                // Schema picks the schema without its query, so the table add can write public.t
                // with no connection.
                h.Schema("public");
                h.Get<ComboBox>("TableNameList").Text = "t";
                h.Call("buttonTableAdd_Click");
                h.Get<ComboBox>("comboBoxKeyWord").Text = "Where";
                h.Call("button1_Click");
                Assert.Equal(" Select Count( *) From public.t Where", h.Editor.Text);

                // Caret 7 sits just after " Select"; with checkBox1 on, the data add writes ",id"
                // there instead of a space-led piece.
                h.Editor.Select(7, 0);
                h.Get<CheckBox>("checkBox1").Checked = true;
                h.Get<ComboBox>("comboBoxDataList").Text = "id";
                h.Call("buttonDataAdd_Click");
                Assert.StartsWith(" Select,id Count(", h.Editor.Text);

                h.Get<CheckBox>("checkBoxColumnSort").Checked = true;
                Assert.True(h.Get<ComboBox>("comboBoxDataList").Sorted);
                h.Call("CommandContent_KeyUp", null, new KeyEventArgs(Keys.Control | Keys.A));
                Assert.Equal(h.Editor.Text.Length, h.Editor.SelectionLength);
                h.Call("menuItem12_Click");
                Assert.Equal(h.Editor.Text, Clipboard.GetText());
                h.Call("menuItem13_Click");
                Assert.Equal("", h.Editor.Text);
            }
        }

        [Fact]
        public void TableAddPutsFromBeforeSelectAndDeleteSetAfterUpdateAndACommaWhenChained()
        {
            using (Harness h = new Harness())
            {
                h.Schema("s");
                h.Get<ComboBox>("TableNameList").Text = "t";
                // Each pair is the editor text before and after the table add; the command word,
                // in any letter case, decides whether From, Set or nothing goes with s.t.
                foreach (string[] pair in new[]
                {
                    new[] { " SELECT *", " SELECT * From s.t" }, new[] { "delete", "delete From s.t" },
                    new[] { "Update", "Update s.t Set " }, new[] { "insert into", "insert into s.t" },
                })
                {
                    h.Editor.Text = pair[0];
                    h.Editor.Select(pair[0].Length, 0);
                    h.Call("buttonTableAdd_Click");
                    Assert.Equal(pair[1], h.Editor.Text);
                }
                h.Editor.Text = "select a";
                h.Editor.Select(8, 0);
                h.Get<CheckBox>("checkBox1").Checked = true;
                h.Call("buttonTableAdd_Click");
                Assert.Equal("select a,s.t", h.Editor.Text);
            }
        }
    }
}
