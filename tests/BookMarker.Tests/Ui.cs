using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BookMarker;
using Xunit;

// The tests share the Conf folder beside BookMarker.exe and the display, so they run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui {
    static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");

    public static readonly string Conf = Path.Combine(Path.GetDirectoryName(typeof(FrmMain).Assembly.Location), "Conf");

    public static string Read(string file) {
        return File.ReadAllText(Path.Combine(Conf, file), Sjis).Replace("\r", "");
    }

    public static void Write(string file, string text) {
        File.WriteAllText(Path.Combine(Conf, file), text, Sjis);
    }

    static Timer pending;

    /// <summary>Makes a new Conf folder holding these files (name, Shift_JIS text; a list's text
    /// has one line per node).</summary>
    public static void Reset(params string[] files) {
        if (pending != null) {
            pending.Dispose();
        }
        if (Directory.Exists(Conf)) {
            Directory.Delete(Conf, true);
        }
        Directory.CreateDirectory(Conf);
        for (int i = 0; i < files.Length; i += 2) {
            Write(files[i], files[i + 1]);
        }
    }

    /// <summary>Starts FrmMain as the program shows it, on a new Conf folder holding these files.</summary>
    public static FrmMain Start(params string[] files) {
        Reset(files);
        return Open();
    }

    /// <summary>Starts FrmMain as the program shows it, on the Conf folder as it is.</summary>
    public static FrmMain Open() {
        FrmMain main = new FrmMain();
        main.Show();
        Application.DoEvents();
        return main;
    }

    public static void Close(FrmMain main) {
        main.Close();
        main.Dispose();
    }

    /// <summary>Runs act on the next modal form that opens: a dialog, message box or input box.</summary>
    public static Timer OnDialog(Action<Form> act) {
        Timer timer = pending = new Timer();
        timer.Interval = 50;
        timer.Tick += (s, e) => {
            Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.DialogResult == DialogResult.None);
            if (dlg != null) {
                timer.Dispose();
                act(dlg);
            }
        };
        timer.Start();
        return timer;
    }

    /// <summary>Clicks the button with this text on a form (OK, Cancel, キャンセル ...).</summary>
    public static void Press(Form form, string text) {
        All(form).OfType<Button>().First(b => b.Text == text).PerformClick();
    }

    /// <summary>Types text into an input box and presses OK.</summary>
    public static void Input(Form box, string text) {
        All(box).OfType<TextBox>().First().Text = text;
        Press(box, "OK");
    }

    public static T Find<T>(Form form, string name) where T : Control {
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>The text a message box shows (Mono keeps it in a field of its form).</summary>
    public static string Message(Form box) {
        return string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
    }

    /// <summary>Clicks an item of the tree's context menu, as a user does.</summary>
    public static void Menu(FrmMain main, string name) {
        ((ToolStripMenuItem)main.TreeBookmark.ContextMenuStrip.Items[name]).PerformClick();
        Application.DoEvents();
    }

    /// <summary>Clicks the item named text in a submenu of the tree's context menu.</summary>
    public static void Sub(FrmMain main, string menu, string text) {
        ToolStripMenuItem item = (ToolStripMenuItem)main.TreeBookmark.ContextMenuStrip.Items[menu];
        item.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        Application.DoEvents();
    }

    public static string Texts(TreeNodeCollection nodes) {
        return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text));
    }

    public static TreeNode Node(FrmMain main, string path) {
        TreeNodeCollection nodes = main.TreeBookmark.Nodes;
        TreeNode node = null;
        foreach (string text in path.Split('/')) {
            node = nodes.Cast<TreeNode>().First(n => n.Text == text);
            nodes = node.Nodes;
        }
        return node;
    }

    /// <summary>Drops data on a control (onto a node of the tree), as its DragDrop event hands it on.</summary>
    public static void Drop(Control on, IDataObject data, TreeNode target, int keyState) {
        System.Drawing.Point at = target == null ? System.Drawing.Point.Empty : on.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
        DragEventArgs e = new DragEventArgs(data, keyState, at.X, at.Y, DragDropEffects.All, DragDropEffects.Move);
        Raise(on, "OnDragDrop", e);
        Application.DoEvents();
    }

    /// <summary>Raises a control's event as Windows Forms does for user input (OnDoubleClick ...).</summary>
    public static void Raise(Control control, string raiser, EventArgs e) {
        typeof(Control).GetMethod(raiser, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    static System.Collections.Generic.IEnumerable<Control> All(Control parent) {
        foreach (Control c in parent.Controls) {
            yield return c;
            foreach (Control d in All(c)) {
                yield return d;
            }
        }
    }
}
