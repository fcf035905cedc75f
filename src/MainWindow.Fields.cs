/*
 * Holds MainWindow's shared state: the settings read from config1.dat, playback flags, the
 * 1200-entry gpsData table, the file list, and the chart geometry the drawing code uses. It also
 * holds the constructor, the Loaded handler, and small button and media handlers. Window_Loaded
 * reads the settings, creates the two helper windows and the browser, takes the native handle, and
 * plays a file named on the command line. Most fields are public ints that other parts of the
 * class read and set as mode flags.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using CefSharp.Wpf;
using Vlc.DotNet.Wpf;

namespace WpfApplication1
{
    public partial class MainWindow : MetroWindow
    {
        [DllImport("user32.dll")]
        public static extern Int32 SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        //设置 (config1.dat)
        public string languangeindex = "2";
        /// <summary>
        /// unitindex "1" shows speeds in km/h. The drawing code converts every other value to miles
        /// per hour.
        /// </summary>
        public string unitindex = "1";
        /// <summary>
        /// mapindex "1" and "2" choose which set of map script calls initSmallMap sends.
        /// </summary>
        public string mapindex = "2";
        public string playbackfastslow = "0";
        public string playbackspeed = "1";

        public string defaultPath = "";
        public string CurrentPath = "";
        public string Vpath = "";
        /// <summary>
        /// A value of 0 or more makes Window_Loaded set goto_spec before it plays the command-line
        /// file.
        /// </summary>
        public int times = -1;

        public Window1 windows1obj;
        public Window2 windows2obj;
        public lang mlang = new lang();
        public static ChromiumWebBrowser webBrower;
        public VlcControl myVlcControl;

        //播放状态
        public int MediaStatus = 0;
        public int play_mode = 0;
        public int ext_mode = 0;
        public int Postion = -1;
        public int totalSecs = 0;
        public int totalPoints = 0;
        public int framerate = 30;
        public int Play_index = -1;
        public int Play_index_lastindex = -1;
        public int rowselect = -1;
        public int fileselect = 0;
        public int goto_spec = 0;
        public int praseing = 0;
        public int isNemaPrase = 0;
        public int timer_stop_flag = 1;
        public int TimerRun = 0;
        public int initSmallMaped = 0;
        public int single_step_mode = 0;
        public int speed_next_right = 1;
        public int currentMaxStatus = 0;
        public int cameraselect = 0;
        public int volueStatus = 0;
        public double volueValue;
        public double mediaA_postion = 0;
        public double mediaB_postion = 0;
        public int tempPostion = 0;
        public int tempPostionback = 0;
        public int lastclick = 0;
        public int lastSecond = 0;
        public int loading_step = 0;
        public DataGridRow row_p;

        public IntPtr hwnd;
        public IntPtr windows2handle;
        public IntPtr infosIntptr;
        public int size;

        public DispatcherTimer timer;
        public System.Threading.Timer threadTimer;

        //1200 s of points; the decoder fills 300
        public GPSStruct[] gpsData = new GPSStruct[1200];
        public List<FileListData> arraytemp = new List<FileListData>();

        //曲线: mode 1 shows 60 s across 240 (speed) and 300 (G-sensor) pixels
        public int speedareaWidth = 240;
        public int gsensorareaWidth = 300;
        /// <summary>
        /// 240 / 60 = 4 px per sample, so 60 samples span the 240-px speed area. The G-sensor step
        /// of 5 px spans 300 px the same way.
        /// </summary>
        public double speedstepWidth = 240 / 60.0;
        public double gsensorstepWidth = 300 / 60.0;
        public int TimeCureveMode = 1;
        public int SpeedCureveMode = 1;
        public int display_window_start = 0;
        public int display_window_end = 0;
        public int currentIndex = 0;
        public int currentPostion = 0;
        public int elispleft = 0;
        public int elisptop = 0;
        public Line ZSpeed = new Line();
        public Line ZSpeed_gsensor = new Line();
        public Ellipse elisp = new Ellipse();
        public Label txtunit = new Label();

        /// <summary>
        /// win_SourceInitialized runs when the native window is created, which happens before
        /// Loaded.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            SourceInitialized += win_SourceInitialized;
        }

        public class FileNameFinder
        {
            public string ForFindStr = "";

            /// <summary>
            /// Predicate for List.FindIndex. It is an exact, case-sensitive comparison of the full
            /// path in FName with ForFindStr.
            /// </summary>
            public bool MatchFileName(FileListData d)
            {
                return d.FName.Equals(ForFindStr);
            }
        }

        /// <summary>
        /// "1", "3" and "4" pick chinese, jplish and valish. Anything else, including the default
        /// "2", falls back to english, and index picks the same entry in each table.
        /// </summary>
        private string LangText(int index)
        {
            if (languangeindex.Equals("1")) return mlang.chinese[index];
            if (languangeindex.Equals("3")) return mlang.jplish[index];
            if (languangeindex.Equals("4")) return mlang.valish[index];
            return mlang.english[index];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //读取配置
            string file = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\config1.dat";
            // The file holds five comma-separated values, read in this order: language, unit, map,
            // fast/slow and speed. It is read with the system default encoding, and without the
            // file the field defaults stay.
            if (File.Exists(file))
            {
                string[] pz = File.ReadAllText(file, Encoding.Default).Split(',');
                languangeindex = pz[0];
                unitindex = pz[1];
                mapindex = pz[2];
                playbackfastslow = pz[3];
                playbackspeed = pz[4];
            }

            windows1obj = new Window1();
            windows1obj.mainobj = this;
            windows2obj = new Window2();
            windows2obj.mainobj = this;
            webBrower = new ChromiumWebBrowser();
            webview.Children.Add(webBrower);
            // The handle is read here because by Loaded the window has its native handle.
            hwnd = new WindowInteropHelper(this).Handle;
            UpdateUI();

            //命令行视频
            Vpath = Vpath.Trim();
            // A blank Vpath skips command-line playback. A path to no file shows LangText(52) with
            // caption LangText(43) and ends the handler.
            if (Vpath != "")
            {
                if (!File.Exists(Vpath))
                {
                    MessageBox.Show(this, LangText(52), LangText(43));
                    return;
                }
                if (times >= 0)
                    goto_spec = 1;
                PlayNewFile(Vpath);
            }
        }

        private void btn_play_pause_Click(object sender, RoutedEventArgs e)
        {
            // MediaStatus 0 starts CurrentPath if the file exists. Any other status passes the
            // click to UIElement_Click with the same sender and null args.
            if (MediaStatus == 0)
            {
                if (File.Exists(CurrentPath))
                    PlayNewFile(CurrentPath);
            }
            else
                UIElement_Click(sender, null);
        }

        private void btn_previous_Click(object sender, RoutedEventArgs e)
        {
            PlayListStep(-1);
        }

        //设置
        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            windows1obj.InitSettingForm();
            windows1obj.Show();
        }

        //退出
        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void initUI()
        {
            speedlable.Content = "0.00";
            latLable.Content = "0.00000";
            lonLable.Content = "0.00000";
            dataLable.Content = "00/00/00";
            timeLable.Content = "00:00:00";
            timedisp.Content = "00:00/00:00";
            mov_contrl.Value = 0;
        }

        //指南针
        public void RotateRight(Image image, float angle)
        {
            image.RenderTransformOrigin = new Point(0.5, 0.5);
            image.RenderTransform = new RotateTransform(angle);
        }

        private void change_loading_txt(object state)
        {
            // The signature fits System.Threading.TimerCallback, so the header update goes through
            // Dispatcher.BeginInvoke. loading_step++ % 4 cycles through texts 48 to 51: step 6
            // shows text 50.
            Dispatcher.BeginInvoke(new update_loading_s(update_loading), LangText(48 + loading_step++ % 4));
        }

        private void update_loading(String s)
        {
            // Writes only while timer_stop_flag is 0, so an update queued before loading stopped
            // and arriving after it is ignored.
            if (timer_stop_flag == 0)
                playstatusmenu.Header = s;
        }

        private void mediaElement_MediaEnded(object sender, RoutedEventArgs e)
        {
            // When the main clip finishes, playback moves on to the next list entry. The second
            // player only stops.
            PlayListStep(1);
        }

        private void mediaElementB_MediaEnded(object sender, RoutedEventArgs e)
        {
            mediaElementB.Stop();
        }

        //导出前: Window2 sends 0x2034 for each .MOV clip
        public void StartThread()
        {
            // Re-reads the handle and resets ext_mode to 0, the .MOV mode.
            hwnd = new WindowInteropHelper(this).Handle;
            ext_mode = 0;
        }

        //度 -> 度分 (ddmm.mmmm)
        public double change_to_dofen(double du)
        {
            // Inverse of GPSDecoder.Degrees: 121.5 gives 12100 + 0.5 × 60 = 12130. The cast
            // truncates toward zero, so a negative input keeps its sign in both parts.
            int d = (int)du;
            return d * 100 + (du - d) * 60.0;
        }
    }
}
