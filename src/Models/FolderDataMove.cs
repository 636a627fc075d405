using VMMAP.Library;
using VMMAP.Properties;

namespace VMMAP.Models
{
    /// <summary>
    /// Folder data move
    /// </summary>
    internal class FolderDataMove
    {
        /// <summary>
        /// Total progress count of the folder move
        /// </summary>
        public int FolderMoveTotalCount { get; set; }

        /// <summary>
        /// Number of data already moved
        /// </summary>
        public int FolderMoveCurrentCount { get; set; }


        /// <summary>
        /// Parent form used during the folder move
        /// </summary>
        public MainForm ParentForm { get; set; }

        /// <summary>
        /// Execution flag
        /// </summary>
        public bool IsRunning { get; set; }

        /// <summary>
        /// Return of folder move process result
        /// </summary>
        public int FolderMoveResult { get; set; }

        /// <summary>
        /// Folder move
        /// </summary>
        /// <param name=”dstName”>Destination folder name</param>
        /// <param name=”bComm”>Common folder specification</param>
        public void FolderMove(string dstName, bool bComm = false)
        {
            //Flag on execution, off when execution is completed
            IsRunning = true;

            Task.Run(() =>
            {
                ExecuteTaskFolderMove(dstName, bComm);
            });
        }

        /// <summary>
        /// Runs on a pool thread. WaitSuspend is called before the move, and the finally block
        /// always clears the cancel and exec flags and IsRunning, even if the move throws.
        /// </summary>
        private void ExecuteTaskFolderMove(string dstName, bool bComm)
        {
            try
            {
                CommonData.Instance.WaitSuspend(true);

                FolderMoveResult = 0;

                Task<int> task = new Task<int>(() =>
                {

                    return RunFolderMove(dstName, bComm);
                });

                // Runs on this same background thread, so Result is ready right away. If the move
                // throws, the catch reports it as a failed step (-3).
                task.RunSynchronously();

                // Obtain the return value of the folder move process
                FolderMoveResult = task.Result;
            }
            catch
            {
                FolderMoveResult = -3;
            }
            finally
            {
                CommonData.Instance.CancelFlgAd = 0;

                CommonData.Instance.SetExecFlgOh(false);

                IsRunning = false;
            }
        }

        /// <summary>
        /// Return codes: 0 means success. -1 means not enough free space. -2 means the drive check
        /// failed. -3 means a move, create or copy step failed.
        /// </summary>
        public int RunFolderMove(string dstName, bool bComm = false)
        {
            string srcFullName; //Original folder
            string dstFullName; //Destination folder
            int driveResult = 0; //Drive check result
            ulong dirSize;  //Total folder size
            List<string> dirlist = new();
            List<string> inflist = new();


            // Obtain full original path
            if (bComm)
            {
                // The settings keep the parent folder with a trailing backslash. GetFullPath gives the
                // path in the form in which the listing below gives the inf.ini paths it replaces in.
                srcFullName = Path.GetFullPath(Path.Combine(VmmApIniFileData.instance().folder.folderAlways, VmmApIniFileData.instance().disp.dsp_data.folderNameAlways));
            }
            else
            {
                // 全保存データフォルダパスを取得
                srcFullName = CommonData.Instance.CurrentFolder;
            }

            // Destination clear
             dirlist.Clear();
             inflist.Clear();

            // Total size acquisition
            dirSize = GetDirectorySize(new DirectoryInfo(srcFullName), ref dirlist, ref inflist);

            // Create destination full path
            if (bComm)
            {
                dstFullName = Path.Combine(VmmApIniFileData.instance().folder.folderAlways, dstName);
            }
            else
            {
                dstFullName = Path.Combine(VmmApIniFileData.instance().folder.folder, dstName);
            }

            // Disk Free Capacity Confirmation
            if (Utility.CheckDiskFreeSpace(dstFullName, dirSize) == false)
            {
                if (ParentForm != null)
                {
                    // Display the out-of-disk-space warning
                    ParentForm.Invoke(ParentForm.ShowErrorAlwaysDownload, new object[]
                            {
                            //Out of disk space
                            ResourceString.FolderMove_ErrorOutOfDiskSpace,
                            ResourceString.Error,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                            });
                }

                // Nothing has been moved yet, so the source stays as it was.
                return (-1);
            }

            // Progress bar settings
            FolderMoveTotalCount = 100;
            FolderMoveCurrentCount = 0;
            // Progress is reported on a scale where FolderMoveTotalCount is 100.
            FolderMoveCurrentCount = 30;

            // Check that the source folder is still there
            if (Utility.Instance.ChkDrive(srcFullName, true, ref driveResult, false) == false)
            {
                return (-2);
            }

            try
            {
                // Move the folder
                MoveDirectory(srcFullName, dstFullName);
            }
            catch
            {
                return (-3);
            }

            // progress bar settings
            FolderMoveCurrentCount = 50;

            try
            {
                Directory.CreateDirectory(srcFullName);
            }
            catch (Exception)
            {
                return (-3);
            }
            try
            {
                // dirlist holds the old source paths. Creating them again gives an empty copy of
                // the original folder tree. Children are listed before their parents, and
                // CreateDirectory builds any missing parents.
                foreach (string dirPath in dirlist)
                {
                    if (dirPath != string.Empty)
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                }
            }
            catch(Exception)
            {
                return (-3);
            }

            //Copy inf.ini using a slightly complicated method
            foreach (string infPath in inflist)
            {
                if (infPath != string.Empty)
                {
                    string sourceInf = infPath;
                    if (bComm)
                    {
                        // Replace changes every match of the source path within the string, not
                        // only the leading one.
                        sourceInf = sourceInf.Replace(srcFullName, dstFullName);
                    }
                    else
                    {
                        sourceInf = sourceInf.Replace(srcFullName, dstFullName);
                    }

                    File.Copy(sourceInf, infPath, true);
                }
            }

            FolderMoveCurrentCount = 70;

            // The outou subtree is copied back in full, files included, unlike the rest of the
            // tree. A folder with no system responses downloaded has no outou to copy.
            dstFullName = Path.Combine(dstFullName, "outou");
            srcFullName = Path.Combine(srcFullName, "outou");

            try
            {
                if (Directory.Exists(dstFullName))
                {
                    CopyDirectory(dstFullName, srcFullName);
                }
            }
            catch
            {
                return (-3);
            }

            FolderMoveCurrentCount = 100;

            return 0;
        }

        /// <summary>
        /// Folder size acquisition
        /// Recursive call in folder
        /// </summary>
        /// <param name="dirInfo"></param>
        /// <returns></returns>
        static ulong GetDirectorySize(DirectoryInfo dirInfo, ref List<string> dirList, ref List<string> infList)
        {
            // Sums file lengths recursively. It also collects every subfolder path and every file
            // named exactly inf.ini.
            ulong lTotal = 0;    //Returns the total file size

            foreach (FileInfo fi in dirInfo.GetFiles())
            {
                lTotal += (ulong)fi.Length;

                if (fi.Name == "inf.ini")
                {
                    infList.Add(fi.FullName);
                }
            }

            foreach (DirectoryInfo di in dirInfo.GetDirectories())
            {
                //Recursive call when there are folders
                lTotal += GetDirectorySize(di, ref dirList, ref infList);
                // The folder is added after its children, so dirList is in post-order.
                dirList.Add(di.FullName);
            }

            return lTotal;    //Return total file size
        }

        /// <summary>
        /// Directory Copy
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        static void CopyDirectory(string sourceDirName, string destDirName)
        {
            // Attributes are copied only for a folder created here; an existing destination keeps
            // its own.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
                File.SetAttributes(
                    destDirName,
                    File.GetAttributes(sourceDirName));
            }

            // A trailing separator lets file and folder names be appended by plain concatenation.
            if (destDirName[destDirName.Length - 1] !=
                Path.DirectorySeparatorChar)
                destDirName = destDirName + Path.DirectorySeparatorChar;

            string[] files = Directory.GetFiles(sourceDirName);
            foreach (string file in files)
            {
                // Existing files at the destination are overwritten.
                File.Copy(file, destDirName + Path.GetFileName(file), true);
            }

            string[] dirs = Directory.GetDirectories(sourceDirName);
            foreach (string dir in dirs)
            {
                CopyDirectory(dir, destDirName + Path.GetFileName(dir));
            }
        }

        /// <summary>
        /// Directory move
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        void MoveDirectory(string sourceDirName, string destDirName)
        {
            Directory.Move(sourceDirName, destDirName);
        }
        /// <summary>
        /// Make a move destination folder name
        /// </summary>
        /// <param name=”bComm”>Common folder specification</param>
        /// <returns></returns>
        public static string MakeDstFldName(bool bComm = false)
        {
            // Builds a name of the form DL_yyyyMMddHHmm under the common or normal root folder.
            // The name is only returned; no folder is created.
            string dstName;      //Destination folder name
            string dstFullName;    //Destination folder full path

            // Storage day acquisition
            DateTime dt = DateTime.Now;
            // The name has minute resolution, so two moves in the same minute would get the same
            // name. The loop below tells them apart.
            dstName = "DL_" + dt.ToString("yyyyMMddHHmm");

            //Destination full path creation
            if (bComm)
            {
                dstFullName = Path.Combine(VmmApIniFileData.instance().folder.folderAlways, dstName);
            }
            else
            {
                dstFullName = Path.Combine(VmmApIniFileData.instance().folder.folder, dstName);
            }

            // If there is a folder with the same name, add a serial number with ()
            int i = 1;
            while (true)
            {
                if (Directory.Exists(dstFullName) == false)
                {
                    break;
                }

                // The suffix counts up from (1), so the names run DL_…, DL_…(1), DL_…(2) until a
                // free name is found.
                dstName = "DL_" + dt.ToString("yyyyMMddHHmm") + "(" + i.ToString() + ")";
                i++;

                //Destination full path creation
                if (bComm)
                {
                    dstFullName = Path.Combine(VmmApIniFileData.instance().folder.folderAlways, dstName);
                }
                else
                {
                    dstFullName = Path.Combine(VmmApIniFileData.instance().folder.folder, dstName);
                }
            }
            return dstName;
        }
    }
}
