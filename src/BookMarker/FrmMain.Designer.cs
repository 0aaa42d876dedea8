using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BookMarker.Properties;

namespace BookMarker {
    public partial class FrmMain {

        public void SetTop() {
            this.TopMost = true;
            this.TopMost = false;
            this.Activate();
        }

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.CmbBookList = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.TbtNext = new System.Windows.Forms.ToolStripButton();
            this.TbtRound = new System.Windows.Forms.ToolStripButton();
            this.TbtFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TbtConf = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.TreeBookmark = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PmnNewFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnNewBookmark = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnMove = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnNext = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnRound = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnUrlCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnProperty = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ActNewList = new System.Windows.Forms.ToolStripMenuItem();
            this.PmnDeleteList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.PmnConf = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnFind = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnFindNext = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnFindPrev = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.PnlFind = new System.Windows.Forms.Panel();
            this.ChkFindUrl = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.CmbFind = new System.Windows.Forms.ComboBox();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.PnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CmbBookList,
            this.toolStripSeparator1,
            this.TbtNext,
            this.TbtRound,
            this.TbtFind,
            this.toolStripDropDownButton1,
            this.toolStripSeparator2,
            this.TbtConf});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(302, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // CmbBookList
            // 
            this.CmbBookList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBookList.IntegralHeight = false;
            this.CmbBookList.Name = "CmbBookList";
            this.CmbBookList.Size = new System.Drawing.Size(145, 25);
            this.CmbBookList.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // TbtNext
            // 
            this.TbtNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TbtNext.Image = ((System.Drawing.Image)(resources.GetObject("TbtNext.Image")));
            this.TbtNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TbtNext.Name = "TbtNext";
            this.TbtNext.Size = new System.Drawing.Size(23, 22);
            this.TbtNext.Text = "次を開く(&O)";
            this.TbtNext.ToolTipText = "次を開く";
            this.TbtNext.Click += new System.EventHandler(this.PmnNext_Click);
            // 
            // TbtRound
            // 
            this.TbtRound.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TbtRound.Image = ((System.Drawing.Image)(resources.GetObject("TbtRound.Image")));
            this.TbtRound.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TbtRound.Name = "TbtRound";
            this.TbtRound.Size = new System.Drawing.Size(23, 22);
            this.TbtRound.Text = "巡回(&R)";
            this.TbtRound.ToolTipText = "巡回";
            this.TbtRound.Click += new System.EventHandler(this.PmnRound_Click);
            // 
            // TbtFind
            // 
            this.TbtFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TbtFind.Image = ((System.Drawing.Image)(resources.GetObject("TbtFind.Image")));
            this.TbtFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TbtFind.Name = "TbtFind";
            this.TbtFind.Size = new System.Drawing.Size(23, 22);
            this.TbtFind.Text = "検索(&F)...";
            this.TbtFind.ToolTipText = "検索";
            this.TbtFind.Click += new System.EventHandler(this.pmnFind_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(29, 22);
            this.toolStripDropDownButton1.Text = "ブラウザ(&B)";
            this.toolStripDropDownButton1.ToolTipText = "ブラウザ";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // TbtConf
            // 
            this.TbtConf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TbtConf.Image = ((System.Drawing.Image)(resources.GetObject("TbtConf.Image")));
            this.TbtConf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.TbtConf.Name = "TbtConf";
            this.TbtConf.Size = new System.Drawing.Size(23, 22);
            this.TbtConf.Text = "設定(&C)...";
            this.TbtConf.ToolTipText = "設定";
            this.TbtConf.Click += new System.EventHandler(this.PmnConf_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 340);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(302, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.Enabled = false;
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(32, 20);
            this.toolStripSplitButton1.Text = "URLをコピー";
            this.toolStripSplitButton1.Click += new System.EventHandler(this.toolStripSplitButton1_Click);
            // 
            // TreeBookmark
            // 
            this.TreeBookmark.AllowDrop = true;
            this.TreeBookmark.CheckBoxes = true;
            this.TreeBookmark.ContextMenuStrip = this.contextMenuStrip1;
            this.TreeBookmark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeBookmark.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.TreeBookmark.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TreeBookmark.HideSelection = false;
            this.TreeBookmark.ImageIndex = 0;
            this.TreeBookmark.ImageList = this.imageList1;
            this.TreeBookmark.Location = new System.Drawing.Point(0, 25);
            this.TreeBookmark.Name = "TreeBookmark";
            this.TreeBookmark.SelectedImageIndex = 0;
            this.TreeBookmark.ShowNodeToolTips = true;
            this.TreeBookmark.Size = new System.Drawing.Size(302, 289);
            this.TreeBookmark.TabIndex = 2;
            this.TreeBookmark.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.TreeBookmark_BeforeCheck);
            this.TreeBookmark.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.TreeBookmark.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.TreeBookmark.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            this.TreeBookmark.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            this.TreeBookmark.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.TreeBookmark.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.TreeBookmark.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.TreeBookmark.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.TreeBookmark.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.TreeBookmark.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            this.TreeBookmark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PmnNewFolder,
            this.PmnNewBookmark,
            this.PmnCopy,
            this.PmnMove,
            this.PmnDelete,
            this.PmnNext,
            this.PmnRound,
            this.PmnUrlCopy,
            this.PmnProperty,
            this.toolStripSeparator3,
            this.ActNewList,
            this.PmnDeleteList,
            this.toolStripSeparator4,
            this.PmnConf,
            this.pmnFind,
            this.pmnFindNext,
            this.pmnFindPrev,
            this.testToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(186, 368);
            // 
            // PmnNewFolder
            // 
            this.PmnNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("PmnNewFolder.Image")));
            this.PmnNewFolder.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.PmnNewFolder.Name = "PmnNewFolder";
            this.PmnNewFolder.Size = new System.Drawing.Size(185, 22);
            this.PmnNewFolder.Text = "新規フォルダ(&N)...";
            this.PmnNewFolder.Click += new System.EventHandler(this.PmnNewFolder_Click);
            // 
            // PmnNewBookmark
            // 
            this.PmnNewBookmark.Image = ((System.Drawing.Image)(resources.GetObject("PmnNewBookmark.Image")));
            this.PmnNewBookmark.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.PmnNewBookmark.Name = "PmnNewBookmark";
            this.PmnNewBookmark.Size = new System.Drawing.Size(185, 22);
            this.PmnNewBookmark.Text = "新規ブックマーク(&B)";
            this.PmnNewBookmark.Click += new System.EventHandler(this.PmnNewBookmark_Click);
            // 
            // PmnCopy
            // 
            this.PmnCopy.Name = "PmnCopy";
            this.PmnCopy.Size = new System.Drawing.Size(185, 22);
            this.PmnCopy.Text = "複製(&V)";
            this.PmnCopy.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PmnCopy_DropDownItemClicked);
            // 
            // PmnMove
            // 
            this.PmnMove.Name = "PmnMove";
            this.PmnMove.Size = new System.Drawing.Size(185, 22);
            this.PmnMove.Text = "移動(&M)";
            this.PmnMove.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PmnMove_DropDownItemClicked);
            // 
            // PmnDelete
            // 
            this.PmnDelete.Image = ((System.Drawing.Image)(resources.GetObject("PmnDelete.Image")));
            this.PmnDelete.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.PmnDelete.Name = "PmnDelete";
            this.PmnDelete.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space;
            this.PmnDelete.Size = new System.Drawing.Size(185, 22);
            this.PmnDelete.Text = "削除(&D)";
            this.PmnDelete.Click += new System.EventHandler(this.PmnDelete_Click);
            // 
            // PmnNext
            // 
            this.PmnNext.Image = ((System.Drawing.Image)(resources.GetObject("PmnNext.Image")));
            this.PmnNext.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.PmnNext.Name = "PmnNext";
            this.PmnNext.Size = new System.Drawing.Size(185, 22);
            this.PmnNext.Text = "次を開く(&O)";
            this.PmnNext.Click += new System.EventHandler(this.PmnNext_Click);
            // 
            // PmnRound
            // 
            this.PmnRound.Image = ((System.Drawing.Image)(resources.GetObject("PmnRound.Image")));
            this.PmnRound.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.PmnRound.Name = "PmnRound";
            this.PmnRound.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.PmnRound.Size = new System.Drawing.Size(185, 22);
            this.PmnRound.Text = "巡回(&R)";
            this.PmnRound.Click += new System.EventHandler(this.PmnRound_Click);
            // 
            // PmnUrlCopy
            // 
            this.PmnUrlCopy.Image = ((System.Drawing.Image)(resources.GetObject("PmnUrlCopy.Image")));
            this.PmnUrlCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.PmnUrlCopy.Name = "PmnUrlCopy";
            this.PmnUrlCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.PmnUrlCopy.Size = new System.Drawing.Size(185, 22);
            this.PmnUrlCopy.Text = "URLをコピー(&U)";
            this.PmnUrlCopy.Click += new System.EventHandler(this.PmnUrlCopy_Click);
            // 
            // PmnProperty
            // 
            this.PmnProperty.Name = "PmnProperty";
            this.PmnProperty.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.PmnProperty.Size = new System.Drawing.Size(185, 22);
            this.PmnProperty.Text = "プロパティ(&P)";
            this.PmnProperty.Click += new System.EventHandler(this.PmnProperty_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(182, 6);
            // 
            // ActNewList
            // 
            this.ActNewList.Image = ((System.Drawing.Image)(resources.GetObject("ActNewList.Image")));
            this.ActNewList.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.ActNewList.Name = "ActNewList";
            this.ActNewList.Size = new System.Drawing.Size(185, 22);
            this.ActNewList.Text = "新規リスト(&L)...";
            this.ActNewList.Click += new System.EventHandler(this.ActNewList_Click);
            // 
            // PmnDeleteList
            // 
            this.PmnDeleteList.Name = "PmnDeleteList";
            this.PmnDeleteList.Size = new System.Drawing.Size(185, 22);
            this.PmnDeleteList.Text = "リストを削除(&Q)";
            this.PmnDeleteList.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PmnDeleteList_DropDownItemClicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(182, 6);
            // 
            // PmnConf
            // 
            this.PmnConf.Image = ((System.Drawing.Image)(resources.GetObject("PmnConf.Image")));
            this.PmnConf.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.PmnConf.Name = "PmnConf";
            this.PmnConf.Size = new System.Drawing.Size(185, 22);
            this.PmnConf.Text = "設定(&C)...";
            this.PmnConf.Click += new System.EventHandler(this.PmnConf_Click);
            // 
            // pmnFind
            // 
            this.pmnFind.Name = "pmnFind";
            this.pmnFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.pmnFind.Size = new System.Drawing.Size(185, 22);
            this.pmnFind.Text = "検索(&F)...";
            this.pmnFind.Visible = false;
            this.pmnFind.Click += new System.EventHandler(this.pmnFind_Click);
            // 
            // pmnFindNext
            // 
            this.pmnFindNext.Name = "pmnFindNext";
            this.pmnFindNext.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.pmnFindNext.Size = new System.Drawing.Size(185, 22);
            this.pmnFindNext.Text = "次を検索";
            this.pmnFindNext.Visible = false;
            this.pmnFindNext.Click += new System.EventHandler(this.pmnFindNext_Click);
            // 
            // pmnFindPrev
            // 
            this.pmnFindPrev.Name = "pmnFindPrev";
            this.pmnFindPrev.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F3 | System.Windows.Forms.Keys.Shift)));
            this.pmnFindPrev.Size = new System.Drawing.Size(185, 22);
            this.pmnFindPrev.Text = "前を検索";
            this.pmnFindPrev.Visible = false;
            this.pmnFindPrev.Click += new System.EventHandler(this.pmnFindPrev_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "000.bmp");
            this.imageList1.Images.SetKeyName(1, "003.bmp");
            this.imageList1.Images.SetKeyName(2, "002.bmp");
            this.imageList1.Images.SetKeyName(3, "001.bmp");
            this.imageList1.Images.SetKeyName(4, "004.bmp");
            this.imageList1.Images.SetKeyName(5, "005.png");
            this.imageList1.Images.SetKeyName(6, "006.bmp");
            this.imageList1.Images.SetKeyName(7, "007.bmp");
            this.imageList1.Images.SetKeyName(8, "008.bmp");
            this.imageList1.Images.SetKeyName(9, "009.png");
            this.imageList1.Images.SetKeyName(10, "010.bmp");
            this.imageList1.Images.SetKeyName(11, "011.bmp");
            this.imageList1.Images.SetKeyName(12, "r003.bmp");
            this.imageList1.Images.SetKeyName(13, "r002.bmp");
            this.imageList1.Images.SetKeyName(14, "b003.bmp");
            this.imageList1.Images.SetKeyName(15, "b002.bmp");
            this.imageList1.Images.SetKeyName(16, "g003.bmp");
            this.imageList1.Images.SetKeyName(17, "g002.bmp");
            this.imageList1.Images.SetKeyName(18, "p003.bmp");
            this.imageList1.Images.SetKeyName(19, "p002.bmp");
            this.imageList1.Images.SetKeyName(20, "a003.bmp");
            this.imageList1.Images.SetKeyName(21, "a002.bmp");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList2.Images.SetKeyName(0, "y002.bmp");
            this.imageList2.Images.SetKeyName(1, "r002.bmp");
            this.imageList2.Images.SetKeyName(2, "b002.bmp");
            this.imageList2.Images.SetKeyName(3, "g002.bmp");
            this.imageList2.Images.SetKeyName(4, "p002.bmp");
            this.imageList2.Images.SetKeyName(5, "a002.bmp");
            // 
            // PnlFind
            // 
            this.PnlFind.Controls.Add(this.ChkFindUrl);
            this.PnlFind.Controls.Add(this.button2);
            this.PnlFind.Controls.Add(this.button1);
            this.PnlFind.Controls.Add(this.CmbFind);
            this.PnlFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PnlFind.Location = new System.Drawing.Point(0, 314);
            this.PnlFind.Name = "PnlFind";
            this.PnlFind.Size = new System.Drawing.Size(302, 26);
            this.PnlFind.TabIndex = 3;
            this.PnlFind.Visible = false;
            // 
            // ChkFindUrl
            // 
            this.ChkFindUrl.AutoSize = true;
            this.ChkFindUrl.Location = new System.Drawing.Point(209, 6);
            this.ChkFindUrl.Name = "ChkFindUrl";
            this.ChkFindUrl.Size = new System.Drawing.Size(46, 16);
            this.ChkFindUrl.TabIndex = 3;
            this.ChkFindUrl.Text = "URL";
            this.ChkFindUrl.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Image = ((System.Drawing.Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(183, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(23, 23);
            this.button2.TabIndex = 2;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.pmnFindPrev_Click);
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightBlue;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(160, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(23, 23);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.pmnFindNext_Click);
            // 
            // CmbFind
            // 
            this.CmbFind.FormattingEnabled = true;
            this.CmbFind.Location = new System.Drawing.Point(3, 2);
            this.CmbFind.Name = "CmbFind";
            this.CmbFind.Size = new System.Drawing.Size(153, 20);
            this.CmbFind.TabIndex = 0;
            this.CmbFind.TextChanged += new System.EventHandler(this.CmbFind_TextChanged);
            this.CmbFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CmbFind_KeyPress);
            this.CmbFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CmbFind_KeyUp);
            // 
            // FrmMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 362);
            this.Controls.Add(this.TreeBookmark);
            this.Controls.Add(this.PnlFind);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Book Marker";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FrmMain_DragOver);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.PnlFind.ResumeLayout(false);
            this.PnlFind.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private ToolStrip toolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton TbtRound;
        private StatusStrip statusStrip1;
        private ToolStripButton TbtFind;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton TbtConf;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem PmnConf;
        private ToolStripSplitButton toolStripSplitButton1;
        public ImageList imageList1;
        public ImageList imageList2;
        private ToolStripMenuItem PmnUrlCopy;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem PmnProperty;
        private ToolStripMenuItem PmnRound;
        private Panel PnlFind;
        private CheckBox ChkFindUrl;
        private Button button2;
        private Button button1;
        private ComboBox CmbFind;
        private ToolStripMenuItem pmnFind;
        private ToolStripMenuItem PmnDelete;
        private ToolStripMenuItem PmnNewFolder;
        private ToolStripMenuItem PmnCopy;
        private ToolStripMenuItem PmnMove;
        private ToolStripMenuItem PmnDeleteList;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem ActNewList;
        private ToolStripButton TbtNext;
        private ToolStripMenuItem PmnNext;
        public TreeView TreeBookmark;
        private ToolStripMenuItem PmnNewBookmark;
        private ToolStripMenuItem testToolStripMenuItem;
        public ToolStripComboBox CmbBookList;
        private ToolStripMenuItem pmnFindNext;
        private ToolStripMenuItem pmnFindPrev;
        private ToolStripDropDownButton toolStripDropDownButton1;

    }
}
