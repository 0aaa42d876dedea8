using System;
using System.Windows.Forms;

namespace BookMarker {
    /// <summary>
    /// Settings dialog. It reads and writes FrmMain's g* fields through its Owner, so it must be
    /// shown with ShowDialog(FrmMain); FrmMain applies them after OK.
    /// </summary>
    public partial class FrmConf : Form {
        public FrmConf() {
            InitializeComponent();
        }

        private void FrmConf_Load(object sender, EventArgs e) {
            FrmMain main = (FrmMain)this.Owner;
            ChkShowStBar.Checked = main.gShowStBar;
            ChkOneOpen.Checked = main.gOneOpen;
            ChkSelectOpen.Checked = main.gSelectOpen;
            ChkMoveItemMess.Checked = main.gMoveItemMess;
            ChkDeleteItemMess.Checked = main.gDeleteItemMess;
            EdtDropDownCount.Value = main.gDropDownCount;
        }

        private void BtnOK_Click(object sender, EventArgs e) {
            FrmMain main = (FrmMain)this.Owner;
            main.gShowStBar = ChkShowStBar.Checked;
            main.gOneOpen = ChkOneOpen.Checked;
            main.gSelectOpen = ChkSelectOpen.Checked;
            main.gMoveItemMess = ChkMoveItemMess.Checked;
            main.gDeleteItemMess = ChkDeleteItemMess.Checked;
            main.gDropDownCount = (int)EdtDropDownCount.Value;
        }
    }
}
