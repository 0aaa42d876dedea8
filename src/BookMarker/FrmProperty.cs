/*
 * Fills the property dialog with the values FrmMain passes in, opens it where the last one closed,
 * and adds a row of folder colour buttons to PnlColor. A colour button writes its number into
 * EdtUrl, and closing the dialog stores its position back in FrmMain.
 */
using System;
using System.Windows.Forms;

namespace BookMarker {
    /// <summary>
    /// Property dialog for a bookmark or a folder. FrmMain reads EdtTitle, EdtUrl, EdtText and
    /// ChkRound after OK. A folder keeps its colour number in the URL field.
    /// </summary>
    public partial class FrmProperty : Form {
        FrmMain gMain;

        public FrmProperty(FrmMain main, string title, string url, string text, string folder, bool round, bool exist) {
            InitializeComponent();
            gMain = main;

            EdtTitle.Text = title;
            EdtUrl.Text = url;
            EdtText.Text = text;
            ChkRound.Checked = round;
            LblFolder.Text = "フォルダ: " + folder;
            LblExist.Visible = exist;

            this.Left = main.gDlgPropertyLeft;
            this.Top = main.gDlgPropertyTop;

            // フォルダの色ボタン（imageList2 の順：黄、赤、青、緑、紫、水色）
            int[] colors = { 0, main.FOLDER_COLOR_R, main.FOLDER_COLOR_B, main.FOLDER_COLOR_G, main.FOLDER_COLOR_P, main.FOLDER_COLOR_A };
            // Buttons are 24 pixels wide at a 26-pixel step, leaving 2-pixel gaps, so the sixth
            // starts at x=130.
            for (int i = 0; i < colors.Length; i++) {
                Button btn = new Button();
                btn.ImageList = main.imageList2;
                btn.ImageIndex = i;
                // The number is kept as text so BtnColor_Click can copy it into EdtUrl unchanged.
                btn.Tag = colors[i].ToString();
                btn.SetBounds(i * 26, 0, 24, 24);
                btn.Click += BtnColor_Click;
                PnlColor.Controls.Add(btn);
            }
        }

        private void BtnColor_Click(object sender, EventArgs e) {
            EdtUrl.Text = (string)((Button)sender).Tag;
        }

        /// <summary>
        /// FormClosed runs on OK and on cancel alike, so the position is saved either way.
        /// </summary>
        private void FrmProperty_FormClosed(object sender, FormClosedEventArgs e) {
            gMain.gDlgPropertyLeft = this.Left;
            gMain.gDlgPropertyTop = this.Top;
        }
    }
}
