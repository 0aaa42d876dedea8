// Stand-in for the Windows API Code Pack's taskbar jump list (Microsoft.WindowsAPICodePack.Taskbar
// and .Shell): Windows-only, and no registry here serves it. Only the members BookMarker calls.
// The jump list keeps the tasks it is given, and Refresh writes each link to standard output, one
// line each: title, program and arguments, separated by tabs.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsAPICodePack.Taskbar {
    public enum JumpListKnownCategoryType { Neither, Recent, Frequent }

    public interface IJumpListTask { }

    public class JumpListSeparator : IJumpListTask { }

    public class JumpListLink : IJumpListTask {
        internal readonly string Path;
        internal readonly string Title;

        public JumpListLink(string pathValue, string titleValue) {
            Path = pathValue;
            Title = titleValue;
        }

        public string Arguments { get; set; }
        public Microsoft.WindowsAPICodePack.Shell.IconReference IconReference { get; set; }
    }

    public class JumpList {
        private readonly List<IJumpListTask> tasks = new List<IJumpListTask>();

        public static JumpList CreateJumpList() {
            return new JumpList();
        }

        public JumpListKnownCategoryType KnownCategoryToDisplay { get; set; }

        public void AddUserTasks(params IJumpListTask[] newTasks) {
            tasks.AddRange(newTasks);
        }

        public void Refresh() {
            foreach (IJumpListTask task in tasks) {
                JumpListLink link = task as JumpListLink;
                if (link != null) {
                    Console.WriteLine(link.Title + "\t" + link.Path + "\t" + link.Arguments);
                }
            }
        }
    }
}

namespace Microsoft.WindowsAPICodePack.Shell {
    public struct IconReference {
        public IconReference(string refModuleName, int refResourceId) { }
    }
}
