/*
 * Checks how the main window starts and ends: the controls it shows, the settings it reads from
 * its registry key and from KeyWordFile.ini, and what it writes back when it closes. One test
 * builds the harness with false and calls Open only after writing the registry values, the keyword
 * file and the auto-read file. Other tests close or exit and then check the save prompt, the saved
 * SQL file, the auto-read file and the stored keyword list.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SQLGeneration.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Opens the program's settings key, read back to check what the window wrote when it
        /// closed.
        /// </summary>
        static RegistryKey App()
        {
            return Registry.LocalMachine.OpenSubKey(@"Software\SQLGenerationPostGres");
        }

        [Fact]
        public void MainWindowOpensWithPickListsAndIcons()
        {
            using (Harness h = new Harness())
            {
                Assert.True(h.Form.Visible);
                Assert.Equal("Select", h.Get<ComboBox>("comboBoxCommandList").Text);
                Assert.Equal(30, h.Items("comboBoxKeyWord").Length);
                Assert.Contains("Where", h.Items("comboBoxKeyWord"));
                Assert.NotNull(h.Form.Icon);
                // Leaving the result grid before any result is shown.
                h.Get<DataGrid>("dataGrid1").Focus();
                h.Editor.Focus();
                Assert.True(h.Editor.Focused);
                MessageBoxWithOption dialog = new MessageBoxWithOption("t", "m", false, true);
                Assert.NotNull(((Label)dialog.Controls["InforMessage"]).Image);
                Assert.NotNull(((Label)dialog.Controls["MsgContent"]).Image);
                dialog.Dispose();
            }
        }

        [Fact]
        public void StartReadsTheRegistryTheKeywordFileAndTheAutoReadList()
        {
            using (Harness h = new Harness(false))
            {
                string temp = Path.Combine(h.Dir, "$SQLGenerationTemp.sql");
                using (RegistryKey app = Registry.LocalMachine.CreateSubKey(@"Software\SQLGenerationPostGres"))
                using (RegistryKey login = app.CreateSubKey("LoginData"))
                {
                    login.SetValue("IsSaveLoginInfor", 1);
                    login.SetValue("DataBaseNameNum", 1);
                    foreach (string name in new[] { "DataBasename0", "CurrentDataBasename", "UserID0", "CurrentUserID", "PassWard0", "CurrentPassWard", "ServerIP0", "CurrentServerIP" })
                    {
                        // Each value is its name with Current removed and a trailing 0 trimmed. So
                        // DataBasename0 and CurrentDataBasename both hold DataBasename, and entry
                        // 0 matches the current login.
                        login.SetValue(name, name.Replace("Current", "").TrimEnd('0'));
                    }
                    // Sets the string settings read at start: the editor path, auto-read from the
                    // temp file, auto-save on and cursor recovery off.
                    app.SetValue("NotDisPlayFinshSQLMsgNext", "1");
                    app.SetValue("EditorName", "/usr/bin/editor");
                    app.SetValue("AutoRead", "True");
                    app.SetValue("AutoReadFileName", temp);
                    app.SetValue("AutoSave", "True");
                    app.SetValue("CursorRecover", "False");
                }
                // Both files are written in Shift JIS. Where is already a built-in keyword, so
                // only 件数 is added to the 30, giving 31.
                File.WriteAllLines(Path.Combine(h.Dir, "KeyWordFile.ini"), new[] { "Where", "件数" }, Harness.ShiftJis);
                File.WriteAllLines(temp, new[] { "select 'あ';", "select 2;" }, Harness.ShiftJis);
                h.Open();

                Assert.Equal("DataBasename/UserID/PassWard/ServerIP", h.LoginFields);
                Assert.Equal("UserID", Assert.Single(h.Get<ComboBox>("UserName").Items));
                Assert.Equal("1", h.Get<string>("NotDisPlayFinshSQLMsgNext"));
                Assert.Equal("/usr/bin/editor", h.Get<string>("EditorEXE"));
                Assert.True(h.Get<MenuItem>("menuItemAutoSave").Checked);
                Assert.False(h.Get<MenuItem>("menuItemRecoverCursor").Checked);
                Assert.Equal(31, h.Items("comboBoxKeyWord").Length);
                Assert.Contains("件数", h.Items("comboBoxKeyWord"));
                // Auto-read loads each line of the temp file as a row, unmarked. The rows keep
                // their text because each line already ends in a semicolon.
                Assert.Equal(new[] { "select 'あ';", "select 2;" }, h.Rows);
                Assert.Equal(new[] { false, false }, h.Marks);
            }
        }

        [Fact]
        public void SettingsKeywordsAndTheListAreKeptBetweenRuns()
        {
            using (Harness h = new Harness())
            {
                // Turns auto-read on and cursor recovery off. Both states must come back after
                // reopening.
                h.Call("menuItemAutoRead_Click");
                h.Call("menuItemRecoverCursor_Click");
                h.Get<ComboBox>("comboBoxKeyWord").Items.Add("件数");
                h.AddRow("select 'あ'");
                string saved = Path.Combine(h.Dir, "saved.sql");
                // Queues the answers for the close: Yes to the save prompt, then the file name for
                // the save dialog.
                h.Answer(DialogResult.Yes);
                h.AnswerFile(saved);
                h.Form.Close();
                Assert.Contains("編集したSQLを保存しますか", h.Dialogs[0]);
                Assert.Equal(new[] { "select 'あ';" }, File.ReadAllLines(saved, Harness.ShiftJis));

                h.Open();
                Assert.Equal(new[] { "select 'あ';" }, h.Rows);
                Assert.Contains("件数", h.Items("comboBoxKeyWord"));
                Assert.True(h.Get<MenuItem>("menuItemAutoRead").Checked);
                Assert.False(h.Get<MenuItem>("menuItemRecoverCursor").Checked);
                // With auto-save turned on and Filename set, the second close writes both rows
                // back to saved.sql.
                h.Call("menuItemAutoSave_Click");
                h.Set("Filename", saved);
                h.AddRow("select 2");
                h.Form.Close();
                Assert.Equal(new[] { "select 'あ';", "select 2;" }, File.ReadAllLines(saved, Harness.ShiftJis));
                Assert.Equal(2, h.Dialogs.Count);
            }
        }

        [Fact]
        public void TheAutoReadFileIsRemovedWhenTheListIsEmptyAtClose()
        {
            using (Harness h = new Harness())
            {
                string temp = Path.Combine(h.Dir, "$SQLGenerationTemp.sql");
                // With auto-read on, closing with a row writes the temp file. Closing with the
                // list empty deletes it, and the next start then has no rows.
                h.Call("menuItemAutoRead_Click");
                h.AddRow("select 1");
                h.Form.Close();
                Assert.True(File.Exists(temp));
                h.Open();
                h.Select(0);
                h.Call("button2_Click");
                h.Form.Close();
                Assert.False(File.Exists(temp));
                h.Open();
                Assert.Empty(h.Rows);
            }
        }

        [Fact]
        public void ExitClosesTheWindowAndStoresTheSettings()
        {
            using (Harness h = new Harness())
            {
                // menuItem7_Click_1 disposes the window and stores its settings: AutoRead as the
                // string False, and the 30 default keywords in KeyWordFile.ini.
                h.Call("menuItem7_Click_1");
                Assert.True(h.Form.IsDisposed);
                Assert.Equal("False", App().GetValue("AutoRead"));
                Assert.Equal(30, File.ReadAllLines(Path.Combine(h.Dir, "KeyWordFile.ini"), Harness.ShiftJis).Length);
            }
        }
    }
}
