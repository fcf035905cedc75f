/*
 * Rebuilds the main window's layout and its two chart canvases whenever the window changes size.
 * The handler first positions the test and test1 overlays around the web view. It resizes the two
 * media elements and, if currentMaxStatus is 1, returns the window to its normal state. It then
 * clears speedpaint and gsenseor and redraws axis labels, marker shapes and one polyline per
 * series from gpsData. The label phase sets TimeCureveMode and SpeedCureveMode, and the drawing
 * loop later reads both, so the labels must be built before the loop. Any exception is caught and
 * written to the console.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Interop;
using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;
using CefSharp;
using CefSharp.Wpf;
using System.Windows.Threading;
using MahApps.Metro.Controls;

namespace WpfApplication1
{
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Runs on every size change and redraws both charts from scratch, using ActualWidth and
        /// ActualHeight as they are when the event fires. Besides gpsData it reads the
        /// partial-class fields totalPoints, totalSecs, display_window_start, unitindex, elispleft,
        /// elisptop, Postion and currentMaxStatus. It writes speedareaWidth, gsensorareaWidth, the
        /// two step widths and the two curve-mode fields. At the end it calls resize().
        /// </summary>
        private void mainwindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Writes the current margins of mediaElement to the console before anything is moved,
            // so the log shows the layout as it was before this pass.
            Console.WriteLine("mediaElement Margin  1 2  3 4 = "
                + mediaElement.Margin.Left.ToString() + ","
                + mediaElement.Margin.Top.ToString() + ","
                + mediaElement.Margin.Right.ToString() + ","
                + mediaElement.Margin.Bottom.ToString());
            // Gives both overlays a z-index of 2, so they draw above any sibling in the same panel
            // that has a lower z-index.
            Canvas.SetZIndex(this.test1, 2);
            Canvas.SetZIndex(this.test, 2);

            // startlocation is half the width left in grid1 once the web view and a 4-pixel gap
            // are taken out. For example, grid1 at 1000 and webview at 400 give (1000 - 404) / 2 =
            // 298. Every cast to int truncates the fractional part.
            int startlocation = (int)this.grid1.ActualWidth;
            startlocation -= (int)this.webview.ActualWidth + 4;
            startlocation = startlocation / 2;
            // Everything from here to the end sits inside one try. A throw at any step skips the
            // rest of the redraw, so a canvas can be left half rebuilt, and the exception is only
            // logged.
            try
            {

                this.test.Visibility = System.Windows.Visibility.Visible;
                this.test1.Visibility = System.Windows.Visibility.Visible;

                // With the example above, test gets a right margin of 298 + 400 = 698. test1 gets
                // a left margin of 298 and a right margin of 404, which keeps it just left of the
                // web view.
                this.test.Margin = new Thickness(0, 30, startlocation + (int)this.webview.ActualWidth, 280);
                this.test1.Margin = new Thickness(startlocation, 30, (int)this.webview.ActualWidth + 4, 280);

                // Runs only when currentMaxStatus is 1. It puts the window back to Normal, applies
                // fixed overlay offsets, shows grid1, halves the media element's width against
                // Mediagrid and clears the flag to 0, so the block runs once per set.
                if (currentMaxStatus == 1)
                {

                    // Setting WindowState here changes the window state from inside its own
                    // size-changed handler.
                    this.WindowState = System.Windows.WindowState.Normal;
                    this.test.Margin = new Thickness(0, 30, (int)this.webview.ActualWidth + 4 + 200, 280);
                    this.test1.Margin = new Thickness((int)this.webview.ActualWidth + 4 + 140, 30, (int)this.webview.ActualWidth + 4, 280);
                    this.test.Visibility = System.Windows.Visibility.Visible;
                    this.grid1.Visibility = System.Windows.Visibility.Visible;
                    currentMaxStatus = 0;
                    // mediaElement gets half of Mediagrid's width and all of its height. The lines
                    // further down set it again from video1, so this size only lasts while the
                    // rest of the handler runs.
                    mediaElement.Width = Mediagrid.ActualWidth / 2;
                    mediaElement.Height = Mediagrid.ActualHeight;

                    currentMaxStatus = 0;

                }
                // Logs the two canvas widths that the chart geometry below is derived from.
                System.Console.WriteLine("speedareaWidth =" + speedpaint.ActualWidth.ToString());
                System.Console.WriteLine("gsensorareaWidth =" + gsenseor.ActualWidth.ToString());
                // These null checks reset the overlay margins to the startlocation layout. When
                // the elements exist, this replaces the margins set inside the currentMaxStatus
                // block.
                if (mediaElement != null)
                    this.test.Margin = new Thickness(0, 30, startlocation + (int)this.webview.ActualWidth, 280);
                if (mediaElementB != null)
                    this.test1.Margin = new Thickness(startlocation, 30, (int)this.webview.ActualWidth + 4, 280);
                // Each media element is sized to fill its own host, mediaElementB to video2 and
                // mediaElement to video1. These lines dereference both elements with no null
                // check, so a null element throws here and the catch handles it.
                mediaElementB.Width = video2.ActualWidth;
                mediaElementB.Height = video2.ActualHeight;
                mediaElement.Width = video1.ActualWidth;
                mediaElement.Height = video1.ActualHeight;


                // The plot width is the canvas width minus a 40-pixel border. For example, a
                // speedpaint width of 340 gives speedareaWidth = 300.
                speedareaWidth = (int)speedpaint.ActualWidth - 40;
                gsensorareaWidth = (int)gsenseor.ActualWidth - 40;
                // Divides the plot width into 60 horizontal steps. The 1.0 forces floating-point
                // division, so 300 / 60 gives 5.0 and 301 / 60 gives about 5.0167 rather than 5.
                speedstepWidth =( speedareaWidth*1.0)/ 60;
                gsensorstepWidth = (gsensorareaWidth*1.0) / 60;

                // Removes every child of both canvases, including the persistent ZSpeed_gsensor
                // and elisp shapes, which is why those are added back below.
                speedpaint.Children.Clear();
                gsenseor.Children.Clear();

                // Finds the largest speed from display_window_start to totalPoints. Only the
                // maximum is used below, to pick the vertical scale.
                uint maxspeed = 0;
                uint minspeed = 0;
                for (int i = display_window_start; i < totalPoints; i++)
                {
                    // Multiplies by 1.852, the knots-to-km/h factor, then truncates to an unsigned
                    // integer. The scale choice below is always based on this value, whatever
                    // unitindex holds.
                    uint sp = (uint)(gpsData[i].rmcinfo.sudu * 1.852);
                    // The running values are seeded from the first sample only when the loop
                    // starts at index 0. Otherwise maxspeed starts at 0, and for unsigned speeds
                    // this still ends at the true maximum of the range.
                    if (i == 0)
                    {
                        maxspeed = sp;
                        minspeed = sp;
                    }
                    else
                    {
                        if (sp > maxspeed)
                            maxspeed = sp;
                        if (sp < minspeed)
                            minspeed = sp;
                    }
                }
                // Copies the maximum into an int. The range tests below compare against this
                // value.
                int maxspeed_speed = (int)(maxspeed * 1.0);

                // Picks the time-axis layout from totalSecs. Up to 300 seconds uses mode 1, from
                // 301 to 1200 uses mode 2, and above 1200 neither branch runs, so no time labels
                // are added and TimeCureveMode keeps its previous value.
                if (totalSecs <= 300)
                {


                    Label tl_a1 = new Label();
                    tl_a1.FontSize = 8;
                    // Each mode-1 tick sits at border/2 - 20 + (speedareaWidth / 5) * k + 14,
                    // using integer division. With width 340 and area 300, the border/2 is 20, so
                    // tick k lands at 60k + 14: 74, 134, 194, 254 and 314 for the labels 12 to 60.
                    tl_a1.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + (speedareaWidth / 5) * 1 + 14, 130, 0, 0);
                    tl_a1.Content = "12";
                    tl_a1.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_a2 = new Label();
                    tl_a2.FontSize = 8;
                    tl_a2.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + (speedareaWidth / 5) * 2 + 14, 130, 0, 10);
                    tl_a2.Content = "24";
                    tl_a2.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_a3 = new Label();
                    tl_a3.FontSize = 8;
                    tl_a3.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + (speedareaWidth / 5) * 3 + 14, 130, 0, 10);
                    tl_a3.Content = "36";
                    tl_a3.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_a4 = new Label();
                    tl_a4.FontSize = 8;
                    tl_a4.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + (speedareaWidth / 5) * 4 + 14, 130, 0, 10);
                    tl_a4.Content = "48";
                    tl_a4.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_a5 = new Label();
                    tl_a5.FontSize = 8;
                    tl_a5.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + (speedareaWidth / 5) * 5 + 14, 130, 0, 10);
                    tl_a5.Content = "60";
                    tl_a5.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_t1 = new Label();
                    tl_t1.FontSize = 8;
                    // The unit label "s" sits 12 pixels right of the last tick: 60 * 5 + 26 = 326
                    // in the example.
                    tl_t1.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + (speedareaWidth / 5) * 5 + 22 + 4, 130, 0, 10);
                    tl_t1.Content = "s";
                    tl_t1.Foreground = new SolidColorBrush(Colors.White);



                    speedpaint.Children.Add(tl_a1);
                    speedpaint.Children.Add(tl_a2);
                    speedpaint.Children.Add(tl_a3);
                    speedpaint.Children.Add(tl_a4);
                    speedpaint.Children.Add(tl_a5);
                    speedpaint.Children.Add(tl_t1);

                    // Records mode 1. The drawing loop reads this to choose the per-second X
                    // spacing and to read every sample.
                    TimeCureveMode = 1;
                }
                else if (totalSecs > 300 && totalSecs <= 1200)
                {

                    // Mode 2 places its ticks against a fixed 300-pixel span, not speedareaWidth.
                    // With canvas width 340, the first tick is at (40 / 2) - 20 + 60 + 14 = 74,
                    // and the later ticks follow every 60 pixels for the labels 5, 10, 15 and 20
                    // min.
                    Label tl_a1 = new Label();
                    tl_a1.FontSize = 8;
                    tl_a1.Margin = new Thickness((((int)speedpaint.ActualWidth - 300) / 2) - 20 + 60 + 14, 130, 0, 0);
                    tl_a1.Content = "5";
                    tl_a1.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_a2 = new Label();
                    tl_a2.FontSize = 8;
                    tl_a2.Margin = new Thickness((((int)speedpaint.ActualWidth - 300) / 2) - 20 + 120 + 14, 130, 0, 10);
                    tl_a2.Content = "10";
                    tl_a2.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_a3 = new Label();
                    tl_a3.FontSize = 8;
                    tl_a3.Margin = new Thickness((((int)speedpaint.ActualWidth - 300) / 2) - 20 + 180 + 14, 130, 0, 10);
                    tl_a3.Content = "15";
                    tl_a3.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_a4 = new Label();
                    tl_a4.FontSize = 8;
                    tl_a4.Margin = new Thickness((((int)speedpaint.ActualWidth - 300) / 2) - 20 + 240 + 14, 130, 0, 10);
                    tl_a4.Content = "20";
                    tl_a4.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_t1 = new Label();
                    tl_t1.FontSize = 8;
                    // The "min" label sits 13 pixels right of the 20 tick, at 267 in the example.
                    tl_t1.Margin = new Thickness((((int)speedpaint.ActualWidth - 300) / 2) - 20 + 240 + 14 + 13, 130, 0, 10);
                    tl_t1.Content = "min";
                    tl_t1.Foreground = new SolidColorBrush(Colors.White);



                    speedpaint.Children.Add(tl_a1);
                    speedpaint.Children.Add(tl_a2);
                    speedpaint.Children.Add(tl_a3);
                    speedpaint.Children.Add(tl_a4);
                    speedpaint.Children.Add(tl_t1);
                    // Records mode 2. The loop then reads every fifth sample and groups X
                    // positions in fives.
                    TimeCureveMode = 2;
                }
                // Builds the speed-axis unit label 10 pixels inside the plot's left edge, at 30
                // for width 340 and area 300.
                Label km_unit = new Label();
                km_unit.FontSize = 8;
                km_unit.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) + 10, 0, 0, 0);

                // The label reads "km/h" for unitindex "1" and "mph" for "2". Any other value
                // leaves it with no text. A null unitindex makes Equals throw, and the catch ends
                // the redraw.
                if (unitindex.Equals("1"))
                {
                    km_unit.Content = "km/h";
                }
                else if (unitindex.Equals("2"))
                {
                    km_unit.Content = "mph";
                }
                km_unit.Foreground = new SolidColorBrush(Colors.White);

                speedpaint.Children.Add(km_unit);

                // Chooses one of four vertical scales from the peak speed: up to 49 shows 0 to 50,
                // 50 to 99 shows 0 to 100, 100 to 149 shows 0 to 150, and 150 or more shows 0 to
                // 200. The mode number chosen here selects the divisor in the Y formula.
                if (maxspeed_speed <= 49)
                {
                    Label tl_1 = new Label();
                    tl_1.FontSize = 8;
                    // Mode-1 labels sit 10 pixels left of the plot edge at tops 0, 15, 35, 55, 75
                    // and 95, for 50 down to 0. That is 10 pixels at width 340.
                    tl_1.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 10, 35, 0, 0);
                    tl_1.Content = "30";
                    tl_1.Foreground = new SolidColorBrush(Colors.White);


                    Label tl_2 = new Label();
                    tl_2.FontSize = 8;
                    tl_2.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 10, 55, 0, 0);
                    tl_2.Content = "20";
                    tl_2.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_3 = new Label();
                    tl_3.FontSize = 8;
                    tl_3.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 10, 75, 0, 0);
                    tl_3.Content = "10";
                    tl_3.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_4 = new Label();
                    tl_4.FontSize = 8;
                    tl_4.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 10, 95, 0, 0);
                    tl_4.Content = "0";
                    tl_4.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_5 = new Label();
                    tl_5.FontSize = 8;
                    tl_5.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 10, 15, 0, 0);
                    tl_5.Content = "40";
                    tl_5.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_6 = new Label();
                    tl_6.FontSize = 8;
                    tl_6.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 10, 0, 0, 0);
                    tl_6.Content = "50";
                    tl_6.Foreground = new SolidColorBrush(Colors.White);

                    speedpaint.Children.Add(tl_1);
                    speedpaint.Children.Add(tl_2);
                    speedpaint.Children.Add(tl_3);
                    speedpaint.Children.Add(tl_4);
                    speedpaint.Children.Add(tl_5);
                    speedpaint.Children.Add(tl_6);
                    // Scale mode 1 divides by 50 in the Y formula below.
                    SpeedCureveMode = 1;
                }
                else if (maxspeed_speed > 49 && maxspeed_speed <= 99)
                {
                    // Scales 2 to 4 share one label layout: six labels at tops 25, 40, 60, 80, 100
                    // and 120, from the top value down to 0. The left offset is -20 + 10, which is
                    // the same -10 used by scale 1.
                    Label tl_1 = new Label();
                    tl_1.FontSize = 8;
                    tl_1.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 60, 0, 0);
                    tl_1.Content = "60";
                    tl_1.Foreground = new SolidColorBrush(Colors.White);


                    Label tl_2 = new Label();
                    tl_2.FontSize = 8;
                    tl_2.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 80, 0, 0);
                    tl_2.Foreground = new SolidColorBrush(Colors.White);
                    tl_2.Content = "40";

                    Label tl_3 = new Label();
                    tl_3.FontSize = 8;
                    tl_3.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 100, 0, 0);
                    tl_3.Content = "20";
                    tl_3.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_4 = new Label();
                    tl_4.FontSize = 8;
                    tl_4.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 120, 0, 0);
                    tl_4.Content = "0";
                    tl_4.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_5 = new Label();
                    tl_5.FontSize = 8;
                    tl_5.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 40, 0, 0);
                    tl_5.Content = "80";
                    tl_5.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_6 = new Label();
                    tl_6.FontSize = 8;
                    tl_6.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 25, 0, 0);
                    tl_6.Content = "100";
                    tl_6.Foreground = new SolidColorBrush(Colors.White);





                    speedpaint.Children.Add(tl_1);
                    speedpaint.Children.Add(tl_2);
                    speedpaint.Children.Add(tl_3);
                    speedpaint.Children.Add(tl_4);
                    speedpaint.Children.Add(tl_5);
                    speedpaint.Children.Add(tl_6);
                    // Scale mode 2 divides by 100 in the Y formula.
                    SpeedCureveMode = 2;
                }
                else if (maxspeed_speed > 99 && maxspeed_speed <= 149)
                {
                    // Scale mode 3 uses the same positions, with labels in steps of 30 up to 150.
                    Label tl_1 = new Label();
                    tl_1.FontSize = 8;
                    tl_1.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 60, 0, 0);
                    tl_1.Content = "90";
                    tl_1.Foreground = new SolidColorBrush(Colors.White);


                    Label tl_2 = new Label();
                    tl_2.FontSize = 8;
                    tl_2.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 80, 0, 0);
                    tl_2.Content = "60";
                    tl_2.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_3 = new Label();
                    tl_3.FontSize = 8;
                    tl_3.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 100, 0, 0);
                    tl_3.Content = "30";
                    tl_3.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_4 = new Label();
                    tl_4.FontSize = 8;
                    tl_4.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 120, 0, 0);
                    tl_4.Content = "0";
                    tl_4.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_5 = new Label();
                    tl_5.FontSize = 8;
                    tl_5.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 40, 0, 0);
                    tl_5.Content = "120";
                    tl_5.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_6 = new Label();
                    tl_6.FontSize = 8;
                    tl_6.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 25, 0, 0);
                    tl_6.Content = "150";
                    tl_6.Foreground = new SolidColorBrush(Colors.White);





                    speedpaint.Children.Add(tl_1);
                    speedpaint.Children.Add(tl_2);
                    speedpaint.Children.Add(tl_3);
                    speedpaint.Children.Add(tl_4);
                    speedpaint.Children.Add(tl_5);
                    speedpaint.Children.Add(tl_6);
                    // Scale mode 3 divides by 150 in the Y formula.
                    SpeedCureveMode = 3;
                }
                else if (maxspeed_speed > 149)
                {
                    // Scale mode 4 uses labels in steps of 40 up to 200 and divides by 200 in the
                    // Y formula.
                    Label tl_1 = new Label();
                    tl_1.FontSize = 8;
                    tl_1.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 60, 0, 0);
                    tl_1.Content = "120";
                    tl_1.Foreground = new SolidColorBrush(Colors.White);


                    Label tl_2 = new Label();
                    tl_2.FontSize = 8;
                    tl_2.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 80, 0, 0);
                    tl_2.Content = "80";
                    tl_2.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_3 = new Label();
                    tl_3.FontSize = 8;
                    tl_3.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 100, 0, 0);
                    tl_3.Content = "40";
                    tl_3.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_4 = new Label();
                    tl_4.FontSize = 8;
                    tl_4.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 120, 0, 0);
                    tl_4.Content = "0";
                    tl_4.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_5 = new Label();
                    tl_5.FontSize = 8;
                    tl_5.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 40, 0, 0);
                    tl_5.Content = "160";
                    tl_5.Foreground = new SolidColorBrush(Colors.White);

                    Label tl_6 = new Label();
                    tl_6.FontSize = 8;
                    tl_6.Margin = new Thickness((((int)speedpaint.ActualWidth - speedareaWidth) / 2) - 20 + 10, 25, 0, 0);
                    tl_6.Content = "200";
                    tl_6.Foreground = new SolidColorBrush(Colors.White);





                    speedpaint.Children.Add(tl_1);
                    speedpaint.Children.Add(tl_2);
                    speedpaint.Children.Add(tl_3);
                    speedpaint.Children.Add(tl_4);
                    speedpaint.Children.Add(tl_5);
                    speedpaint.Children.Add(tl_6);
                    SpeedCureveMode = 4;
                }
                // Logs the peak speed that decided the scale.
                System.Console.WriteLine("max v =" + maxspeed_speed.ToString());


                // ZSpeed is a fixed vertical segment at x = 30, running 40 pixels upward from
                // ActualHeight - 90. For a height of 200 it spans y = 110 to 70. It is not
                // re-added to speedpaint after the clear above.
                this.ZSpeed.X1 = 30;
                this.ZSpeed.Y1 = (int)speedpaint.ActualHeight - 50 - 40;
                this.ZSpeed.X2 = 30;
                this.ZSpeed.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 40;

                // elisp is a white 10 by 10 ellipse.
                this.elisp.Width = 10;
                this.elisp.Height = 10;
                elisp.Stroke = new SolidColorBrush(Colors.White);
                elisp.Fill = new SolidColorBrush(Colors.White);

                // Subtracting 5 on both axes centres the 10-pixel ellipse on (elispleft, elisptop)
                // instead of putting its corner there.
                this.elisp.SetValue(Canvas.LeftProperty, (double)(elispleft - 5));
                this.elisp.SetValue(Canvas.TopProperty, (double)(elisptop - 5));


                // Adding elisp back is needed because Children.Clear above removed it. Its
                // position is the one stored in elispleft and elisptop, not one computed here.
                speedpaint.Children.Add(elisp);





                // The three g-force labels sit 10 pixels left of the plot's right edge, at tops
                // 10, 58 and 105 for +1G, 0 and -1G.
                Label tm_1 = new Label();
                tm_1.FontSize = 8;
                tm_1.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorareaWidth - 10, 10, 0, 0);
                tm_1.Content = "+1G";
                tm_1.Foreground = new SolidColorBrush(Colors.White);




                Label tm_2 = new Label();
                tm_2.FontSize = 8;
                tm_2.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorareaWidth - 10, 58, 0, 0);
                tm_2.Content = " 0";
                tm_2.Foreground = new SolidColorBrush(Colors.White);

                Label tm_3 = new Label();
                tm_3.FontSize = 8;
                tm_3.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorareaWidth - 10, 105, 0, 0);
                tm_3.Content = "-1G";
                tm_3.Foreground = new SolidColorBrush(Colors.White);



                gsenseor.Children.Add(tm_1);
                gsenseor.Children.Add(tm_2);
                gsenseor.Children.Add(tm_3);

                // The g-sensor time axis follows the same totalSecs thresholds as the speed axis.
                // Here mode 1 is labelled 1 to 5 "min" at top 110, while the speed axis labels the
                // same mode 12 to 60 "s".
                if (totalSecs <= 300)
                {
                    Label hl_a1 = new Label();
                    hl_a1.FontSize = 8;
                    // Tick k sits at border/2 - 20 + (gsensorareaWidth / 5) * k + 4. With gsenseor
                    // width 340 and area 300, this gives 64, 124, 184 and 244.
                    hl_a1.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) - 20 + (gsensorareaWidth / 5) * 1 + 14-10, 110, 0, 0);
                    hl_a1.Content = "1";
                    hl_a1.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_a2 = new Label();
                    hl_a2.FontSize = 8;
                    hl_a2.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) - 20 + (gsensorareaWidth / 5) * 2 + 14-10, 110, 0, 10);
                    hl_a2.Content = "2";
                    hl_a2.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_a3 = new Label();
                    hl_a3.FontSize = 8;
                    hl_a3.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) - 20 + (gsensorareaWidth / 5) * 3 + 14-10, 110, 0, 10);
                    hl_a3.Content = "3";
                    hl_a3.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_a4 = new Label();
                    hl_a4.FontSize = 8;
                    hl_a4.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) - 20 + (gsensorareaWidth / 5) * 4 + 14-10, 110, 0, 10);
                    hl_a4.Content = "4";
                    hl_a4.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_a5 = new Label();
                    hl_a5.FontSize = 8;
                    // The fifth tick uses gsensorareaWidth directly, not (gsensorareaWidth / 5) *
                    // 5, so it can land a few pixels further right. With area 302 it is at 306
                    // instead of 304.
                    hl_a5.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) - 20 + (gsensorareaWidth) + 14-10, 110, 0, 10);
                    hl_a5.Content = "5";
                    hl_a5.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_t1 = new Label();
                    hl_t1.FontSize = 8;
                    hl_t1.Margin = new Thickness((((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) - 20 + (gsensorareaWidth) + 24-10, 110, 0, 10);
                    hl_t1.Content = "min";
                    hl_t1.Foreground = new SolidColorBrush(Colors.White);



                    gsenseor.Children.Add(hl_a1);
                    gsenseor.Children.Add(hl_a2);
                    gsenseor.Children.Add(hl_a3);
                    gsenseor.Children.Add(hl_a4);
                    gsenseor.Children.Add(hl_a5);
                    gsenseor.Children.Add(hl_t1);

                    // Sets the same mode value that the speed-axis branch already set.
                    TimeCureveMode = 1;
                }
                else if (totalSecs > 300 && totalSecs <= 1200)
                {
                    
                    
                    // As on the speed axis, mode-2 g-sensor ticks use a fixed 300-pixel span, but
                    // at top 130, not 110.
                    Label hl_a1 = new Label();
                    hl_a1.FontSize = 8;
                    hl_a1.Margin = new Thickness((((int)gsenseor.ActualWidth - 300) / 2) - 20 + 60 + 14, 130, 0, 0);
                    hl_a1.Content = "5";
                    hl_a1.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_a2 = new Label();
                    hl_a2.FontSize = 8;
                    hl_a2.Margin = new Thickness((((int)gsenseor.ActualWidth - 300) / 2) - 20 + 120 + 14, 130, 0, 10);
                    hl_a2.Content = "10";
                    hl_a2.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_a3 = new Label();
                    hl_a3.FontSize = 8;
                    hl_a3.Margin = new Thickness((((int)gsenseor.ActualWidth - 300) / 2) - 20 + 180 + 14, 130, 0, 10);
                    hl_a3.Content = "15";
                    hl_a3.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_a4 = new Label();
                    hl_a4.FontSize = 8;
                    hl_a4.Margin = new Thickness((((int)gsenseor.ActualWidth - 300) / 2) - 20 + 240 + 14, 130, 0, 10);
                    hl_a4.Content = "20";
                    hl_a4.Foreground = new SolidColorBrush(Colors.White);

                    Label hl_t1 = new Label();
                    hl_t1.FontSize = 8;
                    hl_t1.Margin = new Thickness((((int)gsenseor.ActualWidth - 300) / 2) - 20 + 240 + 24, 130, 0, 10);
                    hl_t1.Content = "min";
                    hl_t1.Foreground = new SolidColorBrush(Colors.White);



                    gsenseor.Children.Add(hl_a1);
                    gsenseor.Children.Add(hl_a2);
                    gsenseor.Children.Add(hl_a3);
                    gsenseor.Children.Add(hl_a4);
                    gsenseor.Children.Add(hl_t1);
                }
                // These hold the previous point of each series so that each new point can be
                // joined to it. The initial empty Lines are never read, because every join is
                // guarded by i > 0.
                Line lastSpeedLine = new Line();
                Line lastRealGLine = new Line();
                Line lastXGLine = new Line();
                Line lastYGLine = new Line();

                int xw;
                int xs;
                if (display_window_start > gsensorareaWidth)
                    xw = gsensorareaWidth;
                else
                    xw = display_window_end;
                xs = display_window_start;
                // Walks every sample from index 0 to totalPoints - 1. For each one it adds a
                // 1-pixel point and, after the first, a segment from the previous point, for the
                // speed series and for the three g series.
                for (int i = 0; i < totalPoints; i++)
                {
                    Line SpeedLine = new Line();
                    Line realGLine = new Line();

                    Line XGLine = new Line();
                    Line YGLine = new Line();

                    // The g values start at 0 and are not read from gpsData in this loop, so their
                    // Y positions come only from these starting values.
                    uint speed = 0;
                    double real_g = 0;
                    double x_g = 0;
                    double y_g = 0;
                    // Mode 1 reads each sample's speed and mode 2 reads the first sample of each
                    // group of five. If the time mode is neither 1 nor 2, speed stays 0 and
                    // nothing is drawn for the point.
                    if (TimeCureveMode == 1)
                    {
                        // The cast to uint drops the fractional part before the unit conversion,
                        // so 12.9 becomes 12.
                        speed = (uint)gpsData[i].rmcinfo.sudu;
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // Integer division rounds the index down to a multiple of 5. For example,
                        // i = 7 reads gpsData[5], so i = 5 to 9 all share the same speed.
                        speed = (uint)gpsData[i / 5 * 5].rmcinfo.sudu;
                    }

                    // Unit "1" converts with 1.852. Any other unitindex value also applies
                    // 0.621372, which turns km/h into mph. For example, 10 gives 18.52 km/h or
                    // about 11.51 mph.
                    float realSpeed = 0;
                    if (unitindex.Equals("1"))
                    {
                        realSpeed = (float)(speed * 1.852);
                    }
                    else
                    {
                        realSpeed = (float)(speed * 1.852*0.621372);
                    }


                    // The cast truncates toward zero. This value is used only in the log line
                    // below.
                    int igsensor_x = (int)real_g;

                    // Writes one console line per sample, so the console output grows with
                    // totalPoints on every resize.
                    System.Console.WriteLine("gsensor_float_x = " + real_g.ToString() + " igsensor_x =" + igsensor_x.ToString());
                    if (TimeCureveMode == 1)
                    {
                        // In mode 1, X = border/2 + speedstepWidth * i * 5 + 10. With width 340,
                        // area 300 and step 5.0, this gives 30 + 25i, so i = 2 lands at 80.
                        SpeedLine.X1 = (((int)speedpaint.ActualWidth - speedareaWidth) / 2) + speedstepWidth * (i) * 5 + 10;
                        if (SpeedCureveMode == 1)
                        {
                            // Y = ActualHeight - 60 - realSpeed * (ActualHeight - 100) / 50, so
                            // larger speeds draw higher. For height 200 and speed 25, this is 140
                            // - 25 * 2 = 90. Speed 0 sits at 140 and speed 50 at 40.
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50)));
                        }
                        else if (SpeedCureveMode == 2)
                        {
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100)));
                        }
                        else if (SpeedCureveMode == 3)
                        {
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150)));
                        }
                        else if (SpeedCureveMode == 4)
                        {
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200)));
                        }
                        // X2 equals X1, so each point is a vertical segment.
                        SpeedLine.X2 = (((int)speedpaint.ActualWidth - speedareaWidth) / 2) + speedstepWidth * (i) * 5 + 10;
                        if (SpeedCureveMode == 1)
                        {
                            // The + 1 makes each point one pixel tall. A zero-length Line could
                            // otherwise render nothing.
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50))) + 1;
                        }
                        else if (SpeedCureveMode == 2)
                        {
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100))) + 1;
                        }
                        else if (SpeedCureveMode == 3)
                        {
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150))) + 1;
                        }
                        else if (SpeedCureveMode == 4)
                        {
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200))) + 1;
                        }
                        SpeedLine.Stroke = new SolidColorBrush(Colors.White);
                        SpeedLine.StrokeThickness = 1;


                        speedpaint.Children.Add(SpeedLine);
                        // Skipped for the first sample, because no earlier point exists. From the
                        // second sample on, the segment runs from the previous point's top to this
                        // one's, which forms the polyline.
                        if (i > 0)
                        {
                            Line joinSpeedLine = new Line();
                            joinSpeedLine.X1 = lastSpeedLine.X1;
                            joinSpeedLine.Y1 = lastSpeedLine.Y1;
                            joinSpeedLine.X2 = SpeedLine.X1;
                            joinSpeedLine.Y2 = SpeedLine.Y1;
                            joinSpeedLine.Stroke = new SolidColorBrush(Colors.White);
                            joinSpeedLine.StrokeThickness = 1;


                            speedpaint.Children.Add(joinSpeedLine);
                        }


                        // Keeps this point for the next iteration's join.
                        lastSpeedLine = SpeedLine;

                        // g-sensor X = border/2 + gsensorstepWidth * i - 10, so it moves one step
                        // per sample with no factor of 5. With width 340, area 300 and step 5.0,
                        // this gives 10 + 5i.
                        realGLine.X1 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * (i) - 10;
                        // g Y = ActualHeight - 110 - value * 25, so one unit moves the point 25
                        // pixels. For height 160 the zero line is at 50, +1 is at 25 and -1 is at
                        // 75.
                        realGLine.Y1 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(real_g * (25))));
                        realGLine.X2 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) +gsensorstepWidth * (i) - 10;
                        realGLine.Y2 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(real_g * (25)))) + 1;
                        realGLine.Stroke = new SolidColorBrush(Colors.Red);
                        realGLine.StrokeThickness = 1;


                        gsenseor.Children.Add(realGLine);
                        if (i > 0)
                        {
                            Line joinRealGLine = new Line();
                            joinRealGLine.X1 = lastRealGLine.X1;
                            joinRealGLine.Y1 = lastRealGLine.Y1;
                            joinRealGLine.X2 = realGLine.X1;
                            joinRealGLine.Y2 = realGLine.Y1;
                            joinRealGLine.Stroke = new SolidColorBrush(Colors.Red);
                            joinRealGLine.StrokeThickness = 1;


                            gsenseor.Children.Add(joinRealGLine);
                        }


                        lastRealGLine = realGLine;

                        // The X series uses the same geometry as the red series, drawn in blue.
                        XGLine.X1 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * (i) - 10;
                        XGLine.Y1 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(x_g * (25))));
                        XGLine.X2 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) +gsensorstepWidth * (i) - 10;
                        XGLine.Y2 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(x_g * (25)))) + 1;
                        XGLine.Stroke = new SolidColorBrush(Colors.Blue);
                        XGLine.StrokeThickness = 1;


                        gsenseor.Children.Add(XGLine);
                        if (i > 0)
                        {
                            Line joinXGLine = new Line();
                            joinXGLine.X1 = lastXGLine.X1;
                            joinXGLine.Y1 = lastXGLine.Y1;
                            joinXGLine.X2 = XGLine.X1;
                            joinXGLine.Y2 = XGLine.Y1;
                            joinXGLine.Stroke = new SolidColorBrush(Colors.Blue);
                            joinXGLine.StrokeThickness = 1;
                            gsenseor.Children.Add(joinXGLine);
                        }

                        lastXGLine = XGLine;
                        // The Y series uses the same geometry, drawn in green.
                        YGLine.X1 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * (i)-10;
                        YGLine.Y1 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(y_g * (25))));
                        YGLine.X2 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * (i)-10;
                        YGLine.Y2 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(y_g * (25)))) + 1;
                        YGLine.Stroke = new SolidColorBrush(Colors.Green);
                        YGLine.StrokeThickness = 1;

                        gsenseor.Children.Add(YGLine);
                        if (i > 0)
                        {
                            Line joinYGLine = new Line();
                            joinYGLine.X1 = lastYGLine.X1;
                            joinYGLine.Y1 = lastYGLine.Y1;
                            joinYGLine.X2 = YGLine.X1;
                            joinYGLine.Y2 = YGLine.Y1;
                            joinYGLine.Stroke = new SolidColorBrush(Colors.Green);
                            joinYGLine.StrokeThickness = 1;

                            gsenseor.Children.Add(joinYGLine);
                        }
                        lastYGLine = YGLine;
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // In mode 2, X steps once per group of five samples because i / 5 is
                        // integer division. With the 20-pixel border/2 and step 5.0, i = 0 to 4
                        // sit at 20 and i = 5 to 9 at 25, with no +10 offset.
                        SpeedLine.X1 = (((int)speedpaint.ActualWidth - speedareaWidth) / 2) + speedstepWidth * ((i) / 5);
                        if (SpeedCureveMode == 1)
                        {
                            // Mode 2 uses ActualHeight - 70 as the scale span instead of
                            // ActualHeight - 100. For height 200, scale 100 and speed 50, this
                            // gives 140 - (130 / 100) * 50 = 140 - 65 = 75.
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 50)));
                        }
                        else if (SpeedCureveMode == 2)
                        {
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 100)));
                        }
                        else if (SpeedCureveMode == 3)
                        {
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 150)));
                        }
                        else if (SpeedCureveMode == 4)
                        {
                            SpeedLine.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 200)));
                        }
                        SpeedLine.X2 = (((int)speedpaint.ActualWidth - speedareaWidth) / 2) + speedstepWidth * ((i) / 5);
                        if (SpeedCureveMode == 1)
                        {
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 50))) + 1;
                        }
                        else if (SpeedCureveMode == 2)
                        {
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 100))) + 1;
                        }
                        else if (SpeedCureveMode == 3)
                        {
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 150))) + 1;
                        }
                        else if (SpeedCureveMode == 4)
                        {
                            SpeedLine.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)((realSpeed * (((float)speedpaint.ActualHeight - 30.0f - 40.0f) * 1.0 / 200))) + 1;
                        }
                        SpeedLine.Stroke = new SolidColorBrush(Colors.White);
                        SpeedLine.StrokeThickness = 1;


                        speedpaint.Children.Add(SpeedLine);
                        // Inside a group of five, the previous point shares both X and speed with
                        // this one, so the join collapses onto it.
                        if (i > 0)
                        {
                            Line joinSpeedLine = new Line();
                            joinSpeedLine.X1 = lastSpeedLine.X1;
                            joinSpeedLine.Y1 = lastSpeedLine.Y1;
                            joinSpeedLine.X2 = SpeedLine.X1;
                            joinSpeedLine.Y2 = SpeedLine.Y1;
                            joinSpeedLine.Stroke = new SolidColorBrush(Colors.White);
                            joinSpeedLine.StrokeThickness = 1;


                            speedpaint.Children.Add(joinSpeedLine);
                        }


                        lastSpeedLine = SpeedLine;

                        // The g series in mode 2 also group their X positions in fives and drop
                        // the -10 offset that mode 1 uses.
                        realGLine.X1 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5);
                        realGLine.Y1 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(real_g * (25))));
                        realGLine.X2 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5);
                        realGLine.Y2 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(real_g * (25)))) + 1;
                        realGLine.Stroke = new SolidColorBrush(Colors.Red);
                        realGLine.StrokeThickness = 1;


                        gsenseor.Children.Add(realGLine);
                        if (i > 0)
                        {
                            Line joinRealGLine = new Line();
                            joinRealGLine.X1 = lastRealGLine.X1;
                            joinRealGLine.Y1 = lastRealGLine.Y1;
                            joinRealGLine.X2 = realGLine.X1;
                            joinRealGLine.Y2 = realGLine.Y1;
                            joinRealGLine.Stroke = new SolidColorBrush(Colors.Red);
                            joinRealGLine.StrokeThickness = 1;


                            gsenseor.Children.Add(joinRealGLine);
                        }


                        lastRealGLine = realGLine;

                        XGLine.X1 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5);
                        XGLine.Y1 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(x_g * (25))));
                        XGLine.X2 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5);
                        XGLine.Y2 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(x_g * (25)))) + 1;
                        XGLine.Stroke = new SolidColorBrush(Colors.Blue);
                        XGLine.StrokeThickness = 1;


                        gsenseor.Children.Add(XGLine);
                        if (i > 0)
                        {
                            Line joinXGLine = new Line();
                            joinXGLine.X1 = lastXGLine.X1;
                            joinXGLine.Y1 = lastXGLine.Y1;
                            joinXGLine.X2 = XGLine.X1;
                            joinXGLine.Y2 = XGLine.Y1;
                            joinXGLine.Stroke = new SolidColorBrush(Colors.Blue);
                            joinXGLine.StrokeThickness = 1;
                            gsenseor.Children.Add(joinXGLine);
                        }

                        lastXGLine = XGLine;
                        YGLine.X1 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5);
                        YGLine.Y1 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(y_g * (25))));
                        YGLine.X2 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5);
                        YGLine.Y2 = ((int)gsenseor.ActualHeight - 70 - 40 - (int)((float)(y_g * (25)))) + 1;
                        YGLine.Stroke = new SolidColorBrush(Colors.Green);
                        YGLine.StrokeThickness = 1;

                        gsenseor.Children.Add(YGLine);
                        if (i > 0)
                        {
                            Line joinYGLine = new Line();
                            joinYGLine.X1 = lastYGLine.X1;
                            joinYGLine.Y1 = lastYGLine.Y1;
                            joinYGLine.X2 = YGLine.X1;
                            joinYGLine.Y2 = YGLine.Y1;
                            joinYGLine.Stroke = new SolidColorBrush(Colors.Green);
                            joinYGLine.StrokeThickness = 1;

                            gsenseor.Children.Add(joinYGLine);
                        }
                        lastYGLine = YGLine;

                        // This vertical marker is repositioned on every pass, so its final X comes
                        // from the last sample: border/2 + step * (i / 5) * Postion. It spans from
                        // ActualHeight - 60 up to ActualHeight - 160.
                        this.ZSpeed_gsensor.X1 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5) * Postion;
                        this.ZSpeed_gsensor.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                        this.ZSpeed_gsensor.X2 = (((int)gsenseor.ActualWidth - gsensorareaWidth) / 2) + gsensorstepWidth * ((i) / 5) * Postion;
                        this.ZSpeed_gsensor.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

                        this.ZSpeed_gsensor.Stroke = new SolidColorBrush(Colors.White);
                        this.ZSpeed_gsensor.StrokeThickness = 1;




                        // The Contains check adds the marker only once per redraw. It was removed
                        // by the Clear above, so the first mode-2 sample puts it back, and later
                        // samples only move it.
                        if (!gsenseor.Children.Contains(this.ZSpeed_gsensor))
                            gsenseor.Children.Add(this.ZSpeed_gsensor);
                    }


                }
                // Called only after both canvases are rebuilt. An exception earlier in the handler
                // skips this call.
                resize();
            }
            catch (Exception ce) { System.Console.WriteLine(ce.ToString()); }
        }
    }
}
