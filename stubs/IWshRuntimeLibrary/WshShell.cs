// Plain stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which has no COM
// server here. Only the members CustomActions.GetExePath uses; the shortcut file is not read.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string WorkingDirectory { get; set; }
    }

    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut();
        }

        private class WshShortcut : IWshShortcut
        {
            public string WorkingDirectory { get; set; } = "";
        }
    }
}
