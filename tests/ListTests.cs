/*
 * Drives the main window's command list through a harness, partly by calling the form's handlers
 * by name and partly by real clicks and key presses. Rows are added, replaced, edited, moved,
 * copied, marked and deleted. Each check reads back the row texts, the per-row marks, the
 * selection, the clipboard or the dialogs the harness recorded. Marks are expected to stay with
 * their rows as rows shift.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLGeneration.Tests
{
    public class ListTests
    {
        /// <summary>
        /// Clears the selection before each row, so every row is appended at the end instead of
        /// being inserted after a selected row.
        /// </summary>
        static Harness WithRows(params string[] rows)
        {
            Harness h = new Harness();
            foreach (string row in rows)
            {
                h.List.ClearSelected();
                h.AddRow(row);
            }
            return h;
        }

        /// <summary>
        /// Picks a point three pixels below the top of the row's rectangle, so a real click lands
        /// on that row.
        /// </summary>
        static int RowY(Harness h, int row)
        {
            return h.List.GetItemRectangle(row).Y + 3;
        }

        /// <summary>
        /// Returns the indices of all selected rows, so a test can see that a key press neither
        /// added nor moved a selection.
        /// </summary>
        static int[] Selected(Harness h)
        {
            return h.List.SelectedIndices.Cast<int>().ToArray();
        }

        [Fact]
        public void ListRowsAreAddedReplacedEditedMovedCopiedAndDeleted()
        {
            using (Harness h = WithRows("a", "c;"))
            {
                h.Select(0);
                // With row 0 selected, the new row goes in at index 1. Its text "b\n  x " is
                // stored as "b x;": the line break and spaces collapse to one space, the end is
                // trimmed and a semicolon is added.
                h.AddRow("b\n  x ");
                Assert.Equal(new[] { "a;", "b x;", "c;" }, h.Rows);
                Assert.Equal(1, h.List.SelectedIndex);
                Assert.Equal("", h.Editor.Text);

                // With row 1 still selected, SetToTextBox_Click replaces "b x;" by "B;", and
                // buttonEdit_Click copies the selected row back into the emptied editor.
                h.Editor.Text = "B";
                h.Call("SetToTextBox_Click");
                h.Editor.Text = "";
                h.Select(1);
                h.Call("buttonEdit_Click");
                Assert.Equal("B;", h.Editor.Text);
                // Up moves "B;" to index 0, then two downs take it past "a;" and "c;" to index 2,
                // and the selection follows it.
                h.Call("buttonListItemUp_Click");
                h.Call("buttonListitemDown_Click");
                h.Call("buttonListitemDown_Click");
                Assert.Equal(new[] { "a;", "c;", "B;" }, h.Rows);
                Assert.Equal(2, h.List.SelectedIndex);

                // Real keys: a key the list acts on must not also pick the next row starting
                // with that key code's letter ("c;" for Ctrl+C).
                h.Click(h.List, 20, RowY(h, 0));
                // Ctrl+C copies the selected rows to the clipboard, each followed by a newline,
                // and the selection must stay on row 0 alone.
                h.Press("Control_L", "c");
                Assert.Equal("a;\n", Clipboard.GetText());
                Assert.Equal(new[] { 0 }, Selected(h));
                // Ctrl+A selects all three rows, so the next Ctrl+C copies them in list order.
                h.Press("Control_L", "a");
                Assert.Equal(3, h.List.SelectedIndices.Count);
                h.Press("Control_L", "c");
                Assert.Equal("a;\nc;\nB;\n", Clipboard.GetText());
                h.Select(1);
                h.Call("menuItemListCopy_Click");
                Assert.Equal("c;\n", Clipboard.GetText());
                // The Delete key removes the selected "c;", so row 1 is then "B;". button2_Click
                // removes that row, leaving "a;" with a single mark entry.
                h.Press("Delete");
                h.Select(1);
                h.Call("button2_Click");
                Assert.Equal(new[] { "a;" }, h.Rows);
                Assert.Equal(new[] { false }, h.Marks);

                // A list that scrolls: all rows selected and deleted.
                for (int i = 0; i < 18; i++)
                {
                    h.AddRow("s" + i);
                }
                // The eighteen added rows push TopIndex off 0. Selecting all and deleting must
                // still empty the rows and the marks together.
                Assert.NotEqual(0, h.List.TopIndex);
                h.Call("menuItemListAllSel_Click");
                h.Call("button2_Click");
                Assert.Empty(h.Rows);
                Assert.Empty(h.Marks);
            }
        }

        [Fact]
        public void MarkedRowsAreFoundByTheJumpsAndDrawnRed()
        {
            using (Harness h = WithRows("a", "u", "c", "v"))
            {
                // The rows the list paints after each menu command.
                List<int> drawn = new List<int>();
                // Records the index of every row the list repaints, so a test can tell which rows
                // a command caused to be redrawn.
                h.List.DrawItem += (s, e) => drawn.Add(e.Index);
                h.Select(0, 2);
                // Pumping lets pending paints finish before the record is cleared, so only paints
                // caused by the next command remain.
                Harness.Pump();
                drawn.Clear();
                h.Call("menuItem19_Click");
                Harness.Pump();
                Assert.Contains(0, drawn);
                Assert.Contains(2, drawn);

                // Real keys: F6 and F7 must not also pick the next row starting with "u" or "v".
                h.Click(h.List, 20, RowY(h, 3));
                // From row 3, F6 goes to row 2, the marked row above it. Jump2Front_Click then
                // goes to row 0. From there F7 goes forward to row 2, and menuItem19_Click_1 also
                // lands on row 2.
                h.Press("F6");
                Assert.Equal(new[] { 2 }, Selected(h));
                h.Call("Jump2Front_Click");
                Assert.Equal(0, h.List.SelectedIndex);
                h.Press("F7");
                Assert.Equal(new[] { 2 }, Selected(h));
                h.Call("menuItem19_Click_1");
                Assert.Equal(2, h.List.SelectedIndex);

                Assert.True(RedPixels(h, 2));
                Assert.False(RedPixels(h, 1));
                drawn.Clear();
                // UnMarkCurrentLine_Click clears only the mark of the selected row 2 and repaints
                // it. ClearAllMark_Click then clears row 0 as well.
                h.Call("UnMarkCurrentLine_Click");
                Harness.Pump();
                Assert.Contains(2, drawn);
                Assert.Equal(new[] { true, false, false, false }, h.Marks);
                drawn.Clear();
                h.Call("ClearAllMark_Click");
                Harness.Pump();
                Assert.Contains(0, drawn);
                Assert.Equal(new[] { false, false, false, false }, h.Marks);
            }
        }

        /// <summary>
        /// Draws one row through the form's DrawItem handler onto a 200 by 20 bitmap and reports
        /// whether any pixel is strongly red.
        /// </summary>
        static bool RedPixels(Harness h, int row)
        {
            using (Bitmap bitmap = new Bitmap(200, 20))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                h.Call("listBoxCommand_DrawItem", null, new DrawItemEventArgs(g, h.List.Font, new Rectangle(0, 0, 200, 20), row, DrawItemState.None));
                for (int x = 0; x < 200; x++)
                {
                    for (int y = 0; y < 20; y++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        // Red here means a visible pixel with red above 128 and green and blue
                        // below 100, so black text and a white background do not count.
                        if (c.A > 0 && c.R > 128 && c.G < 100 && c.B < 100)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        [Fact]
        public void MarksFollowTheirRowsThroughInsertDeleteAndMoves()
        {
            using (Harness h = WithRows("a", "b", "c"))
            {
                h.Select(1);
                h.Call("menuItem19_Click");
                h.Select(0);
                // Row 1 ("b") is marked. Inserting "x" after row 0 shifts "b" to index 2, and its
                // mark moves with it.
                h.AddRow("x");
                Assert.Equal(new[] { false, false, true, false }, h.Marks);
                h.Select(2);
                // Moving "b" up from index 2 to 1 carries its mark. Two moves down then take it to
                // the end, index 3.
                h.Call("buttonListItemUp_Click");
                Assert.Equal(new[] { false, true, false, false }, h.Marks);
                h.Call("buttonListitemDown_Click");
                h.Call("buttonListitemDown_Click");
                Assert.Equal(new[] { "a;", "x;", "c;", "b;" }, h.Rows);
                Assert.Equal(new[] { false, false, false, true }, h.Marks);
                h.Select(0, 2);
                // Deleting rows 0 and 2 ("a;" and "c;") leaves "x;" and the marked "b;", whose
                // mark follows it to index 1.
                h.Call("button2_Click");
                Assert.Equal(new[] { "x;", "b;" }, h.Rows);
                Assert.Equal(new[] { false, true }, h.Marks);
            }
        }

        [Fact]
        public void MovingSeveralRowsAndReplacingWithoutRowOrTextAreRefused()
        {
            using (Harness h = WithRows("a", "b"))
            {
                // Up and down with two rows selected are refused, each with a dialog. Replacing
                // with no row selected raises the third dialog. Replacing with text of only spaces
                // and a line break raises the fourth. No row changes.
                h.Select(0, 1);
                h.Call("buttonListItemUp_Click");
                h.Call("buttonListitemDown_Click");
                h.List.ClearSelected();
                h.Editor.Text = "c";
                h.Call("SetToTextBox_Click");
                h.Select(0);
                h.Editor.Text = " \n ";
                h.Call("SetToTextBox_Click");
                Assert.Equal(new[] { "a;", "b;" }, h.Rows);
                Assert.Equal(4, h.Dialogs.Count);
                Assert.Contains("移動したいSQL文１つを選択して下さい", h.Dialogs[1]);
                Assert.Contains("ListBoxで変更したいコマンドを選択してから", h.Dialogs[2]);
                Assert.Contains("設定するものがありません", h.Dialogs[3]);
            }
        }
    }
}
