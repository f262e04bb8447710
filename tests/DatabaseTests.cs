/*
 * Runs the main window against a live PostgreSQL server over ODBC. Db opens its own connection
 * from environment variables, creates a uniquely named table and a view over it, lets tests write
 * and read it outside the window's session, and drops both on Dispose. Each test nests a Harness
 * inside a Db, so the window closes, and its session ends, before the drops run. The tests cover
 * table listing, immediate and list runs, transaction ends, result history, CSV and XML output,
 * and error messages.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLGeneration.Tests
{
    /// <summary>
    /// A table of the test's own in the PostgreSQL database that .ci/run prepares, reached over a
    /// second ODBC connection and dropped at the end.
    /// </summary>
    public sealed class Db : IDisposable
    {
        public static readonly string Name = Environment.GetEnvironmentVariable("SQLGEN_DB");
        public static readonly string User = Environment.GetEnvironmentVariable("SQLGEN_USER");
        public static readonly string Password = Environment.GetEnvironmentVariable("SQLGEN_PASSWORD");
        public static readonly string Server = Environment.GetEnvironmentVariable("SQLGEN_SERVER");
        /// <summary>
        /// Twelve hex digits of a new GUID give each Db its own name, so a table left behind
        /// earlier does not clash.
        /// </summary>
        public readonly string Table = "sqlgen_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        readonly OdbcConnection side = new OdbcConnection("Driver={PostgreSQL ANSI};database=" + Name + ";server=" + Server + ";port=5432;uid=" + User + ";PWD=" + Password);

        public Db()
        {
            side.Open();
            Execute("CREATE TABLE " + Table + " (id int, name varchar(20))");
            // The view gives the listing test a view named after the table plus _v; it depends on
            // the table, which is why Dispose drops it first.
            Execute("CREATE VIEW " + Table + "_v AS SELECT id FROM " + Table);
        }

        public void Execute(string sql)
        {
            using (OdbcCommand command = new OdbcCommand(sql, side))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The ids the table holds, as another session sees them.</summary>
        public int[] Ids()
        {
            DataTable rows = new DataTable();
            new OdbcDataAdapter("SELECT id FROM " + Table + " ORDER BY id", side).Fill(rows);
            return rows.Rows.Cast<DataRow>().Select(r => (int)r[0]).ToArray();
        }

        public static void Login(Harness h)
        {
            h.Login(Name, User, Password, Server);
        }

        public void Dispose()
        {
            Execute("DROP VIEW IF EXISTS " + Table + "_v");
            Execute("DROP TABLE IF EXISTS " + Table);
            side.Close();
        }
    }

    public class DatabaseTests
    {
        /// <summary>Logs in with the success dialog off and 即実行 not adding to the list.</summary>
        static Harness Connected()
        {
            Harness h = new Harness();
            Db.Login(h);
            // The value "1" keeps the success dialog from showing, so Dialogs holds only errors
            // and questions; the unchecked box keeps runs out of the SQL list.
            h.Set("NotDisPlayFinshSQLMsgNext", "1");
            h.Get<CheckBox>("checkBoxEXEAndAdd2List").Checked = false;
            return h;
        }

        static void Run(Harness h, string sql)
        {
            h.Editor.Text = sql;
            h.Call("buttonExeImedinata_Click");
        }

        static DataTable Shown(Harness h)
        {
            return (DataTable)h.Get<DataGrid>("dataGrid1").DataSource;
        }

        [Fact]
        public void TableListShowsSchemasTablesViewsAndColumns()
        {
            using (Db db = new Db())
            using (Harness h = new Harness())
            {
                Db.Login(h);
                // The list button connects with the typed login and fills the schema combo;
                // choosing a schema through SelectedItem fires its query and fills TableNameList,
                // and choosing a table fills the column combo, sorted here because only the names
                // are checked.
                h.Call("buttonGetTableList_Click");
                Assert.Contains("public", h.Items("m_SchemaComboBox"));
                Assert.Contains("pg_catalog", h.Items("m_SchemaComboBox"));
                h.Get<ComboBox>("m_SchemaComboBox").SelectedItem = "public";
                Assert.Contains(db.Table, h.Items("TableNameList"));
                Assert.Contains(db.Table + "_v", h.Items("TableNameList"));
                h.Get<ComboBox>("TableNameList").SelectedItem = db.Table;
                Assert.Equal(new[] { "id", "name" }, h.Items("comboBoxDataList").OrderBy(c => c));
                Assert.Equal("*", h.Get<ComboBox>("comboBoxDataList").Text);
                Assert.Empty(h.Dialogs);
            }
        }

        [Fact]
        public void RunNowFillsTheGridRunsOtherStatementsAndAddsThemToTheList()
        {
            using (Db db = new Db())
            using (Harness h = new Harness())
            {
                Db.Login(h);
                Run(h, "insert into " + db.Table + " values (1, 'a');");
                // The insert's dialog was already answered with the default OK; this answer serves
                // the select's dialog, ticking its box so later runs show none, and returns None
                // because the OK click closes it.
                h.Answer(f =>
                {
                    ((CheckBox)f.Controls["checkBoxNoDisNext"]).Checked = true;
                    ((Button)f.Controls["buttonOK"]).PerformClick();
                    return DialogResult.None;
                });
                string select = "select id, name from " + db.Table;
                Run(h, select);
                Assert.Equal("a", Shown(h).Rows[0]["name"]);
                Run(h, "select 1");
                // The history combo holds only the two selects, while the list holds every run,
                // each given a trailing semicolon when it lacks one.
                Assert.Equal(new[] { select, "select 1" }, h.Items("comboBoxProcessed"));
                Assert.Equal(new[] { "insert into " + db.Table + " values (1, 'a');", select + ";", "select 1;" }, h.Rows);
                Assert.Equal(2, h.Dialogs.Count);
                Assert.All(h.Dialogs, d => Assert.Contains("SQL文正常に実行しました", d));
                // The insert was never committed, so the window still marks its session as needing
                // a commit.
                Assert.True(h.Get<bool>("NeedCommitFlag"));
                // .ci/run's server offers TLS, and the session takes it.
                Run(h, "select ssl from pg_stat_ssl where pid = pg_backend_pid()");
                Assert.Equal("1", Shown(h).Rows[0][0].ToString());
            }
        }

        [Fact]
        public void SelectedRowsRunInOrderAndStopAtTheFirstFailure()
        {
            using (Db db = new Db())
            using (Harness h = Connected())
            {
                // The third row puts three values into a two-column table and fails; the commit
                // row before it makes id 1 lasting and the fourth row never runs, so one error
                // dialog names the failing command without its semicolon and the outside session
                // sees only 1.
                foreach (string row in new[] { "values (1, 'a');", "commit;", "values ('x', 'y', 'z');", "values (2, 'b');" })
                {
                    h.List.ClearSelected();
                    h.AddRow(row.StartsWith("values") ? "insert into " + db.Table + " " + row : row);
                }
                h.Select(0, 1, 2, 3);
                h.Call("buttonEXESQL_Click");
                Assert.StartsWith("エラーメッセージ: ｺﾏﾝﾄﾞ:insert into " + db.Table + " values ('x', 'y', 'z')\n原因:", Assert.Single(h.Dialogs));
                Assert.Equal(new[] { 1 }, db.Ids());
            }
        }

        [Fact]
        public void CommitRollbackReconnectAndCloseEndTheTransaction()
        {
            using (Db db = new Db())
            using (Harness h = Connected())
            {
                string insert = "insert into " + db.Table + " values ";
                // A rolled-back insert leaves nothing, and COMMIT in capitals still clears
                // NeedCommitFlag.
                Run(h, insert + "(1, 'a')");
                Run(h, "rollback");
                Assert.Empty(db.Ids());
                Run(h, insert + "(2, 'b')");
                Assert.True(h.Get<bool>("NeedCommitFlag"));
                Run(h, "COMMIT");
                Assert.False(h.Get<bool>("NeedCommitFlag"));
                Assert.Equal(new[] { 2 }, db.Ids());

                Run(h, insert + "(3, 'c')");
                // A changed login field makes the next run ask to reconnect; OK accepts, and Yes
                // then commits the pending id 3 before select 1 runs in the new session.
                h.Get<ComboBox>("m_ServerIP").Text = "localhost";
                h.Answer(DialogResult.OK, DialogResult.Yes);
                Run(h, "select 1");
                Assert.Equal(new[] { 2, 3 }, db.Ids());
                Run(h, insert + "(4, 'd')");
                // No to the commit question on closing discards id 4, so the table keeps 2 and 3;
                // the messages are compared after the title and its ": ".
                h.Answer(DialogResult.No);
                h.Form.Close();
                Assert.Equal(new[] { 2, 3 }, db.Ids());
                Assert.Equal(new[] { "セッションを接続し直してもいいですか", "DB変更しましたが、Commitしますか", "DB変更しましたが、Commitしますか" },
                    h.Dialogs.Select(d => d.Substring(d.IndexOf(": ") + 2)));
            }
        }

        [Fact]
        public void HistorySwitchesRefreshesKeepsTheCellAndClears()
        {
            using (Db db = new Db())
            using (Harness h = Connected())
            {
                db.Execute("INSERT INTO " + db.Table + " VALUES (1, 'a'), (2, 'b')");
                string ids = "select id from " + db.Table + " order by id", names = "select name from " + db.Table;
                Run(h, ids);
                Run(h, names);
                Assert.Equal(new[] { ids, names }, h.Items("comboBoxProcessed"));
                h.Get<ComboBox>("comboBoxProcessed").SelectedIndex = 0;
                Assert.Equal(ids, Shown(h).TableName);
                DataGrid grid = h.Get<DataGrid>("dataGrid1");
                // Row 1 is made current, then a third row is inserted from outside; rerunning the
                // same SQL refreshes to three rows and keeps row 1 current.
                grid.CurrentCell = new DataGridCell(1, 0);
                db.Execute("INSERT INTO " + db.Table + " VALUES (3, 'c')");
                Run(h, ids);
                Assert.Equal(3, Shown(h).Rows.Count);
                Assert.Equal(1, grid.CurrentCell.RowNumber);
                // button3 is expected to empty the history, the result DataSet and the grid
                // caption together.
                h.Call("button3_Click");
                Assert.Empty(h.Items("comboBoxProcessed"));
                Assert.Empty(h.Get<DataSet>("getDatads").Tables);
                Assert.Equal("", grid.CaptionText);
            }
        }

        [Fact]
        public void ResultsAreWrittenAsCsvCopiedAndWrittenAndReadAsXml()
        {
            using (Db db = new Db())
            using (Harness h = Connected())
            {
                db.Execute("INSERT INTO " + db.Table + " VALUES (1, 'a'), (2, 'b')");
                string select = "select id, name from " + db.Table + " order by id";
                Run(h, select);
                string csv = Path.Combine(h.Dir, "r.csv");
                h.AnswerFile(csv);
                h.Call("menuItem9_Click");
                // The CSV starts with the SQL text, then the column names each followed by a
                // comma, then one line per row with no trailing comma.
                Assert.Equal(new[] { select, "id,name,", "1,a", "2,b" }, File.ReadAllLines(csv));

                // Real keys after a click on the second row's header.
                h.Call("contextMenu1_Popup");
                DataGrid grid = h.Get<DataGrid>("dataGrid1");
                System.Drawing.Rectangle cell = grid.GetCellBounds(1, 0);
                // Five pixels left of the first cell is the row header and three below its top is
                // inside row 1, so the click selects the second row; Ctrl+C copies the header line
                // and that row joined by a newline.
                h.Click(grid, cell.X - 5, cell.Y + 3);
                h.Press("Control_L", "c");
                Assert.Equal("id,name,\n2,b", Clipboard.GetText());

                string xml = Path.Combine(h.Dir, "r.xml");
                h.AnswerFile(xml);
                h.Call("menuItemWrite2XML_Click");
                // A new window in the same harness is opened, so the history, caption and rows
                // asserted next come back through the XML read.
                h.Form.Close();
                h.Open();
                h.AnswerFile(xml);
                h.Call("menuItemRaedXML2Gdir_Click");
                Assert.Equal(new[] { select }, h.Items("comboBoxProcessed"));
                Assert.Equal(select, h.Get<DataGrid>("dataGrid1").CaptionText);
                Assert.Equal(new[] { "a", "b" }, Shown(h).Rows.Cast<DataRow>().Select(r => r["name"]));
            }
        }

        [Fact]
        public void WrongPasswordEmptyFieldsAndNothingToRunGetTheirMessages()
        {
            using (Harness h = new Harness())
            {
                Db.Login(h);
                // A wrong password brings a dialog carrying the server's authentication error; the
                // right one then lists schemas.
                h.Get<TextBox>("PasswardName").Text = Db.Password + "x";
                h.Call("buttonGetTableList_Click");
                Assert.Contains("password authentication failed", h.Dialogs[0]);
                h.Get<TextBox>("PasswardName").Text = Db.Password;
                h.Call("buttonGetTableList_Click");
                Assert.Contains("public", h.Items("m_SchemaComboBox"));
                // A failed reconnect, then the working login again.
                h.Get<TextBox>("PasswardName").Text = Db.Password + "x";
                // With a session open, the changed password first brings a question, answered OK,
                // so the failure is the third dialog.
                h.Answer(DialogResult.OK);
                h.Call("buttonGetTableList_Click");
                Assert.Contains("password authentication failed", h.Dialogs[2]);
                h.Get<TextBox>("PasswardName").Text = Db.Password;
                h.Get<ComboBox>("m_SchemaComboBox").Items.Clear();
                h.Call("buttonGetTableList_Click");
                Assert.Contains("public", h.Items("m_SchemaComboBox"));
                h.Editor.Text = "select * from sqlgen_missing";
                h.Call("buttonExeImedinata_Click");
                Assert.StartsWith("エラーメッセージ: ｺﾏﾝﾄﾞ:select * from sqlgen_missing\n原因:", h.Dialogs[3]);
                // A blank editor and an empty list selection each get their own message, checked
                // after the first four dialogs.
                h.Editor.Text = " ";
                h.Call("buttonExeImedinata_Click");
                h.Call("buttonEXESQL_Click");
                Assert.Equal(new[] { "実行命令はありません", "実行命令を選択して下さい" }, h.Dialogs.Skip(4).Select(d => d.Substring(d.IndexOf(": ") + 2)));
            }
            using (Harness h = new Harness())
            {
                Db.Login(h);
                // With UserID empty, all three actions stop at the missing-field message and
                // Isconnecting stays false.
                h.Get<ComboBox>("UserName").Text = "";
                h.Editor.Text = "select 1";
                h.Call("buttonExeImedinata_Click");
                h.Call("buttonEXESQL_Click");
                h.Call("buttonGetTableList_Click");
                Assert.Equal(3, h.Dialogs.Count(d => d.Contains("UserIDかDataBase名かPassward又はサーバー名を入力していません")));
                Assert.False(h.Get<bool>("Isconnecting"));
            }
        }
    }
}
