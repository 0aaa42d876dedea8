// Stand-in for the Windows Script Host object model (the IWshRuntimeLibrary COM interop): there is
// no COM server here, and no registry serves it. CreateShortcut gives the shortcut for a .lnk path.
namespace IWshRuntimeLibrary {
    public interface IWshShortcut {
        string FullName { get; }
    }

    public class WshShell {
        public object CreateShortcut(string PathLink) {
            return new WshShortcut(PathLink);
        }
    }

    class WshShortcut : IWshShortcut {
        public WshShortcut(string fullName) {
            FullName = fullName;
        }

        public string FullName { get; private set; }
    }
}
