/*
 * Plays a list of dashcam videos through VLC and, once per played second, steps an index into
 * gpsData and shows that entry's position, date, time, speed, heading and g-sensor values. The two
 * file menu handlers fill arraytemp with FileListData entries sorted by their FDate text, bind it
 * to filelist, set CurrentPath and hwnd, and send message 0x2034 to the window;
 * win_SourceInitialized hooks WndProc so those messages reach it. myVideo_TimeChanged and theout
 * send message 0x2036 to the same handle, and UpdateMapPostion reads gpsData[Postion] to refresh the
 * labels, the compass, the web map scripts and the speed and g-sensor markers. When a file ends,
 * myVlcControl_EndReached moves Play_index to the next list entry and calls PlayNewFile. Postion,
 * Play_index, arraytemp, CurrentPath and hwnd are shared fields, and a menu handler has to set
 * hwnd before any 0x2036 message is sent.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MahApps.Metro.Controls;
using System.IO;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Timers;
using CefSharp.Wpf;
using CefSharp;
using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;
using static WpfApplication1.GPSDecoder;

namespace WpfApplication1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        private void sliderPosition_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

        }

        /// <summary>
        /// Pushes the gpsData entry at Postion to the screen. Postion -1 means nothing to show, and
        /// while initSmallMaped is 0 a call only runs initSmallMap and draws nothing else. Only -1
        /// is checked, so callers must keep Postion below the length of gpsData.
        /// </summary>
        public void UpdateMapPostion()
        {
            if (Postion == -1) return;
            if (initSmallMaped == 0)
            {
                initSmallMap();
            }
            else
            {
                string lon = "", lat = "";
                float lat_temp = 0;
                float lon_temp = 0;

                // jingdu and weidu are held without sign; the sign comes from EWInd and NSInd
                // below, and F5 keeps five decimals, e.g. jingdu 108.5 with EWInd 'W' gives
                // "-108.50000".
                lon_temp = gpsData[Postion].rmcinfo.jingdu;
                lat_temp = gpsData[Postion].rmcinfo.weidu;
                // Any EWInd other than 'E', including 0, negates the value; likewise any NSInd
                // other than 'N' below.
                if (gpsData[Postion].rmcinfo.EWInd == 'E')
                {
                    lon = lon_temp.ToString("F5", CultureInfo.InvariantCulture);
                }
                else
                {
                    lon = (-lon_temp).ToString("F5", CultureInfo.InvariantCulture);
                }
                if (gpsData[Postion].rmcinfo.NSInd == 'N')
                {
                    lat = lat_temp.ToString("F5", CultureInfo.InvariantCulture);
                }
                else
                {
                    lat = (-lat_temp).ToString("F5", CultureInfo.InvariantCulture);
                }
                latLable.Content = lat;
                lonLable.Content = lon;

                double x = 0;
                double y = 0;
                double z=0;

                if (TimeCureveMode == 1)
                {
                    // Xacc beyond ±1000 is pulled back by 1000 and written back into gpsData, so a
                    // second call at the same Postion leaves it alone; e.g. 1250 becomes 250 and
                    // shows as "x:0.25" after the division by 1000. A value of exactly ±1000 is
                    // kept.
                    if (gpsData[Postion].gs_data.Xacc>1000)
                        gpsData[Postion].gs_data.Xacc=gpsData[Postion].gs_data.Xacc-1000;
                    if (gpsData[Postion].gs_data.Xacc<-1000)
                        gpsData[Postion].gs_data.Xacc=gpsData[Postion].gs_data.Xacc+1000;
                    x = gpsData[Postion].gs_data.Xacc / 1000.0;
                    y = gpsData[Postion].gs_data.Yacc / 1000.0;
                    z = gpsData[Postion].gs_data.Zacc / 1000.0;
                    xg.Content = "x:" + x.ToString("F2");
                    yg.Content = "y:" + y.ToString("F2");
                    zg.Content = "z:" + z.ToString("F2");

                }
                else if (TimeCureveMode == 2)
                {
                    // Mode 2 reads the sample at Postion rounded down to a multiple of 5 by
                    // integer division, e.g. Postion 13 uses gpsData[10].
                    x = gpsData[(Postion / 5) * 5].gs_data.Xacc / 49.0;
                    y = gpsData[(Postion / 5) * 5].gs_data.Yacc / 49.0;
                    z = gpsData[(Postion / 5) * 5].gs_data.Zacc / 49.0;
                }
                x = x * 2.0;
                y = y * 2.0;
                z = (z+1.0) * 2.0;
                RotateRight(zhinanzhen, gpsData[Postion].rmcinfo.Angle);

                // webview1 is shown when status is 'V' or 0 and hidden for any other value, e.g.
                // 'A'.
                if (gpsData[Postion].rmcinfo.status == 'V' || gpsData[Postion].rmcinfo.status == 0)
                    webview1.Visibility = Visibility.Visible;
                else
                {
                    webview1.Visibility = Visibility.Hidden;
                }


                string jsstr;
                // Map, date, time and speed are refreshed only when both jingdu and weidu are
                // nonzero; otherwise those labels keep their previous text and the speed marker
                // drops to the zero line in the else branch below.
                if (gpsData[Postion].rmcinfo.jingdu != 0 && gpsData[Postion].rmcinfo.weidu != 0)
                {
                    // mapindex "1" selects the gotoNextPoint and setLineNewPoint script pair, and
                    // any other value selects movpos. These functions must exist in the page
                    // loaded in webBrower. ExecuteScriptAsync does not wait for the script, e.g.
                    // lat "34.23123" and lon "108.50000" send "movpos(34.23123,108.50000,0)" and
                    // return at once.
                    if (mapindex.Equals("1"))
                    {
                        jsstr = "gotoNextPoint(" + lat + "," + lon + ")";
                        webBrower.ExecuteScriptAsync(jsstr);
                        jsstr = "setLineNewPoint(" + lat + "," + lon + ")";
                        webBrower.ExecuteScriptAsync(jsstr);

                    }
                    else
                    {
                        jsstr = "movpos(" + lat + "," + lon + ",0)";
                        webBrower.ExecuteScriptAsync(jsstr);
                    }


                    System.Console.WriteLine(lat + "," + lon);
                    // Each part is padded to at least two digits and the date reads
                    // year/month/day, e.g. Year 5, Month 3, Day 9 gives "05/03/09"; the time below
                    // is built the same way, e.g. 7, 4, 0 gives "07:04:00".
                    string month_str = string.Format("{0:D2}", gpsData[Postion].rmcinfo.Month);


                    string day_str = string.Format("{0:D2}", gpsData[Postion].rmcinfo.Day);
                    string year_str = string.Format("{0:D2}", gpsData[Postion].rmcinfo.Year);



                    string dstr = year_str + "/" + month_str + "/" + day_str;
                    dataLable.Content = dstr;
                    string hour_str = string.Format("{0:D2}", gpsData[Postion].rmcinfo.time_hour);
                    string min_str = string.Format("{0:D2}", gpsData[Postion].rmcinfo.time_min);
                    string sec_str = string.Format("{0:D2}", gpsData[Postion].rmcinfo.time_sec);


                    string tstr = hour_str + ":" + min_str + ":" + sec_str;
                    timeLable.Content = tstr;
                    // sudu_unit is what is displayed and plotted: with unitindex "1" it is sudu ×
                    // 1.852, otherwise sudu × 0.621372 × 1.852, e.g. sudu 10 shows "18.52" or
                    // "11.51".
                    float sudu = gpsData[Postion].rmcinfo.sudu;
                    float sudu_unit = 0;
                    if (unitindex.Equals("1"))
                    {
                        sudu_unit = (float)(sudu * 1.852);
                    }
                    else
                    {
                        sudu_unit = (float)(sudu * 0.621372 * 1.852);
                    }

                    if (TimeCureveMode == 1)
                    {
                        sudu = gpsData[Postion].rmcinfo.sudu;
                    }
                    else if (TimeCureveMode == 2) { sudu = gpsData[(Postion / 5) * 5].rmcinfo.sudu; }
                    string sudu_str = sudu_unit.ToString("0.00");
                    System.Console.WriteLine(sudu_str);

                    speedlable.Content = sudu_str;


                    // SpeedCureveMode 1 to 4 selects a full scale of 50, 100, 150 or 200: the
                    // marker top is ActualHeight − 60 minus sudu_unit × (ActualHeight − 100) /
                    // scale. E.g. height 300, mode 2 and sudu_unit 50 give 240 − (int)(50 × 200 /
                    // 100) = 140. Any other mode leaves elisptop at its previous value.
                    if (SpeedCureveMode == 1)
                    {
                        elisptop = (int)speedpaint.ActualHeight - 20 - 40 - (int)(sudu_unit * (((float)speedpaint.ActualHeight - 100.0) *1.0/ 50.0));
                    }

                    else if (SpeedCureveMode == 2)
                    {
                        elisptop = (int)speedpaint.ActualHeight - 20 - 40 - (int)(sudu_unit * (((float)speedpaint.ActualHeight - 100.0) *1.0/ 100.0));
                    }
                    else if (SpeedCureveMode == 3)
                    {
                        elisptop = (int)speedpaint.ActualHeight - 20 - 40 - (int)(sudu_unit * (((float)speedpaint.ActualHeight - 100.0) *1.0/ 150.0));
                    }
                    else if (SpeedCureveMode == 4)
                    {
                        elisptop = (int)speedpaint.ActualHeight - 20 - 40 - (int)(sudu_unit * (((float)speedpaint.ActualHeight - 100.0)*1.0 / 200.0));
                    }
                }
                else
                {
                    // Without a position fix the marker sits on the zero line at ActualHeight −
                    // 60, because the speed term is multiplied by 0.
                    elisptop = (int)speedpaint.ActualHeight - 20 - 40 - (int)(0 * (((float)speedpaint.ActualHeight - 100.0) *1.0/ 50.0));
                }

                int postion_temp = 0;
                // In mode 1 each Postion moves ZSpeed one pixel to the right: a vertical line at x
                // = 30 + Postion running from ActualHeight − 90 up to ActualHeight − 130.
                if (TimeCureveMode == 1)
                {

                    ZSpeed.X1 = 30 + Postion;
                    ZSpeed.Y1 = (int)speedpaint.ActualHeight - 50 - 40;
                    ZSpeed.X2 = 30 + Postion;
                    ZSpeed.Y2 = (int)speedpaint.ActualHeight - 50 - 40-40;
                    ZSpeed.Stroke = new SolidColorBrush(Colors.White);
                    ZSpeed.StrokeThickness = 1.0;
                    // Past 300, postion_temp gains an offset of 240, e.g. Postion 300 stays 300
                    // while 301 gives 541.
                    if (Postion > 300)
                        postion_temp = 240 + Postion;
                    else
                        postion_temp = Postion;
                    // The speed area is centred in speedpaint and the marker advances by speedstepWidth per
                    // step, e.g. width 800, speedareaWidth 600, speedstepWidth 1 and postion_temp 50 give 100
                    // + 50 + 10 = 160.
                    elispleft = (int)(((int)speedpaint.ActualWidth-speedareaWidth)/2+speedstepWidth * postion_temp + 10);

                    // The g-sensor line is centred the same way in gsenseor using
                    // gsensorareaWidth, sits 10 pixels left of the step position and spans 100
                    // pixels upward from ActualHeight − 60.
                    ZSpeed_gsensor.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * postion_temp-10;
                    ZSpeed_gsensor.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                    ZSpeed_gsensor.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * postion_temp - 10;
                    ZSpeed_gsensor.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 100;
                    ZSpeed_gsensor.Stroke = new SolidColorBrush(Colors.White);
                    ZSpeed_gsensor.StrokeThickness = 1.0;



                }
                else if (TimeCureveMode == 2)
                {
                    // In mode 2, ZSpeed moves once every 5 positions, because Postion / 5 is
                    // integer division, so Postion 0 to 4 share one x.
                    ZSpeed.X1 = 30 +speedstepWidth * (Postion / 5);
                    ZSpeed.Y1 = (int)speedpaint.ActualHeight - 50 - 40;
                    ZSpeed.X2 = 30+speedstepWidth * (Postion / 5);
                    ZSpeed.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 40;
                    ZSpeed.Stroke = new SolidColorBrush(Colors.White);
                    ZSpeed.StrokeThickness = 1.0;
                    if (Postion > 300)
                        postion_temp = 240 + Postion;
                    else
                        postion_temp = Postion;
                    elispleft = (int)(((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedstepWidth * postion_temp / 5 + 10);

                    ZSpeed_gsensor.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (Postion / 5) - 10;
                    ZSpeed_gsensor.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                    ZSpeed_gsensor.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (Postion / 5) - 10;
                    ZSpeed_gsensor.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 100;
                    ZSpeed_gsensor.Stroke = new SolidColorBrush(Colors.White);
                    ZSpeed_gsensor.StrokeThickness = 1.0;
                }

                // Subtracting 5 on both axes places elisp around the computed point rather than
                // putting its top-left corner on it.
                elisp.SetValue(Canvas.LeftProperty, (double)elispleft - 5);
                elisp.SetValue(Canvas.TopProperty, (double)elisptop - 5);
            }
        }
 
        /// <summary>
        /// Runs when VLC finishes a file. MediaStatus is always cleared; if praseing is 0 and the
        /// list has entries, Play_index wraps to 0 once it passes the end or is -1, that entry is
        /// selected and played, and Play_index is left one past it. E.g. with 3 items and
        /// Play_index 3, item 0 plays and Play_index becomes 1.
        /// </summary>
        private void myVlcControl_EndReached(VlcControl sender, VlcEventArgs<EventArgs> e)
        {
            MediaStatus = 0;
            if (praseing == 0)
            {
                int listcount = filelist.Items.Count;
                if (listcount > 0)
                {
                    if (Play_index >= listcount || Play_index < 0)
                    {
                        Play_index = 0;
                    }
                    filelist.SelectedIndex = Play_index;
                    string M1 = ((FileListData)filelist.Items[Play_index++]).FName;
                    System.Console.WriteLine(M1);
                    CurrentPath = M1;


                    // Rates, the beilv label and both speed buttons are reset for each new file,
                    // so a rate chosen for the previous file does not carry over.
                    mediaElement.SpeedRatio = 1.0;
                    mediaElementB.SpeedRatio = 1.0;


                    speed_next_right = 1;
                    beilv.Content = speed_next_right.ToString() + "X";
                    btn_speedup_next.IsEnabled = true;
                    btn_speedup_previous.IsEnabled = true;


                    PlayNewFile(CurrentPath);





                }

            }


        }

        private void webBrower_Loaded(object sender, RoutedEventArgs e)
        {
          System.Console.WriteLine("加载完毕");
        }


        public void psChanged(VlcControl vc, VlcEventArgs<float> t)
        {


        }

      /// <summary>
      /// Elapsed from System.Timers.Timer runs on a pool thread; SendMessage blocks that thread
      /// until the window's thread has handled 0x2036, which reaches WndProc through the hook added
      /// in win_SourceInitialized.
      /// </summary>
      public void theout(object source, ElapsedEventArgs e)
        {
            SendMessage(hwnd, 0x2036, 0,0);
        }

        /// <summary>
        /// Played time is Duration × Position because VLC's Position is a fraction from 0 to 1,
        /// e.g. a 3-minute file at 0.5 gives 00:01:30. Each change of the seconds field advances
        /// Postion by one and sends 0x2036, so gpsData is stepped once per played second. Any
        /// exception raised while reading Media is caught and ignored, and that tick then changes
        /// nothing.
        /// </summary>
        public void myVideo_TimeChanged(VlcControl sender, VlcEventArgs<TimeSpan> e)
        {
            try
            {
                TimeSpan dur = myVlcControl.Media.Duration;
                TimeSpan ts = TimeSpan.FromMilliseconds(dur.TotalMilliseconds * myVlcControl.Position);
               
                if (ts.Seconds != lastSecond)
                {
                    lastSecond = ts.Seconds;
           
                    Postion++;
                    SendMessage(hwnd, 0x2036, 0, 0);


                }
            }
            catch (Exception)
            {

            }
        }
       

        /// <summary>
        /// The hook can only be added once the window handle exists, and SourceInitialized is the
        /// first event where it does; without it the 0x2034 and 0x2036 messages sent by this class
        /// would never reach WndProc.
        /// </summary>
        private   void win_SourceInitialized(object sender, EventArgs e)
        {

            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
                source.AddHook(WndProc);
        }
        
   

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {


            
        }

        public static   void addtest()
        {
           
            System.Console.WriteLine(Add(10, 20).ToString());
        }
        /// <summary>
        /// Initializes CEF, creates the browser, loads a page, adds the browser to webview and runs
        /// mapinitialize. CefSharp allows Cef.Initialize only once per process, so this handler can
        /// run only once.
        /// </summary>
        private void Button_Click_1( object sender, RoutedEventArgs e)
        {
            CefSettings settings = new CefSettings();
            Cef.Initialize(settings,true,false);
            webBrower = new ChromiumWebBrowser();
            webBrower.Load("res/Google-earth-SC.html");
            webBrower.Load("http://maps.google.cn");

            webview.Children.Add(webBrower);
            webBrower.WebBrowser.ExecuteScriptAsync("mapinitialize(34.231232,108.2222)");
        }

        /// <summary>
        /// Environment.Exit ends the process inside the Closing event, so nothing after it runs; if
        /// any step throws first, the exception is swallowed and the window goes on closing.
        /// </summary>
        private void mainwindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (windows1obj != null)
                {
                    windows1obj.Close();
                    windows1obj = null;
                }
                Cef.Shutdown();
                webBrower.Dispose();
                webBrower = null;
                System.Environment.Exit(0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets the user pick a folder, collects its video files into arraytemp, sorts them by
        /// FDate, selects the entry with the oldest LastWriteTime and sends 0x2034 to the window.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // A folder chosen earlier is offered again as the starting selection.
            if (defaultPath != "")
            {
                dlg.SelectedPath = defaultPath;

            }
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string Path = dlg.SelectedPath;
                defaultPath = dlg.SelectedPath;
                // Paths shorter than 6 characters are ignored. Otherwise the last five characters,
                // upper-cased, decide the layout: a folder ending in "CARDV" or "cardv" is scanned
                // one level down through its subfolders, and any other folder is scanned directly.
                if (Path.Length < 6) return;
                string substr = Path.ToUpper().Substring(Path.Length - 5);
                Boolean IsdashFlodfer = false;
                if (substr == "CARDV")
                    IsdashFlodfer = true;

                DirectoryInfo di = new DirectoryInfo(Path);

                double size = 0;

                fileselect = 0;

                StopPlayinitUI();
                int indexvalue = -1;
                StopPlayinitUI();
                string filevalue = "";
                // minvalue tracks the smallest LastWriteTime.Ticks seen and filevalue holds that
                // file's path; 0 means nothing has been seen yet, which works because real tick
                // counts are positive.
                long minvalue = 0;
                if (IsdashFlodfer == true)
                {
                    DirectoryInfo[] theFoldes = di.GetDirectories();
                    foreach (DirectoryInfo drs in theFoldes)
                    {
                        FileInfo[] FileList = drs.GetFiles();

                        foreach (FileInfo fs in FileList)
                        {

                            string filename = fs.FullName;
                            string extname = fs.Extension;

                            extname = extname.ToUpper();
                            // Extensions are compared upper-cased, so ".mov" matches ".MOV". MOV
                            // sets ext_mode to 0 and any other match sets it to 1, so ext_mode
                            // ends up set by the last matching file.
                            if (extname.Equals(".MOV") || extname.Equals(".MP4") || extname.Equals(".TS") || extname.Equals(".AVI"))
                            {
                                if (extname.Equals(".MOV"))
                                    ext_mode = 0;
                                else
                                    ext_mode = 1;
                                FileListData fd2 = new FileListData();
                                FileInfo f = fs;



                                fd2.FName = filename;
                                fd2.FNamestr = f.Name;
                                if (minvalue == 0)
                                {
                                    minvalue = f.LastWriteTime.Ticks;
                                    filevalue = f.FullName;
                                }
                                else
                                {
                                    if (minvalue>f.LastWriteTime.Ticks)
                                    {
                                        minvalue = f.LastWriteTime.Ticks;
                                        filevalue = f.FullName;
                                    }
                                }
                                // FDate is zero-padded and fixed-width as year-month-day
                                // hour:minute:second, so ordering these strings later gives the
                                // same order as the write times for four-digit years.
                                fd2.FDate = f.LastWriteTime.Year.ToString() +"-"+
                                            f.LastWriteTime.Month.ToString("D2")+"-"+
                                            f.LastWriteTime.Day.ToString("D2")+" "+
                                            f.LastWriteTime.Hour.ToString("D2") + ":" +
                                            f.LastWriteTime.Minute.ToString("D2") + ":" +
                                            f.LastWriteTime.Second.ToString("D2") ;
                                // Converts bytes to mebibytes with one decimal, e.g. 157286400
                                // bytes gives "150.0M".
                                size = (f.Length) * 1.0 / 1048576.0;
                                fd2.Size = size.ToString("f1") + "M";
                                int recordcount = 0;
                                int labellength = 0;
                                // The character just before the extension's dot is the camera
                                // letter, so e.g. "0001B.MOV" or "0001B.TS" (index 4 is 'B') is
                                // not listed.
                                labellength = f.Name.Length - extname.Length - 1;
                                if (labellength < 0 || f.Name[labellength] != 'B')
                                {
                                    // A path already present in arraytemp is not added a second
                                    // time.
                                    for (int j = 0; j < arraytemp.Count; j++)
                                    {
                                        if (arraytemp[j].FName.Equals(filename))
                                        {
                                            recordcount++;
                                        }
                                    }
                                    if (recordcount == 0)
                                    {
                                        if (extname.Equals(".MOV") || extname.Equals(".AVI") || extname.Equals(".MP4") || extname.Equals(".TS"))
                                        {
                                            arraytemp.Add(fd2);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Same scan as the subfolder branch above, applied to the files directly
                    // inside the chosen folder.
                    FileInfo[] FileList = di.GetFiles();

                    foreach (FileInfo fs in FileList)
                    {

                        string filename = fs.FullName;
                        string extname = fs.Extension;

                        extname = extname.ToUpper();
                        if (extname.Equals(".MOV") || extname.Equals(".MP4") || extname.Equals(".TS") || extname.Equals(".AVI"))
                        {
                            if (extname.Equals(".MOV"))
                                ext_mode = 0;
                            else
                                ext_mode = 1;
                            FileListData fd2 = new FileListData();
                            FileInfo f = fs;



                            fd2.FName = filename;
                            fd2.FNamestr = f.Name;
                            if (minvalue == 0)
                            {
                                minvalue = f.LastWriteTime.Ticks;
                                filevalue = f.FullName;
                            }
                            else
                            {
                                if (minvalue > f.LastWriteTime.Ticks)
                                {
                                    minvalue = f.LastWriteTime.Ticks;
                                    filevalue = f.FullName;
                                }
                            }
                            fd2.FDate = f.LastWriteTime.Year.ToString() + "-" +
                                        f.LastWriteTime.Month.ToString("D2") + "-" +
                                        f.LastWriteTime.Day.ToString("D2") + " " +
                                        f.LastWriteTime.Hour.ToString("D2") + ":" +
                                        f.LastWriteTime.Minute.ToString("D2") + ":" +
                                        f.LastWriteTime.Second.ToString("D2");
                            size = (f.Length) * 1.0 / 1048576.0;
                            fd2.Size = size.ToString("f1") + "M";
                            int recordcount = 0;
                            int labellength = 0;
                            labellength = f.Name.Length - extname.Length - 1;
                            if (labellength < 0 || f.Name[labellength] != 'B')
                            {
                                for (int j = 0; j < arraytemp.Count; j++)
                                {
                                    if (arraytemp[j].FName.Equals(filename))
                                    {
                                        recordcount++;
                                    }
                                }
                                if (recordcount == 0)
                                {
                                    if (extname.Equals(".MOV") || extname.Equals(".AVI") || extname.Equals(".MP4") || extname.Equals(".TS"))
                                    {
                                        arraytemp.Add(fd2);
                                    }
                                }
                            }
                        }

                    }
                }
                // Sorting by the FDate text orders by write time. FindIndex then looks for the
                // oldest file found and falls back to entry 0 when that file is absent, e.g. when
                // it was a B file that was skipped.
                arraytemp = arraytemp.OrderBy(s => s.FDate).ToList();
                int index = arraytemp.FindIndex(i => i.FName.Equals(filevalue));
                if (index == -1) index = 0;
                indexvalue = index;
                // An empty result leaves the list, CurrentPath and hwnd unchanged.
                if (arraytemp.Count > 0)
                {
                    // Clearing ItemsSource first makes the list rebuild its items from arraytemp.
                    filelist.ItemsSource = null;
                    filelist.ItemsSource = arraytemp;
                    filelist.SelectedIndex = indexvalue;
                    CurrentPath = arraytemp[indexvalue].FName;
                    this.Play_index = indexvalue;

                    filelist.UpdateLayout();

                    // hwnd is set here, before SendMessage, because theout and myVideo_TimeChanged
                    // also send messages to this handle.
                    hwnd = new WindowInteropHelper(this).Handle;

                    SendMessage(hwnd, 0x2034, 0, 0);

                    speed_next_right = 1;
                    beilv.Content = speed_next_right.ToString() + "X";
                }
            }
          
          
             

        }

        //单文件
        private void MenuItem_Click_4(object sender, RoutedEventArgs e)
        {
            // Single-file pick: finds the chosen video's A and B companions in the same folder by
            // name, adds an entry to arraytemp, sorts and selects the chosen file, then sends 0x2034
            // just like the folder handler.
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.Multiselect = true;
            dlg.Title = "Select File";
                dlg.Filter = "(*.MOV,*.AVI,*MP4,*.TS)|*.MOV;*.AVI;*.MP4;*.TS";
                

            if (dlg.ShowDialog() == true)
            {
                string Path = dlg.FileName;
                // Removes everything from the last backslash onward, leaving the folder that holds
                // the picked file.
                Path = Path.Remove(Path.LastIndexOf('\\'));


                DirectoryInfo di = new DirectoryInfo(Path);




                FileInfo[] FileList = di.GetFiles();

                double size = 0;

                FileInfo f = new FileInfo(dlg.FileName);
                string tempstr = f.Extension;
                if (tempstr.Equals(".MOV"))
                    ext_mode = 0;
                else
                    ext_mode = 1;
                StopPlayinitUI();
                int pos = -1;
                // substr0 is the file name between the last backslash and the last dot, e.g.
                // "0001A.MOV" gives "0001A"; dropping its last character gives reccfilename
                // "0001", the stem that the A and B files share.
                string substr0 = dlg.FileName.Substring(dlg.FileName.LastIndexOf("\\") + 1, dlg.FileName.LastIndexOf(".") - dlg.FileName.LastIndexOf("\\") - 1);
                string reccfilename = "";
                string reccfilenameB = "";
                string reccfilenameA = "";
                // For MOV files whose name contains reccfilename, the role depends on the name
                // length: 11 characters always counts as A; 12 characters checks the character
                // before the dot for A or B; 13 characters needs "AG" just before the dot, e.g.
                // "1234567AG.MOV". A later match overwrites an earlier one, and the extension
                // check here is case-sensitive.
                if (ext_mode == 0)
                {
                    f = new FileInfo(dlg.FileName);
                    reccfilename = substr0.Remove(substr0.Length - 1, 1);
                    int labellength = 0;
                    DirectoryInfo TheFolder = new DirectoryInfo(f.DirectoryName);

                    FileInfo[] FileList2 = TheFolder.GetFiles();
                    for (int i = 0; i < FileList2.Length; i++)
                    {
                        if (FileList2[i].Name.Contains(reccfilename) && FileList2[i].Extension.Equals(".MOV"))
                        {


                            if (FileList2[i].Name.Length == 11)
                            {
                                reccfilenameA = FileList2[i].Name;
                                fileselect = 1;
                            }

                            if (FileList2[i].Name.Length == 12)
                            {
                                labellength = FileList2[i].Name.Length - 5;
                                if (FileList2[i].Name[labellength] == 'A')
                                {
                                    reccfilenameA = FileList2[i].Name;
                                    fileselect = 1;
                                }
                                if (FileList2[i].Name[labellength] == 'B')
                                    reccfilenameB = FileList2[i].Name;
                            }
                            if (FileList2[i].Name.Length == 13)
                            {
                                labellength = FileList2[i].Name.Length - 6;
                                if ((FileList2[i].Name[labellength] == 'A') && FileList2[i].Name[labellength + 1] == 'G')
                                {
                                    reccfilenameA = FileList2[i].Name;
                                    fileselect = 1;
                                }


                            }
                        }

                    }

                }
                else
                {

                    // The TS, MP4 and AVI scans run in that order, so a later match overwrites
                    // reccfilenameA or reccfilenameB from an earlier scan. For .TS the letter is
                    // at Length − 4, just before a three-character extension, and for .MP4 and
                    // .AVI it is at Length − 5. Only the TS and MP4 matches set fileselect.
                    f = new FileInfo(dlg.FileName);
                    reccfilename = substr0.Remove(substr0.Length - 1, 1);
                    int labellength = 0;
                    DirectoryInfo TheFolder = new DirectoryInfo(f.DirectoryName);

                    FileInfo[] FileList2 = TheFolder.GetFiles();
                    for (int i = 0; i < FileList2.Length; i++)
                    {
                        if (FileList2[i].Name.Contains(reccfilename) && FileList2[i].Extension.Equals(".TS"))
                        {
                            labellength = FileList2[i].Name.Length - 4;
                            if (FileList2[i].Name[labellength] == 'A')
                            {
                                reccfilenameA = FileList2[i].Name;
                                fileselect = 1;
                            }
                            if (FileList2[i].Name[labellength] == 'B')
                            {
                                reccfilenameB = FileList2[i].Name;
                            }

                        }

                    }

                    for (int i = 0; i < FileList2.Length; i++)
                    {
                        if (FileList2[i].Name.Contains(reccfilename) && FileList2[i].Extension.Equals(".MP4"))
                        {
                            labellength = FileList2[i].Name.Length - 5;
                            if (FileList2[i].Name[labellength] == 'A')
                            {
                                reccfilenameA = FileList2[i].Name;
                                fileselect = 1;
                            }
                            if (FileList2[i].Name[labellength] == 'B')
                            {
                                reccfilenameB = FileList2[i].Name;
                            }

                        }

                    }
                    for (int i = 0; i < FileList2.Length; i++)
                    {
                        if (FileList2[i].Name.Contains(reccfilename) && FileList2[i].Extension.Equals(".AVI"))
                        {
                            labellength = FileList2[i].Name.Length - 5;
                            if (FileList2[i].Name[labellength] == 'A')
                            {
                                reccfilenameA = FileList2[i].Name;
                            }
                            if (FileList2[i].Name[labellength] == 'B')
                            {
                                reccfilenameB = FileList2[i].Name;
                            }

                        }

                    }
                }


                // The entry's FNamestr, FDate and Size describe the A file, while its FName is the
                // path the user picked, which is what FindIndex below searches for.
                if (!reccfilenameA.Equals(""))
                {
                    string str0 = Path + "\\" + reccfilenameA;


                    FileListData fd = new FileListData();
                    FileInfo f0 = new FileInfo(str0);
                    fd.FName = dlg.FileName;
                    fd.FNamestr = reccfilenameA;
                    fd.FDate = f0.LastWriteTime.Year.ToString() + "-" +
                               f0.LastWriteTime.Month.ToString("D2") + "-" +
                               f0.LastWriteTime.Day.ToString("D2") + " " +
                               f0.LastWriteTime.Hour.ToString("D2") + ":" +
                               f0.LastWriteTime.Minute.ToString("D2") + ":" +
                               f0.LastWriteTime.Second.ToString("D2");

                    size = (f0.Length) * 1.0 / 1048576.0;
                    fd.Size = size.ToString("f1") + "M";
                    int recordcount = 0;
                    defaultPath = dlg.FileName;
                    for (int j = 0; j < arraytemp.Count; j++)
                    {
                        if (arraytemp[j].FName.Equals(fd.FName))
                        {
                            recordcount++;
                        }
                    }
                    if (recordcount == 0)
                    {
                        arraytemp.Add(fd);
                    }

                }




                if (!reccfilenameB.Equals(""))
                {
                    string str0 = Path + "\\" + reccfilenameB;


                    FileListData fd = new FileListData();
                    FileInfo f0 = new FileInfo(str0);
                    fd.FName = str0;
                    fd.FNamestr = reccfilenameB;
                    fd.FDate = f0.LastWriteTime.Year.ToString() + "-" +
                               f0.LastWriteTime.Month.ToString("D2") + "-" +
                               f0.LastWriteTime.Day.ToString("D2") + " " +
                               f0.LastWriteTime.Hour.ToString("D2") + ":" +
                               f0.LastWriteTime.Minute.ToString("D2") + ":" +
                               f0.LastWriteTime.Second.ToString("D2");

                    size = (f0.Length) * 1.0 / 1048576.0;
                    fd.Size = size.ToString("f1") + "M";
                    int recordcount = 0;
                    for (int j = 0; j < arraytemp.Count; j++)
                    {
                        if (arraytemp[j].FName.Equals(str0))
                        {
                            recordcount++;
                        }
                    }

                }
                CurrentPath = dlg.FileName;

                play_mode = 0;

                // After sorting, pos is the picked file's place in the list, or -1 when no entry
                // has that FName; a SelectedIndex of -1 leaves the list with nothing selected.
                arraytemp = arraytemp.OrderBy(s => s.FDate).ToList();
                pos = arraytemp.FindIndex(i => i.FName.Equals(dlg.FileName));
                this.Play_index = pos;
                filelist.ItemsSource = null;
                filelist.ItemsSource = arraytemp;
                filelist.SelectedIndex = pos;
                filelist.UpdateLayout();

                // rowselect keeps the selected row, which is the same value as pos.
                rowselect = filelist.SelectedIndex;
           
    
                // As in the folder handler, hwnd is set before SendMessage and before any later
                // timer or VLC tick sends 0x2036.
                hwnd = new WindowInteropHelper(this).Handle;

                SendMessage(hwnd, 0x2034, 0, 0);

                speed_next_right = 1;
                beilv.Content = speed_next_right.ToString() + "X";
            }

        }
    }
}
