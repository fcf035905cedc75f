/*
 * Defers a data-grid double-click by 100 ms with a one-shot timer kept in the clicked element's
 * Tag, then runs UIElementB_Click on the UI thread. A repeat double-click within that window
 * replaces the pending timer, so only the latest one fires. The structs define sequential,
 * byte-packed layouts for marshaling a record of character buffers, an RMCINFO block and a
 * Gsensor_Data block.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using WpfApplication1;
using System.Windows.Threading;
using System.Timers;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using CefSharp;
using Vlc.DotNet.Core;

/// <summary>
/// Logika interakcji dla klasy MainWindow.xaml
/// </summary>
namespace WpfApplication1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        public delegate void update_loading_s(String s);

        /// <summary>
        /// Tag must be null or a System.Timers.Timer, because both this method and the callback
        /// cast it without checking.
        /// </summary>
        private void datagrid1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Timers.Timer timer = new System.Timers.Timer();
            FrameworkElement element = (FrameworkElement)sender;
            timer.AutoReset = false;
            timer.Interval = 100;
            // Elapsed runs on a thread-pool thread, and AutoReset false makes it fire at most
            // once.
            timer.Elapsed +=
                delegate(Object o, ElapsedEventArgs ex)
                {
                    // Invoke moves the work to the element's UI thread, where reading Tag and
                    // calling the click handler are allowed.
                    element.Dispatcher.Invoke(new Action(
                            delegate()
                            {
                                System.Timers.Timer o1;
                                // The timer is read back from Tag rather than the captured one, so
                                // it disposes whatever timer Tag holds at that moment.
                                o1 = (System.Timers.Timer)element.Tag;
                                o1.Stop();
                                o1.Dispose();
                                UIElementB_Click(element, e);
                            }));
                };
            // Stopping the earlier timer before replacing it keeps it from firing a second click.
            if (element.Tag != null)
            {
                System.Timers.Timer t = (System.Timers.Timer)element.Tag;
                t.Stop();
                t.Dispose();
            }
            element.Tag = timer;
            timer.Start();
        }
    }

    /// <summary>
    /// Pack 1 with the default Ansi character set marshals each char as one byte: 256 + 128 + 128 +
    /// 44 + 60 = 616 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GPSStruct
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public char[] GPRMCStr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public char[] GGAStr;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public char[] GSAStr;
        public RMCINFO rmcinfo;
        public Gsensor_Data gs_data;
    };

    /// <summary>
    /// Fifteen 4-byte ints in five X/Y/Z groups make 60 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    public struct Gsensor_Data
    {
        public int Xacc;
        public int Yacc;
        public int Zacc;
        public int Xacc1;
        public int Yacc1;
        public int Zacc1;
        public int Xacc2;
        public int Yacc2;
        public int Zacc2;
        public int Xacc3;
        public int Yacc3;
        public int Zacc3;
        public int Xacc4;
        public int Yacc4;
        public int Zacc4;
    };

    /// <summary>
    /// Six ints (24), four one-byte chars (4) and four floats (16) total 44 bytes with no padding.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RMCINFO
    {
        public int time_hour;
        public int time_min;
        public int time_sec;
        public int Year;
        public int Month;
        public int Day;
        public char status;
        public char NSInd;
        public char EWInd;
        public char reserved;
        public float weidu;
        public float jingdu;
        public float sudu;
        public float Angle;
    };
}
