using System.Windows.Forms;

namespace BookMarker {
    public partial class FrmProperty {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent() {
            this.LblTitle = new System.Windows.Forms.Label();
            this.EdtTitle = new System.Windows.Forms.TextBox();
            this.LblUrl = new System.Windows.Forms.Label();
            this.EdtUrl = new System.Windows.Forms.TextBox();
            this.LblColor = new System.Windows.Forms.Label();
            this.PnlColor = new System.Windows.Forms.Panel();
            this.LblText = new System.Windows.Forms.Label();
            this.EdtText = new System.Windows.Forms.TextBox();
            this.ChkRound = new System.Windows.Forms.CheckBox();
            this.LblFolder = new System.Windows.Forms.Label();
            this.LblExist = new System.Windows.Forms.Label();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.Location = new System.Drawing.Point(12, 12);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Text = "タイトル";
            // 
            // EdtTitle
            // 
            this.EdtTitle.Location = new System.Drawing.Point(80, 9);
            this.EdtTitle.Name = "EdtTitle";
            this.EdtTitle.Size = new System.Drawing.Size(268, 19);
            this.EdtTitle.TabIndex = 0;
            // 
            // LblUrl
            // 
            this.LblUrl.AutoSize = true;
            this.LblUrl.Location = new System.Drawing.Point(12, 39);
            this.LblUrl.Name = "LblUrl";
            this.LblUrl.Text = "URL";
            // 
            // EdtUrl
            // 
            this.EdtUrl.Location = new System.Drawing.Point(80, 36);
            this.EdtUrl.Name = "EdtUrl";
            this.EdtUrl.Size = new System.Drawing.Size(268, 19);
            this.EdtUrl.TabIndex = 1;
            // 
            // LblColor
            // 
            this.LblColor.AutoSize = true;
            this.LblColor.Location = new System.Drawing.Point(12, 68);
            this.LblColor.Name = "LblColor";
            this.LblColor.Text = "フォルダの色";
            // 
            // PnlColor
            // 
            this.PnlColor.Location = new System.Drawing.Point(80, 63);
            this.PnlColor.Name = "PnlColor";
            this.PnlColor.Size = new System.Drawing.Size(268, 24);
            this.PnlColor.TabIndex = 2;
            // 
            // LblText
            // 
            this.LblText.AutoSize = true;
            this.LblText.Location = new System.Drawing.Point(12, 98);
            this.LblText.Name = "LblText";
            this.LblText.Text = "メモ";
            // 
            // EdtText
            // 
            this.EdtText.Location = new System.Drawing.Point(80, 95);
            this.EdtText.Multiline = true;
            this.EdtText.Name = "EdtText";
            this.EdtText.Size = new System.Drawing.Size(268, 60);
            this.EdtText.TabIndex = 3;
            // 
            // ChkRound
            // 
            this.ChkRound.AutoSize = true;
            this.ChkRound.Location = new System.Drawing.Point(80, 163);
            this.ChkRound.Name = "ChkRound";
            this.ChkRound.TabIndex = 4;
            this.ChkRound.Text = "巡回する";
            // 
            // LblFolder
            // 
            this.LblFolder.AutoSize = true;
            this.LblFolder.Location = new System.Drawing.Point(12, 190);
            this.LblFolder.Name = "LblFolder";
            // 
            // LblExist
            // 
            this.LblExist.AutoSize = true;
            this.LblExist.ForeColor = System.Drawing.Color.Red;
            this.LblExist.Location = new System.Drawing.Point(12, 210);
            this.LblExist.Name = "LblExist";
            this.LblExist.Text = "このURLは既に登録されています。";
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(192, 232);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 5;
            this.BtnOK.Text = "OK";
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(273, 232);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 6;
            this.BtnCancel.Text = "キャンセル";
            // 
            // FrmProperty
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(360, 267);
            this.Controls.Add(this.LblTitle);
            this.Controls.Add(this.EdtTitle);
            this.Controls.Add(this.LblUrl);
            this.Controls.Add(this.EdtUrl);
            this.Controls.Add(this.LblColor);
            this.Controls.Add(this.PnlColor);
            this.Controls.Add(this.LblText);
            this.Controls.Add(this.EdtText);
            this.Controls.Add(this.ChkRound);
            this.Controls.Add(this.LblFolder);
            this.Controls.Add(this.LblExist);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProperty";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "プロパティ";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmProperty_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label LblTitle;
        public TextBox EdtTitle;
        private Label LblUrl;
        public TextBox EdtUrl;
        private Label LblColor;
        private Panel PnlColor;
        private Label LblText;
        public TextBox EdtText;
        public CheckBox ChkRound;
        private Label LblFolder;
        private Label LblExist;
        private Button BtnOK;
        private Button BtnCancel;
    }
}
