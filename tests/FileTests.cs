/*
 * Exercises the SQL list's file handling: Shift-JIS files in the harness folder are opened,
 * appended, saved, saved under a new name, dropped on the list and read by ReadSqlToList, and the
 * list goes out to an external editor and is reloaded. Dialog answers are queued before each call,
 * in the order the program asks.
 */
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

        static void Drop(Harness h, string path)
        {
            DataObject drop = new DataObject(DataFormats.FileDrop, new[] { path });
            // The drop handler is called directly with a FileDrop payload of one path, with no
            // mouse drag.
            h.Call("listBoxCommand_DragDrop", null, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        [Fact]
        public void OpenAppendSaveSaveAsAndDropFiles()
        {
            using (Harness h = new Harness())
            {
                string a = Write(h, "a.sql", "select 1;\nselect 'あ';\n");
                string b = Write(h, "b.sql", "select 2;\n");
                string d = Write(h, "d.sql", "select\n3;\n");
                h.AddRow("edited");
                // With no file open, a drop takes the dropped file as Filename and appends its
                // lines as they are, so "select" and "3;" stay two rows.
                Drop(h, d);
                Assert.Equal(d, h.Get<string>("Filename"));
                Assert.True(h.Get<bool>("HasBeeEdited"));
                // Opening with unsaved edits asks first: Cancel leaves the list alone, and No
                // discards the edits before the file dialog gets a, whose statements come in
                // joined, each with one leading space.
                h.Answer(DialogResult.Cancel);
                h.Call("menuItem2_Click");
                Assert.Equal(new[] { "edited;", "select", "3;" }, h.Rows);
                h.Answer(DialogResult.No);
                h.AnswerFile(a);
                h.Call("menuItem2_Click");
                Assert.Equal(new[] { " select 1;", " select 'あ';" }, h.Rows);
                Assert.Equal(a, h.Get<TextBox>("SqlFileName").Text);

                h.AnswerFile(b);
                // Appending b keeps a as Filename, so the save that follows writes all three rows
                // into a.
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

                Drop(h, d);
                Assert.Equal(new[] { "select", "3;" }, h.Rows.GetRange(3, 2));
                Assert.Equal(5, h.Marks.Count);
                Assert.True(h.Get<bool>("HasBeeEdited"));
            }
        }

        [Fact]
        public void EditsWithoutAFileAreSavedUnderAChosenNameBeforeOpen()
        {
            using (Harness h = new Harness())
            {
                string a = Write(h, "a.sql", "select 1;\n");
                string e = Path.Combine(h.Dir, "e.sql");
                h.AddRow("edited");
                h.Answer(DialogResult.Yes);
                // Yes to saving leads, with no file set, to a dialog titled Save As that gets e; a
                // file dialog of any other title is cancelled, and the open dialog then gets a.
                h.AnswerFile(e, "Save As");
                h.AnswerFile(a);
                h.Call("menuItem2_Click");
                Assert.Equal(new[] { "edited;" }, File.ReadAllLines(e, Harness.ShiftJis));
                Assert.Equal(new[] { " select 1;" }, h.Rows);
            }
        }

        [Fact]
        public void ReadSqlToListJoinsLinesUntilASemicolonAndDropsTheRest()
        {
            using (Harness h = new Harness())
            {
                string path = Write(h, "r.sql", "  select *\n\n from t\n where a = '；';\nupdate t set a = 1;\ntrailing text\n");
                // "  select *", the blank line, " from t" and " where a = '；';" are trimmed, each
                // given one leading space, and joined up to the line holding the semicolon;
                // "trailing text" has none and is dropped.
                h.Call("ReadSqlToList", path);
                Assert.Equal(new[] { " select * from t where a = '；';", " update t set a = 1;" }, h.Rows);
                Assert.Equal(2, h.Marks.Count);
            }
        }

        /// <summary>Starts 指定したEditorで編集 and answers Yes to the reload when the editor exits.</summary>
        static void EditAndReload(Harness h)
        {
            int rows = h.Rows.Count;
            h.Answer(DialogResult.Yes);
            h.Call("menuItemClickEditByEditor");
            // Pumps messages until the reload adds rows or 20 seconds pass; a timeout leaves the
            // count unchanged for the caller's assertion.
            for (DateTime end = DateTime.Now.AddSeconds(20); h.Rows.Count == rows && DateTime.Now < end; Thread.Sleep(50))
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void ExternalEditorChangesAreReloaded()
        {
            using (Harness h = new Harness())
            {
                // Stand-in editor: appends a statement to the file it is given. Under the default
                // name on the search path, it is also the editor used when none is set.
                string bin = Directory.CreateDirectory(Path.Combine(h.Dir, "bin")).FullName;
                string editor = Write(h, "bin/NOTEPAD.EXE", "#!/bin/sh\nsleep 1\nprintf 'select\\n2;\\n' >> \"$1\"\n");
                Mono.Unix.Native.Syscall.chmod(editor, Mono.Unix.Native.FilePermissions.ACCESSPERMS);
                string path = Environment.GetEnvironmentVariable("PATH");
                // Putting bin first on PATH lets the default editor name find the script while no
                // editor is set; PATH is restored after.
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                h.AddRow("select 1");
                EditAndReload(h);
                Environment.SetEnvironmentVariable("PATH", path);
                // The script appended "select" and "2;", which the reload joined into one
                // statement.
                Assert.Equal(new[] { " select 1;", " select 2;" }, h.Rows);
                h.AnswerFile(editor);
                h.Call("menuItemSetEditor_Click");
                EditAndReload(h);
                Assert.Equal(new[] { " select 1;", " select 2;", " select 2;" }, h.Rows);
                // Dialogs: the first reload question, the editor file dialog, then the second
                // reload question at index 2.
                Assert.Contains("SQL一覧が外部Editorで更新しました。再Loadしますか", h.Dialogs[2]);
            }
        }
    }
}
