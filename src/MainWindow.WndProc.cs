/*
 * Handles the window's custom messages that drive GPS decoding and video playback, and refreshes
 * the localized interface text. A 0x2034 message starts a loading indicator and, when ext_mode is
 * 0, starts a worker thread that runs PraseData over an unmanaged buffer. The 0x2003 handler
 * copies that buffer into gpsData, cleans the records and frees the buffer, then either notifies
 * windows2handle or sends 0x2005 to this window. The 0x2005 handler resets both media elements,
 * finds the A and B videos that share the current file's name stem, plays them and starts a
 * one-second DispatcherTimer. Fields such as praseing, infosIntptr, size, ext_mode, MediaStatus
 * and Postion are shared by these handlers and by UpdateUI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using Microsoft.VisualBasic;
using CefSharp;
using CefSharp.Wpf;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Markup;
using MahApps.Metro;
using MahApps.Metro.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using static WpfApplication1.GPSDecoder;




namespace WpfApplication1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {

        /// <summary>
        /// The signature matches the HwndSourceHook delegate. Only the system-command case sets
        /// handled, so every other message, including the custom ones below, still goes on to
        /// default processing. The locals are declared once for the whole switch because several
        /// cases reuse them.
        /// </summary>
        protected virtual IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            int i;
            IntPtr ip;
            int x;
            IntPtr Mhwnd;

            switch (msg)
            {
                // When a system command's wParam equals 0xF012, handled is set to true, which
                // stops default processing of that one command. All other system commands pass
                // through.
                case 0x0112://syscommand
                    {
                        if (wParam.ToInt32() == 0xF012)
                            handled = true;
                        break;
                    }
                // Runs once decoding has finished and the unmanaged buffer at infosIntptr holds
                // GetPoints() records. It must come after the 0x2034 handler has allocated that
                // buffer and set size, because both are read here.
                case 0x2003:
                    {
                        System.Console.WriteLine("解码完成!");
                        framerate = get_framerate();
                        totalPoints = GetPoints();
                        // Clearing first means that, after a shorter decode, no records from the
                        // previous file are left past totalPoints.
                        Array.Clear(gpsData, 0, gpsData.Length);
                        for (i = 0; i < totalPoints; i++)
                        {
                            // Records are packed back to back, so record i starts i * size bytes
                            // into the buffer. For example, with size 40, record 3 starts at
                            // offset 120.
                            ip = IntPtr.Add(infosIntptr, i * size);
                            // PtrToStructure builds a managed GPSStruct from the unmanaged bytes.
                            // gpsData therefore keeps its own values after the buffer is freed
                            // further down.
                            gpsData[i] = (GPSStruct)Marshal.PtrToStructure(ip, typeof(GPSStruct));
                        }
                        //Nema prase ext_mode is 0
                        //so we should merge sudu
                        if (ext_mode == 0)
                        {
                            // Fills isolated zero sudu values from the previous point. The bound x
                            // < totalPoints - 2 keeps gpsData[x + 2] inside the decoded range.
                            // Writes happen in place, so a filled value can feed the next index.
                            // For example, sudu values [12.5, 0, 0, 13, 14, 15] with totalPoints 6
                            // give x = 1 → 12.5 (the neighbours are 12.5, 0 and 13), then x = 2 →
                            // 12.5 (12.5, 13 and 14).
                            for (x = 1; x < totalPoints - 2; x++)
                            {
                                // Scaling by 1000 and truncating to int treats any magnitude below
                                // 0.001 as zero. For example, 0.0004 * 1000 = 0.4, which truncates
                                // to 0.
                                if (((int)(gpsData[x].rmcinfo.sudu * 1000)) == 0)
                                {
                                    // The previous point and the point two ahead must be strictly
                                    // positive. The next point only needs to be non-negative, so a
                                    // run of two zeros can still be bridged.
                                    if (gpsData[x - 1].rmcinfo.sudu > 0 && gpsData[x + 1].rmcinfo.sudu >= 0 && gpsData[x + 2].rmcinfo.sudu > 0)
                                        gpsData[x].rmcinfo.sudu = gpsData[x - 1].rmcinfo.sudu;
                                }
                            }
                            // Every record whose status is not 'A' is normalized to 'V', and its
                            // jingdu, weidu and sudu are zeroed. Later code therefore sees one
                            // consistent form for those records. This runs after the fill pass, so
                            // a filled sudu is also zeroed when its status is not 'A'.
                            for (x = 0; x < totalPoints; x++)
                            {
                                System.Console.WriteLine((gpsData[x].rmcinfo.sudu).ToString());
                                if (gpsData[x].rmcinfo.status != 'A')
                                {
                                    gpsData[x].rmcinfo.status = 'V';
                                    gpsData[x].rmcinfo.jingdu = 0;
                                    gpsData[x].rmcinfo.weidu = 0;
                                    gpsData[x].rmcinfo.sudu = 0;
                                }
                            }
                        }

                        // Freeing is safe at this point only because every record has already been
                        // copied into gpsData. Resetting praseing to 0 on the next line allows a
                        // later 0x2034 to start a new decode.
                        Marshal.FreeHGlobal(infosIntptr);
                        praseing = 0;

                        // When isNemaPrase is 1, decoding only reports back to the window behind
                        // windows2handle. Otherwise playback of the current file starts next.
                        if (isNemaPrase == 1)
                        {
                            SendMessage(windows2handle, 0x8001, 0, 0);
                        }
                        else
                        {
                            Mhwnd = new WindowInteropHelper(this).Handle;
                            // SendMessage is synchronous, so the whole 0x2005 handler runs inside
                            // this call before this case breaks.
                            SendMessage(Mhwnd, 0x2005, 0, 0);
                        }
                        break;
                    }
                // Starts loading a file. It shows the localized loading text (index 48 of each
                // language table), then either starts playback directly (ext_mode non-zero) or
                // starts background GPS decoding (ext_mode 0).
                case 0x2034:
                    {
                        timer_stop_flag = 0;
                        // Only language codes "1" to "4" are mapped. For any other value, the
                        // header keeps its previous text but is still made visible.
                        if (languangeindex.Equals("2"))
                        {
                            playstatusmenu.Header = mlang.english[48];
                        }
                        else if (languangeindex.Equals("1"))
                        {
                            playstatusmenu.Header = mlang.chinese[48];
                        }
                        else if (languangeindex.Equals("3"))
                        {
                            playstatusmenu.Header = mlang.jplish[48];
                        }
                        else if (languangeindex.Equals("4"))
                        {
                            playstatusmenu.Header = mlang.valish[48];
                        }

                        playstatusmenu.Visibility = Visibility.Visible;

                        // Change(-1, 0) disables the previous loading timer before it is replaced.
                        // Any exception, such as one from a timer that was already disposed, is
                        // ignored so that the new timer still gets created.
                        if (threadTimer != null)
                        {
                            try
                            {
                                threadTimer.Change(-1, 0);
                            }
                            catch (Exception)
                            {
                                // do nothing.
                            }
                        }

                        // A dueTime of 0 and a period of 100 mean change_loading_txt is first
                        // called immediately and then every 100 ms, on a thread-pool thread.
                        threadTimer = new System.Threading.Timer(new System.Threading.TimerCallback(change_loading_txt), null, 0, 100);

                        // With ext_mode non-zero, no GPS decoding is done. The 0x2005 handler runs
                        // synchronously, and this case ends.
                        if (ext_mode != 0)
                        {
                            Mhwnd = new WindowInteropHelper(this).Handle;
                            SendMessage(Mhwnd, 0x2005, 0, 0);
                            break;
                        }
                        else
                        {
                            // The praseing flag stops a second decode from starting while one is
                            // still running. It is cleared only in the 0x2003 handler.
                            if (praseing == 0)
                            {
                                praseing = 1;
                                RisterHandle(hwnd);
                                // The buffer holds room for 300 GPSStruct records. size is stored
                                // in a field because the 0x2003 handler reuses it as the stride
                                // when reading records back.
                                size = Marshal.SizeOf(typeof(GPSStruct));
                                infosIntptr = Marshal.AllocHGlobal(size * 300);
                                // Copying CurrentPath and infosIntptr into locals means the lambda
                                // captures this moment's values rather than reading the fields
                                // later from the worker thread.
                                string path = CurrentPath;
                                IntPtr buffer = infosIntptr;
                                new Thread(() => PraseData(path, buffer)).Start();
                            }
                        }
                        break;
                    }
                // Resets all playback state and starts the current file. The whole setup is
                // wrapped so that any exception only clears the status header instead of escaping
                // the message hook.
                case 0x2005:
                    {
                        try
                        {
                            timer_stop_flag = 1;
                            if (timer != null)
                                timer.Stop();
                            TimerRun = 0;
                            Postion = -1;

                            play_mode = 0;

                            // With ext_mode 0, initUI runs. Otherwise any non-zero ext_mode is
                            // normalized to 1.
                            if (ext_mode == 0)
                                initUI();
                            else
                                ext_mode = 1;

                            btn_speedup_previous.IsEnabled = false;

                            // The main element keeps its audio at the slider volume and uses
                            // Uniform stretch. Setting Source to null releases the previous file
                            // before a new one is chosen.
                            if (mediaElement != null)
                            {
                                if (mediaElement.HasVideo)
                                    mediaElement.Stop();
                                mediaElement.SpeedRatio = 1;
                                mediaElement.Stretch = Stretch.Uniform;
                                mediaElement.Volume = volumectrl.Value;
                                mediaElement.Source = null;
                            }
                            // The secondary element is always muted and uses Fill stretch.
                            if (mediaElementB != null)
                            {
                                if (mediaElementB.HasVideo)
                                    mediaElementB.Stop();
                                mediaElementB.SpeedRatio = 1;
                                mediaElementB.Stretch = Stretch.Fill;
                                mediaElementB.Source = null;
                                mediaElementB.Volume = 0;
                            }
                            MediaStatus = 0;
                            play_mode = 0;
                            if (timer != null)
                                timer.Stop();
                            

                            if (ext_mode == 0)
                            {
                                // Takes the file name without directory or extension: it starts
                                // after the last backslash and runs up to the last dot. For
                                // example, "D:\v\1234567A.MOV" gives fn "1234567A".
                                String fn = CurrentPath.Substring(

                                CurrentPath.LastIndexOf("\\") + 1,

                                //这是取文件名的长度，用LastIndexOf取的文件的后缀的长度.
                                CurrentPath.LastIndexOf(".") - CurrentPath.LastIndexOf("\\") - 1);

                                String fa = "";
                                String fb = "";
                                String fx = "";
                                int tempcnt = 0;

                                FileInfo info = new FileInfo(CurrentPath);

                                // The stem fa drops the trailing camera letter. It drops the last
                                // two characters when fn contains "AG" and the last one otherwise.
                                // For example, "1234567A" → "1234567" and "1234567AG" → "1234567".
                                if (fn.Contains("AG"))
                                {
                                    fa = fn.Remove(fn.Length - 2, 2);
                                }
                                else
                                    fa = fn.Remove(fn.Length - 1, 1);
                                tempcnt = 0;
                                DirectoryInfo theFolder = new DirectoryInfo(info.DirectoryName);
                                //遍历文件
                                foreach (FileInfo NextFile in theFolder.GetFiles())
                                {
                                    // A candidate is any file in the same directory whose name
                                    // contains the stem and whose extension is ".MOV" in any
                                    // letter case. If several files match, the last one enumerated
                                    // overwrites fx or fb.
                                    if (NextFile.Name.Contains(fa) == true && (NextFile.Extension.ToUpper().Equals(".MOV")))
                                    {
                                        // Names are classified by length. An 11-character name is
                                        // taken as the main file without checking its letter. For
                                        // a 12-character name, the letter just before ".MOV" picks
                                        // A (main) or B (secondary). For example, in
                                        // "1234567B.MOV" index 7 is 'B'.
                                        if (NextFile.Name.Length == 11)
                                        {
                                            fx = NextFile.Name;
                                        }
                                        if (NextFile.Name.Length == 12)
                                        {
                                            tempcnt = NextFile.Name.Length - 5;
                                            if (NextFile.Name[tempcnt] == 'A')
                                                fx = NextFile.Name;
                                            if (NextFile.Name[tempcnt] == 'B')
                                                fb = NextFile.Name;
                                        }
                                        // A 13-character name counts as the main file only when it
                                        // ends in "AG" before the extension, for example
                                        // "1234567AG.MOV". Such a name never supplies the
                                        // secondary file.
                                        if (NextFile.Name.Length == 13)
                                        {
                                            tempcnt = NextFile.Name.Length - 6;
                                            if ((NextFile.Name[tempcnt] == 'A') && (NextFile.Name[NextFile.Name.Length - 5] == 'G'))
                                            {
                                                fx = NextFile.Name;
                                            }
                                        }
                                    }
                                }

                                String pathA = Path.GetDirectoryName(CurrentPath);
                                // If no match was found, fx or fb stays empty, and the path ends
                                // in a backslash and names the directory. File.Exists returns
                                // false for a directory, so that element gets no source.
                                String fpath = pathA + "\\" + fx;
                                pathA = pathA + "\\" + fb;

                                if (File.Exists(pathA))
                                {
                                    mediaElementB.Source = new Uri(pathA);
                                    mediaElementB.Volume = 0;
                                    // Removing the handler before adding it keeps exactly one
                                    // subscription, even though this runs on every file load.
                                    mediaElementB.MediaOpened -= mediaElementB_MediaOpened;
                                    mediaElementB.MediaOpened += new RoutedEventHandler(mediaElementB_MediaOpened);
                                }
                                if (File.Exists(fpath))
                                {
                                    mediaElement.Source = new Uri(fpath);
                                }

                                // Play is called only after both sources have been assigned. The
                                // main element is started first.
                                if (File.Exists(fpath))
                                {
                                    mediaElement.Play();
                                }
                                if (File.Exists(pathA))
                                {
                                    mediaElementB.Play();
                                }


                            }//ext mode==0
                            else
                            {
                                // This branch searches more container types. Here the stem always
                                // drops one character, and the extension comparisons are
                                // case-sensitive (".MOV", ".TS", ".MP4", ".AVI").
                                if (System.IO.File.Exists(CurrentPath))
                                {
                                    String fn = CurrentPath.Substring(
                                    CurrentPath.LastIndexOf("\\") + 1,
                                    CurrentPath.LastIndexOf(".") - CurrentPath.LastIndexOf("\\") - 1);

                                    String fa = "";
                                    String fb = "";
                                    String fx = "";
                                    int tempcnt = 0;

                                    FileInfo info = new FileInfo(CurrentPath);

                                    fa = fn.Remove(fn.Length - 1, 1);
                                    tempcnt = 0;
                                    DirectoryInfo theFolder = new DirectoryInfo(info.DirectoryName);
                                    //遍历文件
                                    foreach (FileInfo NextFile in theFolder.GetFiles())
                                    {
                                        if (NextFile.Name.Contains(fa) == true && (NextFile.Extension.Equals(".MOV")))
                                        {
                                            if (NextFile.Name.Length == 11)
                                            {
                                                fx = NextFile.Name;
                                            }
                                            if (NextFile.Name.Length == 12)
                                            {
                                                tempcnt = NextFile.Name.Length - 5;
                                                if (NextFile.Name[tempcnt] == 'A')
                                                    fx = NextFile.Name;
                                                if (NextFile.Name[tempcnt] == 'B')
                                                    fb = NextFile.Name;
                                            }
                                            if (NextFile.Name.Length == 13)
                                            {
                                                tempcnt = NextFile.Name.Length - 6;
                                                // tempcnt + 1 equals Length - 5, so the rule is the
                                                // same as in the ext_mode 0 branch: an "AG" suffix
                                                // before ".MOV".
                                                if ((NextFile.Name[tempcnt] == 'A') && (NextFile.Name[tempcnt + 1] == 'G'))
                                                {
                                                    fx = NextFile.Name;
                                                }
                                            }
                                        }
                                    }


                                    //TS
                                    foreach (FileInfo NextFile in theFolder.GetFiles())
                                    {
                                        // The scans run in the order MOV, TS, MP4, AVI, and each
                                        // later match overwrites fx or fb. An AVI match therefore
                                        // wins over MP4, MP4 over TS, and TS over MOV. For TS, the
                                        // letter sits at Length - 4 because the extension has
                                        // three characters, for example 'A' at index 7 in
                                        // "1234567A.TS".
                                        if (NextFile.Name.Contains(fa) == true && (NextFile.Extension.Equals(".TS")))
                                        {
                                            tempcnt = NextFile.Name.Length - 4;
                                            if (NextFile.Name[tempcnt] == 'A')
                                                fx = NextFile.Name;
                                            if (NextFile.Name[tempcnt] == 'B')
                                                fb = NextFile.Name;
                                        }
                                    }

                                    //MP4
                                    foreach (FileInfo NextFile in theFolder.GetFiles())
                                    {
                                        // For the four-character ".MP4" extension, the A or B
                                        // letter sits at Length - 5.
                                        if (NextFile.Name.Contains(fa) == true && (NextFile.Extension.Equals(".MP4")))
                                        {
                                            tempcnt = NextFile.Name.Length - 5;
                                            if (NextFile.Name[tempcnt] == 'A')
                                                fx = NextFile.Name;
                                            if (NextFile.Name[tempcnt] == 'B')
                                                fb = NextFile.Name;
                                        }
                                    }

                                    //AVI
                                    foreach (FileInfo NextFile in theFolder.GetFiles())
                                    {
                                        // For the four-character ".AVI" extension, the A or B
                                        // letter also sits at Length - 5. This is the last scan,
                                        // so its matches take precedence.
                                        if (NextFile.Name.Contains(fa) == true && (NextFile.Extension.Equals(".AVI")))
                                        {
                                            tempcnt = NextFile.Name.Length - 5;
                                            if (NextFile.Name[tempcnt] == 'A')
                                                fx = NextFile.Name;
                                            if (NextFile.Name[tempcnt] == 'B')
                                                fb = NextFile.Name;
                                        }
                                    }
                                    String pathA = Path.GetDirectoryName(CurrentPath);
                                    String fpath = pathA + "\\" + fx;
                                    pathA = pathA + "\\" + fb;


                                    if (File.Exists(pathA))
                                    {
                                        mediaElementB.Source = new Uri(pathA);
                                        mediaElementB.Volume = 0;
                                        mediaElementB.MediaOpened -= mediaElementB_MediaOpened;
                                        mediaElementB.MediaOpened += new RoutedEventHandler(mediaElementB_MediaOpened);
                                    }
                                    if (File.Exists(fpath))
                                    {
                                        mediaElement.Source = new Uri(fpath);
                                        // In this branch the main element's volume is set again
                                        // after its source is assigned.
                                        mediaElement.Volume = volumectrl.Value;
                                    }
                                    if (File.Exists(fpath))
                                    {
                                        mediaElement.Play();
                                    }
                                    if (File.Exists(pathA))
                                    {
                                        mediaElementB.Play();
                                    }
                                }
                            }

                            // Both branches mark playback active by setting MediaStatus to 1,
                            // which UpdateUI checks. Each branch creates a new one-second
                            // DispatcherTimer driving timer_tick. The previous timer was stopped
                            // earlier in this handler.
                            if (ext_mode == 0)
                            {
                                initSmallMaped = 0;
                                MediaStatus = 1;
                                timer = new System.Windows.Threading.DispatcherTimer();
                                timer.Interval = TimeSpan.FromSeconds(1);
                                timer.Tick += timer_tick;
                                timer.Start();
                            }
                            else
                            {
                                initSmallMaped = 0;
                                MediaStatus = 1;
                                timer = new System.Windows.Threading.DispatcherTimer();
                                timer.Interval = TimeSpan.FromSeconds(1);
                                timer.Tick += timer_tick;
                                timer.Start();
                            }

                            // The play/pause button switches to its pause style because playback
                            // has just started.
                            btn_play_pause.Style = (Style)FindResource("pause_style");

                            System.Windows.Controls.Panel.SetZIndex(test1, 2);
                            System.Windows.Controls.Panel.SetZIndex(test, 2);
                            // Centers the two video panes in the space left of webview, with a
                            // 4-pixel gap. For example, grid1 width 1284 and webview width 480
                            // give (1284 - 480 - 4) / 2 = 400. test then gets a right margin of
                            // 880, and test1 gets a left margin of 400 and a right margin of 484.
                            int offset = (int)(grid1.ActualWidth);

                            offset = offset - (int)(webview.ActualWidth) - 4;
                            offset = offset / 2;

                            if (mediaElement != null)
                                test.Margin = new Thickness(0, 30, offset + (int)webview.ActualWidth, 280); //this is the right
                            if (mediaElementB != null)
                                test1.Margin = new Thickness(offset, 30, (int)(webview.ActualWidth) + 4, 280);   // this is the left
                            // Each media element is sized to the current actual size of its
                            // container. A zero size is possible if layout has not yet run.
                            mediaElementB.Width = video2.ActualWidth;
                            mediaElementB.Height = video2.ActualHeight;
                            mediaElement.Width = video1.ActualWidth;
                            mediaElement.Height = video1.ActualHeight;
                            // ContainerFromIndex returns null when no row container exists for the
                            // selected index. In that case, no row is highlighted and rowselect
                            // keeps its old value.
                            DataGridRow thisRow = (DataGridRow)filelist.ItemContainerGenerator.ContainerFromIndex(filelist.SelectedIndex);
                            if (thisRow != null)
                            {
                                thisRow.Background = new SolidColorBrush(Colors.Blue);
                                rowselect = filelist.SelectedIndex;
                            }

                        }
                        catch (Exception)
                        {
                            // Any failure during setup leaves playback partly configured and only
                            // blanks the status header.
                            playstatusmenu.Header = "";
                        }

                        // For language codes "1" to "4", the loading text is cleared after setup
                        // finishes. The header's Visibility, however, stays as set in 0x2034.
                        if (languangeindex.Equals("2"))
                        {
                            playstatusmenu.Header = "";
                        }
                        else if (languangeindex.Equals("1"))
                        {
                            playstatusmenu.Header = "";
                        }
                        else if (languangeindex.Equals("3"))
                        {
                            playstatusmenu.Header = "";
                        }
                        else if (languangeindex.Equals("4"))
                        {
                            playstatusmenu.Header = "";
                        }
                        break;
                    }
                // Handles one display step of the position counter, and only when ext_mode is 0.
                case 0x2036:
                    {
                        if (ext_mode == 0)
                        {
                            // Reaching totalSecs pins Postion to the last second and stops the
                            // DispatcherTimer, so the display never shows a time past the end.
                            if (Postion == totalSecs)
                            {
                                Postion = totalSecs - 1; timer.Stop();
                            }
                            // Formats mm:ss/mm:ss with integer division. For example, Postion 125
                            // and totalSecs 300 give "02:05/05:00".
                            string cp = string.Format("{0:D2}", Postion / 60) + ":" + string.Format("{0:D2}", Postion - 60 * (Postion / 60)) + "/"
                                + string.Format("{0:D2}", totalSecs / 60) + ":" + string.Format("{0:D2}", totalSecs - 60 * (totalSecs / 60));
                            timedisp.Content = cp;
                            UpdateMapPostion();
                            // single_step_mode 0 steps forward and 1 steps backward. Any other
                            // value leaves Postion unchanged. The step happens after the map
                            // update, so the time just displayed matches the map.
                            if (single_step_mode == 0)
                            {
                                Postion = Postion + 1;
                            }
                            if (single_step_mode == 1)
                            {
                                Postion = Postion - 1;
                            }
                        }
                        break;
                    }
                default: break;
            }

            // The hook always returns zero. Whether Windows still processes the message depends
            // only on handled.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Refreshes the units, map page and every localized caption from unitindex, mapindex and
        /// languangeindex. It also writes into the controls of windows1obj and windows2obj, so both
        /// windows must already exist.
        /// </summary>
        public void UpdateUI()
        {
            // Units change only while MediaStatus is neither 1 nor 2. Because 0x2005 sets it to 1,
            // the unit labels stay fixed once playback starts. Any unitindex other than "1"
            // selects miles per hour.
            if (MediaStatus != 1 && MediaStatus != 2)
            {
                if (unitindex.Equals("1"))
                {
                    spdunit.Content = "KM/H";
                    txtunit.Content = "km/h";
                }
                else
                {
                    spdunit.Content = "MPH";
                    txtunit.Content = "mph";
                }
            }

            // The map page is reloaded only under the same MediaStatus rule, so changing settings
            // during playback does not replace the page. A mapindex of "1" selects the Baidu page,
            // and any other value selects the Google page.
            if (MediaStatus != 1 && MediaStatus != 2)
            {
                string address = System.AppDomain.CurrentDomain.BaseDirectory;
                if (mapindex.Equals("1"))
                {
                    webBrower.Address = address + @"\res\Baidu-earth-SC.html";
                }
                else
                    webBrower.Address = address + @"\res\Google-earth-EN.html";

            }

            // The four language tables are indexed the same way, so a caption keeps the same index
            // in each. An unrecognized languangeindex leaves all of these captions unchanged.
            if (languangeindex.Equals("1"))
            {
                mainwindow.Title = mlang.chinese[0];
                filemenu.Header = mlang.chinese[1];
                fileopenmenu.Header = mlang.chinese[28];
                filefolderopenmenu.Header = mlang.chinese[38];
                processmenu.Header = mlang.chinese[39];
                exitmenu.Header = mlang.chinese[3];
                windows1obj.sysSetting.Title = mlang.chinese[18];
                windows1obj.setting_lan.Header = mlang.chinese[6];
                windows1obj.setting_unit.Header = mlang.chinese[5];
                windows1obj.en.Content = mlang.chinese[8];
                windows1obj.jp.Content = mlang.chinese[9];
                windows1obj.kmh.Content = mlang.chinese[19];
                windows1obj.mph.Content = mlang.chinese[20];
                windows1obj.okbtn.Content = mlang.chinese[21];
                windows1obj.canclebtn.Content = mlang.chinese[22];
                btn_play_pause.ToolTip = mlang.chinese[14];
                btn_stop.ToolTip = mlang.chinese[23];
                btn_previous.ToolTip = mlang.chinese[16];
                btn_next.ToolTip = mlang.chinese[15];
                btn_speedup_previous.ToolTip = mlang.chinese[24];
                btn_speedup_next.ToolTip = mlang.chinese[25];
                btn_add.ToolTip = mlang.chinese[26];
                btn_del.ToolTip = mlang.chinese[27];
                spdCuve.Content = mlang.chinese[33];
                btn_snapshoot.ToolTip = mlang.chinese[17];
                btn_max.ToolTip = mlang.chinese[34];
                fsettingmenu.Header = mlang.chinese[2];
                fboutmenu.Header = mlang.chinese[35];
                btn_nextFrame.ToolTip = mlang.chinese[37];
                windows2obj.Title = mlang.chinese[39];
                windows2obj.folderselectlable.Content = mlang.chinese[40];
                windows2obj.folderbrowse.Content = mlang.chinese[41];
                windows2obj.exportbtn.Content = mlang.chinese[44];
                windows2obj.canclebtn.Content = mlang.chinese[45];
            }
            else if (languangeindex.Equals("2"))
            {
                mainwindow.Title = mlang.english[0];
                filemenu.Header = mlang.english[1];
                fileopenmenu.Header = mlang.english[28];
                filefolderopenmenu.Header = mlang.english[38];
                processmenu.Header = mlang.english[39];
                exitmenu.Header = mlang.english[3];
                windows1obj.sysSetting.Title = mlang.english[18];
                windows1obj.setting_lan.Header = mlang.english[6];
                windows1obj.setting_unit.Header = mlang.english[5];
                windows1obj.en.Content = mlang.english[8];
                windows1obj.jp.Content = mlang.english[9];
                windows1obj.kmh.Content = mlang.english[19];
                windows1obj.mph.Content = mlang.english[20];
                windows1obj.okbtn.Content = mlang.english[21];
                windows1obj.canclebtn.Content = mlang.english[22];
                btn_play_pause.ToolTip = mlang.english[14];
                btn_stop.ToolTip = mlang.english[23];
                btn_previous.ToolTip = mlang.english[16];
                btn_next.ToolTip = mlang.english[15];
                btn_speedup_previous.ToolTip = mlang.english[24];
                btn_speedup_next.ToolTip = mlang.english[25];
                btn_add.ToolTip = mlang.english[26];
                btn_del.ToolTip = mlang.english[27];
                spdCuve.Content = mlang.english[33];
                btn_snapshoot.ToolTip = mlang.english[17];
                btn_max.ToolTip = mlang.english[34];
                fsettingmenu.Header = mlang.english[2];
                fboutmenu.Header = mlang.english[35];
                btn_nextFrame.ToolTip = mlang.english[37];
                windows2obj.Title = mlang.english[39];
                windows2obj.folderselectlable.Content = mlang.english[40];
                windows2obj.folderbrowse.Content = mlang.english[41];
                windows2obj.exportbtn.Content = mlang.english[44];
                windows2obj.canclebtn.Content = mlang.english[45];
            }
            else if (languangeindex.Equals("3"))
            {
                mainwindow.Title = mlang.jplish[0];
                filemenu.Header = mlang.jplish[1];
                fileopenmenu.Header = mlang.jplish[28];
                filefolderopenmenu.Header = mlang.jplish[38];
                processmenu.Header = mlang.jplish[39];
                exitmenu.Header = mlang.jplish[3];
                windows1obj.sysSetting.Title = mlang.jplish[18];
                windows1obj.setting_lan.Header = mlang.jplish[6];
                windows1obj.setting_unit.Header = mlang.jplish[5];
                windows1obj.en.Content = mlang.jplish[8];
                windows1obj.jp.Content = mlang.jplish[9];
                windows1obj.kmh.Content = mlang.jplish[19];
                windows1obj.mph.Content = mlang.jplish[20];
                windows1obj.okbtn.Content = mlang.jplish[21];
                windows1obj.canclebtn.Content = mlang.jplish[22];
                btn_play_pause.ToolTip = mlang.jplish[14];
                btn_stop.ToolTip = mlang.jplish[23];
                btn_previous.ToolTip = mlang.jplish[16];
                btn_next.ToolTip = mlang.jplish[15];
                btn_speedup_previous.ToolTip = mlang.jplish[24];
                btn_speedup_next.ToolTip = mlang.jplish[25];
                btn_add.ToolTip = mlang.jplish[26];
                btn_del.ToolTip = mlang.jplish[27];
                spdCuve.Content = mlang.jplish[33];
                btn_snapshoot.ToolTip = mlang.jplish[17];
                btn_max.ToolTip = mlang.jplish[34];
                fsettingmenu.Header = mlang.jplish[2];
                fboutmenu.Header = mlang.jplish[35];
                btn_nextFrame.ToolTip = mlang.jplish[37];
                windows2obj.Title = mlang.jplish[39];
                windows2obj.folderselectlable.Content = mlang.jplish[40];
                windows2obj.folderbrowse.Content = mlang.jplish[41];
                windows2obj.exportbtn.Content = mlang.jplish[44];
                windows2obj.canclebtn.Content = mlang.jplish[45];
            }
            else if (languangeindex.Equals("4"))
            {
                mainwindow.Title = mlang.valish[0];
                filemenu.Header = mlang.valish[1];
                fileopenmenu.Header = mlang.valish[28];
                filefolderopenmenu.Header = mlang.valish[38];
                processmenu.Header = mlang.valish[39];
                exitmenu.Header = mlang.valish[3];
                windows1obj.sysSetting.Title = mlang.valish[18];
                windows1obj.setting_lan.Header = mlang.valish[6];
                windows1obj.setting_unit.Header = mlang.valish[5];
                windows1obj.en.Content = mlang.valish[8];
                windows1obj.jp.Content = mlang.valish[9];
                windows1obj.kmh.Content = mlang.valish[19];
                windows1obj.mph.Content = mlang.valish[20];
                windows1obj.okbtn.Content = mlang.valish[21];
                windows1obj.canclebtn.Content = mlang.valish[22];
                btn_play_pause.ToolTip = mlang.valish[14];
                btn_stop.ToolTip = mlang.valish[23];
                btn_previous.ToolTip = mlang.valish[16];
                btn_next.ToolTip = mlang.valish[15];
                btn_speedup_previous.ToolTip = mlang.valish[24];
                btn_speedup_next.ToolTip = mlang.valish[25];
                btn_add.ToolTip = mlang.valish[26];
                btn_del.ToolTip = mlang.valish[27];
                spdCuve.Content = mlang.valish[33];
                btn_snapshoot.ToolTip = mlang.valish[17];
                btn_max.ToolTip = mlang.valish[34];
                fsettingmenu.Header = mlang.valish[2];
                fboutmenu.Header = mlang.valish[35];
                btn_nextFrame.ToolTip = mlang.valish[37];
                windows2obj.Title = mlang.valish[39];
                windows2obj.folderselectlable.Content = mlang.valish[40];
                windows2obj.folderbrowse.Content = mlang.valish[41];
                windows2obj.exportbtn.Content = mlang.valish[44];
                windows2obj.canclebtn.Content = mlang.valish[45];
            }

            // The file list column headers are taken through LangText rather than by choosing a
            // table here.
            fileBtn.Header = LangText(29);
            filedate.Header = LangText(30);
            filesize.Header = LangText(31);

            #region Window2update

            // The progress label in windows2obj shows filetotalcnt over processfile, for example
            // "Total:12/Processed:5" for language "2".
            if (languangeindex.Equals("1"))
            {
                windows2obj.infolabel.Content = "文件总数:" + windows2obj.filetotalcnt.ToString() + "/已处理:" + windows2obj.processfile.ToString();
            }
            else if (languangeindex.Equals("2"))
            {
                windows2obj.infolabel.Content = "Total:" + windows2obj.filetotalcnt.ToString() + "/Processed:" + windows2obj.processfile.ToString();
            }
            else if (languangeindex.Equals("3"))
            {
                windows2obj.infolabel.Content = "ファイルの総数:" + windows2obj.filetotalcnt.ToString() + "/処理済み:" + windows2obj.processfile.ToString();
            }
            else if (languangeindex.Equals("4"))
            {
                windows2obj.infolabel.Content = "Tổng số tập tin:" + windows2obj.filetotalcnt.ToString() + "/Đã xử lý tập tin:" + windows2obj.processfile.ToString();
            }
            #endregion

            // Called last, after every windows1obj caption above has been assigned.
            windows1obj.InitSettingForm();
        }

    }
}
