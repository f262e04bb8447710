using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SQLGeneration.Tests
{
    public class FileTests
    {
        static string Write(Harness h, string name, string text)
        {
            string path = Path.Combine(h.Dir, name);
            File.WriteAllText(path, text, Harness.ShiftJis);
            return path;
        }

        [Fact]
        public void OpenAppendSaveSaveAsAndDropFiles()
        {
            using (Harness h = new Harness())
            {
                string a = Write(h, "a.sql", "select 1;\nselect 'あ';\n");
                string b = Write(h, "b.sql", "select 2;\n");
                h.AddRow("edited");
                h.Answer(DialogResult.Cancel);
                h.Call("menuItem2_Click");
                Assert.Equal(new[] { "edited;" }, h.Rows);
                h.Answer(DialogResult.No);
                h.AnswerFile(a);
                h.Call("menuItem2_Click");
                Assert.Equal(new[] { " select 1;", " select 'あ';" }, h.Rows);
                Assert.Equal(a, h.Get<TextBox>("SqlFileName").Text);

                h.AnswerFile(b);
                h.Call("menuItem10_Click");
                Assert.Equal(new[] { " select 1;", " select 'あ';", " select 2;" }, h.Rows);
                Assert.Equal(a, h.Get<string>("Filename"));
                h.Call("menuItem3_Click");
                Assert.Equal(new[] { " select 1;", " select 'あ';", " select 2;" }, File.ReadAllLines(a, Harness.ShiftJis));
                string c = Path.Combine(h.Dir, "c.sql");
                h.AnswerFile(c);
                h.Call("menuItem4_Click");
                Assert.Equal(File.ReadAllText(a, Harness.ShiftJis), File.ReadAllText(c, Harness.ShiftJis));
                Assert.Equal(c, h.Get<string>("Filename"));
                Assert.False(h.Get<bool>("HasBeeEdited"));

                string d = Write(h, "d.sql", "select\n3;\n");
                DataObject drop = new DataObject(DataFormats.FileDrop, new[] { d });
                h.Call("listBoxCommand_DragDrop", null, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(new[] { "select", "3;" }, h.Rows.GetRange(3, 2));
                Assert.Equal(5, h.Marks.Count);
                Assert.True(h.Get<bool>("HasBeeEdited"));
            }
        }

        [Fact]
        public void ReadSqlToListJoinsLinesUntilASemicolonAndDropsTheRest()
        {
            using (Harness h = new Harness())
            {
                string path = Write(h, "r.sql", "  select *\n\n from t\n where a = '；';\nupdate t set a = 1;\ntrailing text\n");
                h.Call("ReadSqlToList", path);
                Assert.Equal(new[] { " select * from t where a = '；';", " update t set a = 1;" }, h.Rows);
                Assert.Equal(2, h.Marks.Count);
            }
        }

        [Fact]
        public void ExternalEditorChangesAreReloaded()
        {
            using (Harness h = new Harness())
            {
                // Stand-in editor: appends a statement to the file it is given.
                string editor = Write(h, "editor", "#!/bin/sh\nsleep 1\nprintf 'select\\n2;\\n' >> \"$1\"\n");
                Mono.Unix.Native.Syscall.chmod(editor, Mono.Unix.Native.FilePermissions.ACCESSPERMS);
                h.AnswerFile(editor);
                h.Call("menuItemSetEditor_Click");
                h.AddRow("select 1");
                h.Answer(DialogResult.Yes);
                h.Call("menuItemClickEditByEditor");
                for (DateTime end = DateTime.Now.AddSeconds(20); h.Rows.Count < 2 && DateTime.Now < end; Thread.Sleep(50))
                {
                    Application.DoEvents();
                }
                Assert.Equal(new[] { " select 1;", " select 2;" }, h.Rows);
                Assert.Contains("SQL一覧が外部Editorで更新しました。再Loadしますか", h.Dialogs[1]);
            }
        }
    }
}
