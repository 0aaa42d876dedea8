/*
 * Drive the settings dialog opened by the main form's PmnConf menu item. Each test arms a dialog
 * handler before the menu call that opens the dialog. It then checks FrmMain's g* fields, the
 * controls they drive and Config.ini.
 */
using System.Windows.Forms;
using BookMarker;
using Xunit;

public class ConfTests {
    [Fact]
    public void OkAppliesStatusBarAndDropDownCountAndSavesThem() {
        var main = Ui.Start();
        Ui.OnDialog(d => {
            Ui.Find<CheckBox>(d, "ChkShowStBar").Checked = false;
            Ui.Find<NumericUpDown>(d, "EdtDropDownCount").Value = 10;
            Ui.Press(d, "OK");
        });
        Ui.Menu(main, "PmnConf");
        Assert.False(main.Controls["statusStrip1"].Visible);
        // OK copies 10 into gDropDownCount, and the form applies it to the book list's
        // MaxDropDownItems.
        Assert.Equal(10, main.CmbBookList.MaxDropDownItems);
        Ui.Close(main);

        // The file is read only after Ui.Close, because the ShowStBar=0 and DropDownCount=10
        // entries are expected once the form has closed.
        string ini = Ui.Read("Config.ini");
        Assert.Contains("ShowStBar=0", ini);
        Assert.Contains("DropDownCount=10", ini);
    }

    [Fact]
    public void CancelChangesNothing() {
        var main = Ui.Start();
        try {
            Ui.OnDialog(d => {
                foreach (string name in new[] { "ChkShowStBar", "ChkOneOpen", "ChkSelectOpen", "ChkMoveItemMess", "ChkDeleteItemMess" }) {
                    CheckBox chk = Ui.Find<CheckBox>(d, name);
                    chk.Checked = !chk.Checked;
                }
                Ui.Find<NumericUpDown>(d, "EdtDropDownCount").Value = 20;
                Ui.Press(d, "キャンセル");
            });
            Ui.Menu(main, "PmnConf");
            // These are the values Ui.Start leaves in place. Cancel has no click handler, so the
            // flipped boxes and the 20 never reach the fields.
            Assert.True(main.gShowStBar && !main.gOneOpen && main.gSelectOpen && main.gMoveItemMess && main.gDeleteItemMess);
            Assert.Equal(8, main.gDropDownCount);
        } finally {
            Ui.Close(main);
        }
    }

    [Fact]
    public void DeleteAsksFirstUnlessTurnedOff() {
        var main = Ui.Start("本.lst", "A\thttp://a.example/\t2\t\t\nB\thttp://b.example/\t2\t\t\n");
        try {
            main.TreeBookmark.SelectedNode = Ui.Node(main, "A");
            // Delete confirmation is on at start, so a message box appears; pressing its Cancel
            // keeps both nodes.
            Ui.OnDialog(d => Ui.Press(d, "Cancel"));
            Ui.Menu(main, "PmnDelete");
            Assert.Equal("A,B", Ui.Texts(main.TreeBookmark.Nodes));

            Ui.OnDialog(d => {
                Ui.Find<CheckBox>(d, "ChkDeleteItemMess").Checked = false;
                Ui.Press(d, "OK");
            });
            Ui.Menu(main, "PmnConf");

            bool asked = false;
            // The guard stays armed through the second delete and records any dialog. Disposing it
            // afterwards stops it from catching later dialogs.
            Timer guard = Ui.OnDialog(d => { asked = true; Ui.Press(d, "OK"); });
            main.TreeBookmark.SelectedNode = Ui.Node(main, "A");
            Ui.Menu(main, "PmnDelete");
            guard.Dispose();
            Assert.False(asked);
            Assert.Equal("B", Ui.Texts(main.TreeBookmark.Nodes));
        } finally {
            Ui.Close(main);
        }
    }
}
