/*
 * Keeps several named bookmark lists as Shift_JIS text files in a Conf folder beside the
 * executable, shows one of them as a tree, and opens entries by passing their URL and the chosen
 * browser path to FileExecute. Form1_Load reads Config.ini, OrderList.txt and Browser.ini and
 * builds the list menus through InitBookMake. Selecting a list in the combo box saves the current
 * tree and rebuilds it from the chosen file through TreeLoadFromFile. Each node keeps its whole
 * record in its Tag as tab-joined fields (title, URL or folder colour, flag, memo, round mark),
 * and most handlers read and rebuild that string. TreeSaveToFile writes the tree back with each
 * node's depth as leading tabs, and FormClosed saves the tree, the list order and the settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing.Imaging;
using Microsoft.VisualBasic;
using System.Reflection;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using IniFiles;
using MyFunction;

using Microsoft.WindowsAPICodePack.Taskbar;
using Microsoft.WindowsAPICodePack.Shell;

using System.Media;

namespace BookMarker {
    public partial class FrmMain : Form {
        /// <summary>
        /// Only builds the controls here. Paths, settings, lists and the browser menu are set up
        /// later in Form1_Load, when the Load event fires.
        /// </summary>
        public FrmMain() {
            InitializeComponent();
        }

        // Folder
        public int FOLDER_COLOR_R = 11;
        /// <summary>
        /// The colour values go up in steps of two. A folder image is TREE_FDR_OPEN or
        /// TREE_FDR_CLOSE plus its colour, so colour 11 gives open image 12 and closed image 13,
        /// and colour 13 gives 14 and 15.
        /// </summary>
        public int FOLDER_COLOR_B = 13;
        public int FOLDER_COLOR_G = 15;
        public int FOLDER_COLOR_P = 17;
        public int FOLDER_COLOR_A = 19;

        //Node
        const int TREE_NULL = 0; // 未選択フォルダ
        /// <summary>
        /// These are the image bases for folders. The colour number kept in a folder's URL field is
        /// added to them, so colour 0 gives 1 when open and 2 when closed.
        /// </summary>
        const int TREE_FDR_OPEN = 1; // オープンフォルダ
        const int TREE_FDR_CLOSE = 2; // クローズフォルダ
        const int TREE_SELECT = 3; // 選択タブ
        const int TREE_URL = 4; // URL

        /// <summary>
        /// Link image indexes are picked by GetImageNo, and by the copy of its test chain in
        /// MakeNode, from substrings of the URL.
        /// </summary>
        const int TREE_NICO_URL = 5;
        const int TREE_NICOLIST_URL = 6;
        const int TREE_NICOUSER_URL = 7;
        const int TREE_NICOCOMM_URL = 8;

        const int TREE_YOUTUBE_URL = 9;

        const int TREE_FILE = 10;

        /// <summary>
        /// Built in code in Form1_Load and inserted first on the status strip. AfterSelect writes
        /// the selected link's URL into it, toolStripSplitButton1 copies its text, and Form1_Resize
        /// keeps its width in step with the strip.
        /// </summary>
        private System.Windows.Forms.ToolStripTextBox TxtStatusUrl;

        /// <summary>
        /// Set to the folder of the running assembly with a trailing backslash. gConfPath adds
        /// "Conf\" to it, and that folder holds every list file, its .bak copy, Config.ini,
        /// OrderList.txt, Browser.ini and the Icon cache.
        /// </summary>
        string gMainPath;
        string gConfPath;

        /// <summary>
        /// File name, with ".lst", of the list shown in the tree. TreeSaveToFile writes nothing
        /// while it is empty. It is stored in Config.ini and used at the next start to choose the
        /// list.
        /// </summary>
        string gFavoritesFN;

        /// <summary>
        /// Read from and written to the "Conf" section of Config.ini. The handlers read these flags
        /// each time they run. Only the status bar visibility and the drop-down count are reapplied
        /// by hand after the settings dialog returns OK.
        /// </summary>
        public bool gShowStBar;
        public bool gOneOpen;
        public bool gSelectOpen;
        public bool gMoveItemMess;
        public bool gDeleteItemMess;
        /// <summary>
        /// Raised to at least 4 on load, and applied to CmbBookList.MaxDropDownItems.
        /// </summary>
        public int gDropDownCount;

        /// <summary>
        /// On the first run these default to the main form's Top and Left read just before them.
        /// They are written back to Config.ini on close.
        /// </summary>
        public int gDlgPropertyTop;
        public int gDlgPropertyLeft;

        /// <summary>
        /// Replaced with a new jump list on every JumpListUpdate call.
        /// </summary>
        private JumpList myJumpList;

        /// <summary>
        /// Index of the root node where the next forward search starts. FindExec sets it to the
        /// matched root's index + 1, and it goes back to 0 when nothing is found or the search text
        /// changes.
        /// </summary>
        int FindIndex;

        /// <summary>
        /// The order of steps matters. The Conf folders must exist before any file is read.
        /// OrderList, gFavoritesFN and TxtStatusUrl must all be set before InitBookMake, because
        /// selecting a list loads the tree, selects a node and updates the order list.
        /// </summary>
        void Form1_Load(System.Object sender, System.EventArgs e) {
            System.Reflection.Assembly Asm = System.Reflection.Assembly.GetExecutingAssembly();
            gMainPath = Path.GetDirectoryName(Asm.Location) + @"\";
            gConfPath = gMainPath + @"Conf\";

            if (Directory.Exists(gConfPath) == false) {
                Directory.CreateDirectory(gConfPath);
            }

            if (Directory.Exists(gConfPath + @"Icon\") == false) {
                Directory.CreateDirectory(gConfPath + @"Icon\");
            }

            // Must exist before InitBookMake. Selecting a list runs TreeLoadFromFile, which moves
            // that list's name to the front of OrderList.
            OrderList = new List<string>();
            if (File.Exists(gConfPath + "OrderList.txt")) {
                MyFunction.MyFunc.ReadFromFile(ref OrderList, gConfPath + @"OrderList.txt");
            }


            IniFile ini;
            ini = new IniFile(gConfPath + "Config.ini");

            // With no Config.ini the window opens at 100,100 with a size of 300 by 400. Setting
            // these fires Resize before TxtStatusUrl exists, which is why Form1_Resize checks for
            // null.
            this.Top = ini.ReadInteger("Main", "Form_Top", 100);
            this.Left = ini.ReadInteger("Main", "Form_Left", 100);
            this.Width = ini.ReadInteger("Main", "Form_Width", 300);
            this.Height = ini.ReadInteger("Main", "Form_Height", 400);

            gFavoritesFN = ini.ReadString("Main", "FavoritesFN", "");

            // Index in the browser drop-down, counting the fixed first item. -1 matches no item,
            // so the default item stays checked.
            gBrowserIdx = ini.ReadInteger("Main", "BrowserIdx", -1);

            gShowStBar = ini.ReadBoolean("Conf", "ShowStBar", true);
            gOneOpen = ini.ReadBoolean("Conf", "OneOpen", false);
            gSelectOpen = ini.ReadBoolean("Conf", "SelectOpen", true);
            gMoveItemMess = ini.ReadBoolean("Conf", "MoveItemMess", true);
            gDeleteItemMess = ini.ReadBoolean("Conf", "DeleteItemMess", true);
            gDropDownCount = ini.ReadInteger("Conf", "DropDownCount", 8);
            if (gDropDownCount < 4) {
                gDropDownCount = 4;
            }

            // Falls back to the form position just read, so the property dialog first opens over
            // the main window.
            gDlgPropertyTop = ini.ReadInteger("Conf", "DlgPropertyTop", this.Top);
            gDlgPropertyLeft = ini.ReadInteger("Conf", "DlgPropertyLeft", this.Left);


            // Created before InitBookMake because selecting a list selects its first node, and
            // AfterSelect writes to this box. Its width is the strip width minus the split button
            // and 20 pixels, the same formula as in Form1_Resize.
            TxtStatusUrl = new System.Windows.Forms.ToolStripTextBox();
            TxtStatusUrl.AutoSize = false;
            TxtStatusUrl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            TxtStatusUrl.BackColor = statusStrip1.BackColor;
            TxtStatusUrl.Width = statusStrip1.Width - toolStripSplitButton1.Width - 20;
            statusStrip1.Items.Insert(0, TxtStatusUrl);

            statusStrip1.Visible = gShowStBar;

            TxtStatusUrl.Text = "";


            // Passes the saved file name without its extension, so "Work.lst" becomes "Work". When
            // no list has that name, InitBookMake falls back to the first list it found.
            InitBookMake(Path.GetFileNameWithoutExtension(gFavoritesFN));

            CmbBookList.MaxDropDownItems = gDropDownCount;


            // コンボの初期化
            if (CmbBookList.Items.Count == 0) {
                // When no .lst file exists anywhere under Conf, an empty list is written under a
                // fixed name and the menus are rebuilt so that it is selected. If that write
                // throws, Load returns here, and the browser drop-down is then left with no items.
                List<string> TmpArray = new List<string>();
                string file = gConfPath + "デフォルト" + ".lst";
                // Every list file is read and written as Shift_JIS, so titles and URLs are limited
                // to what that encoding holds.
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                try {
                    File.WriteAllLines(file, TmpArray.ToArray(), enc);
                } catch {
                    return;
                }
                InitBookMake("デフォルト");
            }


            // ブラウザメニュー作成
            ToolStripMenuItem ddm;

            // The fixed first browser entry has an empty Tag. Choosing it sets gExecBrowser to "".
            // It starts checked and is unchecked only when a saved index matches a Browser.ini
            // entry.
            ddm = new System.Windows.Forms.ToolStripMenuItem();
            ddm.Text = "デフォルト";
            ddm.Tag = "";
            ddm.Click += openMenuItem_Click;
            toolStripDropDownButton1.DropDownItems.Add(ddm);
            ddm.CheckOnClick = true;
            ddm.Checked = true;
            ToolStripMenuItem ddmDefault = ddm;


            // Each Browser.ini line is trimmed and split at tabs into display text (field 0) and
            // executable path (field 1). The loop index idx also names the cached icon file for
            // that line.
            gExecBrowser = "";
            List<string> reader = new List<string>();
            if (File.Exists(gConfPath + "Browser.ini")) {
                MyFunction.MyFunc.ReadFromFile(ref reader, gConfPath + "Browser.ini");
                for (int idx = 0; idx < reader.Count; idx++) {
                    string str = reader[idx].Trim();
                    string Text = MyFunc.GetCommaData(str, "\t", 0);
                    string Exec = MyFunc.GetCommaData(str, "\t", 1);


                    ddm = new System.Windows.Forms.ToolStripMenuItem();
                    ddm.Text = Text;
                    ddm.Tag = Exec;
                    try {
                        // Browser icons are cached as Conf\Icon\<line index>.png. On a miss, the
                        // icon is pulled from the exe and saved; an exe that is gone leaves the
                        // item without one. If the browser lines are reordered, the cached icons
                        // no longer match their entries.
                        ddm.Image = Image.FromFile(gConfPath + @"Icon\" + idx + ".png");
                    } catch {
                        if (File.Exists(Exec)) {
                            ddm.Image = System.Drawing.Icon.ExtractAssociatedIcon(Exec).ToBitmap();
                            ddm.Image.Save(gConfPath + @"Icon\" + idx + ".png", ImageFormat.Png);
                        }
                    }
                    ddm.Click += openMenuItem_Click;

                    // num is the item's position in the drop-down. The default item sits at 0, so
                    // the first Browser.ini line gets 1. When num equals the saved gBrowserIdx,
                    // that browser is checked, made current and its icon shown on the button.
                    int num = toolStripDropDownButton1.DropDownItems.Add(ddm);
                    ddm.CheckOnClick = true;
                    if (num == gBrowserIdx) {
                        ddm.Checked = true;
                        gExecBrowser = (string)ddm.Tag;
                        ddmDefault.Checked = false;
                        toolStripDropDownButton1.Image = ddm.Image;
                    }
                }
            }



        }
        int gBrowserIdx;

        string gExecBrowser;

        /// <summary>
        /// Works like a radio group. Every item is unchecked, then the clicked one is checked.
        /// CheckOnClick has already toggled the clicked item, so clicking the current browser would
        /// otherwise leave nothing checked.
        /// </summary>
        private void openMenuItem_Click(object sender, EventArgs e) {
            for (int idx = 0; idx < toolStripDropDownButton1.DropDownItems.Count; idx++) {
                ((ToolStripMenuItem)toolStripDropDownButton1.DropDownItems[idx]).Checked = false;
            }
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            item.Checked = true;
            gExecBrowser = (string)item.Tag;
            // The index is found the same way as num in Form1_Load, so the value saved on close
            // picks the same item at the next start.
            gBrowserIdx = item.Owner.Items.IndexOf(item);
            // Items with no icon, such as the default entry or a browser whose exe was missing,
            // show the built-in img012 image on the button.
            if (item.Image != null) {
                toolStripDropDownButton1.Image = item.Image;
            } else {
                toolStripDropDownButton1.Image = BookMarker.Properties.Resources.img012;
            }
        }

        /// <summary>
        /// An argument such as "List+Work" selects the list "Work". JumpListUpdate gives its links
        /// arguments of this form. A name that is not in the combo box is ignored. Setting
        /// SelectedIndex saves the current tree and loads the named one.
        /// </summary>
        private void Form1_Shown(System.Object sender, System.EventArgs e) {


            // 引数を確認.
            string param;
            string[] args = System.Environment.GetCommandLineArgs();
            foreach (string p in args) {
                if (p.IndexOf("List+") == 0) {
                    // Start 1 and count 1 remove only the first "List+", so "List+A List+B" would
                    // become "A List+B".
                    param = Microsoft.VisualBasic.Strings.Replace(p, "List+", "", 1, 1, Microsoft.VisualBasic.CompareMethod.Binary);
                    int rc = CmbBookList.Items.IndexOf(param);
                    if (rc > -1) {
                        // 引数のリストを開く
                        CmbBookList.SelectedIndex = rc;
                    }
                }
            }

        }



        /// <summary>
        /// Rebuilds the combo box and the copy, move and delete drop-downs from every .lst file
        /// under Conf, subfolders included. All four collections are filled in the same order, so
        /// index i refers to the same list in each. PmnDeleteList_DropDownItemClicked and
        /// TreeLoadFromFile rely on this. Each item's ToolTipText holds the list name that the
        /// drop-down handlers read.
        /// </summary>
        private void InitBookMake(string FavoritesName) {
            // 指定フォルダ以下すべてのリストファイルを取得
            string[] regFiles = System.IO.Directory.GetFiles(gConfPath, "*.lst", System.IO.SearchOption.AllDirectories);

            CmbBookList.Items.Clear();
            PmnCopy.DropDownItems.Clear();
            PmnMove.DropDownItems.Clear();
            PmnDeleteList.DropDownItems.Clear();
            for (int i = 0; i < regFiles.Length; i++) {
                // 絶対パスの取得
                string FullName = regFiles[i];
                string fn = Path.GetFileNameWithoutExtension(FullName);
                CmbBookList.Items.Add(fn);

                PmnCopy.DropDownItems.Add(fn).ToolTipText = fn;
                PmnMove.DropDownItems.Add(fn).ToolTipText = fn;
                PmnDeleteList.DropDownItems.Add(fn).ToolTipText = fn;

                // Every rebuild copies each list to "<name>.bak" in the Conf folder itself and
                // overwrites any earlier copy. For example, "Conf\Sub\A.lst" is copied to
                // "Conf\A.bak".
                File.Copy(FullName, gConfPath + fn + ".bak", true);

            }
            // Chooses the named list, or else the first list, or else none. Items.Clear has
            // already reset the selection, so a new index raises SelectedIndexChanged, which loads
            // the tree.
            int idx = CmbBookList.Items.IndexOf(FavoritesName);
            if (idx > -1) {
                CmbBookList.SelectedIndex = idx;
            } else {
                if (CmbBookList.Items.Count > 0) {
                    CmbBookList.SelectedIndex = 0;
                } else {
                    CmbBookList.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// TxtStatusUrl is null during the Resize events raised while Form1_Load sets the window
        /// size.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e) {
            if (TxtStatusUrl != null) {
                TxtStatusUrl.Width = statusStrip1.Width - toolStripSplitButton1.Width - 20;
            }
        }

        /// <summary>
        /// List names in most-recently-opened order. TreeLoadFromFile moves each opened list to the
        /// front. The list is saved to OrderList.txt and gives the order of the jump list tasks.
        /// </summary>
        List<string> OrderList;

        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {

        }

        /// <summary>
        /// Saves the shown tree first, while gFavoritesFN still names its file. Then it writes the
        /// list order and every setting to Config.ini.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e) {

            TreeSaveToFile();


            MyFunction.MyFunc.SaveToFile(OrderList, gConfPath + "OrderList.txt");

            IniFile ini;
            ini = new IniFile(gConfPath + "Config.ini");

            ini.WriteInteger("Main", "Form_Top", this.Top);
            ini.WriteInteger("Main", "Form_Left", this.Left);
            ini.WriteInteger("Main", "Form_Width", this.Width);
            ini.WriteInteger("Main", "Form_Height", this.Height);

            ini.WriteString("Main", "FavoritesFN", gFavoritesFN);
            ini.WriteInteger("Main", "BrowserIdx", gBrowserIdx);

            ini.WriteBoolean("Conf", "ShowStBar", gShowStBar);
            ini.WriteBoolean("Conf", "OneOpen", gOneOpen);
            ini.WriteBoolean("Conf", "SelectOpen", gSelectOpen);
            ini.WriteBoolean("Conf", "MoveItemMess", gMoveItemMess);
            ini.WriteBoolean("Conf", "DeleteItemMess", gDeleteItemMess);
            ini.WriteInteger("Conf", "DropDownCount", gDropDownCount);
            ini.WriteInteger("Conf", "DlgPropertyTop", gDlgPropertyTop);
            ini.WriteInteger("Conf", "DlgPropertyLeft", gDlgPropertyLeft);

            ini.SaveToFile();

        }



        /// <summary>
        /// Returns at once while the left button is down. Mouse clicks and drag-over selections
        /// therefore change neither the status text nor the expanded state. Keyboard moves and
        /// selections made in code do update them.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            if ((MouseButtons & MouseButtons.Left) == MouseButtons.Left) {
                // 左ボタンが押されていたら何にもしない
                return;
            }
            TreeNode SelNode = TreeBookmark.SelectedNode;
            if (SelNode != null) {
                string Url = MyFunc.GetCommaData(SelNode.Tag.ToString(), "\t", 1);
                // A URL field longer than 5 characters counts as a link here. A folder keeps a
                // short colour number in that field. A field of exactly 5 characters is saved as a
                // link by ExecSaveData (>= 5) but is handled here as a folder.
                if (Url.Length > 5) {
                    TxtStatusUrl.Text = Url;
                    toolStripSplitButton1.Enabled = true;
                } else {
                    TxtStatusUrl.Text = "";
                    toolStripSplitButton1.Enabled = false;
                    if (gSelectOpen) {
                        SelNode.Expand();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the selected node's URL with the chosen browser. Folders, whose field is 5
        /// characters or fewer, are left to the TreeView's own double-click expand and collapse.
        /// </summary>
        private void treeView1_DoubleClick(object sender, EventArgs e) {
            if (TreeBookmark.SelectedNode == null) {
                return;
            }
            string Url = MyFunc.GetCommaData(TreeBookmark.SelectedNode.Tag.ToString(), "\t", 1);
            if (Url.Length > 5) {
                MyFunction.MyFunc.FileExecute(Url, gExecBrowser, false);

            }

        }

        /// <summary>
        /// Does nothing when "&lt;name&gt;.lst" is not directly in Conf. The current tree is saved
        /// before it is cleared, but only when the file really changes, so edits such as drags,
        /// expands and property changes reach the old file.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e) {
            string FavoritesName = CmbBookList.Text;
            if (System.IO.File.Exists(gConfPath + FavoritesName + ".lst")) {
                // gFavoritesFN still names the old list at this point, so TreeSaveToFile writes
                // the tree to the file it was loaded from.
                if (gFavoritesFN != (FavoritesName + ".lst")) {
                    TreeSaveToFile();
                }
                gFavoritesFN = FavoritesName + ".lst";
                TreeLoadFromFile(FavoritesName);

                if (TreeBookmark.Nodes.Count > 0) {
                    TreeBookmark.SelectedNode = TreeBookmark.Nodes[0];
                    TreeBookmark.Focus();
                }

            }
        }




        /// <summary>
        /// Rewrites the whole current list file from the live tree on every call. It is called
        /// after most edits and on every list switch.
        /// </summary>
        private void TreeSaveToFile() {
            TreeBookmark.BeginUpdate();

            List<string> tList = new List<string>();

            CallSaveData(TreeBookmark, ref tList);

            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");

            // With no list chosen, the built lines are dropped and no file is written.
            if (gFavoritesFN != "") {
                System.IO.File.WriteAllLines(gConfPath + gFavoritesFN, tList.ToArray(), enc);
            }
            TreeBookmark.EndUpdate();
        }

        private void ExecSaveData(TreeNode treeNode, ref List<string> tList) {
            string tStr, tUrl, tMemo;
            string flg = "";
            string round = "";

            string tTag = treeNode.Tag.ToString();

            tStr = MyFunc.GetCommaData(tTag, "\t", 0);
            tUrl = MyFunc.GetCommaData(tTag, "\t", 1);
            tMemo = MyFunc.GetCommaData(tTag, "\t", 3);

            // A URL field of 5 or more characters is saved as a link (flag "2"), with a round mark
            // only when checked. Anything shorter is a folder: "0" when expanded and "1" when
            // collapsed. A folder's round mark is therefore dropped here.
            if (tUrl.Length >= 5) {
                flg = "2";
                if (treeNode.Checked) {
                    round = "1";
                }
            } else {
                if (treeNode.IsExpanded) {
                    flg = "0";
                } else {
                    flg = "1";
                }
            }

            // The leading tab count is the node's depth, and TreeLoadFromFile uses it to rebuild
            // the nesting. The title is taken from Tag field 0, so the Tag, not the node's Text,
            // decides what is saved.
            string tLine = MyFunction.MyFunc.RepeatText(treeNode.Level, "\t") + tStr + "\t" + tUrl + "\t" + flg + "\t" + tMemo + "\t" + round;
            tList.Add(tLine);

            foreach (TreeNode tn in treeNode.Nodes) {
                ExecSaveData(tn, ref tList);
            }

        }

        /// <summary>
        /// Visits the roots in display order, so the file keeps the tree's order.
        /// </summary>
        private void CallSaveData(TreeView treeView, ref List<string> tList) {
            foreach (TreeNode n in treeView.Nodes) {
                ExecSaveData(n, ref tList);
            }
        }




        /// <summary>
        /// Rebuilds the tree from a list file, and a missing file gives an empty tree. Each line's
        /// CntTab is compared with the previous line's. A larger value makes a child of the
        /// previous node, an equal one a sibling, and a smaller one a child of the nearest earlier
        /// node one level up, or a root. For "A", "\tB", "\tC", "D", B and C go under A, and D
        /// becomes a root.
        /// </summary>
        private void TreeLoadFromFile(string ListName) {

            string CONF_FILE = gConfPath + ListName + ".lst";
            List<string> lines;
            if (System.IO.File.Exists(CONF_FILE)) {
                lines = new List<string>(System.IO.File.ReadAllLines(CONF_FILE, System.Text.Encoding.GetEncoding("Shift_JIS")));
            } else {
                lines = new List<string>();
            }

            // -1 means no line has been placed yet, so the first line always becomes a root
            // whatever its indentation.
            int LastLevel = -1;
            string StrLine;
            string Url;
            int CntTab;
            string TmpStr;
            string TmpFlg;
            string TmpMemo;
            string TmpRnd;
            TreeNode pTnd = null;
            TreeNode ppTnd;
            // Holds the flag of the most recent folder line ("0" or "1"), or "" before any folder.
            // Link lines leave it unchanged. It decides whether a parent gets expanded when a
            // child is attached to it.
            string Flg = "";

            TreeBookmark.BeginUpdate();
            TreeBookmark.Nodes.Clear();

            for (int i = 0; i < lines.Count; i++) {

                StrLine = lines[i];
                CntTab = MyFunc.StrCountLeft(StrLine, "\t");
                // Trimmed after the tab count is taken, so the fields are read without the
                // indentation. Trim also removes trailing whitespace.
                StrLine = StrLine.Trim();

                TmpStr = MyFunc.GetCommaData(StrLine, "\t", 0);
                Url = MyFunc.GetCommaData(StrLine, "\t", 1);
                TmpFlg = MyFunc.GetCommaData(StrLine, "\t", 2);
                TmpMemo = MyFunc.GetCommaData(StrLine, "\t", 3);
                TmpRnd = MyFunc.GetCommaData(StrLine, "\t", 4);

                // Any deeper line becomes a direct child of the previous node, even if it has
                // several more tabs than the line before it.
                if (LastLevel == -1) {
                    // 最初のノード
                    ppTnd = null;
                    pTnd = TreeBookmark.Nodes.Add(TmpStr);
                } else if (CntTab > LastLevel) {
                    // 子ノード
                    ppTnd = pTnd;
                    pTnd = ppTnd.Nodes.Add(TmpStr);
                    // The parent is expanded when the last folder line was saved as expanded, or
                    // when no folder line has been seen yet.
                    if (Flg == "" || Flg == "0") {
                        ppTnd.Expand();
                    }
                } else if (CntTab == LastLevel) {
                    // 兄弟ノード
                    if (pTnd != null) {
                        // A sibling goes under the previous node's parent, or becomes a root when
                        // the previous node is a root.
                        ppTnd = pTnd.Parent;
                        if (ppTnd != null) {
                            pTnd = ppTnd.Nodes.Add(TmpStr);
                        } else {
                            pTnd = TreeBookmark.Nodes.Add(TmpStr);
                        }
                    } else {
                        pTnd = TreeBookmark.Nodes.Add(TmpStr);
                    }


                } else if (CntTab < LastLevel) {
                    // 祖先ノード
                    TreeNode pcTnd = null;
                    // For CntTab 0 there is no node at depth -1, so pcTnd stays null and the line
                    // becomes a root.
                    CallFindParent(TreeBookmark, CntTab, ref pcTnd);
                    if (pcTnd != null) {
                        ppTnd = pcTnd;
                        pTnd = ppTnd.Nodes.Add(TmpStr);
                    } else {
                        ppTnd = null;
                        pTnd = TreeBookmark.Nodes.Add(TmpStr);
                    }

                    if (ppTnd != null) {
                        // When coming back up, the found parent is expanded only for flag "0". The
                        // "" case used for children is not taken here.
                        if (Flg == "0") {
                            ppTnd.Expand();
                        }
                    }
                }



                int No;

                // Folder or link is decided by the flag field here. The other handlers decide it
                // by the length of the URL field.
                if (TmpFlg == "" || TmpFlg == "0") {
                    // TMP_FLG = ""->OLD TAG  "0"->FLEAR TAG
                    Flg = "0";
                    pTnd.Expand();
                    // The URL field of a folder is its colour number; one that does not parse
                    // gives colour 0.
                    Int32.TryParse(Url, out No);
                    pTnd.ToolTipText = TmpStr + "\r\n" + TmpMemo;
                    // The image is the open-folder base plus the colour, so colour 0 gives 1 and
                    // colour 11 gives 12.
                    pTnd.ImageIndex = TREE_FDR_OPEN + No;
                    pTnd.SelectedImageIndex = TREE_FDR_OPEN + No;

                } else if (TmpFlg == "1") {
                    Flg = "1";
                    Int32.TryParse(Url, out No);
                    pTnd.ToolTipText = TmpStr + "\r\n" + TmpMemo;
                    pTnd.ImageIndex = TREE_FDR_CLOSE + No;
                    pTnd.SelectedImageIndex = TREE_FDR_CLOSE + No;
                } else {
                    // The tooltip shows the URL cut to at most 50 Shift_JIS bytes. TakeWhile keeps
                    // characters while the encoded prefix fits. An 80-character ASCII URL keeps 50
                    // characters, and a run of two-byte characters keeps 25.
                    int Length = 50;
                    System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                    var query = Url.ToArray().TakeWhile((c, j) => enc.GetByteCount(Url.Substring(0, j + 1)) <= Length);
                    string sub = new string(query.ToArray());
                    pTnd.ToolTipText = TmpStr + "\r\n" + sub + "\r\n" + TmpMemo;

                    int ImgIdx = GetImageNo(Url);
                    pTnd.ImageIndex = ImgIdx;
                    pTnd.SelectedImageIndex = ImgIdx;

                    // Any non-empty round field checks the node. Folders are never checked on
                    // load.
                    if (TmpRnd != "") {
                        pTnd.Checked = true;
                    }
                }

                // The Tag holds the whole trimmed line, including its flag and round fields as
                // read. ExecSaveData recomputes those two fields when it saves.
                pTnd.Tag = lines[i].Trim();

                LastLevel = CntTab;
            }

            // Disables the entry for the list being shown in the copy, move and delete drop-downs,
            // so a node cannot be sent to its own list and the open list cannot be deleted. Index
            // idx refers to the same list in all three drop-downs because InitBookMake fills them
            // in the same order.
            for (int idx = 0; idx < PmnCopy.DropDownItems.Count; idx++) {
                if (PmnCopy.DropDownItems[idx].Text == ListName) {
                    PmnCopy.DropDownItems[idx].Enabled = false;
                    PmnMove.DropDownItems[idx].Enabled = false;
                    PmnDeleteList.DropDownItems[idx].Enabled = false;
                } else {
                    PmnCopy.DropDownItems[idx].Enabled = true;
                    PmnMove.DropDownItems[idx].Enabled = true;
                    PmnDeleteList.DropDownItems[idx].Enabled = true;
                }
            }

            TreeBookmark.EndUpdate();
            // Moves the list to the front of the order. For example, [A, B, C] becomes [C, A, B]
            // when C is opened. The order is saved at once.
            OrderList.Remove(ListName);
            OrderList.Insert(0, ListName);
            MyFunction.MyFunc.SaveToFile(OrderList, gConfPath + "OrderList.txt");
            // The jump list is rebuilt only while the window shows on the taskbar.
            if (this.ShowInTaskbar) {
                JumpListUpdate();
            }

        }

        /// <summary>
        /// Visits every node and does not stop early, so ParentNode ends up as the last node at
        /// depth Level-1 in preorder.
        /// </summary>
        private void ExecFindParent(TreeNode treeNode, Int32 Level, ref TreeNode ParentNode) {
            if (treeNode.Level == Level - 1) {
                ParentNode = treeNode;
            }

            // Call the procedure recursively.
            foreach (TreeNode tn in treeNode.Nodes) {
                ExecFindParent(tn, Level, ref ParentNode);
            }
        }

        /// <summary>
        /// The tree is still being built line by line, so the last node at the wanted depth in
        /// preorder is the nearest earlier line at that depth. That is the parent the indentation
        /// implies. Level 0 matches no node and leaves ParentNode null.
        /// </summary>
        private void CallFindParent(TreeView treeView, Int32 Level, ref TreeNode ParentNode) {
            foreach (TreeNode n in treeView.Nodes) {

                ExecFindParent(n, Level, ref ParentNode);

            }
        }



        private int GetImageNo(string Url) {
            int No = -1;
            if (Url.IndexOf(":\\") > -1) {
                No = TREE_FILE;
            } else if (Url.IndexOf(".nicovideo.jp/watch/") > -1) {
                No = TREE_NICO_URL;
            } else if (Url.IndexOf(".nicovideo.jp/mylist/") > -1) {
                No = TREE_NICOLIST_URL;
            } else if (Url.IndexOf(".nicovideo.jp/tag/") > -1) {
                No = TREE_NICOLIST_URL;
            } else if (Url.IndexOf(".nicovideo.jp/search/") > -1) {
                No = TREE_NICOLIST_URL;
            } else if (Url.IndexOf(".nicovideo.jp/user/") > -1) {
                No = TREE_NICOUSER_URL;
            } else if (Url.IndexOf(".nicovideo.jp/community/") > -1) {
                No = TREE_NICOCOMM_URL;
            } else if (Url.IndexOf("://www.youtube.com/") > -1) {
                No = TREE_YOUTUBE_URL;
            } else {
                No = TREE_URL;
            }

            return No;

        }

        /// <summary>
        /// Only nodes with children switch images. The colour comes from Tag field 1, and a field
        /// that does not parse counts as 0, so colour 13 gives closed image 15.
        /// </summary>
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e) {
            if (e.Node.Nodes.Count > 0) {

                int TmpImg;
                if (!Int32.TryParse(MyFunc.GetCommaData(e.Node.Tag.ToString(), "\t", 1), out TmpImg)) {
                    TmpImg = 0;
                }
                e.Node.ImageIndex = TREE_FDR_CLOSE + TmpImg;
                e.Node.SelectedImageIndex = TREE_FDR_CLOSE + TmpImg;
            }
        }

        /// <summary>
        /// With gOneOpen set, expanding a folder by mouse or key first collapses every expanded
        /// sibling, or every expanded root for a root folder. Code calls have Action Unknown and
        /// are let through, so the Expand calls in TreeLoadFromFile keep their saved states.
        /// Collapse(false) leaves the states of deeper nodes as they were.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            if (gOneOpen && e.Action != TreeViewAction.Unknown) {
                if (e.Node.Nodes.Count > 0) {
                    TreeBookmark.BeginUpdate();

                    TreeNode pNode = e.Node.Parent;
                    if (pNode != null) {
                        for (int i = 0; i < pNode.Nodes.Count; i++) {
                            if (pNode.Nodes[i].IsExpanded) {
                                pNode.Nodes[i].Collapse(false);
                            }
                        }
                    } else {
                        for (int i = 0; i < TreeBookmark.Nodes.Count; i++) {
                            if (TreeBookmark.Nodes[i].IsExpanded) {
                                TreeBookmark.Nodes[i].Collapse(false);
                            }
                        }
                    }

                    TreeBookmark.EndUpdate();
                }
            }
        }

        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e) {
            if (e.Node.Nodes.Count > 0) {

                int TmpImg;
                if (!Int32.TryParse(MyFunc.GetCommaData(e.Node.Tag.ToString(), "\t", 1), out TmpImg)) {
                    TmpImg = 0;
                }
                e.Node.ImageIndex = TREE_FDR_OPEN + TmpImg;
                e.Node.SelectedImageIndex = TREE_FDR_OPEN + TmpImg;

            }

        }


        /// <summary>
        /// Count &gt; -1 holds for every node, so each check change made by the user is cancelled.
        /// Check marks change only from code, where Action is Unknown: loading, the property
        /// dialog, new bookmarks and dropped items.
        /// </summary>
        private void TreeBookmark_BeforeCheck(object sender, TreeViewCancelEventArgs e) {
            if (e.Action != TreeViewAction.Unknown) {
                if (e.Node.Nodes.Count > -1) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Where the new folder goes: a selected node with children receives it, a childless
        /// selected node gets it as a sibling under its parent, and with no selection or a
        /// childless root it becomes a root. The tree is saved, then the new folder is selected.
        /// </summary>
        private void PmnNewFolder_Click(object sender, EventArgs e) {
            TreeNode pNode = null;

            pNode = TreeBookmark.SelectedNode;
            if (pNode != null) {
                if (pNode.Nodes.Count == 0) {
                    pNode = pNode.Parent;
                }
            }

            // InputBox returns "" on Cancel, and an empty name adds nothing.
            string wTitle = Interaction.InputBox("フォルダ名", "Book Marker", "新規フォルダ", this.Left, this.Top + 50);
            if (wTitle != "") {
                TreeNode cNode = null;
                if (pNode != null) {
                    cNode = pNode.Nodes.Add(wTitle);
                } else {
                    cNode = TreeBookmark.Nodes.Add(wTitle);
                }
                cNode.ToolTipText = wTitle;
                // The image is TREE_FDR_CLOSE with colour 0. The Tag gives colour "0" and flag "1",
                // which makes it a collapsed folder.
                cNode.ImageIndex = TREE_FDR_CLOSE;
                cNode.SelectedImageIndex = TREE_FDR_CLOSE;
                cNode.Tag = wTitle + "\t" + "0" + "\t" + "1" + "\t" + "" + "\t" + "";
                cNode.Collapse();

                TreeSaveToFile();

                TreeBookmark.SelectedNode = cNode;
            }
        }


        private void PmnNewBookmark_Click(object sender, EventArgs e) {
            TreeNode pNode = null;

            pNode = TreeBookmark.SelectedNode;
            if (pNode != null) {
                if (pNode.Nodes.Count == 0) {
                    pNode = pNode.Parent;
                }
            }


            string wTitle = "";
            string vUrl = "http://";
            string vFlg = "";
            string vText = "";
            string folName = "";
            string vRound = "";

            bool Round = false;
            bool NodeExistif = false;

            FrmProperty frmProperty = new FrmProperty(this, wTitle, vUrl, vText, folName, Round, NodeExistif);
            DialogResult ret;
            ret = frmProperty.ShowDialog(this);
            if (ret == DialogResult.OK) {
                wTitle = frmProperty.EdtTitle.Text;
                vUrl = frmProperty.EdtUrl.Text;
                vText = frmProperty.EdtText.Text;
                // Every hyphen in the memo is stored as a colon, so "2-3" is saved as "2:3".
                // PmnProperty_Click and MakeNode do the same.
                vText = vText.Replace('-', ':');
                if (frmProperty.ChkRound.Checked) {
                    vRound = "1";
                }

                TreeNode cNode = null;

                if (pNode != null) {
                    cNode = pNode.Nodes.Add(wTitle);
                } else {
                    cNode = TreeBookmark.Nodes.Add(wTitle);
                }
                cNode.ToolTipText = wTitle;

                // A URL shorter than 5 characters is treated as a folder colour number; one that
                // does not parse gives colour 0.
                if (vUrl.Length < 5) {
                    vFlg = "1";
                    int No;
                    Int32.TryParse(vUrl, out No);
                    cNode.ImageIndex = TREE_FDR_CLOSE + No;
                    cNode.SelectedImageIndex = TREE_FDR_CLOSE + No;
                } else {
                    vFlg = "2";
                    int No;
                    No = GetImageNo(vUrl);
                    cNode.ImageIndex = No;
                    cNode.SelectedImageIndex = No;
                }
                cNode.ToolTipText = wTitle + "\r\n" + vUrl + "\r\n" + vText;
                // The fields are joined in the order TreeLoadFromFile reads them (title, URL,
                // flag, memo, round), so the node saves and reloads the same way.
                cNode.Tag = wTitle + "\t" + vUrl + "\t" + vFlg + "\t" + vText + "\t" + vRound;
                cNode.Checked = frmProperty.ChkRound.Checked;

                TreeSaveToFile();
                TreeBookmark.SelectedNode = cNode;
            }
            // Disposed on every path, since a form shown with ShowDialog is hidden, not disposed,
            // when it closes.
            frmProperty.Dispose();
        }

        /// <summary>
        /// Appends the selected node and its subtree to the end of another list file, after
        /// confirming every time. The top line is the node's Tag with no indent. Its descendants
        /// are indented by their depth below it. The Tag's flag is the one from the last load or
        /// edit, not the live expanded state.
        /// </summary>
        private void PmnCopy_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            TreeNode selNode = TreeBookmark.SelectedNode;
            if (selNode == null) {
                return;
            }
            
            string title = selNode.Text;
            string pName = e.ClickedItem.ToolTipText;
            if (System.Windows.Forms.MessageBox.Show(title + " を " + pName + " に作成します。", "Book Marker", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK) {

                // フォルダをコピー
                string TmpCopyListNm;
                TmpCopyListNm = gConfPath + pName + ".lst";

                List<string> readFile;
                readFile = new List<string>(System.IO.File.ReadAllLines(TmpCopyListNm, System.Text.Encoding.GetEncoding("Shift_JIS")));

                // The first line has no leading tabs, so the copied node becomes a root of the
                // target list.
                readFile.Add(selNode.Tag.ToString());
                if (selNode.Nodes.Count > 0) {
                    CallCopyData(selNode.Nodes, selNode.Level, ref readFile);
                }

                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");


                File.WriteAllLines(TmpCopyListNm, readFile.ToArray(), enc);
            }
        }

        private void ExecCopyData(TreeNodeCollection nodes, TreeNode treeNode, int tLevel, ref List<string> tList) {
            // The indent is the depth below the copied node. For a copy made from a level-2 node,
            // a level-3 child gets one tab and a level-4 grandchild gets two.
            string tIndent = MyFunction.MyFunc.RepeatText((treeNode.Level - tLevel), "\t");
            tList.Add(tIndent + treeNode.Tag.ToString());

            foreach (TreeNode tn in treeNode.Nodes) {
                ExecCopyData(nodes, tn, tLevel, ref tList);
            }
        }

        private void CallCopyData(TreeNodeCollection nodes, int tLevel, ref List<string> tList) {

            foreach (TreeNode tn in nodes) {
                ExecCopyData(nodes, tn, tLevel, ref tList);
            }
        }

        /// <summary>
        /// Uses the same append as PmnCopy_DropDownItemClicked, with confirmation only when
        /// gMoveItemMess is set. After that the node is taken out of this tree and this list is
        /// saved.
        /// </summary>
        private void PmnMove_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            TreeNode selNode = TreeBookmark.SelectedNode;
            if (selNode == null) {
                return;
            }

            string title = selNode.Text;
            string pName = e.ClickedItem.ToolTipText;

            string Msg = title + " を " + pName + " へ移動します。";
            DialogResult ret = DialogResult.OK;
            if (gMoveItemMess) {
                ret = System.Windows.Forms.MessageBox.Show(Msg, "Book Marker", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            }
            if (ret == DialogResult.OK) {
                string TmpCopyListNm = gConfPath + pName + ".lst";

                List<string> readFile;
                readFile = new List<string>(System.IO.File.ReadAllLines(TmpCopyListNm, System.Text.Encoding.GetEncoding("Shift_JIS")));

                readFile.Add(selNode.Tag.ToString());
                if (selNode.Nodes.Count > 0) {
                    CallCopyData(selNode.Nodes, selNode.Level, ref readFile);
                }

                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");

                // The target file is written before the node is removed, so if the write throws,
                // the node stays in this list.
                File.WriteAllLines(TmpCopyListNm, readFile.ToArray(), enc);

                selNode.Remove();
                TreeSaveToFile();
            }
        }




        /// <summary>
        /// Removes the selected node with its whole subtree, with confirmation only when
        /// gDeleteItemMess is set, and saves the list at once.
        /// </summary>
        private void PmnDelete_Click(object sender, EventArgs e) {
            TreeNode selNode = TreeBookmark.SelectedNode;

            if (selNode != null) {
                string Msg = selNode.Text + " を削除します。";
                DialogResult ret = DialogResult.OK;
                if (gDeleteItemMess) {
                    ret = System.Windows.Forms.MessageBox.Show(Msg, "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                }
                if (ret == DialogResult.OK) {
                    selNode.Remove();
                    TreeSaveToFile();
                }
            }
        }

        /// <summary>
        /// Moves the selection to the next visible row, stepping into expanded folders. It opens
        /// that row when it is a link, so repeated use walks down the list one entry at a time.
        /// </summary>
        private void PmnNext_Click(object sender, EventArgs e) {
            TreeNode pNode = null;
            if (TreeBookmark.SelectedNode == null) {
                return;
            }
            pNode = TreeBookmark.SelectedNode.NextVisibleNode;
            if (pNode != null) {
                TreeBookmark.SelectedNode = pNode;
                string Url = MyFunc.GetCommaData(pNode.Tag.ToString(), "\t", 1);
                if (Url.Length > 5) {
                    MyFunction.MyFunc.FileExecute(Url, gExecBrowser, false);
                }
            }
        }

        /// <summary>
        /// Starts the walk in the "before selection" state. Each call opens the first checked link
        /// after the selected node and selects it, so pressing F11 again moves to the next one.
        /// With nothing selected, or no checked link after it, nothing opens.
        /// </summary>
        private void PmnRound_Click(object sender, EventArgs e) {
            int exec = -1;

            CallRound(TreeBookmark, TreeBookmark.SelectedNode, ref exec);

        }

        /// <summary>
        /// State is -1 before the selected node is reached, 0 after it, and 1 once a link has been
        /// opened. Reaching 1 stops the walk.
        /// </summary>
        private void ExecRound(TreeView treeView, TreeNode treeNode, TreeNode tSelNode, ref int State) {
            if (treeNode == tSelNode) {
                State = 0;
            } else {
                if (State == 0) {
                    // Only checked nodes without children are opened. Check marks come from the
                    // round field, which is kept only for links.
                    if (treeNode.Checked && treeNode.Nodes.Count == 0) {
                        treeView.SelectedNode = treeNode;
                        MyFunction.MyFunc.FileExecute(MyFunc.GetCommaData(treeNode.Tag.ToString(), "\t", 1), gExecBrowser, false);
                        State = 1;
                    }
                }

            }

            // Checking State before each child ends the walk in this subtree once a link is open.
            // CallRound does the same for the remaining roots.
            foreach (TreeNode tn in treeNode.Nodes) {
                if (State > 0) {
                    return;
                }
                ExecRound(treeView, tn, tSelNode, ref State);
            }
        }

        private void CallRound(TreeView treeView, TreeNode tSelNode, ref int State) {

            foreach (TreeNode tn in treeView.Nodes) {
                if (State > 0) {
                    return;
                }
                ExecRound(treeView, tn, tSelNode, ref State);
            }
        }

        /// <summary>
        /// Shows or hides the search panel and keeps the toolbar button's pressed state in step
        /// with it. When the panel opens, the focus goes to the search box.
        /// </summary>
        private void pmnFind_Click(object sender, EventArgs e) {
            PnlFind.Visible = !PnlFind.Visible;
            TbtFind.Checked = PnlFind.Visible;
            if (PnlFind.Visible) {
                CmbFind.Focus();
            }

        }

        private void pmnFindNext_Click(object sender, EventArgs e) {
            FindExec();
        }

        private void FindExec(bool Prev = false) {
            string FindWord;
            FindWord = CmbFind.Text.Trim();
            if (FindWord.Length == 0) {
                return;
            }
            // The search starts at the root index FindIndex and searches the subtrees under each
            // root from there, backwards with Prev. The text match is case-sensitive.
            TreeNode Wknode = CallFind(FindWord, TreeBookmark, Prev);

            if (Wknode != null) {
                TreeBookmark.SelectedNode = Wknode;
                // The next search starts after the root that holds the match.
                TreeNode TopNode = Wknode;
                while (TopNode.Parent != null) {
                    TopNode = TopNode.Parent;
                }
                // For example, a match inside root 2 sets FindIndex to 3. A further match lower
                // inside root 2 is therefore skipped by the next forward search.
                FindIndex = TopNode.Index + 1;
            } else {
                // Resets to 0 so the next forward search starts again from the first root.
                MessageBox.Show("見つかりませんでした。");
                FindIndex = 0;
            }

        }



        /// <summary>
        /// Tests the node itself and then its children in preorder, and returns the first node
        /// whose title, or whose URL field when the URL box is ticked, contains the word.
        /// </summary>
        private TreeNode FindNode(string FindWord, TreeNode treeNode) {
            string sTarget;
            string tag = treeNode.Tag.ToString();
            if (ChkFindUrl.Checked) {
                sTarget = MyFunc.GetCommaData(tag, "\t", 1);
            } else {
                sTarget = treeNode.Text;
            }
            if (sTarget.IndexOf(FindWord) >= 0) {
                return treeNode;
            }
            for (int i = 0; i < treeNode.Nodes.Count; i++) {
                TreeNode rc = FindNode(FindWord, treeNode.Nodes[i]);
                if (rc != null) {
                    return rc;
                }
            }
            return null;
        }

        /// <summary>
        /// With Prev, the roots before the last match are searched backwards; after no match
        /// (FindIndex 0) the search starts again from the last root.
        /// </summary>
        private TreeNode CallFind(string FindWord, TreeView treeView, bool Prev) {
            TreeNodeCollection nodecollection;
            nodecollection = treeView.Nodes;

            int Start = FindIndex;
            if (Prev) {
                // Searching backwards starts two roots below FindIndex, which is the root just
                // before the last match. With FindIndex 3 it starts at root 1. With FindIndex 1
                // the start is -1, so the loop ends at once and the result is no match.
                Start = (FindIndex == 0) ? nodecollection.Count - 1 : FindIndex - 2;
            }
            for (int i = Start; i >= 0 && i < nodecollection.Count; i += Prev ? -1 : 1) {
                TreeNode rc = FindNode(FindWord, nodecollection[i]);
                if (rc != null) {
                    return rc;
                }
            }
            return null;
        }

        private void pmnFindPrev_Click(object sender, EventArgs e) {
            FindExec(true);
        }

        /// <summary>
        /// Copies the URL field only when it is longer than 5 characters, so a folder's colour
        /// number is not copied.
        /// </summary>
        private void PmnUrlCopy_Click(object sender, EventArgs e) {
            if (TreeBookmark.SelectedNode == null) {
                return;
            }
            string Url = MyFunc.GetCommaData(TreeBookmark.SelectedNode.Tag.ToString(), "\t", 1);
            if (Url.Length > 5) {
                Clipboard.SetDataObject(Url);
            }

        }

        /// <summary>
        /// Edits the selected node through the property dialog. The result goes into the node's
        /// Text, Tag, tooltip and check mark, but the file is not written here. The change reaches
        /// the file at the next TreeSaveToFile, such as a list switch, another edit or closing. The
        /// link image is not recomputed until the list is loaded again.
        /// </summary>
        private void PmnProperty_Click(object sender, EventArgs e) {
            TreeNode pNode = null;

            pNode = TreeBookmark.SelectedNode;
            if (pNode == null) {
                return;
            }


            string tag = pNode.Tag.ToString();

            string wTitle = MyFunc.GetCommaData(tag, "\t", 0);
            string vUrl = MyFunc.GetCommaData(tag, "\t", 1);
            string vFlg = MyFunc.GetCommaData(tag, "\t", 2);
            string vText = MyFunc.GetCommaData(tag, "\t", 3);
            string folName = "";
            string vRound = MyFunc.GetCommaData(tag, "\t", 4);

            bool Round = false;
            // An existing round mark ticks the dialog's round box.
            if (vRound != "") {
                Round = true;
            }

            bool NodeExistif = false;

            FrmProperty frmProperty = new FrmProperty(this, wTitle, vUrl, vText, folName, Round, NodeExistif);
            DialogResult ret;
            ret = frmProperty.ShowDialog(this);
            if (ret == DialogResult.OK) {
                wTitle = frmProperty.EdtTitle.Text;
                vUrl = frmProperty.EdtUrl.Text;
                vText = frmProperty.EdtText.Text;
                vText = vText.Replace('-', ':');
                // An unchecked round box takes the mark off.
                vRound = frmProperty.ChkRound.Checked ? "1" : "";


                // A URL shorter than 5 characters makes the node a folder. Its flag follows the
                // current expanded state, and its check mark is cleared.
                if (vUrl.Length < 5) {
                    if (pNode.IsExpanded) {
                        vFlg = "0";
                    } else {
                        vFlg = "1";
                    }
                    pNode.ToolTipText = wTitle + "\r\n" + vText;
                    // TREE_FDR_OPEN is used whatever the folder's expanded state is. A
                    // colour number that does not parse gives colour 0.
                    int No;
                    Int32.TryParse(vUrl, out No);
                    pNode.ImageIndex = TREE_FDR_OPEN + No;
                    pNode.SelectedImageIndex = TREE_FDR_OPEN + No;
                    // The round field may still be "1" in the Tag, but ExecSaveData writes a round
                    // mark only for links, so it is dropped on save.
                    pNode.Checked = false;
                } else {
                    vFlg = "2";
                    pNode.ToolTipText = wTitle + "\r\n" + vUrl + "\r\n" + vText;
                    pNode.Checked = frmProperty.ChkRound.Checked;
                }

                // The Text and the Tag title are set together because ExecSaveData saves the title
                // from the Tag.
                pNode.Text = wTitle;
                pNode.Tag = wTitle + "\t" + vUrl + "\t" + vFlg + "\t" + vText + "\t" + vRound;
            }
            frmProperty.Dispose();
        }

        /// <summary>
        /// Creates an empty list file with the given name. A name that already exists, or one that
        /// File.WriteAllLines rejects, only shows a message.
        /// </summary>
        private void ActNewList_Click(object sender, EventArgs e) {
            string wTitle = Interaction.InputBox("リスト名", "Book Marker", "新規リスト", this.Left, this.Top + 50);
            if (wTitle != "") {
                if (File.Exists(gConfPath + wTitle + ".lst")) {
                    MessageBox.Show("既に存在するリスト名です。");
                    return;
                }

                List<string> TmpArray = new List<string>();

                string file = gConfPath + wTitle + ".lst";
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");

                try {
                    File.WriteAllLines(file, TmpArray.ToArray(), enc);
                } catch {
                    System.Windows.Forms.MessageBox.Show("ファイル名が不正です。");
                    return;
                }

                // Rebuilding the menus selects the new list. The selection change saves the shown
                // tree and then loads the empty one.
                InitBookMake(wTitle);
            }
        }

        /// <summary>
        /// Deletes a list's file and its .bak copy, then removes the list from the combo box by
        /// name and from the three drop-downs by the clicked item's position. The drop-downs share
        /// one order, so that position is the same in each. The open list's entry is disabled, so
        /// the shown list cannot be deleted this way.
        /// </summary>
        private void PmnDeleteList_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {

            string ListName = e.ClickedItem.ToolTipText;
            string LstPath = gConfPath + ListName + ".lst";
            string BakPath = gConfPath + ListName + ".bak";

            if (MessageBox.Show("リスト「" + ListName + "」を削除します。", "Book Marker", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK) {

                if (File.Exists(LstPath)) {
                    File.Delete(LstPath);
                }
                if (File.Exists(BakPath)) {
                    File.Delete(BakPath);
                }
                int i = CmbBookList.Items.IndexOf(ListName);
                CmbBookList.Items.RemoveAt(i);
                i = PmnDeleteList.DropDownItems.IndexOf(e.ClickedItem);
                PmnCopy.DropDownItems.RemoveAt(i);
                PmnMove.DropDownItems.RemoveAt(i);
                PmnDeleteList.DropDownItems.RemoveAt(i);
            }
        }

        /// <summary>
        /// After OK, the status bar visibility and the drop-down count are applied again from the
        /// fields. The other flags take effect because the handlers read them each time.
        /// </summary>
        private void PmnConf_Click(object sender, EventArgs e) {
            FrmConf confForm = new FrmConf();
            DialogResult ret = confForm.ShowDialog(this);
            if (ret == DialogResult.OK) {
                statusStrip1.Visible = gShowStBar;
                CmbBookList.MaxDropDownItems = gDropDownCount;
            }
            confForm.Dispose();
        }

        /// <summary>
        /// Copies the URL shown in the status box, using the same more-than-5-characters rule as
        /// the menu command.
        /// </summary>
        private void toolStripSplitButton1_Click(object sender, EventArgs e) {
            string Url = TxtStatusUrl.Text;
            if (Url.Length > 5) {
                Clipboard.SetDataObject(Url);
            }

        }

        /// <summary>
        /// The form accepts file drops here, and FrmMain_DragOver also accepts dragged URLs as
        /// links while the pointer moves.
        /// </summary>
        private void FrmMain_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void FrmMain_DragOver(object sender, DragEventArgs e) {
            //ControlにFileDropが渡された時
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                //ドロップ中のカーソルをコピー
                e.Effect = DragDropEffects.Copy;
                //UniformResouceLocatorが渡された時
            } else if (e.Data.GetDataPresent("UniformResourceLocator")) {
                //ドロップ中のカーソルをリンク
                e.Effect = DragDropEffects.Link;
            } else {
                //ドロップ中のカーソルを許可しない
                e.Effect = DragDropEffects.None;
            }

        }

        /// <summary>
        /// Handles drops on the form outside the tree. NdTop stays null, so MakeNode adds each new
        /// link at the end of the roots. Dropped files each open their own property dialog.
        /// </summary>
        private void FrmMain_DragDrop(object sender, DragEventArgs e) {
            TreeNode NdTop = null;

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                string[] fnms;
                //ドロップされたすべてのファイル名を取得する
                fnms = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                // Each existing file is passed with its own position in the dropped array, so
                // GetTitleUrl takes the name and path of that file.
                foreach (string fn in fnms) {
                    if (fn.IndexOf(".lnk") > 0) {
                        //ショートカットファイルならば
                        IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
                        IWshRuntimeLibrary.IWshShortcut shortcut;
                        shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(fn);
                    } else if (File.Exists(fn)) {
                        // お気に入り登録用処理

                        string wTitle = "";
                        string vUrl = "";
                        // Each dropped file is offered with its own name and path.
                        GetTitleUrl(ref wTitle, ref vUrl, e, Array.IndexOf(fnms, fn));
                        MakeNode(wTitle, vUrl, NdTop);
                    }
                }

            } else if (e.Data.GetDataPresent("UniformResourceLocator")) {

                string wTitle = "";
                string vUrl = "";
                GetTitleUrl(ref wTitle, ref vUrl, e);
                MakeNode(wTitle, vUrl, NdTop);

            } else {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Accepts file drops when the pointer enters the tree. TreeView node drags and URLs are
        /// settled in treeView1_DragOver.
        /// </summary>
        private void treeView1_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Selects the dragged node and starts the drag with the node as its data. DoDragDrop
        /// returns only after the drop. treeView1_DragDrop has inserted a clone by then, so a Move
        /// is finished by removing the original. A Copy keeps both. The tree is not saved here, so
        /// the new order reaches the file at the next TreeSaveToFile.
        /// </summary>
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e) {
            TreeView tv = (TreeView)sender;

            //ドラッグするノードを選択状態にする
            tv.SelectedNode = (TreeNode)e.Item;
            tv.Focus();
            //ドラッグ開始
            if ((tv.DoDragDrop(e.Item, DragDropEffects.All) & DragDropEffects.Move)
                == DragDropEffects.Move) {
                //Moveされた時は、ノードを削除する
                ((TreeNode)e.Item).Remove();
            }
        }

        private void treeView1_DragOver(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode))) {
                //ドロップされたデータがTreeNodeか調べる

                //CTRLキーが押されていればCopy、
                //それ以外はMove
                if ((e.KeyState & 8) == 8 &&
                    (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                    //Ctrlキーが押されていればCopy
                    e.Effect = DragDropEffects.Copy;
                else if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                    //可能であればMove
                    e.Effect = DragDropEffects.Move;
                else
                    //それ以外は許可しない
                    e.Effect = DragDropEffects.None;



                //ドロップ先のTreeNodeを取得する
                if (e.Effect != DragDropEffects.None) {
                    // Selecting the node under the pointer marks the drop target. AfterSelect
                    // ignores it because the left button is held.
                    TreeView tView = (TreeView)sender;
                    TreeNode targetNode = tView.GetNodeAt(tView.PointToClient(new Point(e.X, e.Y)));
                    TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(System.Windows.Forms.TreeNode));


                    // A drop is refused onto nothing, onto the dragged node itself, or onto any
                    // node inside it. IsChildNode(sourceNode, targetNode) is true when the dragged
                    // node is an ancestor of the target.
                    if (targetNode != null &&
                        targetNode != sourceNode &&
                        !IsChildNode(sourceNode, targetNode)) {

                        if (!targetNode.IsSelected) {
                            tView.SelectedNode = targetNode;
                        }

                    } else {
                        //ドロップ先のTreeNodeがドラッグ元のTreeNodeとその子TreeNodeの時は
                        //ドロップ不可にする
                        e.Effect = DragDropEffects.None;
                    }

                    //   ← treeView1座標          ↓Form座標
                    int MovDis = e.Y - this.Top - SystemInformation.CaptionHeight - TreeBookmark.Top - 7;
                    // MovDis estimates the pointer's height inside the tree from its screen Y
                    // coordinate. Within 25 pixels of the top, the nearest hidden row above the
                    // target is scrolled into view. Near the bottom, the nearest hidden row below
                    // it is. Dragging close to an edge therefore scrolls the tree.
                    if (MovDis < 25) {
                        TreeNode checkNode = targetNode;
                        while (checkNode != null) {
                            checkNode = checkNode.PrevVisibleNode;
                            if (checkNode != null) {
                                if (!checkNode.IsVisible) {
                                    checkNode.EnsureVisible();
                                    break;
                                }
                            }
                        }
                    } else if (MovDis > TreeBookmark.Height - 25) {
                        TreeNode checkNode = targetNode;
                        while (checkNode != null) {
                            checkNode = checkNode.NextVisibleNode;
                            if (checkNode != null) {
                                if (!checkNode.IsVisible) {
                                    checkNode.EnsureVisible();
                                    break;
                                }
                            }
                        }
                    }
                }
                statusStrip1.Update();
            } else {
                //ファイルがドロップされた可能性がある
                //FileDropか調べる
                if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    //ドロップされたデータがファイルならばコピー
                    e.Effect = DragDropEffects.Copy;
                    //UniformResouceLocatorが渡された時
                } else if (e.Data.GetDataPresent("UniformResourceLocator")) {
                    //ドロップ中のカーソルをリンク
                    e.Effect = DragDropEffects.Link;
                } else {
                    //ドロップ中のカーソルを許可しない
                    e.Effect = DragDropEffects.None;
                }
            }

        }


        /// <summary>
        /// A node dropped on a valid target is cloned with its subtree and inserted.
        /// treeView1_ItemDrag then removes the original when the effect was Move. Files and URLs
        /// dropped on the tree go to MakeNode with the node under the pointer as the place to put
        /// them.
        /// </summary>
        private void treeView1_DragDrop(object sender, DragEventArgs e) {
            TreeView tView = (TreeView)sender;
            TreeNode targetNode = tView.GetNodeAt(tView.PointToClient(new Point(e.X, e.Y)));
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.TreeNode))) {
                TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(System.Windows.Forms.TreeNode));
                if (targetNode != null &&
        targetNode != sourceNode &&
        !IsChildNode(sourceNode, targetNode)) {

                    // Flag "0" or "1" in the target's Tag marks a folder. A link's Tag holds "2".
                    string Flg = MyFunc.GetCommaData(targetNode.Tag.ToString(), "\t", 2);

                    // The clone carries the Tag, the images and the whole subtree, so the moved
                    // item keeps its record.
                    TreeNode newNode = (TreeNode)sourceNode.Clone();


                    if (Flg == "0" || Flg == "1") {
                        // On a folder, Shift (KeyState bit 4) puts the node before the folder as a
                        // sibling, Ctrl (bit 8) makes it the first child, and no key makes it the
                        // last child. The folder is then expanded to show it.
                        if ((e.KeyState & 4) == 4) {
                            // old
                            if (targetNode.Parent != null) {
                                targetNode.Parent.Nodes.Insert(targetNode.Index, newNode);
                            } else {
                                tView.Nodes.Insert(targetNode.Index, newNode);
                            }
                        } else if ((e.KeyState & 8) == 8) {
                            // top
                            targetNode.Nodes.Insert(0, newNode);
                        } else {
                            // new
                            targetNode.Nodes.Add(newNode);
                        }
                        targetNode.Expand();
                    }else if (targetNode.Parent != null) {
                        // On a link, the node is put just before it in the same parent, or among
                        // the roots.
                        targetNode.Parent.Nodes.Insert(targetNode.Index, newNode);
                    } else {
                        tView.Nodes.Insert(targetNode.Index, newNode);
                    }

                    // Selecting the new node makes it the visible result of the drop.
                    tView.SelectedNode = newNode;
                } else {
                    //ドロップ先のTreeNodeがドラッグ元のTreeNodeとその子TreeNodeの時は
                    //ドロップ不可にする
                    e.Effect = DragDropEffects.None;
                }
            } else {
                //ファイルがドロップされた可能性がある
                //FileDropか調べる
                if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    // Both branches go to MakeNode with the node under the pointer, which may be
                    // null when the drop lands below the last row.
                    string wTitle = "";
                    string vUrl = "";
                    GetTitleUrl(ref wTitle, ref vUrl, e);
                    MakeNode(wTitle, vUrl, targetNode);
                } else if (e.Data.GetDataPresent("UniformResourceLocator")) {
                    string wTitle = "";
                    string vUrl = "";
                    GetTitleUrl(ref wTitle, ref vUrl, e);
                    MakeNode(wTitle, vUrl, targetNode);
                } else {
                    //ドロップ中のカーソルを許可しない
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Gets a title and URL from a drop. Text data is used as the URL, and a file drop uses the
        /// path at FileIdx, the first one unless told.
        /// </summary>
        private void GetTitleUrl(ref string retTitle, ref string retUrl, DragEventArgs e, int FileIdx = 0) {
            string wTitle = null;
            object ObjUrl = e.Data.GetData(DataFormats.Text);
            string vUrl = "";

            // Text data, such as a URL dragged from a browser, becomes the URL and leaves the
            // title unset. Without text, the path at FileIdx is used and its file name becomes the
            // title.
            if (ObjUrl != null) {
                vUrl = ObjUrl.ToString();
            } else {
                vUrl = ((string[])e.Data.GetData(DataFormats.FileDrop))[FileIdx];
                wTitle = System.IO.Path.GetFileName(vUrl);
            }


            if (vUrl.IndexOf(@"\") > -1 && vUrl.IndexOf("//") > -1) {
                string[] ArUrl = vUrl.Split(new Char[] { '\\' });
                vUrl = ArUrl[0];
                wTitle = ArUrl[1];
            } else {
                // Otherwise the title is taken from a FileGroupDescriptor stream. The plain form
                // is decoded as Shift_JIS and the W form as UTF-16, and the key records which one
                // was found.
                string Key = "FileGroupDescriptor";

                System.IO.MemoryStream ms = (System.IO.MemoryStream)e.Data.GetData("FileGroupDescriptor");
                if (ms == null) {
                    ms = (System.IO.MemoryStream)e.Data.GetData("FileGroupDescriptorW");
                    Key = "FileGroupDescriptorW";
                }
                // With neither stream, the title is the file name of the dropped path at FileIdx,
                // with a trailing ".url" removed in any case. For example, "Site.URL" becomes
                // "Site".
                if (ms == null) {
                    Key = "";
                    // A URL dropped with no file name has no title.
                    wTitle = ((string[])e.Data.GetData(DataFormats.FileDrop) ?? new string[] { "" })[FileIdx];
                    wTitle = System.IO.Path.GetFileName(wTitle);
                    if (wTitle.ToLower().EndsWith(".url")) {
                        wTitle = wTitle.Substring(0, wTitle.Length - 4);
                    }
                } else {

                    // Reads from byte 76 in groups of four until a group is all zero bytes or
                    // fewer than four bytes are left. For UTF-16 "ABC" the groups 41 00 42 00 and
                    // 43 00 00 00 are kept and 00 00 00 00 stops the loop. This gives "ABC\0", and
                    // TrimEnd removes the trailing NUL.
                    ms.Seek(76, System.IO.SeekOrigin.Begin);
                    System.Collections.Generic.List<byte> buf = new System.Collections.Generic.List<byte>();
                    while (true) {
                        System.Collections.Generic.List<byte> b1 = new System.Collections.Generic.List<byte>();
                        for (int i = 0; i < 4; i++) {
                            int b2 = ms.ReadByte();
                            if (b2 == -1) {
                                break;
                            }
                            b1.Add((byte)b2);
                        }

                        if (b1.Count != 4 || ms.Position > ms.Length || (b1[0] == 0 && b1[1] == 0 && b1[2] == 0 && b1[3] == 0)) {
                            break;
                        }
                        buf.AddRange(b1);
                    }
                    ms.Close();

                    if (Key == "FileGroupDescriptorW") {
                        wTitle = System.Text.Encoding.Unicode.GetString(buf.ToArray()).TrimEnd((char)0);
                    } else {
                        wTitle = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(buf.ToArray()).TrimEnd((char)0);
                    }

                    if (wTitle.ToLower().EndsWith(".url")) {
                        wTitle = wTitle.Substring(0, wTitle.Length - 4);
                    }
                }
            }

            retTitle = wTitle;
            retUrl = vUrl;


        }

        private void MakeNode(string Title, string Url, TreeNode SelNode) {
            // プロパティを開く

            string wTitle = Title;
            string vUrl = Url;
            string vText = "";
            string vFlg = "";
            string vRound = "";

            List<string> lines = new List<string>();
            CallAllNodeText(TreeBookmark, ref lines);
            string allText = String.Join("\r\n", lines.ToArray());
            bool NodeExistif;
            if (allText.IndexOf(vUrl) > -1) {
                NodeExistif = true;
            } else {
                NodeExistif = false;
            }

            // The folder name shown in the dialog: a root folder gives its own name, a root link
            // gives none, a deeper link gives its parent's name and a deeper folder its own. A Tag
            // counts as a link when it holds a tab followed by "2", which also holds for a folder
            // whose colour starts with 2.
            string folName = "";
            if (SelNode != null) {
                if (SelNode.Level == 0) {
                    if (SelNode.Tag.ToString().IndexOf("\t2") <= -1) {
                        folName = SelNode.Text;
                    }
                } else {
                    if (SelNode.Tag.ToString().IndexOf("\t2") > -1) {
                        if (SelNode.Parent != null) {
                            folName = SelNode.Parent.Text;
                        }
                    } else {
                        folName = SelNode.Text;
                    }
                }
            }
            
            FrmProperty frmProperty = new FrmProperty(this, wTitle, vUrl, vText, folName, false, NodeExistif);

            // Brings the main window forward before the dialog opens, since the drop may arrive
            // while another application is active.
            this.Activate();
            DialogResult ret = frmProperty.ShowDialog(this);
            if (ret == DialogResult.OK) {
                wTitle = frmProperty.EdtTitle.Text;
                vUrl = frmProperty.EdtUrl.Text;
                vText = frmProperty.EdtText.Text;
                vText = vText.Replace('-', ':');
                if (frmProperty.ChkRound.Checked) {
                    vRound = "1";
                }

                // Dropped items are always links (flag "2"), whatever the URL holds.
                vFlg = "2";

                TreeNode nNode = null;

                // Placement follows the target: with none, the item is added at the end of the
                // roots. A link target gets the new item just before it in the same parent, and a
                // folder target gets it as its last child.
                if (SelNode == null) {
                    nNode = TreeBookmark.Nodes.Add(wTitle);
                } else {
                    if (SelNode.Level == 0) {
                        if (SelNode.Tag.ToString().IndexOf("\t2") > -1) {
                            // Url
                            nNode = TreeBookmark.Nodes.Insert(SelNode.Index, wTitle);
                        } else {
                            nNode = SelNode.Nodes.Add(wTitle);
                        }
                    } else {
                        if (SelNode.Tag.ToString().IndexOf("\t2") > -1) {
                            // Url
                            nNode = SelNode.Parent.Nodes.Insert(SelNode.Index, wTitle);
                        } else {
                            nNode = SelNode.Nodes.Add(wTitle);
                        }
                    }
                }

                // The tooltip cut works as in TreeLoadFromFile: at most 50 Shift_JIS bytes of the
                // URL are shown.
                int Length = 50;
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                var query = vUrl.ToArray().TakeWhile((c, i) => enc.GetByteCount(vUrl.Substring(0, i + 1)) <= Length);
                string sub = new string(query.ToArray());

                nNode.ToolTipText = wTitle + "\r\n" + sub + "\r\n" + vText;
                nNode.Text = wTitle;

                nNode.Tag = wTitle + "\t" + vUrl + "\t" + vFlg + "\t" + vText + "\t" + vRound;
                nNode.Checked = frmProperty.ChkRound.Checked;

                // Repeats the GetImageNo tests except ".nicovideo.jp/search/". A dropped search
                // URL therefore gets TREE_URL here, and TREE_NICOLIST_URL once the list is loaded
                // again.
                if (vUrl.IndexOf(":\\") > -1) {
                    nNode.ImageIndex = TREE_FILE;
                    nNode.SelectedImageIndex = TREE_FILE;

                } else if (vUrl.IndexOf(".nicovideo.jp/watch/") > -1) {
                    nNode.ImageIndex = TREE_NICO_URL;
                    nNode.SelectedImageIndex = TREE_NICO_URL;
                } else if (vUrl.IndexOf(".nicovideo.jp/mylist/") > -1) {
                    nNode.ImageIndex = TREE_NICOLIST_URL;
                    nNode.SelectedImageIndex = TREE_NICOLIST_URL;
                } else if (vUrl.IndexOf(".nicovideo.jp/tag/") > -1) {
                    nNode.ImageIndex = TREE_NICOLIST_URL;
                    nNode.SelectedImageIndex = TREE_NICOLIST_URL;
                } else if (vUrl.IndexOf(".nicovideo.jp/user/") > -1) {
                    nNode.ImageIndex = TREE_NICOUSER_URL;
                    nNode.SelectedImageIndex = TREE_NICOUSER_URL;
                } else if (vUrl.IndexOf(".nicovideo.jp/community/") > -1) {
                    nNode.ImageIndex = TREE_NICOCOMM_URL;
                    nNode.SelectedImageIndex = TREE_NICOCOMM_URL;
                } else if (vUrl.IndexOf("://www.youtube.com/") > -1) {
                    nNode.ImageIndex = TREE_YOUTUBE_URL;
                    nNode.SelectedImageIndex = TREE_YOUTUBE_URL;
                } else {
                    nNode.ImageIndex = TREE_URL;
                    nNode.SelectedImageIndex = TREE_URL;
                }


                TreeBookmark.SelectedNode = nNode;
                // Expands the parent so the new item shows, then saves the list.
                if (nNode.Level != 0) {
                    nNode.Parent.Expand();
                }
                TreeSaveToFile();
            }
            frmProperty.Dispose();
        }

        /// <summary>
        /// Collects every Tag in preorder. MakeNode joins them to look for a URL that is already
        /// stored.
        /// </summary>
        private void ExecAllNodeText(TreeNode treeNode, ref List<string> tList) {
            tList.Add(treeNode.Tag.ToString());
            foreach (TreeNode tn in treeNode.Nodes) {
                ExecAllNodeText(tn, ref tList);
            }
        }

        private void CallAllNodeText(TreeView treeView, ref List<string> tList) {
            foreach (TreeNode tn in treeView.Nodes) {
                ExecAllNodeText(tn, ref tList);
            }
        }




        /// <summary>
        /// 指定したNodeが親Nodeの子Nodeであるかを返す
        /// </summary>
        /// <param name="parentNode">親をたどるNode</param>
        /// <param name="childNode">親Nodeを調べるもとになるNode</param>
        /// <returns>子：true、子でない：false</returns>
        private static bool IsChildNode(TreeNode parentNode, TreeNode childNode) {
            // Walks up from childNode through its parents. For A > B > C, IsChildNode(A, C) is
            // true and IsChildNode(C, A) is false, and a node does not count as its own child.
            if (childNode.Parent == parentNode) {
                //親が見つかった時はTrueを返す
                return true;
            } else if (childNode.Parent != null) {
                //親をたどって再帰
                return IsChildNode(parentNode, childNode.Parent);
            } else {
                //ルート達したら終了
                return false;
            }
        }

        /// <summary>
        /// Draws each node's text itself. A selected node gets the system highlight while this form
        /// is active and silver otherwise, so with HideSelection off the selection stays visible
        /// but dimmed when another window is in front.
        /// </summary>
        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e) {

            Font treeFont;
            treeFont = ((TreeView)sender).Font;

            Rectangle bdrect = e.Node.Bounds;
            // The highlight box is widened by a tenth of the text bounds, so 80 pixels become 88
            // and the fill reaches past the end of the text. Unselected rows fill only the
            // original bounds.
            bdrect.Width = bdrect.Width + (bdrect.Width / 10);

            if ((e.State & TreeNodeStates.Selected) != 0) {
                // 選択されている場合
                if (Form.ActiveForm == this) {
                    // フォームがアクティブな場合
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bdrect);

                } else {
                    e.Graphics.FillRectangle(Brushes.Silver, bdrect);
                }
                e.Graphics.DrawString(e.Node.Text, treeFont, SystemBrushes.HighlightText, bdrect);
            } else {
           
                e.Graphics.FillRectangle(SystemBrushes.Window, e.Node.Bounds);
                e.Graphics.DrawString(e.Node.Text, treeFont, SystemBrushes.WindowText, bdrect);
            }

        }

        /// <summary>
        /// A right click selects the node under the pointer before the context menu opens, so the
        /// menu acts on that node. A click on an empty area clears the selection.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e) {

            if (e.Button == MouseButtons.Right) {
                TreeBookmark.SelectedNode = TreeBookmark.GetNodeAt(e.X, e.Y);

            }
        }

        /// <summary>
        /// A changed search word starts again from the first root.
        /// </summary>
        private void CmbFind_TextChanged(object sender, EventArgs e) {
            FindIndex = 0;
        }

        private void CmbFind_KeyPress(object sender, KeyPressEventArgs e) {
            // Enter searches, and marking the key as handled stops the combo box from
            // beeping.
            if (e.KeyChar == (char)Keys.Enter) {
                FindExec();
                e.Handled = true;
            }
        }

        /// <summary>
        /// F3 in the search box searches again, and Shift+F3 searches backwards.
        /// </summary>
        private void CmbFind_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F3) {
                FindExec(e.Shift);
            }
        }

        /// <summary>
        /// Rebuilds the jump list on request from the context menu.
        /// </summary>
        private void testToolStripMenuItem_Click(object sender, EventArgs e) {
            JumpListUpdate();
        }

        // ジャンプリスト更新
        private void JumpListUpdate() {
            // Creating the jump list can throw, and then the update is skipped without a message.
            try {
                myJumpList = JumpList.CreateJumpList();
            } catch {
                return;
            }

            // Known categories are hidden. The tasks start with a separator and then one link per
            // list.
            myJumpList.KnownCategoryToDisplay = JumpListKnownCategoryType.Neither;
            myJumpList.AddUserTasks(new JumpListSeparator());


            string apath = Application.ExecutablePath;

            // Tasks follow OrderList, most recently opened first. Each one starts this executable
            // with "List+<name>", which Form1_Shown turns into a list selection, and uses the
            // executable's first icon.
            foreach (string name in OrderList) {
                JumpListLink lnk = new JumpListLink(apath, name);
                lnk.Arguments = "List+" + name;
                IconReference ir = new IconReference(apath, 0);
                lnk.IconReference = ir;
                myJumpList.AddUserTasks(lnk);
            }

            try {
                myJumpList.Refresh();
            } catch {
            }

        }





    }
}
