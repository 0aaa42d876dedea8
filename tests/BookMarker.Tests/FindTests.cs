/*
 * Exercise the find bar shown by TbtFind. button1 searches forward and button2 backward through
 * the tree, selecting each match, and a message box appears when no match is left.
 */
using System.Windows.Forms;
using Xunit;

public class FindTests {
    /// <summary>
    /// Two folders each hold a link titled abc, so a title search has two matches, one in each
    /// folder.
    /// </summary>
    const string List = "F1\t0\t0\t\t\n\tabc\thttp://x.example/1\t2\t\t\nF2\t0\t0\t\t\n\tabc\thttp://y.example/2\t2\t\t\n";

    /// <summary>
    /// Clicks the button and returns the text of the message box it raised, or null if none
    /// appeared. DoEvents lets the handler run before the guard is disposed.
    /// </summary>
    static string Press(Button button) {
        string shown = null;
        Timer guard = Ui.OnDialog(d => { shown = Ui.Message(d); Ui.Press(d, "OK"); });
        button.PerformClick();
        Application.DoEvents();
        guard.Dispose();
        return shown;
    }

    [Fact]
    public void FindNextAndPreviousWalkThroughFoldersThenReportNone() {
        var main = Ui.Start("本.lst", List);
        try {
            ((ToolStrip)main.Controls["toolStrip1"]).Items["TbtFind"].PerformClick();
            Ui.Find<ComboBox>(main, "CmbFind").Text = "abc";
            Button next = Ui.Find<Button>(main, "button1");
            Button prev = Ui.Find<Button>(main, "button2");

            Assert.Null(Press(next));
            Assert.Same(Ui.Node(main, "F1/abc"), main.TreeBookmark.SelectedNode);
            Assert.Null(Press(next));
            Assert.Same(Ui.Node(main, "F2/abc"), main.TreeBookmark.SelectedNode);
            // Past the last match, a further forward search shows the not-found message and leaves
            // F2/abc selected.
            Assert.Contains("見つかりませんでした。", Press(next));

            // The backward search then finds F2/abc again before it moves on to F1/abc.
            Assert.Null(Press(prev));
            Assert.Same(Ui.Node(main, "F2/abc"), main.TreeBookmark.SelectedNode);
            Assert.Null(Press(prev));
            Assert.Same(Ui.Node(main, "F1/abc"), main.TreeBookmark.SelectedNode);
            Assert.Contains("見つかりませんでした。", Press(prev));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void UrlBoxSearchesUrlsAndEmptyTextDoesNothing() {
        var main = Ui.Start("本.lst", List);
        try {
            ((ToolStrip)main.Controls["toolStrip1"]).Items["TbtFind"].PerformClick();
            ComboBox text = Ui.Find<ComboBox>(main, "CmbFind");
            Button next = Ui.Find<Button>(main, "button1");

            text.Text = "y.example";
            // With ChkFindUrl checked, the text is matched against URLs, and only F2/abc's URL
            // contains y.example.
            Ui.Find<CheckBox>(main, "ChkFindUrl").Checked = true;
            Assert.Null(Press(next));
            Assert.Same(Ui.Node(main, "F2/abc"), main.TreeBookmark.SelectedNode);

            // Text of a single space gives no message and no new selection.
            text.Text = " ";
            Assert.Null(Press(next));
            Assert.Same(Ui.Node(main, "F2/abc"), main.TreeBookmark.SelectedNode);
        } finally {
            Ui.Close(main);
        }
    }
}
