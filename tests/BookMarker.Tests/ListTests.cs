/*
 * Test how bookmark lists are loaded, saved, switched, copied and moved between, created and
 * deleted, as well as the jump list and list arguments given on the command line. A list is a .lst
 * file of tab-separated lines, and leading tabs give each line's depth. Selecting a list moves it
 * to the front of OrderList.txt. The last test starts the built program twice and reads the jump
 * list lines it writes to standard output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BookMarker;
using Xunit;

public class ListTests {
    /// <summary>
    /// After the indent come the title, URL, a third field, the memo and the round flag. The third
    /// field is 0 or 1 on folders and 2 on links. Folders hold 0 in the URL field or, like Docs, a
    /// colour number.
    /// </summary>
    const string Nested = "Work\t0\t0\tmemo\t\n\tDocs\t11\t1\t\t\n\t\tTube\thttps://www.youtube.com/watch?v=1\t2\t\t1\n"
        + "\tNico\thttp://www.nicovideo.jp/watch/sm1\t2\t\t\nTop\thttp://example.com/\t2\t\t\n";

    [Fact]
    public void NestedListLoadsWithDepthsAndImagesAndSavesBackUnchanged() {
        var main = Ui.Start("本.lst", Nested, "別.lst", "");
        try {
            main.CmbBookList.SelectedItem = "本";
            string[] paths = { "Work", "Work/Docs", "Work/Docs/Tube", "Work/Nico", "Top" };
            // The expected images are 1 for Work, 2 plus FOLDER_COLOR_R for Docs with colour 11, 9
            // and 5 for the two links under Work, and 4 for Top.
            Assert.Equal(new[] { 1, 2 + main.FOLDER_COLOR_R, 9, 5, 4 }, paths.Select(p => Ui.Node(main, p).ImageIndex));
            Assert.False(Ui.Node(main, "Work/Docs").IsExpanded);
            // Tube's round flag is 1, and it loads as a checked node.
            Assert.True(Ui.Node(main, "Work/Docs/Tube").Checked);

            main.CmbBookList.SelectedItem = "別";
            // Switching away saves 本.lst, and the rewritten file must match the input exactly.
            Assert.Equal(Nested, Ui.Read("本.lst"));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void SwitchingListLoadsItDisablesItInListMenusAndPutsItFirst() {
        var main = Ui.Start("本.lst", "A\thttp://a.example/\t2\t\t\n", "別.lst", "B\thttp://b.example/\t2\t\t\n");
        try {
            main.CmbBookList.SelectedItem = "本";
            main.CmbBookList.SelectedItem = "別";
            Assert.Equal("B", Ui.Texts(main.TreeBookmark.Nodes));
            // The list on show is disabled as a target in each list submenu.
            foreach (string menu in new[] { "PmnCopy", "PmnMove", "PmnDeleteList" }) {
                var items = ((ToolStripMenuItem)main.TreeBookmark.ContextMenuStrip.Items[menu]).DropDownItems.Cast<ToolStripItem>();
                Assert.False(items.First(i => i.Text == "別").Enabled);
                Assert.True(items.First(i => i.Text == "本").Enabled);
            }
            // The most recently selected list is written first.
            Assert.Equal("別\n本\n", Ui.Read("OrderList.txt"));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void CopyAndMoveAppendNodeAndSubtreeToOtherList() {
        var main = Ui.Start("本.lst", "F\t0\t0\t\t\n\tG\t0\t0\t\t\n\t\tA\thttp://a.example/\t2\t\t\n", "別.lst", "B\thttp://b.example/\t2\t\t\n");
        try {
            main.CmbBookList.SelectedItem = "本";
            main.TreeBookmark.SelectedNode = Ui.Node(main, "F/G/A");
            // Each command shows a confirmation first, answered with OK.
            Ui.OnDialog(d => Ui.Press(d, "OK"));
            Ui.Sub(main, "PmnCopy", "別");
            main.TreeBookmark.SelectedNode = Ui.Node(main, "F/G");
            Ui.OnDialog(d => Ui.Press(d, "OK"));
            Ui.Sub(main, "PmnMove", "別");

            // Copied and moved items are appended with only the title, URL and third field. The
            // moved folder G keeps its child A, re-indented from depths 1 and 2 to 0 and 1.
            Assert.Equal("B\thttp://b.example/\t2\t\t\nA\thttp://a.example/\t2\nG\t0\t0\n\tA\thttp://a.example/\t2\n", Ui.Read("別.lst"));
            Assert.Equal("", Ui.Texts(Ui.Node(main, "F").Nodes));
            Assert.DoesNotContain("G", Ui.Read("本.lst"));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void NewListRefusesExistingOrInvalidNameAndDeleteListRemovesItsFiles() {
        var main = Ui.Start("本.lst", "");
        try {
            // Ui.Input answers the name prompt. The new list gets a file and becomes the selected
            // list.
            Ui.OnDialog(d => Ui.Input(d, "新"));
            Ui.Menu(main, "ActNewList");
            Assert.Equal("新", main.CmbBookList.Text);
            Assert.True(File.Exists(Path.Combine(Ui.Conf, "新.lst")));

            foreach (string name in new[] { "本", "a/b" }) {
                string shown = null;
                Ui.OnDialog(d => {
                    Ui.Input(d, name);
                    // The rejected name raises a message box while the prompt is still being
                    // handled, so a second handler is armed inside the first.
                    Ui.OnDialog(m => { shown = Ui.Message(m); Ui.Press(m, "OK"); });
                });
                Ui.Menu(main, "ActNewList");
                Assert.Contains(name == "本" ? "既に存在するリスト名です。" : "ファイル名が不正です。", shown);
            }

            Ui.OnDialog(d => Ui.Press(d, "OK"));
            Ui.Sub(main, "PmnDeleteList", "本");
            // Deleting a list removes both its .lst file and its .bak file.
            Assert.False(File.Exists(Path.Combine(Ui.Conf, "本.lst")) || File.Exists(Path.Combine(Ui.Conf, "本.bak")));
            Assert.Equal(new object[] { "新" }, main.CmbBookList.Items.Cast<object>());
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void JumpListHasTaskForEachRecentList() {
        var main = Ui.Start("本.lst", "", "別.lst", "");
        TextWriter stdout = Console.Out;
        StringWriter tasks = new StringWriter();
        try {
            main.CmbBookList.SelectedItem = "本";
            main.CmbBookList.SelectedItem = "別";
            // The jump list's Refresh writes links to standard output, so the output is captured
            // only around the menu call and restored in finally.
            Console.SetOut(tasks);
            Ui.Menu(main, "testToolStripMenuItem");
        } finally {
            Console.SetOut(stdout);
            Ui.Close(main);
        }
        string exe = Application.ExecutablePath;
        // There is one line per recent list, newest first. Each line runs this program with List+
        // and the list name as the argument. Replace drops carriage returns.
        Assert.Equal("別\t" + exe + "\tList+別\n本\t" + exe + "\tList+本\n", tasks.ToString().Replace("\r", ""));
    }

    [Fact]
    public void ListArgumentSelectsListAtStartAndFromSecondStart() {
        // Config.ini names 本.lst as the list loaded at start.
        Ui.Reset("本.lst", "", "別.lst", "", "Config.ini", "[Main]\nFavoritesFN=本.lst\n");
        List<string> lines = new List<string>();
        Process first = Launch("List+別", lines);
        try {
            // Each list selected writes the jump list: 本 at load, then 別 for the argument.
            WaitFor(() => lines.Count >= 3);
            Process second = Launch("List+本", new List<string>());
            // The second start must exit while the first keeps running. Its argument then makes
            // the first process select 本.
            Assert.True(second.WaitForExit(30000));
            WaitFor(() => lines.Count >= 5);
            // The first line is 本 from load. 別 and 本 follow after the first argument. 本 and 別
            // follow after the second start.
            Assert.Equal(new[] { "本", "別", "本", "本", "別" }, lines.Take(5).Select(l => l.Split('\t')[0]));
            Assert.False(first.HasExited);
        } finally {
            if (!first.HasExited) {
                first.Kill();
            }
        }
    }

    static Process Launch(string arg, List<string> lines) {
        // UTF-8 output encoding and LANG keep the list names intact on standard output.
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(FrmMain).Assembly.Location + "\" " + arg);
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        info.StandardOutputEncoding = Encoding.UTF8;
        info.EnvironmentVariables["LANG"] = "C.UTF-8";
        Process process = new Process();
        process.StartInfo = info;
        process.OutputDataReceived += (s, e) => {
            if (e.Data != null) {
                // OutputDataReceived runs on a thread other than the test's, so additions are
                // locked.
                lock (lines) {
                    lines.Add(e.Data);
                }
            }
        };
        process.Start();
        process.BeginOutputReadLine();
        return process;
    }

    /// <summary>
    /// Polls every 100 ms for up to 30 seconds and returns either way. The caller's next assertion
    /// reports a timeout.
    /// </summary>
    static void WaitFor(Func<bool> done) {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.Elapsed.TotalSeconds < 30) {
            System.Threading.Thread.Sleep(100);
        }
    }
}
