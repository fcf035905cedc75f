/*
 * Lets the user pick a folder or a single dashcam .MOV file, counts the clips whose names end in A
 * or AG before the extension, and exports each clip's GPS and G-sensor track to a .nmea file
 * beside it. The export click starts ThreadFun on a worker thread. For each matching clip, the
 * worker stores the output path in nematext, sends message 0x2034 to mainobj.hwnd and waits on
 * myResetEvent. The 0x8001 case of the hooked WndProc writes the file from mainobj's point data on
 * the UI thread, advances the progress label and sets the event, so the worker moves on. When the
 * worker is done it sends 0x8002 to this window, which shows the completion dialog and stops
 * mainobj's timer. All text follows mainobj.languangeindex, and mainobj must be assigned before
 * any method other than the two hide handlers runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Controls;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace WpfApplication1
{
    /// <summary>
    /// Window2.xaml 的交互逻辑
    /// </summary>
    public partial class Window2 : MetroWindow
    {
        /// <summary>
        /// Both SendMessage overloads map to the same Win32 call. That call returns only after the
        /// receiving window procedure has handled the message, and ThreadFun relies on this when it
        /// messages mainobj.hwnd and this window.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern Int32 SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// Owner window whose fields (defaultPath, fileselect, languangeindex, gpsData, hwnd and
        /// the rest) are read or written by almost every method here. It must be set before the
        /// window is shown.
        /// </summary>
        public MainWindow mainobj;
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);

        public List<string> listfiles = new List<string>();
        /// <summary>
        /// Completion dialog reused for every run; the 0x8002 case fills in its text and shows it
        /// modally.
        /// </summary>
        public Window3 alrtmsg = new Window3();
        /// <summary>
        /// Clips written so far. Only the 0x8001 case increments it, and every count or export
        /// start resets it to zero.
        /// </summary>
        public int processfile = 0;
        /// <summary>
        /// Expected clip count shown in the progress label. DisplayFiles, DisplaySelectFile,
        /// folderbrowse_Click and the export click set it.
        /// </summary>
        public int filetotalcnt = 0;
        public string savestr = "";
        /// <summary>
        /// Scratch listing shared by the counting code and the worker thread; each subfolder pass
        /// overwrites it before iterating.
        /// </summary>
        FileInfo[] fInfo;
        /// <summary>
        /// Output path of the clip being exported. ThreadFun writes it just before messaging the
        /// main window, and the 0x8001 case reads it when creating the file.
        /// </summary>
        public string nematext = "";
        /// <summary>
        /// Hand-off between the worker and the UI thread. It starts unsignaled, and the 0x8001 case
        /// sets it once per written file. Auto-reset returns it to unsignaled as soon as the
        /// waiting worker is released. If the set happens before the worker reaches WaitOne, the
        /// event stays signaled and the wait returns at once, so an early reply is not lost.
        /// </summary>
        static AutoResetEvent myResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Path the worker reads: a folder in folder mode, the clip itself in single-file mode. It
        /// is copied from the trimmed text box before each worker start.
        /// </summary>
        public string folderpath = "";


        [DllImport("user32.dll")]
        public static extern Int32 SendMessage(Int32 hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);

        public Window2()
        {
            // The hook needs the window's Win32 handle, which exists only once SourceInitialized
            // fires, so attaching is deferred to that event.
            SourceInitialized += win_SourceInitialized;
            InitializeComponent();
        }

    

        private void MetroWindow_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing is cancelled and the window only hidden, because a closed WPF window cannot
            // be shown again. This keeps the same instance, its WndProc hook and its counters
            // alive for the next use.
            Hide();
            e.Cancel = true;
        }

        /// <summary>
        /// 显示当前文件夹中的视频文件数
        /// </summary>
        public void DisplayFiles()
        {
            // Recounts the exportable clips under mainobj.defaultPath and shows total/processed,
            // with processed reset to zero. The outer test lets a null path through, so the
            // message branch below runs only for null. An empty path skips everything and leaves
            // the label unchanged.
            if (mainobj.defaultPath != "")
            {

                if (string.IsNullOrEmpty(mainobj.defaultPath))
                {
                    // languangeindex selects the string table: 1, 2, 3 and 4 pick chinese,
                    // english, jplish and valish. Any other value shows nothing, but the method
                    // still returns. Entries 42 and 43 are the message text and caption.
                    if (mainobj.languangeindex.Equals("1"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.chinese[42], mainobj.mlang.chinese[43]);
                    }
                    else if (mainobj.languangeindex.Equals("2"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.english[42], mainobj.mlang.english[43]);
                    }
                    else if (mainobj.languangeindex.Equals("3"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.jplish[42], mainobj.mlang.jplish[43]);
                    }
                    else if (mainobj.languangeindex.Equals("4"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.valish[42], mainobj.mlang.valish[43]);
                    }
                    return;
                }
                else
                {
                    filetotalcnt = 0;
                    string path = mainobj.defaultPath;
                    // A path whose upper-cased form ends in CARDV, such as E:\CarDV, is treated as
                    // the camera's layout. Only clips in its immediate subfolders are counted, and
                    // files lying directly in it are ignored. A trailing backslash prevents the
                    // match.
                    string s = path.ToUpper();
                    bool isdvrfolder = false;
                    if (s.EndsWith("CARDV")) isdvrfolder = true;

                    DirectoryInfo root = new DirectoryInfo(mainobj.defaultPath);
                    if (isdvrfolder)
                    {
                        DirectoryInfo[] dirs = root.GetDirectories();

                        foreach (DirectoryInfo dir in dirs)
                        {
                            fInfo = dir.GetFiles();

                            foreach (FileInfo file in fInfo)
                            {
                                string ss = file.Extension;
                                ss = ss.ToUpper();
                                // Both sides are upper case, so .mov and .Mov count as well.
                                if (ss.Equals(".MOV"))
                                {
                                    // The tests look at the characters just before the
                                    // four-character extension. ARC0001A.MOV has length 12, so
                                    // index 7 is 'A' and it counts once; the second test reads
                                    // indices 6 and 7, '1' and 'A', and fails. ARC0001AG.MOV has
                                    // length 13: index 8 is 'G', so the first test fails, while
                                    // indices 7 and 8 are 'A' and 'G' and the second succeeds.
                                    // Unlike the export loop, no name length is required here;
                                    // a name too short for a test just fails it.
                                    int len = file.Name.Length - 5;
                                    if (len >= 0 && file.Name[len] == 'A' )
                                    {
                                        filetotalcnt++;
                                    }
                                    len = file.Name.Length - 6;
                                    if (len >= 0 && file.Name[len] == 'A' && file.Name[len+1] == 'G')
                                    {
                                        filetotalcnt++;
                                    }
                                }
                            }
                            // The label is rewritten after every subfolder, with the total still
                            // accumulating, so after the last subfolder it shows the overall
                            // total.
                            processfile = 0;
                            if (mainobj.languangeindex.Equals("1"))
                            {
                                infolabel.Content = "文件总数:" + filetotalcnt.ToString() + "/已处理:" + processfile.ToString();
                            }
                            else if (mainobj.languangeindex.Equals("2"))
                            {
                                infolabel.Content = "Total:" + filetotalcnt.ToString() + "/Processed:" + processfile.ToString() ;
                            }
                            else if (mainobj.languangeindex.Equals("3"))
                            {
                                infolabel.Content = "ファイルの総数:" + filetotalcnt.ToString() + "/処理済み:" + processfile.ToString();
                            }
                            else if (mainobj.languangeindex.Equals("4"))
                            {
                                infolabel.Content = "Tổng số tập tin:" + filetotalcnt.ToString() + "/Đã xử lý tập tin:" + processfile.ToString();
                            }
                        }
                    }
                    else
                    {
                        // This local hides the fInfo field, so the flat-folder count leaves the
                        // shared listing untouched.
                        FileInfo[] fInfo = root.GetFiles();

                        foreach (FileInfo file in fInfo)
                        {
                            string ss = file.Extension;
                            ss = ss.ToUpper();
                            if (ss.Equals(".MOV"))
                            {
                                int len = file.Name.Length - 5;
                                if (len >= 0 && file.Name[len] == 'A')
                                {
                                    filetotalcnt++;
                                }
                                len = file.Name.Length - 6;
                                if (len >= 0 && file.Name[len] == 'A' && file.Name[len + 1] == 'G')
                                {
                                    filetotalcnt++;
                                }
                            }
                        }
                        processfile = 0;
                        if (mainobj.languangeindex.Equals("1"))
                        {
                            infolabel.Content = "文件总数:" + filetotalcnt.ToString() + "/已处理:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("2"))
                        {
                            infolabel.Content = "Total:" + filetotalcnt.ToString() + "/Processed:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("3"))
                        {
                            infolabel.Content = "ファイルの総数:" + filetotalcnt.ToString() + "/処理済み:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("4"))
                        {
                            infolabel.Content = "Tổng số tập tin:" + filetotalcnt.ToString() + "/Đã xử lý tập tin:" + processfile.ToString();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Shows the single selected clip: total fixed at 1, processed at 0. The null-path message
        /// is considered only in folder mode (fileselect 0), and as in DisplayFiles it fires only
        /// for a null path. Otherwise the path goes into the text box and savestr.
        /// </summary>
        public void DisplaySelectFile()
        {
            if (mainobj.fileselect == 0)
            {
                if (mainobj.defaultPath != "")
                {
                    if (string.IsNullOrEmpty(mainobj.defaultPath))
                    {
                        if (mainobj.languangeindex.Equals("1"))
                        {
                            System.Windows.MessageBox.Show(this, mainobj.mlang.chinese[42], mainobj.mlang.chinese[43]);
                        }
                        else if (mainobj.languangeindex.Equals("2"))
                        {
                            System.Windows.MessageBox.Show(this, mainobj.mlang.english[42], mainobj.mlang.english[43]);
                        }
                        else if (mainobj.languangeindex.Equals("3"))
                        {
                            System.Windows.MessageBox.Show(this, mainobj.mlang.jplish[42], mainobj.mlang.jplish[43]);
                        }
                        else if (mainobj.languangeindex.Equals("4"))
                        {
                            System.Windows.MessageBox.Show(this, mainobj.mlang.valish[42], mainobj.mlang.valish[43]);
                        }
                        return;
                    }
                }
            }

            // defaultPath here is the clip's own path, which the export click later takes from
            // this text box.
            pathselect.Text = mainobj.defaultPath;
            savestr = pathselect.Text;
            filetotalcnt = 1;
            processfile = 0;
            if (mainobj.languangeindex.Equals("1"))
            {
                infolabel.Content = "文件总数:" + filetotalcnt.ToString() + "/已处理:" + processfile.ToString();
            }
            else if (mainobj.languangeindex.Equals("2"))
            {
                infolabel.Content = "Total:" + filetotalcnt.ToString() + "/Processed:" + processfile.ToString();
            }
            else if (mainobj.languangeindex.Equals("3"))
            {
                infolabel.Content = "ファイルの総数:" + filetotalcnt.ToString() + "/処理済み:" + processfile.ToString();
            }
            else if (mainobj.languangeindex.Equals("4"))
            {
                infolabel.Content = "Tổng số tập tin:" + filetotalcnt.ToString() + "/Đã xử lý tập tin:" + processfile.ToString();
            }
        }

        /// <summary>
        /// Lets the user choose a folder, starting from mainobj.defaultPath when one is set. It
        /// then puts the folder in the text box and recounts with the same rules as DisplayFiles.
        /// Cancelling the dialog changes nothing.
        /// </summary>
        private void folderbrowse_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            if (mainobj.defaultPath != "")
            {
                folderDlg.SelectedPath = mainobj.defaultPath;
            }
                
            DialogResult result = folderDlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // An OK with no selection shows entries 42 and 43 and keeps the previous path and
                // count.
                if (string.IsNullOrEmpty(folderDlg.SelectedPath))
                {
                    if (mainobj.languangeindex.Equals("1"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.chinese[42], mainobj.mlang.chinese[43]);
                    }
                    else if (mainobj.languangeindex.Equals("2"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.english[42], mainobj.mlang.english[43]);
                    }
                    else if (mainobj.languangeindex.Equals("3"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.jplish[42], mainobj.mlang.jplish[43]);
                    }
                    else if (mainobj.languangeindex.Equals("4"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.valish[42], mainobj.mlang.valish[43]);
                    }
                    return;
                }
                else
                {
                    pathselect.Text = folderDlg.SelectedPath;
                    savestr = folderDlg.SelectedPath;
                    mainobj.defaultPath = folderDlg.SelectedPath;
                    mainobj.fileselect = 0;

                    filetotalcnt = 0;

                    // Same CARDV rule as in DisplayFiles, applied to the newly chosen folder.
                    string s = pathselect.Text.ToUpper();
                    bool isdvrfolder = false;
                    if (s.EndsWith("CARDV")) isdvrfolder = true;

                    DirectoryInfo root = new DirectoryInfo(pathselect.Text.Trim());
                    if (isdvrfolder)
                    {
                        DirectoryInfo[] dirs = root.GetDirectories();

                        foreach (DirectoryInfo dir in dirs)
                        {
                            fInfo = dir.GetFiles();
                            foreach (FileInfo file in fInfo)
                            {
                                string ss = file.Extension;
                                ss = ss.ToUpper();
                                if (ss.Equals(".MOV"))
                                {
                                    int len = file.Name.Length - 5;
                                    if (len >= 0 && file.Name[len] == 'A')
                                    {
                                        filetotalcnt++;
                                    }
                                    len = file.Name.Length - 6;
                                    if (len >= 0 && file.Name[len] == 'A' && file.Name[len + 1] == 'G')
                                    {
                                        filetotalcnt++;
                                    }
                                }
                            }
                            processfile = 0;
                            if (mainobj.languangeindex.Equals("1"))
                            {
                                infolabel.Content = "文件总数:" + filetotalcnt.ToString() + "/已处理:" + processfile.ToString();
                            }
                            else if (mainobj.languangeindex.Equals("2"))
                            {
                                infolabel.Content = "Total:" + filetotalcnt.ToString() + "/Processed:" + processfile.ToString();
                            }
                            else if (mainobj.languangeindex.Equals("3"))
                            {
                                infolabel.Content = "ファイルの総数:" + filetotalcnt.ToString() + "/処理済み:" + processfile.ToString();
                            }
                            else if (mainobj.languangeindex.Equals("4"))
                            {
                                infolabel.Content = "Tổng số tập tin:" + filetotalcnt.ToString() + "/Đã xử lý tập tin:" + processfile.ToString();
                            }
                        }
                    }
                    else
                    {
                        FileInfo[] fInfo = root.GetFiles();
                        foreach (FileInfo file in fInfo)
                        {
                            string ss = file.Extension;
                            ss = ss.ToUpper();
                            if (ss.Equals(".MOV"))
                            {
                                int len = file.Name.Length - 5;
                                if (len >= 0 && file.Name[len] == 'A')
                                {
                                    filetotalcnt++;
                                }
                                len = file.Name.Length - 6;
                                if (len >= 0 && file.Name[len] == 'A' && file.Name[len + 1] == 'G')
                                {
                                    filetotalcnt++;
                                }
                            }
                        }
                        processfile = 0;
                        if (mainobj.languangeindex.Equals("1"))
                        {
                            infolabel.Content = "文件总数:" + filetotalcnt.ToString() + "/已处理:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("2"))
                        {
                            infolabel.Content = "Total:" + filetotalcnt.ToString() + "/Processed:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("3"))
                        {
                            infolabel.Content = "ファイルの総数:" + filetotalcnt.ToString() + "/処理済み:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("4"))
                        {
                            infolabel.Content = "Tổng số tập tin:" + filetotalcnt.ToString() + "/Đã xử lý tập tin:" + processfile.ToString();
                        }
                    }
                }
            }
        }

        private void win_SourceInitialized(object sender, EventArgs e)
        {
            // FromVisual yields null when the window has no presentation source. In that case no
            // hook is added, and the 0x8001 and 0x8002 messages are never handled.
            HwndSource ms = PresentationSource.FromVisual(this) as HwndSource;

            if (ms != null)
            {
                // Hooking here means WndProc runs on the UI thread, where the label and dialogs
                // may be touched even though the messages come from the worker.
                ms.AddHook(WndProc);
            }
        }


        /// <summary>
        /// Resets both counters and shows 0/0, then copies mainobj.defaultPath into the text box
        /// and recounts. A fileselect of 0 means folder mode and runs DisplayFiles; any other value
        /// runs DisplaySelectFile.
        /// </summary>
        public void initUI()
        {
            processfile = 0;
            filetotalcnt = 0;
            if (mainobj.languangeindex.Equals("1"))
            {
                infolabel.Content = "文件总数:" + filetotalcnt.ToString() + "/已处理:" + processfile.ToString();
            }
            else if (mainobj.languangeindex.Equals("2"))
            {
                infolabel.Content = "Total:" + filetotalcnt.ToString() + "/Processed:" + processfile.ToString();
            }
            else if (mainobj.languangeindex.Equals("3"))
            {
                infolabel.Content = "ファイルの総数:" + filetotalcnt.ToString() + "/処理済み:" + processfile.ToString();
            }
            else if (mainobj.languangeindex.Equals("4"))
            {
                infolabel.Content = "Tổng số tập tin:" + filetotalcnt.ToString() + "/Đã xử lý tập tin:" + processfile.ToString();
            }

            pathselect.Text = mainobj.defaultPath;
            if (mainobj.fileselect == 0)
            {
                DisplayFiles();
            }
            else
            {
                DisplaySelectFile();
            }
        }


        /// <summary>
        /// Worker-thread body. It walks the same folders as the count but also requires names of
        /// exactly 12 or 13 characters. For each match it flags mainobj.isNemaPrase, points
        /// mainobj.CurrentPath at the clip, builds the output path, sends 0x2034 to mainobj.hwnd,
        /// then blocks until the 0x8001 case has written the file and set myResetEvent. Clips are
        /// therefore handled strictly one at a time, in the order GetDirectories and GetFiles
        /// return them.
        /// </summary>
        private void ThreadFun()
        {
            
            if(mainobj.fileselect == 0)
            {
                string s = folderpath.ToUpper();
                bool isdvrfolder = false;
                // Decided from folderpath, the trimmed text, using the same CARDV rule as the
                // count.
                if (s.EndsWith("CARDV")) isdvrfolder = true;
                DirectoryInfo root = new DirectoryInfo(folderpath);
                if (isdvrfolder)
                {
                    DirectoryInfo[] dirs = root.GetDirectories();

                    foreach (DirectoryInfo dir in dirs)
                    {
                        fInfo = dir.GetFiles();

                        foreach (FileInfo file in fInfo)
                        {
                            string fullpath = file.FullName;
                            string ss = file.Extension;
                            int len = 0;
                            ss = ss.ToUpper();
                            if (ss.Equals(".MOV"))
                            {
                                // Only 12-character names reach the single-letter test and only
                                // 13-character names reach the AG test, so one file can never be
                                // exported twice.
                                if (file.Name.Length == 12)
                                {
                                    len = file.Name.Length - 5;
                                    if (file.Name[len] == 'A' )
                                    {
                                        mainobj.isNemaPrase = 1;
                                        mainobj.CurrentPath = fullpath;
                                        // Takes the text between the last backslash and the last
                                        // dot and places it in the clip's own folder with a .nmea
                                        // extension. For example, D:\Videos\MOVIE\ARC0001A.MOV
                                        // becomes D:\Videos\MOVIE\ARC0001A.nmea. An existing file
                                        // of that name is overwritten, because the 0x8001 case
                                        // opens it with FileMode.Create.
                                        nematext = fullpath.Substring(fullpath.LastIndexOf("\\") + 1, fullpath.LastIndexOf(".") - fullpath.LastIndexOf("\\") - 1);
                                        string prestr = fullpath.Substring(0, fullpath.LastIndexOf("\\"));
                                        nematext = prestr + @"\" + nematext + ".nmea";

                                        // SendMessage blocks until the main window's procedure
                                        // returns, and WaitOne then holds the worker until this
                                        // window's 0x8001 case sets the event. The wait keeps
                                        // nematext and CurrentPath unchanged until that case has
                                        // used them.
                                        SendMessage(mainobj.hwnd, 0x2034, 0, 0);
                                        myResetEvent.WaitOne();
                                    }
                                }
                                if (file.Name.Length == 13)
                                {
                                    len = file.Name.Length - 6;
                                    if ((file.Name[len] == 'A') && (file.Name[len+1] == 'G'))
                                    {
                                        mainobj.isNemaPrase = 1;
                                        mainobj.CurrentPath = fullpath;
                                        nematext = fullpath.Substring(fullpath.LastIndexOf("\\") + 1, fullpath.LastIndexOf(".") - fullpath.LastIndexOf("\\") - 1);
                                        string prestr = fullpath.Substring(0, fullpath.LastIndexOf("\\"));
                                        nematext = prestr + @"\" + nematext + ".nmea";

                                        SendMessage(mainobj.hwnd, 0x2034, 0, 0);
                                        myResetEvent.WaitOne();
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    // Flat folder: folderpath is the clip's own folder here, so the output lands
                    // beside the video just as in the CARDV branch.
                    FileInfo[] fInfo = root.GetFiles();

                    foreach (FileInfo file in fInfo)
                    {
                        string fullpath = file.FullName;
                        string ss = file.Extension;
                        int len = 0;
                        ss = ss.ToUpper();
                        if (ss.Equals(".MOV"))
                        {
                            if (file.Name.Length == 12)
                            { 
                                len = file.Name.Length - 5;
                                if (file.Name[len] == 'A')
                                {
                                    mainobj.isNemaPrase = 1;
                                    mainobj.CurrentPath = fullpath;
                                    nematext = fullpath.Substring(fullpath.LastIndexOf("\\") + 1, fullpath.LastIndexOf(".") - fullpath.LastIndexOf("\\") - 1);
                                    nematext = folderpath + @"\" + nematext + ".nmea";

                                    SendMessage(mainobj.hwnd, 0x2034, 0, 0);
                                    myResetEvent.WaitOne();
                                }
                            }
                            if (file.Name.Length == 13)
                            { 
                                len = file.Name.Length - 6;
                                if ( (file.Name[len] == 'A') && (file.Name[len+1] == 'G'))
                                {
                                    mainobj.isNemaPrase = 1;
                                    mainobj.CurrentPath = fullpath;
                                    nematext = fullpath.Substring(fullpath.LastIndexOf("\\") + 1, fullpath.LastIndexOf(".") - fullpath.LastIndexOf("\\") - 1);
                                    nematext = folderpath + @"\" + nematext + ".nmea";

                                    SendMessage(mainobj.hwnd, 0x2034, 0, 0);
                                    myResetEvent.WaitOne();
                                }
                            }
                        }
                    }
                }
            }  
            else
            {
                // In single-file mode folderpath is the clip's full path. A file that is not a
                // matching .MOV exports nothing, yet the completion message below is still sent.
                if (folderpath == null) return;
                FileInfo file = new FileInfo(folderpath);
                {
                    string fullpath = file.FullName;
                    string ss = file.Extension;
                    int len = 0;
                    ss = ss.ToUpper();
                    if (ss.Equals(".MOV"))
                    {
                        if (file.Name.Length == 12)
                        {
                            len = file.Name.Length - 5;
                            if (file.Name[len] == 'A')
                            {
                                mainobj.isNemaPrase = 1;
                                mainobj.CurrentPath = fullpath;
                                nematext = fullpath.Substring(fullpath.LastIndexOf("\\") + 1, fullpath.LastIndexOf(".") - fullpath.LastIndexOf("\\") - 1);
                                // file.Directory is the clip's folder, so the .nmea file lands
                                // next to the video.
                                nematext = file.Directory + @"\" + nematext + ".nmea";
                                SendMessage(mainobj.hwnd, 0x2034, 0, 0);
                                myResetEvent.WaitOne();
                            }
                        }
                        if (file.Name.Length == 13)
                        {
                            len = file.Name.Length - 6;
                            if ((file.Name[len] == 'A') && (file.Name[len + 1] == 'G'))
                            {
                                mainobj.isNemaPrase = 1;
                                mainobj.CurrentPath = fullpath;
                                nematext = fullpath.Substring(fullpath.LastIndexOf("\\") + 1, fullpath.LastIndexOf(".") - fullpath.LastIndexOf("\\") - 1);
                                nematext = file.Directory + @"\" + nematext + ".nmea";
                                SendMessage(mainobj.hwnd, 0x2034, 0, 0);
                                myResetEvent.WaitOne();
                            }
                        }
                    }             
                }
            }
            // Reports the end of the run to this window, because Button_Click_1 stored this
            // window's handle in windows2handle. SendMessage waits for the 0x8002 case, which
            // opens a modal dialog, so the worker thread ends only after that dialog is closed.
            SendMessage(mainobj.windows2handle, 0x8002, 0, 0);
        }

        /// <summary>
        /// Export button. It records this window's handle for the completion message. It then
        /// either exports the selected clip, or, in folder mode, counts matching clips and starts
        /// the worker only if there is at least one. Main-window playback is stopped in both modes
        /// before the worker starts. A blank path stops here after the handle is recorded.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            mainobj.windows2handle = new WindowInteropHelper(this).Handle;

            if (pathselect.Text.Trim().Equals(""))
            {
                return;
            }
           
            mainobj.StartThread();

            if (mainobj.fileselect == 1)
            {
                mainobj.MediaStatus = 0;
                mainobj.StopPlay();
                folderpath = pathselect.Text.Trim();
                processfile = 0;
                // A new Thread is a foreground thread by default, so the process keeps running
                // until the export finishes.
                Thread _thread = new Thread(ThreadFun);
                _thread.Start();
            }
            else
            {
                folderpath = pathselect.Text.Trim();

                string s = pathselect.Text.ToUpper();
                bool isdvrfolder = false;
                if (s.EndsWith("CARDV")) isdvrfolder = true;

                DirectoryInfo folderReference = new DirectoryInfo(pathselect.Text.Trim());

                filetotalcnt = 0;
                mainobj.MediaStatus = 0;
                mainobj.StopPlay();

                // A typed folder that does not exist is created empty. The listing below then
                // finds no clips, and the no-clips message is shown instead of GetFiles throwing.
                string savefolder = folderReference.FullName + @"\";
                if (!Directory.Exists(savefolder))
                {
                    Directory.CreateDirectory(savefolder);
                }
               
                
                if (isdvrfolder)
                {
                    DirectoryInfo[] dirs = folderReference.GetDirectories();

                    foreach (DirectoryInfo dir in dirs)
                    {
                        fInfo = dir.GetFiles();

                        foreach (FileInfo file in fInfo)
                        {
                            string ss = file.Extension;
                            int len = 0;
                            ss = ss.ToUpper();
                            if (ss.Equals(".MOV"))
                            {
                                // These are the same rules as ThreadFun, length check included, so
                                // this count equals the number of files the worker will export.
                                if (file.Name.Length == 12)
                                {
                                    len = file.Name.Length - 5;
                                    if (file.Name[len] == 'A')
                                    {
                                        filetotalcnt++;
                                    }
                                }
                                if (file.Name.Length == 13)
                                {
                                    len = file.Name.Length - 6;
                                    if ((file.Name[len] == 'A') && (file.Name[len + 1] == 'G'))
                                    {
                                        filetotalcnt++;
                                    }
                                }
                                
                            }
                        }
                    }
                }
                else
                {
                    // Only the folder's own files are listed; subfolders are not searched outside
                    // the CARDV layout.
                    fInfo = folderReference.GetFiles(); 
                    filetotalcnt = 0;
                    foreach (FileInfo file in fInfo)
                    {
                        string ss = file.Extension;
                        int len = 0;
                        ss = ss.ToUpper();
                        if (ss.Equals(".MOV"))
                        {
                            if (file.Name.Length == 12)
                            {
                                len = file.Name.Length - 5;
                                if (file.Name[len] == 'A')
                                {
                                    filetotalcnt++;
                                }
                            }
                            if (file.Name.Length == 13)
                            {
                                len = file.Name.Length - 6;
                                if ((file.Name[len] == 'A') && (file.Name[len + 1] == 'G'))
                                {
                                    filetotalcnt++;
                                }
                            }
                        }
                    }
                }
                // No matching clip: entry 46 is shown with caption 43, no worker starts, and so no
                // completion message follows.
                if (filetotalcnt == 0)
                {
                    if (mainobj.languangeindex.Equals("1"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.chinese[46], mainobj.mlang.chinese[43]);
                    }
                    else if (mainobj.languangeindex.Equals("2"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.english[46], mainobj.mlang.english[43]);
                    }
                    else if (mainobj.languangeindex.Equals("3"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.jplish[46], mainobj.mlang.jplish[43]);
                    }
                    else if (mainobj.languangeindex.Equals("4"))
                    {
                        System.Windows.MessageBox.Show(this, mainobj.mlang.valish[46], mainobj.mlang.valish[43]);
                    }
                }
                else
                {
                    folderpath = pathselect.Text.Trim()??"";
                    processfile = 0;
                    Thread _thread = new Thread(ThreadFun);
                    _thread.Start();

                }
                
            }

        }

        

        public void InitSettingForm()
        {
            
        }


        /// <summary>
        /// Hook added in win_SourceInitialized, called on the UI thread for every message this
        /// window receives. Only 0x8001 and 0x8002 are acted on. handled is never set, so every
        /// message still reaches the normal window procedure.
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {

                case 0x8001:
                    {
                        try
                        {
                            string path = nematext;
                            // FileMode.Create truncates any existing file. Each of the totalPoints
                            // entries of mainobj.gpsData produces, in order, five $GSENSOR lines,
                            // then RMC, GGA and GSA lines when those raw sentences are present.
                            FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                            StreamWriter sw = new StreamWriter(fs);
                            for (int i = 0; i < mainobj.totalPoints; i++)
                            {
                                // Both branches write the same five sensor lines. The only
                                // difference is that a point whose status is not 'A' is first
                                // rewritten in mainobj's shared data to status 'V' with N and E
                                // hemispheres, which any later reader of gpsData also sees.
                                if (mainobj.gpsData[i].rmcinfo.status == 'A')
                                {
                                    try
                                    {
                                        // Each $GSENSOR line carries one X,Y,Z triple: first the
                                        // fields without a suffix, then those suffixed 1 to 4.
                                        // Each line is flushed at once.
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc + "," + mainobj.gpsData[i].gs_data.Yacc + "," + mainobj.gpsData[i].gs_data.Zacc);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc1 + "," + mainobj.gpsData[i].gs_data.Yacc1 + "," + mainobj.gpsData[i].gs_data.Zacc1);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc2 + "," + mainobj.gpsData[i].gs_data.Yacc2 + "," + mainobj.gpsData[i].gs_data.Zacc2);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc3 + "," + mainobj.gpsData[i].gs_data.Yacc3 + "," + mainobj.gpsData[i].gs_data.Zacc3);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc4 + "," + mainobj.gpsData[i].gs_data.Yacc4 + "," + mainobj.gpsData[i].gs_data.Zacc4);
                                        sw.Flush();
           
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else 
                                {
                                    mainobj.gpsData[i].rmcinfo.status = 'V';
                                    mainobj.gpsData[i].rmcinfo.NSInd = 'N';
                                    mainobj.gpsData[i].rmcinfo.EWInd = 'E';

                                    try
                                    {
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc + "," + mainobj.gpsData[i].gs_data.Yacc + "," + mainobj.gpsData[i].gs_data.Zacc);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc1 + "," + mainobj.gpsData[i].gs_data.Yacc1 + "," + mainobj.gpsData[i].gs_data.Zacc1);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc2 + "," + mainobj.gpsData[i].gs_data.Yacc2 + "," + mainobj.gpsData[i].gs_data.Zacc2);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc3 + "," + mainobj.gpsData[i].gs_data.Yacc3 + "," + mainobj.gpsData[i].gs_data.Zacc3);
                                        sw.Flush();
                                        sw.WriteLine("$GSENSOR," + mainobj.gpsData[i].gs_data.Xacc4 + "," + mainobj.gpsData[i].gs_data.Yacc4 + "," + mainobj.gpsData[i].gs_data.Zacc4);
                                        sw.Flush();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }

                                sw.Flush();
                                // A point without a stored RMC sentence simply gets no RMC line;
                                // the GGA and GSA checks below are independent.
                                if (mainobj.gpsData[i].GPRMCStr != null)
                                {
                                    string testportstr = "";
                                    try
                                    {
                                        // The stored sentence is joined into one string, and
                                        // trailing NUL padding is stripped before splitting on
                                        // commas.
                                        string str = string.Join("", mainobj.gpsData[i].GPRMCStr);
                                        testportstr = str.TrimEnd('\0');

                                        string[] arry_str = testportstr.Split(',');
                                        arry_str[0] = "$GPRMC";
                                        // The talker field becomes $GPRMC. Fields 3 and 5 are
                                        // replaced by mainobj.change_to_dofen of rmcinfo.weidu and
                                        // rmcinfo.jingdu, printed with six decimals, so a result
                                        // of 2232.5 is written as 2232.500000. Only fields 0 to 12
                                        // are written back, so any later fields are dropped. A
                                        // sentence with fewer than 13 fields throws inside the
                                        // try, and only its line is skipped.
                                        arry_str[3] = mainobj.change_to_dofen(mainobj.gpsData[i].rmcinfo.weidu).ToString("F6", CultureInfo.InvariantCulture);
                                        arry_str[5] = mainobj.change_to_dofen(mainobj.gpsData[i].rmcinfo.jingdu).ToString("F6", CultureInfo.InvariantCulture);
                                        arry_str[12] = arry_str[12].TrimEnd('\0');

                                        sw.WriteLine(arry_str[0] + "," + arry_str[1] + "," + arry_str[2] + "," + arry_str[3] + "," + arry_str[4] + "," + arry_str[5] + "," + arry_str[6] +
                                            "," + arry_str[7] + "," + arry_str[8] + "," + arry_str[9] + "," + arry_str[10] + "," + arry_str[11] + "," + arry_str[12]);
                                        sw.Flush();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (mainobj.gpsData[i].GGAStr != null)
                                {
                                    string testportstr = "";
                                    try
                                    {
                                        string str = string.Join("", mainobj.gpsData[i].GGAStr);
                                        testportstr = str.TrimEnd('\0');

                                        string[] arry_str = testportstr.Split(',');
                                        arry_str[0] = "$GPGGA";
                                        // GGA gets the same replacement in fields 2 and 4. It
                                        // keeps fields 0 to 14, so it needs at least 15 fields or
                                        // its line is skipped.
                                        arry_str[2] = mainobj.change_to_dofen(mainobj.gpsData[i].rmcinfo.weidu).ToString("F6", CultureInfo.InvariantCulture);
                                        arry_str[4] = mainobj.change_to_dofen(mainobj.gpsData[i].rmcinfo.jingdu).ToString("F6", CultureInfo.InvariantCulture);
                                        arry_str[12] = arry_str[12].TrimEnd('\0');

                                        sw.WriteLine(arry_str[0] + "," + arry_str[1] + "," + arry_str[2] + "," + arry_str[3] + "," + arry_str[4] + "," + arry_str[5] + "," + arry_str[6] +
                                            "," + arry_str[7] + "," + arry_str[8] + "," + arry_str[9] + "," + arry_str[10] + "," + arry_str[11] + "," + arry_str[12] + "," + arry_str[13] + "," + arry_str[14]);
                                        sw.Flush();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                try
                                {
                                    // GSA is written unchanged apart from the NUL trimming.
                                    if (mainobj.gpsData[i].GSAStr != null)
                                    {
                                        string testportstr = "";
                                        string str = string.Join("", mainobj.gpsData[i].GSAStr);
                                        testportstr = str.TrimEnd('\0');


                                        sw.WriteLine(testportstr.TrimEnd('\0'));
                                    }
                                    sw.Flush();
                                }
                                catch (Exception)
                                {
                                }

                            }
                            sw.Close();
                            fs.Close();
                            // The total shown is the field value from the last DisplayFiles,
                            // DisplaySelectFile or folderbrowse_Click call, not the export click's
                            // own count.
                            processfile++;
                        }
                        catch (Exception ex)
                        {
                            // A file that cannot be written is shown to the user and not counted
                            // as processed. The event is still set below, so the worker never
                            // waits forever on a failed file.
                            Console.WriteLine(ex.ToString());
                            System.Windows.MessageBox.Show(this, ex.Message);
                        }
                        if (mainobj.languangeindex.Equals("1"))
                        {
                            infolabel.Content = "文件总数:" + filetotalcnt.ToString() + "/已处理:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("2"))
                        {
                            infolabel.Content = "Total:" + filetotalcnt.ToString() + "/Processed:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("3"))
                        {
                            infolabel.Content = "ファイルの総数:" + filetotalcnt.ToString() + "/処理済み:" + processfile.ToString();
                        }
                        else if (mainobj.languangeindex.Equals("4"))
                        {
                            infolabel.Content = "Tổng số tập tin:" + filetotalcnt.ToString() + "/Đã xử lý tập tin:" + processfile.ToString();
                        }
                        // Releases ThreadFun's WaitOne so it moves to the next clip. It sits
                        // outside the try, so it runs even when writing failed.
                        myResetEvent.Set();

                        break;
                    }
                case 0x8002:
                    {
                        // End of the run: clears the isNemaPrase flag that ThreadFun set for every
                        // clip, then shows the completion dialog with entries 47 and 43.
                        // ShowDialog blocks here, and with it the worker's final SendMessage.
                        mainobj.isNemaPrase = 0;
                        if (mainobj.languangeindex.Equals("1"))
                        {
                            alrtmsg.inittext(mainobj.mlang.chinese[47], mainobj.mlang.chinese[43],"确定");
                            alrtmsg.ShowDialog();
                        }
                        else if (mainobj.languangeindex.Equals("2"))
                        {
                            alrtmsg.inittext(mainobj.mlang.english[47], mainobj.mlang.english[43],"OK");
                            alrtmsg.ShowDialog();
                        }
                        else if (mainobj.languangeindex.Equals("3"))
                        {
                            alrtmsg.inittext(mainobj.mlang.jplish[47], mainobj.mlang.jplish[43],"OK");
                            alrtmsg.ShowDialog();
                        }
                        else if (mainobj.languangeindex.Equals("4"))
                        {
                            alrtmsg.inittext(mainobj.mlang.valish[47], mainobj.mlang.valish[43],"OK");
                            alrtmsg.ShowDialog();
                        }
                        // Every language, and the fallback for any other index, clears the menu
                        // header the same way.
                        if (mainobj.languangeindex.Equals("2"))
                        {
                            mainobj.playstatusmenu.Header = "";
                        }
                        else if (mainobj.languangeindex.Equals("1"))
                        {
                            mainobj.playstatusmenu.Header = "";
                        }
                        else if (mainobj.languangeindex.Equals("3"))
                        {
                            mainobj.playstatusmenu.Header = "";
                        }
                        else if (mainobj.languangeindex.Equals("4"))
                        {
                            mainobj.playstatusmenu.Header = "";
                        }
                        else
                        {
                            mainobj.playstatusmenu.Header = "";
                        }

                        if (mainobj.threadTimer != null)
                        {
                            // Change(Timeout.Infinite, 0) stops further callbacks before Dispose
                            // releases the timer; timer_stop_flag is then set to 1.
                            mainobj.threadTimer.Change(Timeout.Infinite, 0);
                            mainobj.threadTimer.Dispose();
                        }
                        mainobj.timer_stop_flag = 1;
                        this.Invoke(() =>
                        {
                            
                            mainobj.playstatusmenu.Header = "";
                            // Besides clearing the header, the status menu item is hidden until
                            // other code shows it again.
                            mainobj.playstatusmenu.Visibility = Visibility.Hidden;

                        });
                        break;
                    }
            }
            return IntPtr.Zero;
        }

        private void MetroWindow_Loaded_1(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        private void canclebtn_Click(object sender, RoutedEventArgs e)
        {
            // Only hides the window. A running export thread is not stopped and keeps updating the
            // label and sending messages.
            Hide();
        }
    }
}
