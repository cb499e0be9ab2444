/*
 * Tests the installer custom actions end to end on real folders under a fresh temporary root and
 * on the current user's Taskband registry key. Run fills a Session with the folder properties,
 * names the action in CustomActionData and requires Success. The backup and restore test passes
 * one Session to both calls, so properties the backup writes reach the restore. Dispose puts back
 * the environment variable, deletes the registry key and removes the root.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Xunit;

namespace InstallAPI.Tests
{
    /// <summary>
    /// Runs each action through CustomActions.InsstallAPI, as Windows Installer does, on folders
    /// under a temporary root. The account's roaming folder is pointed there with XDG_CONFIG_HOME.
    /// </summary>
    public class CustomActionsTests : IDisposable
    {
        /// <summary>
        /// This key lives in the current user's real registry, so Dispose deletes the whole subtree
        /// after every test.
        /// </summary>
        private const string TASKBAND = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Taskband";
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own root and cannot
        /// see another test's files.
        /// </summary>
        private readonly string m_sRoot = Path.Combine(Path.GetTempPath(), "InstallAPI.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can restore it. When the variable was unset this is null, and setting
        /// null removes the variable again.
        /// </summary>
        private readonly string m_sOldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public CustomActionsTests()
        {
            Directory.CreateDirectory(m_sRoot);
            // Set before any action runs, so every roaming-folder path the actions build lands
            // under the temporary root.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir("appdata"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_sOldConfigHome);
            // The false argument makes this a no-op for tests that never created the key.
            Registry.CurrentUser.DeleteSubKeyTree(TASKBAND, false);
            Directory.Delete(m_sRoot, true);
        }

        private string Dir(string p_sPath)
        {
            // The trailing separator lets callers append file names by concatenation, e.g.
            // Dir("temp") + "x.reg" gives "<root>/temp/x.reg".
            return Path.Combine(m_sRoot, p_sPath) + "/";
        }

        private string TaskBar(string p_sFile = "")
        {
            return Path.Combine(Dir("appdata/Microsoft/Internet Explorer/Quick Launch/User Pinned/TaskBar"), p_sFile);
        }

        private static string Touch(string p_sPath)
        {
            // Creates missing parent folders first, so a test can place a file at any depth in one
            // call.
            Directory.CreateDirectory(Path.GetDirectoryName(p_sPath));
            File.WriteAllText(p_sPath, "x");
            return p_sPath;
        }

        private Session Run(string p_sAction, Session p_pSession = null)
        {
            // A session passed in keeps the properties it already holds, such as ExistInTaskBar.
            // Only the properties below are overwritten.
            Session pSession = p_pSession ?? new Session();
            pSession["CommonAppDataFolder"] = Dir("common");
            pSession["LocalAppDataFolder"] = Dir("local");
            pSession["TempFolder"] = Dir("temp");
            pSession["APPDIR"] = Dir("app");
            pSession["Manufacturer"] = "SyvoMex";
            pSession["CustomActionData"] = "ACTIONNAME=" + p_sAction;
            Assert.Equal(ActionResult.Success, CustomActions.InsstallAPI(pSession));
            return pSession;
        }

        [Fact]
        public void CreateKeepFolder_MadeOnlyWhenVBoardFolderExists()
        {
            string sKeep = Dir("common/SyvoMex/vBoard/Keep");
            Run("createkeepfolder");
            // Without the vBoard folder, not even the manufacturer folder may be created.
            Assert.False(Directory.Exists(Dir("common/SyvoMex")));

            Directory.CreateDirectory(Dir("common/SyvoMex/vBoard"));
            Run("createkeepfolder");
            Assert.True(Directory.Exists(sKeep));
        }

        [Fact]
        public void RemoveKeepFolder_LeavesTheRestOfVBoard()
        {
            Touch(Dir("common/SyvoMex/vBoard/Keep") + "a.txt");
            Touch(Dir("common/SyvoMex/vBoard") + "b.txt");
            Run("removekeepfolder");
            Assert.False(Directory.Exists(Dir("common/SyvoMex/vBoard/Keep")));
            // Only Keep is deleted. A file beside it in the parent folder survives.
            Assert.True(File.Exists(Dir("common/SyvoMex/vBoard") + "b.txt"));
        }

        [Fact]
        public void RemoveUserData_RemovesVBoardPinnedLinksAndLocalFolder()
        {
            Touch(Dir("common/SyvoMex/vBoard") + "a.txt");
            string sPinned = Touch(TaskBar("myViewBoard Whiteboard.lnk"));
            string sOther = Touch(TaskBar("Other.lnk"));
            Touch(Dir("local/SyvoMex") + "c.txt");

            Run("removeuserdata");

            Assert.False(Directory.Exists(Dir("common/SyvoMex/vBoard")));
            Assert.False(File.Exists(sPinned));
            // Only links with the expected name are removed from TaskBar. Other pinned links are
            // kept.
            Assert.True(File.Exists(sOther));
            Assert.False(Directory.Exists(Dir("local/SyvoMex")));
        }

        [Fact]
        public void BackupThenRestorePinnedInTaskbar_PutsLinkAndTaskbandValuesBack()
        {
            using (RegistryKey pKey = Registry.CurrentUser.CreateSubKey(TASKBAND))
            {
                pKey.SetValue("Favorites", new byte[] { 1, 2, 3 }, RegistryValueKind.Binary);
                pKey.SetValue("FavoritesVersion", 3, RegistryValueKind.DWord);
            }
            Touch(TaskBar("Whiteboard.lnk"));
            Touch(Dir("app") + "myViewBoard.lnk");
            string sTombstone = Touch(TaskBar("Tombstones/Whiteboard.lnk"));
            // A leftover .reg file in the temp folder, which the restore must remove.
            string sTempReg = Touch(Dir("temp") + "7062779c-c0db-4ad2-b784-4dfa17030b28.reg");

            Session pSession = new Session();
            // "0" marks that no pinned link has been recorded, so the backup is allowed to record
            // one.
            pSession["ExistInTaskBar"] = "0";
            Run("backuppinnedintaskbar", pSession);
            Assert.Equal("Whiteboard.lnk", pSession["ExistInTaskBar"]);
            // The action may build the path with backslashes, so separators are normalised before
            // comparing.
            Assert.Equal(TaskBar().TrimEnd('/'), pSession["TaskBarFolder"].Replace('\\', '/'));

            // The upgrade unpins the link and Windows rewrites the Taskband values.
            File.Delete(TaskBar("Whiteboard.lnk"));
            using (RegistryKey pKey = Registry.CurrentUser.OpenSubKey(TASKBAND, true))
            {
                pKey.SetValue("Favorites", new byte[] { 9 }, RegistryValueKind.Binary);
                pKey.SetValue("FavoritesVersion", 7, RegistryValueKind.DWord);
            }

            Run("restorepinnedintaskbar", pSession);

            Assert.True(File.Exists(TaskBar("Whiteboard.lnk")));
            using (RegistryKey pKey = Registry.CurrentUser.OpenSubKey(TASKBAND))
            {
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])pKey.GetValue("Favorites"));
                Assert.Equal(3, (int)pKey.GetValue("FavoritesVersion"));
            }
            Assert.False(File.Exists(sTombstone));
            Assert.False(File.Exists(sTempReg));
            Assert.False(Directory.Exists(Dir("temp/7062779c-c0db-4ad2-b784-4dfa17030b28")));
            // After the restore the marker is back to "0", so a later backup can record again.
            Assert.Equal("0", pSession["ExistInTaskBar"]);
        }

        [Fact]
        public void Dispatcher_IgnoresCaseSkipsUnknownNamesAndBacksUpOnlyWhileNothingIsRecorded()
        {
            Directory.CreateDirectory(Dir("common/SyvoMex/vBoard"));
            // Mixed-case action names are accepted.
            Run("CreateKeepFolder");
            Assert.True(Directory.Exists(Dir("common/SyvoMex/vBoard/Keep")));

            Run("nosuchaction");
            Assert.True(Directory.Exists(Dir("common/SyvoMex/vBoard/Keep")));

            Touch(TaskBar("Whiteboard.lnk"));
            Session pSession = new Session();
            // A name other than "0" is already recorded, so the backup keeps it and leaves
            // TaskBarFolder empty.
            pSession["ExistInTaskBar"] = "myViewboard.lnk";
            Run("backuppinnedintaskbar", pSession);
            Assert.Equal("myViewboard.lnk", pSession["ExistInTaskBar"]);
            Assert.Equal("", pSession["TaskBarFolder"]);
        }
    }
}
