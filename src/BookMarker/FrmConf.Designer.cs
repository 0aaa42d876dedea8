using System.Windows.Forms;

namespace BookMarker {
    public partial class FrmConf {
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
            this.ChkShowStBar = new System.Windows.Forms.CheckBox();
            this.ChkOneOpen = new System.Windows.Forms.CheckBox();
            this.ChkSelectOpen = new System.Windows.Forms.CheckBox();
            this.ChkMoveItemMess = new System.Windows.Forms.CheckBox();
            this.ChkDeleteItemMess = new System.Windows.Forms.CheckBox();
            this.LblDropDownCount = new System.Windows.Forms.Label();
            this.EdtDropDownCount = new System.Windows.Forms.NumericUpDown();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.EdtDropDownCount)).BeginInit();
            this.SuspendLayout();
            // 
            // ChkShowStBar
            // 
            this.ChkShowStBar.AutoSize = true;
            this.ChkShowStBar.Location = new System.Drawing.Point(12, 12);
            this.ChkShowStBar.Name = "ChkShowStBar";
            this.ChkShowStBar.TabIndex = 0;
            this.ChkShowStBar.Text = "ステータスバーを表示する";
            // 
            // ChkOneOpen
            // 
            this.ChkOneOpen.AutoSize = true;
            this.ChkOneOpen.Location = new System.Drawing.Point(12, 36);
            this.ChkOneOpen.Name = "ChkOneOpen";
            this.ChkOneOpen.TabIndex = 1;
            this.ChkOneOpen.Text = "フォルダを開くと同じ階層の他のフォルダを閉じる";
            // 
            // ChkSelectOpen
            // 
            this.ChkSelectOpen.AutoSize = true;
            this.ChkSelectOpen.Location = new System.Drawing.Point(12, 60);
            this.ChkSelectOpen.Name = "ChkSelectOpen";
            this.ChkSelectOpen.TabIndex = 2;
            this.ChkSelectOpen.Text = "フォルダを選択したら開く";
            // 
            // ChkMoveItemMess
            // 
            this.ChkMoveItemMess.AutoSize = true;
            this.ChkMoveItemMess.Location = new System.Drawing.Point(12, 84);
            this.ChkMoveItemMess.Name = "ChkMoveItemMess";
            this.ChkMoveItemMess.TabIndex = 3;
            this.ChkMoveItemMess.Text = "他のリストへ移動する前に確認する";
            // 
            // ChkDeleteItemMess
            // 
            this.ChkDeleteItemMess.AutoSize = true;
            this.ChkDeleteItemMess.Location = new System.Drawing.Point(12, 108);
            this.ChkDeleteItemMess.Name = "ChkDeleteItemMess";
            this.ChkDeleteItemMess.TabIndex = 4;
            this.ChkDeleteItemMess.Text = "削除する前に確認する";
            // 
            // LblDropDownCount
            // 
            this.LblDropDownCount.AutoSize = true;
            this.LblDropDownCount.Location = new System.Drawing.Point(12, 136);
            this.LblDropDownCount.Name = "LblDropDownCount";
            this.LblDropDownCount.Text = "リストの表示数";
            // 
            // EdtDropDownCount
            // 
            this.EdtDropDownCount.Location = new System.Drawing.Point(120, 133);
            this.EdtDropDownCount.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.EdtDropDownCount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.EdtDropDownCount.Name = "EdtDropDownCount";
            this.EdtDropDownCount.Size = new System.Drawing.Size(60, 19);
            this.EdtDropDownCount.TabIndex = 5;
            this.EdtDropDownCount.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(132, 168);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 6;
            this.BtnOK.Text = "OK";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(213, 168);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 7;
            this.BtnCancel.Text = "キャンセル";
            // 
            // FrmConf
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(300, 203);
            this.Controls.Add(this.ChkShowStBar);
            this.Controls.Add(this.ChkOneOpen);
            this.Controls.Add(this.ChkSelectOpen);
            this.Controls.Add(this.ChkMoveItemMess);
            this.Controls.Add(this.ChkDeleteItemMess);
            this.Controls.Add(this.LblDropDownCount);
            this.Controls.Add(this.EdtDropDownCount);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConf";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            this.Load += new System.EventHandler(this.FrmConf_Load);
            ((System.ComponentModel.ISupportInitialize)(this.EdtDropDownCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CheckBox ChkShowStBar;
        private CheckBox ChkOneOpen;
        private CheckBox ChkSelectOpen;
        private CheckBox ChkMoveItemMess;
        private CheckBox ChkDeleteItemMess;
        private Label LblDropDownCount;
        private NumericUpDown EdtDropDownCount;
        private Button BtnOK;
        private Button BtnCancel;
    }
}
