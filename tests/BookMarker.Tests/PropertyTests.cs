/*
 * Drive FrmProperty through the new-bookmark, property and drop commands, checking tree nodes,
 * their images and the saved 本.lst lines. Fill writes the title and URL through the dialog's
 * public text boxes and presses OK.
 */
using System.Windows.Forms;
using BookMarker;
using Xunit;

public class PropertyTests {
    /// <summary>
    /// Folders F and G, with one link A under F that carries a memo.
    /// </summary>
    const string List = "F\t0\t0\t\t\n\tA\thttp://a.example/x\t2\tmemo\t\nG\t0\t0\t\t\n";

    static void Fill(Form dlg, string title, string url) {
        FrmProperty prop = (FrmProperty)dlg;
        prop.EdtTitle.Text = title;
        // A null URL leaves whatever the dialog already put in the box, such as the number a
        // colour button writes.
        if (url != null) {
            prop.EdtUrl.Text = url;
        }
        Ui.Press(dlg, "OK");
    }

    [Fact]
    public void NewBookmarkAddsLinkOrColouredFolderUnderSelectedFolder() {
        var main = Ui.Start("本.lst", List);
        try {
            main.TreeBookmark.SelectedNode = Ui.Node(main, "F");
            Ui.OnDialog(d => Fill(d, "Video", "https://www.youtube.com/watch?v=1"));
            Ui.Menu(main, "PmnNewBookmark");
            // A link added under F is saved one tab deep with 2 as its third field and empty memo
            // and round fields.
            Assert.Equal(9, Ui.Node(main, "F/Video").ImageIndex);
            Assert.Contains("\tVideo\thttps://www.youtube.com/watch?v=1\t2\t\t\n", Ui.Read("本.lst"));

            // 赤 is the second colour button; the number it puts in the URL picks the folder image.
            main.TreeBookmark.SelectedNode = Ui.Node(main, "F");
            Ui.OnDialog(d => {
                ((Button)Ui.Find<Panel>(d, "PnlColor").Controls[1]).PerformClick();
                Fill(d, "Red", null);
            });
            Ui.Menu(main, "PmnNewBookmark");
            Assert.Equal(2 + main.FOLDER_COLOR_R, Ui.Node(main, "F/Red").ImageIndex);
            Assert.Contains("\tRed\t11\t1\t\t\n", Ui.Read("本.lst"));

            // A short URL that is no number gives colour 0.
            main.TreeBookmark.SelectedNode = Ui.Node(main, "F");
            Ui.OnDialog(d => Fill(d, "Bad", "abc"));
            Ui.Menu(main, "PmnNewBookmark");
            // The image is 2, which is 2 plus colour 0, matching the 2 plus FOLDER_COLOR_R given
            // for red.
            Assert.Equal(2, Ui.Node(main, "F/Bad").ImageIndex);
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void PropertiesEditTitleMemoAndRoundMarkSavedOnListSwitch() {
        // Replace sets A's round flag to 1.
        var main = Ui.Start("本.lst", List.Replace("memo\t", "memo\t1"), "別.lst", "");
        try {
            main.CmbBookList.SelectedItem = "本";
            main.TreeBookmark.SelectedNode = Ui.Node(main, "F/A");
            string shown = null;
            Ui.OnDialog(d => {
                shown = ((FrmProperty)d).EdtText.Text + ((FrmProperty)d).ChkRound.Checked;
                ((FrmProperty)d).EdtText.Text = "new-memo";
                ((FrmProperty)d).ChkRound.Checked = false;
                Fill(d, "B", null);
            });
            Ui.Menu(main, "PmnProperty");
            // The dialog opens with the stored memo and with the round box checked.
            Assert.Equal("memoTrue", shown);
            Assert.Equal("B", Ui.Node(main, "F/B").Text);

            // Opened again, the round mark that was taken off stays off.
            bool round = true;
            Ui.OnDialog(d => {
                round = ((FrmProperty)d).ChkRound.Checked;
                Ui.Press(d, "OK");
            });
            Ui.Menu(main, "PmnProperty");
            Assert.False(round);

            // A folder given a short URL that is no number shows colour 0 and loads again.
            main.TreeBookmark.SelectedNode = Ui.Node(main, "G");
            Ui.OnDialog(d => Fill(d, "G", "abc"));
            Ui.Menu(main, "PmnProperty");
            // Existing folder G shows image 1 after it is given a non-numeric URL.
            Assert.Equal(1, Ui.Node(main, "G").ImageIndex);

            main.CmbBookList.SelectedItem = "別";
            // Switching to 別 saves 本.lst. The hyphen typed in the memo is stored as a colon, and
            // the round field is now empty.
            Assert.Contains("\tB\thttp://a.example/x\t2\tnew:memo\t\n", Ui.Read("本.lst"));
            main.CmbBookList.SelectedItem = "本";
            // Reloading still gives both top folders, so G's saved URL does not stop the load.
            Assert.Equal("F,G", Ui.Texts(main.TreeBookmark.Nodes));
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void DroppedUrlAlreadyInListOpensDialogWithNoticeAndFolder() {
        var main = Ui.Start("本.lst", List);
        try {
            bool notice = false;
            string folder = null;
            Ui.OnDialog(d => {
                // These are read before OK: the notice shows because the URL is already in the
                // list, and the folder label names G, the drop target.
                notice = Ui.Find<Label>(d, "LblExist").Visible;
                folder = Ui.Find<Label>(d, "LblFolder").Text;
                Ui.Press(d, "OK");
            });
            DataObject data = new DataObject();
            // The text data is the URL followed by a backslash and Example, and the link is
            // created under G with the title Example.
            data.SetData(DataFormats.Text, "http://a.example/x\\Example");
            data.SetData("UniformResourceLocator", "http://a.example/x");
            Ui.Drop(main.TreeBookmark, data, Ui.Node(main, "G"), 0);

            Assert.True(notice);
            Assert.Contains("G", folder);
            Assert.Equal(4, Ui.Node(main, "G/Example").ImageIndex);

            // A URL with no file name is offered with no title.
            string offered = null;
            Ui.OnDialog(d => {
                offered = ((FrmProperty)d).EdtTitle.Text + "=" + ((FrmProperty)d).EdtUrl.Text;
                Ui.Press(d, "キャンセル");
            });
            data = new DataObject();
            data.SetData(DataFormats.Text, "http://b.example/");
            data.SetData("UniformResourceLocator", "http://b.example/");
            // The URL is dropped on the form with no target node. Its path ends in a slash, and
            // the dialog offers an empty title with the URL.
            Ui.Drop(main, data, null, 0);
            Assert.Equal("=http://b.example/", offered);
        } finally {
            Ui.Close(main);
        }
    }
}
