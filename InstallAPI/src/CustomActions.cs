/*
 * Implements Windows Installer custom actions. One entry point picks an action by the name passed
 * in CustomActionData, and each action reads and writes session properties. The actions resolve
 * the console user's AppData folder, end helper processes, manage folders under the manufacturer's
 * data directories, register or delete a scheduled updater task, delete a stored credential, and
 * back up and restore a taskbar pin. Backup and restore of the pin share state in three places:
 * the ExistInTaskBar and TaskBarFolder properties, and a temp folder of registry value dumps.
 * Backup must therefore run before restore. Each dispatched action catches its own exceptions, so
 * a failed action does not fail the install.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.RegularExpressions;

namespace InstallAPI
{
    public class CustomActions
    {
        #region  Private Method

        //Session会話
        public static IntPtr WTS_CURRENT_SERVER_HANDLE = IntPtr.Zero;


        /// <summary>
        /// Members are passed to native code as integers, so their order must match the native
        /// WTS_INFO_CLASS numbering. For example, UserName must stay at index 5, and inserting or
        /// reordering a member would query a different field.
        /// </summary>
        private enum WTSInfoClass
        {
            InitialProgram,
            ApplicationName,
            WorkingDirectory,
            OEMId,
            SessionId,
            UserName,
            WinStationName,
            DomainName,
            ConnectState,
            ClientBuildNumber,
            ClientName,
            ClientDirectory,
            ClientProductId,
            ClientHardwareId,
            ClientAddress,
            ClientDisplay,
            ClientProtocolType
        }
        /// <summary>
        /// Returns the ID of the session attached to the physical console. This can differ from the
        /// session or account the installer process runs under.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern uint WTSGetActiveConsoleSessionId();

        /// <summary>
        /// On success the API allocates the buffer itself. The caller must release it with
        /// WTSFreeMemory.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [System.Runtime.InteropServices.DllImport("wtsapi32.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
        static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WTSInfoClass wtsInfoClass, out System.IntPtr ppBuffer, out uint pBytesReturned);
        [System.Runtime.InteropServices.DllImport("wtsapi32.dll")]
        static extern void WTSFreeMemory(IntPtr pMemory);
        /// <summary>
        /// Gets the user name logged on at the console session. It returns it and stores it in the
        /// NowUser property, which the pin backup reads later. On failure it returns an empty
        /// string and leaves NowUser unchanged.
        /// </summary>
        public static string GetCurrentActiveUser(Session session)
        {
            var result = string.Empty;
            var sessionId = WTSGetActiveConsoleSessionId();
            IntPtr userNamePtr;
            uint userNameLen;

            var apiResult = WTSQuerySessionInformation(WTS_CURRENT_SERVER_HANDLE, (int)sessionId, WTSInfoClass.UserName, out userNamePtr, out userNameLen);
            if (apiResult)
            {
                // The string is copied into managed memory before the native buffer is freed, so
                // it stays valid after the free.
                session["NowUser"] = result = System.Runtime.InteropServices.Marshal.PtrToStringAuto(userNamePtr);
                WTSFreeMemory(userNamePtr);
                session.Log("GetCurrentAcitveUser-userName =" + session["NowUser"]);
            }
            return result;
        }
        /// <summary>
        /// Sets CurrentAppDataFolder to the console user's roaming AppData path. It starts from
        /// AppDataFolder, which belongs to the account running the process, and swaps the first
        /// occurrence of that account's name for the console user's name. Example: AppDataFolder
        /// C:\Users\admin\AppData\Roaming\, process user admin and console user alice give
        /// C:\Users\alice\AppData\Roaming\. An empty console name or an identical name keeps
        /// AppDataFolder as it is.
        /// </summary>
        public static void GetCurrentUserFolder(Session session)

        {

            try
            {
                session.Log("GetCurrentUserFolder");
                string username = System.Environment.UserName;
                string nowUser = GetCurrentActiveUser(session);
                string appdataFolder = session["AppDataFolder"];
                if (!string.IsNullOrEmpty(nowUser) && !nowUser.Equals(username))
                {
                    // The name is escaped so that characters such as dots match literally. The
                    // count of 1 on the next line limits the change to the first occurrence,
                    // normally the profile folder segment.
                    Regex regexObj = new Regex(Regex.Escape(username));
                    var res = regexObj.Replace(appdataFolder, nowUser, 1);
                    session["CurrentAppDataFolder"] = res;
                }
                else
                {
                    session["CurrentAppDataFolder"] = appdataFolder;
                }


                session.Log("CurrentAppDataFolder=" + session["CurrentAppDataFolder"]);

            }
            catch (Exception ex)
            {

            }
            
            
            
        }


        /// <summary>
        /// Entry point for the installer. The action name comes from CustomActionData and is
        /// lowercased, so matching ignores case. An unknown name does nothing, and the method
        /// returns Success whatever the chosen action did.
        /// </summary>
        [CustomAction]
        public static ActionResult InsstallAPI(Session session)
        {
            session.Log("ACTIONNAME=" + session.CustomActionData["ACTIONNAME"]);
            session.Log("CommonAppDataFolder=" + session["CommonAppDataFolder"]);
            session.Log("APPDIR=" + session["APPDIR"]);
            session.Log("AppDataFolder=" + session["AppDataFolder"]);
            session.Log("TempFolder=" + session["TempFolder"]);
            session.Log("AI_BUILD_NAME=" + session["AI_BUILD_NAME"]);


            switch (session.CustomActionData["ACTIONNAME"].ToLower())
            {
                case "getcurrentuserfolder":
                    GetCurrentUserFolder(session);
                    break;
                case "closerunningexecs":
                    CloseRunningExecs(session);
                    break;
                case ("createkeepfolder"):
                    CreateKeepFolder(session);
                    break;
                case ("removeuserdata"):
                    RemoveUserData(session);
                    break;
                case "removekeepfolder":
                RemoveKeepFolder(session);
                break;
                case "backuppinnedintaskbar":
                    // A value of "0" means no pin is recorded yet, so backup runs only then.
                    // Restore runs only after a backup has stored a shortcut name, and it resets
                    // the value to "0".
                    if (session["ExistInTaskBar"] == "0")
                    {
                        BackupPinnedInTaskbar(session);
                    }
                    break;
                case "restorepinnedintaskbar":
                    if (session["ExistInTaskBar"] != "0")
                    {
                        RestorePinnedInTaskbar(session);
                    }
                break;
                case "randomtaskschedule":
                    RandomTaskSchedule(session);
                break;
                case "deleterandomtaskschedule":
                    DeleteRandomTaskSchedule(session);
                break;
                case "clearsessioninformation":
                    ClearSessionInformation();
                break;
            }

            return ActionResult.Success;
        }
        /// <summary>
        /// Process names without extension. Each is compared to running processes ignoring case.
        /// </summary>
        private static string[] killprocesses = new string[] { "MathInputPanel", "vBoardInfoGet", "CefSharp.BrowserSubprocess", "ScreenRecorder", "Streamer" };
        /// <summary>
        /// Scans all running processes. It ends those whose name is listed and whose image path
        /// passes the path check below.
        /// </summary>
        private static void CloseRunningExecs(Session session)
        {
            try
            {
                foreach (var item in System.Diagnostics.Process.GetProcesses())
                {

                    foreach (var process in killprocesses)
                    {
                        if (item.ProcessName.ToLower().Equals(process.ToLower()))
                        {
                            // Returns null if the native path query fails. The empty check below
                            // then skips that process.
                            string strprocess = item.GetMainModuleFileName(1024);
                            session.Log("strprocess=" + strprocess);
                            // The path check keeps same-named processes of other programs alive.
                            // Only images under APPDIR, or with "syvomex\vboard" in their path,
                            // are killed.
                            if (!string.IsNullOrEmpty(strprocess)
                                && ((!string.IsNullOrEmpty(session["APPDIR"]) && strprocess.ToLower().StartsWith(session["APPDIR"].ToLower()))
                                || strprocess.ToLower().Contains("syvomex\\vboard"))
                                )
                            {
                                session.Log("will kill strprocess=" + strprocess);
                                item.Kill();
                                // The process is already ended, so the remaining names are not
                                // checked against it.
                                break;
                            }
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Creates the Keep subfolder only when the manufacturer's work folder already exists.
        /// Otherwise it does nothing. The path is built by plain concatenation, so it relies on
        /// CommonAppDataFolder ending with a separator.
        /// </summary>
        private static void CreateKeepFolder(Session session)
        {
            try
            {
                string workPath = session["CommonAppDataFolder"] + session["Manufacturer"] + "\\vBoard";
                string keepPath = session["CommonAppDataFolder"] + session["Manufacturer"] + "\\vBoard\\Keep";
                session.Log("workPath=" + workPath);
                if (!System.IO.Directory.Exists(keepPath))
                {
                    if(System.IO.Directory.Exists(workPath))
                        System.IO.Directory.CreateDirectory(keepPath);

                }

            }
            catch (Exception ex)
            {

            }

        }

        /// <summary>
        /// Deletes the generic credential with this target name, using local-machine persistence.
        /// Any exception is ignored.
        /// </summary>
        public static void ClearSessionInformation()
        {
            try
            {
                var cred = new WindowsCredentialManager.GenericCredentials("myViewBoard Session");
                
                cred.Persistence = WindowsCredentialManager.CredentialPersistence.LocalMachine;
                cred.Delete();
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Removes per-machine and per-user data in order: the manufacturer's work folder, matching
        /// taskbar shortcut files, then the manufacturer's local AppData folder. All steps share
        /// one try, so an exception in an earlier step skips the later ones.
        /// </summary>
        private static void RemoveUserData(Session session)
        {
            try
            {
                // The path is built from the process account's roaming AppData, not from
                // CurrentAppDataFolder.
                string taskBarPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar");

                string workPath = session["CommonAppDataFolder"] + session["Manufacturer"] + "\\vBoard";
                if (System.IO.Directory.Exists(workPath))
                    System.IO.Directory.Delete(workPath, true);

                //remove shortcuts pinned in taskbar
                var filesToRemove = (System.IO.Directory.Exists(taskBarPath) ? System.IO.Directory.GetFiles(taskBarPath) : new string[0]).Where(s => s.Contains("Whiteboard") || s.Contains("myViewboard") || s.Contains("myViewBoard Whiteboard") || s.Contains("myViewBoard for Windows"));

                foreach (string file in filesToRemove)
                {
                    session.Log("file=" + file);
                    System.IO.File.Delete(file);
                }
                // Plain concatenation. This relies on LocalAppDataFolder ending with a separator.
                string localFolder = session["LocalAppDataFolder"] + session["Manufacturer"];
                session.Log("localFolder=" + localFolder);
                if (System.IO.Directory.Exists(localFolder))
                    System.IO.Directory.Delete(localFolder, true);

            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Recursively deletes the Keep folder and everything in it, if it exists.
        /// </summary>
        private static void RemoveKeepFolder(Session session)
        {
        try
        {

            string keepPath = session["CommonAppDataFolder"] + session["Manufacturer"] + "\\vBoard\\Keep";
            session.Log("keepPath=" + keepPath);
            if (System.IO.Directory.Exists(keepPath))
                System.IO.Directory.Delete(keepPath, true);
            }
            catch(Exception ex)
            {

            }

        }
        /// <summary>
        /// Registers a root-folder task named vBoardUpdater. It runs the updater wrapper from
        /// APPDIR with silent download arguments. Exceptions are logged rather than rethrown.
        /// </summary>
        private static void RandomTaskSchedule(Session session)
        {
            try
            {
                var rand = new Random();
                TaskDefinition td = TaskService.Instance.NewTask();
                td.RegistrationInfo.Description = @"Keeps your myViewBoard software up to date. If this task is disabled or stopped, "
                    + @"your myViewBoard software will not be kept up to date, meaning security vulnerabilities that may arise cannot be fixed and features may not work. "
                    + @"This task uninstalls itself when there is no myViewBoard software using it.";

                // The task runs with the logged-on user's token, so it starts only while that user
                // is logged on.
                td.Principal.LogonType = TaskLogonType.InteractiveToken;
                td.Settings.RunOnlyIfNetworkAvailable = true;
                td.Settings.DisallowStartIfOnBatteries = false;
                td.Settings.StopIfGoingOnBatteries = false;
                td.Settings.Compatibility = TaskCompatibility.V2_3;
                session.Log($"lowsupportversion ={td.LowestSupportedVersion}");
                session.Log($"compatibility ={td.Settings.Compatibility}");
                var highestVersion = TaskService.Instance.HighestSupportedVersion;
                session.Log($"version = {highestVersion}");
                var registrationVersion = td.RegistrationInfo.Version;
                session.Log($"vv = {registrationVersion}");
                TaskFolder fld = TaskService.Instance.RootFolder;
                session.Log($"Root folder tasks {fld.Tasks.Count}");
                // The constructor argument is the day interval, so the trigger fires every 15
                // days.
                DailyTrigger dt = td.Triggers.Add(new DailyTrigger(15));
                // On each trigger day the task repeats hourly for 24 hours.
                dt.Repetition.Duration = TimeSpan.FromDays(1);
                dt.Repetition.Interval = TimeSpan.FromHours(1);
                // rand.Next(1, 59) excludes 59, so the start minute is 1 to 58. Example: 37 gives
                // today 00:37, then hourly runs at minute 37 through that day.
                dt.StartBoundary = DateTime.Today + TimeSpan.FromMinutes(rand.Next(1, 59));
                string file = System.IO.Path.Combine(session["APPDIR"], "vBoardUpdaterWrapper.exe");
                string parameter = "/silentall -justdownload";
                td.Actions.Add(new ExecAction(file, parameter, null));
                TaskService.Instance.RootFolder.RegisterTaskDefinition(@"vBoardUpdater", td);
                session.Log("RandomTaskSchedule successful");

            }
            catch(Exception ex)
            {
                session.Log($"RandomTaskSchedule exception ={ex}");
            }

        }
        private static void DeleteRandomTaskSchedule(Session session)
        {
            try
            {
                // GetTask returns null when no task has that name, so a missing task ends the
                // method quietly.
                var t = TaskService.Instance.GetTask("vBoardUpdater");
                if (t == null)
                    return;
                TaskService.Instance.RootFolder.DeleteTask("vBoardUpdater", true);
                session.Log("delete task schedule successful");
            }
            catch(Exception ex)
            {
                session.Log($"delete task fail {ex}");
            }

        }

        /// <summary>
        /// Finds which known shortcut is pinned to the taskbar and records its name in
        /// ExistInTaskBar and its folder in TaskBarFolder. It looks first under the process
        /// account's AppData. If nothing is found it looks again under a path derived from the
        /// console user's name. When a pin is found, it dumps the Taskband registry values for the
        /// later restore.
        /// </summary>
        private static void BackupPinnedInTaskbar(Session session)
        {
            try
            {
                string strPath = Path.GetDirectoryName(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile));
                var dirs = Directory.GetDirectories(strPath);

                session["TaskBarFolder"] = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar");
                CheckPininTaskBar(session, session["TaskBarFolder"]);
                if (session["ExistInTaskBar"] == "0")
                {
                    var username = session["NowUser"];
                    var username1 = session["USERNAME"];
                    session.Log("username = " + username);
                    session.Log("username1 = " + session["USERNAME"]);
                    string strAppData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    session.Log("appdata = " + strAppData);
                    // Falls back to the USERNAME property when NowUser was never set, for example
                    // when the console session query failed. Example:
                    // C:\Users\Default\AppData\Roaming with NowUser alice becomes
                    // C:\Users\alice\AppData\Roaming. Every case-sensitive "Default" in the path
                    // is replaced.
                    username = string.IsNullOrEmpty(username) ? username1 : username;
                    strAppData = strAppData.Replace("Default", username);
                    session.Log("appdata1 =" + strAppData);
                    session["TaskBarFolder"] = Path.Combine(strAppData, @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar");
                    CheckPininTaskBar(session, session["TaskBarFolder"]);

                }

                session.Log("ExistInTaskBar=" + session["ExistInTaskBar"]);
                var regFile = session["TempFolder"] + "7062779c-c0db-4ad2-b784-4dfa17030b28.reg";
                session.Log("regFile=" + regFile);
                // The registry dump is taken only when a pinned shortcut was found. Restore reads
                // it back.
                if (session["ExistInTaskBar"] != "0")
                {
                    ReadRegistry(session);
                }
            }
            catch (Exception ex)
        {

        }

        }
        /// <summary>
        /// Checks five shortcut names in fixed order, and the first existing file wins. Example: if
        /// the second and fourth both exist, ExistInTaskBar gets the second name. If none exists,
        /// the property is left unchanged.
        /// </summary>
        private static void CheckPininTaskBar(Session session, string taskBarFolder)
        {
            string strItem1 = "Whiteboard.lnk";
            string strItem2 = "myViewboard.lnk";
            string strItem3 = "myViewBoard Whiteboard.lnk";
            string strItem4 = "myViewBoard for Windows.lnk";
            string strItem5 = "Whiteboard for Windows.lnk";
            string path1 = Path.Combine(taskBarFolder, strItem1);
            string path2 = Path.Combine(taskBarFolder, strItem2);
            string path3 = Path.Combine(taskBarFolder, strItem3);
            string path4 = Path.Combine(taskBarFolder, strItem4);
            string path5 = Path.Combine(taskBarFolder, strItem5);
            session.Log("path1=" + path1);
            if (File.Exists(path1))
            {
                session["ExistInTaskBar"] = strItem1;
            }
            else if(File.Exists(path2))
            {
                session["ExistInTaskBar"] = strItem2;
            }
            else if (File.Exists(path3))
            {
                session["ExistInTaskBar"] = strItem3;
            }
            else if (File.Exists(path4))
            {
                session["ExistInTaskBar"] = strItem4;
            }
            else if (File.Exists(path5))
            {
                session["ExistInTaskBar"] = strItem5;
            }

        }

        /// <summary>
        /// Puts the pin back by copying the shortcut from APPDIR into TaskBarFolder under the name
        /// backup recorded, overwriting any file there. It then restores the Taskband values. Temp
        /// files are cleared and the flag reset even when the copy was skipped.
        /// </summary>
        private static void RestorePinnedInTaskbar(Session session)
        {
            try
            {
                session.Log("restorepin");

                // Plain concatenation. This relies on APPDIR ending with a separator.
                string sourcefile = session["APPDIR"] + @"myViewBoard.lnk";


                string taskfilepath = Path.Combine(session["TaskBarFolder"], session["ExistInTaskBar"]);
                session.Log("taskbarfolder = " + session["TaskBarFolder"] + " sourcefile=" + sourcefile);
                session.Log("targetfile=" + taskfilepath + " existintaskbar=" + session["ExistInTaskBar"]);
                if (Directory.Exists(session["TaskBarFolder"]) && File.Exists(sourcefile))
                {
                    File.Copy(sourcefile, taskfilepath, true);
  
                    WriteRegistry(session);
                    session.Log("sourcefile=" + sourcefile + ",targetfile =" + taskfilepath);
                }
                else
                {
                    session.Log("no found");
                }
                DeleteTempFiles(session);

                // Resetting to "0" makes another restore call a no-op until a new backup records a
                // pin.
                session["ExistInTaskBar"] = "0";
            }
            catch (Exception ex)
            {
                session.Log("exception" + ex.Message);
            }

        }
        /// <summary>
        /// Deletes the .reg file in TempFolder, if present. It also deletes files in the Tombstones
        /// folder, under the process account's AppData, whose full path contains any listed name.
        /// The comparison is case-sensitive.
        /// </summary>
        private static void DeleteTempFiles(Session session)
        {
            string tombstonesFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), @"Microsoft\Internet Explorer\Quick Launch\User Pinned\TaskBar\Tombstones");
            string regFilePath = session["TempFolder"] + "7062779c-c0db-4ad2-b784-4dfa17030b28.reg";

            if (File.Exists(regFilePath))
                File.Delete(regFilePath);
            var filesToRemove = (Directory.Exists(tombstonesFolder) ? Directory.GetFiles(tombstonesFolder) : new string[0]).Where(s => s.Contains("Whiteboard") || s.Contains("myViewboard") || s.Contains("myViewBoard Whiteboard") || s.Contains("myViewBoard for Windows"));


            foreach (string file in filesToRemove)
            {
                session.Log("file=" + file);
                File.Delete(file);
            }
        }
        
        /// <summary>
        /// Opens an existing shortcut through the WSH COM object. It returns the shortcut's working
        /// directory, not its target path.
        /// </summary>
        private static string GetExePath(string path)
        {
            IWshRuntimeLibrary.WshShell wsh = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(path);
            return shortcut.WorkingDirectory;
        }
        /// <summary>
        /// Exports a registry key to a .reg file with regedit /e and waits for it to exit. Both
        /// arguments are wrapped in quotes so paths and key names with spaces stay single
        /// arguments.
        /// </summary>
        static void ExportKey(string RegKey, string SavePath)
        {
            string path = "\"" + SavePath + "\"";
            string key = "\"" + RegKey + "\"";
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            try
            {
                proc.StartInfo.FileName = "regedit.exe";
                proc.StartInfo.UseShellExecute = false;
                proc = System.Diagnostics.Process.Start("regedit.exe", @"/e " + path + " " + key);
                if (proc != null)
                    proc.WaitForExit();
            }
            finally
            {
                // Disposes the process that Start returned, if it returned one.
                if (proc != null)
                    proc.Dispose();
            }
        }
        /// <summary>
        /// Imports a .reg file silently with regedit /s and waits for the import to finish.
        /// </summary>
        static void LoadKey(string path)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            try
            {
                proc.StartInfo.FileName = "regedit.exe";
                proc.StartInfo.UseShellExecute = false;
                proc = System.Diagnostics.Process.Start("regedit.exe", @"/s " + path );
                if (proc != null)
                    proc.WaitForExit();
            }
            finally
            {
                if (proc != null)
                    proc.Dispose();
            }
        }

        /// <summary>
        /// Dumps each value of the current user's Taskband key to a file named after the value in a
        /// fixed temp folder. DWORD values are written as decimal text, for example 3 becomes "3",
        /// and binary values as raw bytes. Multi-string and other kinds leave an empty file. HKCU
        /// here is the hive of the account running the process.
        /// </summary>
        static void ReadRegistry(Session session)
        {
            var folder = Path.Combine(session["TempFolder"], "7062779c-c0db-4ad2-b784-4dfa17030b28");
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Taskband");

            string[] names = regKey.GetValueNames();
                foreach (string name in names)
                {
                var filename = Path.Combine(folder, $"{name}.txt");
                // FileMode.Create truncates any dump left by an earlier run, so stale bytes never
                // mix with new ones.
                var file = File.Open(filename, FileMode.Create, FileAccess.ReadWrite);
                Microsoft.Win32.RegistryValueKind valueKind = regKey.GetValueKind(name);
                switch (valueKind)
                {
                    case Microsoft.Win32.RegistryValueKind.DWord:
                        int intRegVal = (int)regKey.GetValue(name);
                        StreamWriter writer = new StreamWriter(file);
                        writer.Write("{0}", intRegVal );
                        // Closing the writer also closes the file, so the later file.Close is a
                        // no-op for this case.
                        writer.Close();
                        break;
                    case RegistryValueKind.MultiString:
                        break;
                    case RegistryValueKind.Binary:
                        using (var br = new System.IO.BinaryWriter(file))
                        {
                            Byte[] binRegVal = (byte[])regKey.GetValue(name);
                            br.Write(binRegVal);
                        }
                        break;
                    default:
                        Console.WriteLine("\r\n {0} ({1}) = {2}",
                            name, valueKind, regKey.GetValue(name));
                        break;
                }
                file.Close();
               
            }
            regKey.Close();
        }

        /// <summary>
        /// Writes the dumped values back to the Taskband key. It does this only for names that
        /// exist in the key now and still have a dump file. Values added since the backup are left
        /// alone, and values removed since are not recreated. The dump folder is deleted at the
        /// end, so a second call finds nothing to restore.
        /// </summary>
        static void WriteRegistry(Session session)
        {
            var folder = Path.Combine(session["TempFolder"], "7062779c-c0db-4ad2-b784-4dfa17030b28");
            if (!Directory.Exists(folder))
                return;
            // Opened writable, since SetValue below needs write access.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Taskband", true);

            string[] names = regKey.GetValueNames();
            foreach (string name in names)
            {
                var filename = Path.Combine(folder, $"{name}.txt");
                if (File.Exists(filename))
                {
                    var file = File.Open(filename, FileMode.Open, FileAccess.ReadWrite);
                    Microsoft.Win32.RegistryValueKind valueKind = regKey.GetValueKind(name);
                    switch (valueKind)
                    {
                        case Microsoft.Win32.RegistryValueKind.DWord:
                            StreamReader reader = new StreamReader(file);
                            // The DWORD dump holds a single line of decimal text, which is parsed
                            // back to an int.
                            regKey.SetValue(name, int.Parse(reader.ReadLine()));
                            reader.Close();
                            break;
                        
                        case RegistryValueKind.Binary:
                            using (var br = new System.IO.BinaryReader(file))
                            {
                                // The whole file is the value, so its full length is read back as
                                // the byte array.
                                int lngth = Convert.ToInt32(file.Length);
                                Byte[] binRegVal = br.ReadBytes(lngth);
                                regKey.SetValue(name, binRegVal);
                            }
                            break;
                        default:
                            Console.WriteLine("\r\n {0} ({1}) = {2}",
                                name, valueKind, regKey.GetValue(name));
                            break;
                    }
                    file.Close();
                }
            }
            regKey.Close();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
        #endregion

    }
}
