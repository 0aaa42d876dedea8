/*
 * Starts the program as a single-instance Windows Forms application with FrmMain as its main form.
 * A later launch passes its arguments to the running instance, which selects each "List+name" name
 * in CmbBookList and calls SetTop.
 */
using BookMarker;
using System;
using System.Windows.Forms;

using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic;

namespace BookMarker
{
	class myApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
	{
		public myApplication() : base()
		{
			this.EnableVisualStyles = true;
			this.IsSingleInstance = true;
			this.MainForm =  new FrmMain();
			this.StartupNextInstance += myApplication_StartupNextInstance;
		}

		[STAThread]
		static void Main(string[] args)
		{
			new myApplication().Run(args);
		}

		void myApplication_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
		{
			// コマンドラインパラメータ確認
			for (int i = 0; i < e.CommandLine.Count; ++i)
			{
				var CMD = e.CommandLine[i];
				if (CMD.IndexOf("List+") == 0)
				{
					// コマンド取得
					var bookname = Strings.Replace(CMD, "List+", "", 1, 1, CompareMethod.Binary);
					// Bookを検索
					int fg_book = ((FrmMain)MainForm).CmbBookList.Items.IndexOf(bookname);
					if (fg_book > -1)
					{
						// 見つけたら表示（最前面に全画面に表示）
						((FrmMain)MainForm).CmbBookList.SelectedIndex = fg_book;
						((FrmMain)MainForm).SetTop();
					}
				}
			}			
		}
	}
}
