/*
 * Drives FrmMain through the Ui helpers against lists written into a fresh Conf folder, checking
 * how the bookmark tree selects, opens, copies, adds and moves nodes. Links that must open point
 * at shell scripts made by Tool, so each launch appends a line to one shared log. Opened waits for
 * that log to reach a line count before a test compares its text. Modal dialogs are answered by
 * handlers armed with Ui.OnDialog before the action that opens them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BookMarker;
using Xunit;

public class TreeTests {
    static readonly string Tools = Path.Combine(Path.GetTempPath(), "bookmarker-tools");
    static readonly string Log = Path.Combine(Tools, "log");

    /// <summary>Makes an executable that logs its name and arguments; returns its path written
    /// Windows-style (C:\...), which Mono's Process.Start runs with the drive letter dropped.</summary>
    static string Tool(string name) {
        Directory.CreateDirectory(Tools);
        string path = Path.Combine(Tools, name);
        // The script appends its file name, a space and its arguments, so tool a run with no
        // arguments logs "a " and a newline.
        File.WriteAllText(path, "#!/bin/sh\necho \"$(basename \"$0\") $*\" >> \"" + Log + "\"\n");
        // Without the execute bit Process.Start could not run the script, and waiting makes sure
        // the bit is set before the path is returned.
        Process.Start("chmod", "+x " + path).WaitForExit();
        return "C:" + path.Replace('/', '\\');
    }

    /// <summary>
    /// Launches run as separate processes, so this polls every 100 ms until the log has count lines
    /// or 10 seconds pass, then returns the whole log, or an empty string if none was written.
    /// </summary>
    static string Opened(int count) {
        Stopwatch watch = Stopwatch.StartNew();
        while ((!File.Exists(Log) || File.ReadAllLines(Log).Length < count) && watch.Elapsed.TotalSeconds < 10) {
            System.Threading.Thread.Sleep(100);
        }
        return File.Exists(Log) ? File.ReadAllText(Log) : "";
    }

    [Fact]
    public void SelectingShowsLinkUrlOrOpensFolderAndOneOpenClosesOthers() {
        // A leading tab makes a line a child of the line above it, so F holds A and G holds B.
        var main = Ui.Start("本.lst", "F\t0\t1\t\t\n\tA\thttp://a.example/\t2\t\t\nG\t0\t1\t\t\n\tB\thttp://b.example/\t2\t\t\n");
        try {
            TreeNode f = Ui.Node(main, "F"), g = Ui.Node(main, "G");
            StatusStrip status = (StatusStrip)main.Controls["statusStrip1"];
            // The first node is selected at load, and SelectOpen opens it.
            Assert.True(f.IsExpanded && !g.IsExpanded);
            Assert.Equal(new[] { 1, 2 }, new[] { f.ImageIndex, g.ImageIndex });

            // Set before selecting G, so opening G closes F; the swapped image indices show which
            // folder is open.
            main.gOneOpen = true;
            main.TreeBookmark.SelectedNode = g;
            Assert.True(g.IsExpanded && !f.IsExpanded);
            Assert.Equal(new[] { 2, 1 }, new[] { f.ImageIndex, g.ImageIndex });
            // The split button stays disabled while a folder is selected and enables for a link,
            // whose URL fills the first status item.
            Assert.False(status.Items["toolStripSplitButton1"].Enabled);

            main.TreeBookmark.SelectedNode = Ui.Node(main, "G/B");
            Assert.Equal("http://b.example/", status.Items[0].Text);
            Assert.True(status.Items["toolStripSplitButton1"].Enabled);

            // A user's click on the check box, anywhere left of the text, is refused.
            TreeNode b = Ui.Node(main, "G/B");
            // Steps x by 2 from 0 up to where B's text begins, pressing and releasing at each
            // point.
            for (int x = 0; x < b.Bounds.X; x += 2) {
                MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, x, b.Bounds.Y + 4, 0);
                Ui.Raise(main.TreeBookmark, "OnMouseDown", click);
                Ui.Raise(main.TreeBookmark, "OnMouseUp", click);
            }
            Assert.False(b.Checked);
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void DoubleClickNextAndRoundOpenLinks() {
        // Opened counts lines from the top of the log, so it is cleared here and each later check
        // expects every launch so far.
        File.Delete(Log);
        // Each link URL is a tool path, so opening it runs the script; only C has 1 in its last
        // field, which makes it the round-marked one.
        string list = "A\t" + Tool("a") + "\t2\t\t\nF\t0\t0\t\t\n\tB\t" + Tool("b") + "\t2\t\t\n\tC\t" + Tool("c") + "\t2\t\t1\n";
        var main = Ui.Start("本.lst", list);
        try {
            main.TreeBookmark.SelectedNode = Ui.Node(main, "A");
            Ui.Raise(main.TreeBookmark, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal("a \n", Opened(1));

            // Next selects the folder F without opening anything, then the link B, which it opens.
            Ui.Menu(main, "PmnNext");
            Assert.Same(Ui.Node(main, "F"), main.TreeBookmark.SelectedNode);
            Ui.Menu(main, "PmnNext");
            Assert.Equal("a \nb \n", Opened(2));

            // Round skips the unchecked B and opens the round-marked C.
            main.TreeBookmark.SelectedNode = Ui.Node(main, "A");
            Ui.Menu(main, "PmnRound");
            Assert.Same(Ui.Node(main, "F/C"), main.TreeBookmark.SelectedNode);
            Assert.Equal("a \nb \nc \n", Opened(3));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void BrowserMenuFromBrowserIniOpensWithChosenBrowserAndKeepsIt() {
        File.Delete(Log);
        Tool("viewer");
        // Viewer points at a real tool and Gone at a path that does not exist, yet both get menu
        // items after the default.
        var main = Ui.Start("本.lst", "A\tC:\\doc\\a.txt\t2\t\t\n", "Browser.ini", "Viewer\t" + Path.Combine(Tools, "viewer") + "\nGone\t/gone/browser\n");
        ToolStripDropDownButton browsers = (ToolStripDropDownButton)((ToolStrip)main.Controls["toolStrip1"]).Items["toolStripDropDownButton1"];
        Assert.Equal("デフォルト,Viewer,Gone", string.Join(",", browsers.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)));
        // Item 1 is Viewer because the default takes index 0, and that index is what Config.ini
        // stores as BrowserIdx.
        browsers.DropDownItems[1].PerformClick();
        main.TreeBookmark.SelectedNode = Ui.Node(main, "A");
        Ui.Raise(main.TreeBookmark, "OnDoubleClick", EventArgs.Empty);
        // Mono's argument splitting takes the backslashes of the unquoted path as escapes.
        Assert.Matches(@"^viewer C:.*doc.*a\.txt\n$", Opened(1));
        Ui.Close(main);
        Assert.Contains("BrowserIdx=1", Ui.Read("Config.ini"));

        // Open keeps the Conf folder, so the new form reads back the saved browser choice.
        main = Ui.Open();
        browsers = (ToolStripDropDownButton)((ToolStrip)main.Controls["toolStrip1"]).Items["toolStripDropDownButton1"];
        Assert.True(((ToolStripMenuItem)browsers.DropDownItems[1]).Checked);
        Assert.False(((ToolStripMenuItem)browsers.DropDownItems[0]).Checked);
        Ui.Close(main);
    }

    [Fact]
    public void CopyUrlFromMenuAndStatusButton() {
        var main = Ui.Start("本.lst", "A\thttp://a.example/\t2\t\t\nB\thttp://b.example/\t2\t\t\n");
        try {
            main.TreeBookmark.SelectedNode = Ui.Node(main, "A");
            Ui.Menu(main, "PmnUrlCopy");
            Assert.Equal("http://a.example/", Clipboard.GetText());
            main.TreeBookmark.SelectedNode = Ui.Node(main, "B");
            ((StatusStrip)main.Controls["statusStrip1"]).Items["toolStripSplitButton1"].PerformClick();
            Assert.Equal("http://b.example/", Clipboard.GetText());
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void NewFolderGoesBesideSelectedLinkAndEmptyNameAddsNothing() {
        var main = Ui.Start("本.lst", "F\t0\t0\t\t\n\tA\thttp://a.example/\t2\t\t\n");
        try {
            main.TreeBookmark.SelectedNode = Ui.Node(main, "F/A");
            // The input box is modal and blocks the menu click, so its handler is armed first and
            // runs from the timer while the box waits.
            Ui.OnDialog(d => Ui.Input(d, "New"));
            Ui.Menu(main, "PmnNewFolder");
            // With link F/A selected, the new folder goes into F beside A, and the list file
            // already holds it one tab deep.
            Assert.Equal(2, Ui.Node(main, "F/New").ImageIndex);
            Assert.Contains("\tNew\t0\t1\t\t\n", Ui.Read("本.lst"));

            Ui.OnDialog(d => Ui.Input(d, ""));
            Ui.Menu(main, "PmnNewFolder");
            Assert.Equal("A,New", Ui.Texts(Ui.Node(main, "F").Nodes));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void DraggedNodeGoesIntoFolderOrBeforeLinkAndNeverIntoItself() {
        var main = Ui.Start("本.lst", "F\t0\t0\t\t\n\tA\thttp://a.example/\t2\t\t\nL\thttp://l.example/\t2\t\t\nM\thttp://m.example/\t2\t\t\n");
        try {
            TreeView tree = main.TreeBookmark;
            // Traced: M with no keys lands at the end of F (A,M), L with key state 8 at its start
            // (L,A,M), and M dropped on link A just before it (L,M,A,M); the top level keeps L and
            // M, so each drop adds a copy.
            Ui.Drop(tree, new DataObject(Ui.Node(main, "M")), Ui.Node(main, "F"), 0);
            Ui.Drop(tree, new DataObject(Ui.Node(main, "L")), Ui.Node(main, "F"), 8);
            Ui.Drop(tree, new DataObject(Ui.Node(main, "M")), Ui.Node(main, "F/A"), 0);
            Assert.Equal("L,M,A,M", Ui.Texts(Ui.Node(main, "F").Nodes));
            // With key state 4 the copy of L goes before F at the top level instead of into it.
            Ui.Drop(tree, new DataObject(Ui.Node(main, "L")), Ui.Node(main, "F"), 4);
            Assert.Equal("L,F,L,M", Ui.Texts(tree.Nodes));

            // Dropping F onto its own child or onto itself leaves both levels unchanged.
            Ui.Drop(tree, new DataObject(Ui.Node(main, "F")), Ui.Node(main, "F/A"), 0);
            Ui.Drop(tree, new DataObject(Ui.Node(main, "F")), Ui.Node(main, "F"), 0);
            Assert.Equal("L,F,L,M", Ui.Texts(tree.Nodes));
            Assert.Equal("L,M,A,M", Ui.Texts(Ui.Node(main, "F").Nodes));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void DroppedFilesOpenPropertyEachWithItsNameAndShortcutAddsNothing() {
        string[] files = { Path.Combine(Path.GetTempPath(), "メモ.txt"), Path.Combine(Path.GetTempPath(), "News.url") };
        foreach (string file in files) {
            File.WriteAllText(file, "");
        }
        var main = Ui.Start("本.lst", "");
        try {
            string offered = "";
            Action<Form> take = d => {
                offered += ((FrmProperty)d).EdtTitle.Text + "=" + ((FrmProperty)d).EdtUrl.Text + "\n";
                Ui.Press(d, "OK");
            };
            // Each OnDialog timer answers one dialog, so the first handler arms a watcher for the
            // second before accepting, since the second opens only after the first closes.
            Ui.OnDialog(d => {
                Ui.OnDialog(take);
                take(d);
            });
            Ui.Drop(main, new DataObject(DataFormats.FileDrop, files), null, 0);
            // The .url file loses its extension in the title while the .txt file keeps it, and
            // each URL is the full path.
            Assert.Equal("メモ.txt=" + files[0] + "\nNews=" + files[1] + "\n", offered);
            // No watcher is armed for the shortcut drop, and the tree afterwards holds only the
            // two earlier nodes.
            Ui.Drop(main, new DataObject(DataFormats.FileDrop, new[] { files[0] + ".lnk" }), null, 0);
            Assert.Equal("メモ.txt,News", Ui.Texts(main.TreeBookmark.Nodes));
        } finally {
            Ui.Close(main);
        }
    }
}
