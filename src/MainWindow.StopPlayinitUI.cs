/*
 * Resets the video players, sensor readouts, map page and the two chart panels to their idle
 * state. StopPlayinitUI first stops and unloads both media elements, clears the playback flags and
 * stops the timer. It then points the embedded browser at a local map page chosen by mapindex.
 * Last, it redraws an empty speed chart on speedpaint and an empty g-sensor chart on gsenseor,
 * with time-axis labels chosen from totalSecs. It also resets the mode fields (TimeCureveMode,
 * SpeedCureveMode) and the position counters that other playback code reads.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;


using CefSharp;

using System.Drawing;
using CefSharp.Wpf;
using System.Windows.Controls.Primitives;
using System.Data.SqlClient;
using System.Windows.Interop;
using System.Data.OleDb;
using System.Windows.Threading;
using System.Windows.Shell;
using System.Net.NetworkInformation;
using MahApps.Metro.Controls;
using System.Windows.Media.Effects;

namespace WpfApplication1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
      

        /// <summary>
        /// Rebuilds both chart panels from nothing, so it needs speedpaint and gsenseor to have
        /// been laid out already. All coordinates come from ActualWidth and ActualHeight, and those
        /// are 0 before layout, which would put every line at negative offsets. Both panels are
        /// cleared before drawing, so calling this again replaces the grid instead of stacking a
        /// second copy on top of the first.
        /// </summary>
        public void StopPlayinitUI()
        {
            // SpeedRatio goes back to 1 before the stop, so the next clip does not inherit a fast
            // or slow playback rate. Setting Source to null unloads the current media.
            mediaElement.SpeedRatio = 1;
            mediaElement.Stop();
            mediaElement.Source = null;

            // The second player gets the same reset, so both views are idle together.
            mediaElementB.SpeedRatio = 1;
            mediaElementB.Stop();
            mediaElementB.Source = null;

            // The three g-sensor axis readouts go back to zero, matching the empty chart drawn
            // below.
            xg.Content = "x:0.0";
            yg.Content = "y:0.0";
            zg.Content = "z:0.0";

            int startx;
            // This is the left x edge of the speed plot: the leftover width split evenly, plus 10.
            // For example, a 400-wide panel and a speedareaWidth of 300 give (400-300)/2+10 = 60,
            // and the right edge lands at 60+300 = 360.
            startx = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
            // The check only writes the value to the console; the drawing below runs whatever
            // startx is.
            if (startx > 0)
            {
                System.Console.WriteLine(startx.ToString());
            }
            // MediaStatus and play_mode both return to 0. The timer is stopped only when it
            // exists, because it may not have been created yet if nothing has played.
            MediaStatus = 0;
            play_mode = 0;
            if (timer != null)
                timer.Stop();
            String strPath;

            // The map pages are loaded from the res folder under the application's base directory,
            // not from the current working directory.
            strPath = AppDomain.CurrentDomain.BaseDirectory;

            // A mapindex of "1" loads one map page; any other value, including an unset one, falls
            // back to the other page. Assigning Address makes the CefSharp browser navigate to the
            // file.
            if (mapindex.Equals("1"))
            {
                webBrower.Address = strPath + "\\res\\Baidu-earth-SC.html";
            }
            else
                webBrower.Address = strPath + "\\res\\Google-earth-EN.html";

            // Both panels are emptied here, so every line and label that follows is a fresh child.
            speedpaint.Children.Clear();
            gsenseor.Children.Clear();

            // This draws the left vertical border of the speed grid, from height-60 up to
            // height-160, at the same x as startx.
            Line yline2 = new Line();

            yline2.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
            yline2.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
            yline2.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
            yline2.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
            yline2.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            yline2.StrokeThickness = 1;
            speedpaint.Children.Add(yline2);

            int i = 0;
            // Six horizontal grid lines sit 20 apart, from height-160 (i=0) down to height-60
            // (i=5). For a 200-high panel that gives rows at y 40, 60, 80, 100, 120 and 140,
            // spanning the plot width.
            for (i = 0; i <= 5; i++)
            {
                Line line = new Line();
                line.X1 = startx;
                line.Y1 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * i;
                line.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                line.Y2 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * i;

                line.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
                line.StrokeThickness = 1;
                speedpaint.Children.Add(line);
            }
            // Four interior vertical lines split the plot into five columns. The step
            // speedareaWidth/5 uses integer division, so a width of 300 gives lines at startx+60,
            // +120, +180 and +240. A width that is not a multiple of 5 leaves the last column
            // slightly wider.
            for (i = 1; i < 5; i++)
            {
                Line valueline = new Line();
                valueline.X1 = startx + i * (speedareaWidth / 5);
                valueline.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
                valueline.X2 = startx + i * (speedareaWidth / 5);
                valueline.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
                valueline.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
                valueline.StrokeThickness = 1;
                speedpaint.Children.Add(valueline);
            }

            // This draws the right vertical border at startx+speedareaWidth, which closes the grid
            // box.
            Line yline3 = new Line();

            yline3.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
            yline3.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
            yline3.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
            yline3.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
            yline3.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            yline3.StrokeThickness = 1;
            speedpaint.Children.Add(yline3);

            // The unit caption is placed at the plot's left edge with a negative top margin, so it
            // sits above the grid.
            txtunit.FontSize = 8;
            txtunit.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10, -10, 0, 0);

            // A unitindex other than "1" or "2" leaves txtunit showing whatever content it already
            // had.
            if (unitindex.Equals("1"))
            {
                txtunit.Content = "km/h";
            }
            else if (unitindex.Equals("2"))
            {
                txtunit.Content = "mph";
            }

            txtunit.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);
            // Clear removed every child, so the caption has to be added back. Adding it after the
            // grid lines draws it on top of them.
            speedpaint.Children.Add(txtunit);

            // maxv stays 0 through this method and picks the speed-axis scale below.
            int maxv = 0;

            // This default holds when totalSecs is above 1200: neither time branch runs, and no
            // time-axis labels are drawn on the speed chart.
            TimeCureveMode = 1;

            // Clips of up to 300 seconds get a 60-second axis. Labels 12, 24, 36, 48 and 60 mark
            // the five column boundaries, followed by an "s" unit.
            if (totalSecs <= 300)
            {
                Label lblstart = new Label();

                lblstart.FontSize = 8;

                // Each label is offset from the plot's left edge by k*(speedareaWidth/5), minus
                // 20, plus 14, which roughly centres the text under the k-th line. With a 400
                // panel and a width of 300: 50-20+60+14 = 104.
                lblstart.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 + 14, 130, 0, 0);
                lblstart.Content = "12";
                lblstart.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lblend = new Label();

                lblend.FontSize = 8;

                lblend.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 2 + 14, 130, 0, 10);
                lblend.Content = "24";
                lblend.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls1 = new Label();

                lbls1.FontSize = 8;

                lbls1.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 3 + 14, 130, 0, 10);
                lbls1.Content = "36";
                lbls1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls2 = new Label();

                lbls2.FontSize = 8;

                lbls2.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 4 + 14, 130, 0, 10);
                lbls2.Content = "48";
                lbls2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls3 = new Label();

                lbls3.FontSize = 8;

                lbls3.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 14, 130, 0, 10);
                lbls3.Content = "60";
                lbls3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls4 = new Label();

                lbls4.FontSize = 8;

                // The "s" label sits 12 pixels past the "60" label, at the far right end of the
                // axis.
                lbls4.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 22 + 4, 130, 0, 10);
                lbls4.Content = "s";
                lbls4.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                speedpaint.Children.Add(lblstart);
                speedpaint.Children.Add(lblend);

                speedpaint.Children.Add(lbls1);

                speedpaint.Children.Add(lbls2);
                speedpaint.Children.Add(lbls3);
                speedpaint.Children.Add(lbls4);

                TimeCureveMode = 1;
            }

            else if (totalSecs > 300 && totalSecs <= 1200)
            {
                // Clips from 301 to 1200 seconds get a minute axis (5, 10, 15, 20 min). These
                // margins use a fixed width of 240 with 60-pixel steps rather than speedareaWidth,
                // so they line up with the grid only when speedareaWidth is 240.
                Label lblstart = new Label();

                lblstart.FontSize = 8;

                // For example, with a 400-wide panel this gives (400-240)/2-20+60+14 = 134.
                lblstart.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 60 + 14, 130, 0, 0);
                lblstart.Content = "5";
                lblstart.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lblend = new Label();

                lblend.FontSize = 8;

                lblend.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 120 + 14, 130, 0, 10);
                lblend.Content = "10";
                lblend.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls1 = new Label();

                lbls1.FontSize = 8;

                lbls1.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 180 + 14, 130, 0, 10);
                lbls1.Content = "15";
                lbls1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls2 = new Label();

                lbls2.FontSize = 8;

                lbls2.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 14, 130, 0, 10);
                lbls2.Content = "20";
                lbls2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls3 = new Label();

                lbls3.FontSize = 8;

                lbls3.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 22, 130, 0, 10);
                lbls3.Content = "min";
                lbls3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                speedpaint.Children.Add(lblstart);
                speedpaint.Children.Add(lblend);

                speedpaint.Children.Add(lbls1);

                speedpaint.Children.Add(lbls2);

                speedpaint.Children.Add(lbls3);

                // Mode 2 tells other code that the time axis is in minutes; mode 1 means the
                // 60-second axis.
                TimeCureveMode = 2;
            }

            // The speed scale is picked from maxv in four ranges. With maxv at 0 as set above, the
            // 0–50 scale is used and SpeedCureveMode becomes 1.
            if (maxv <= 49)
            {
                Label label1 = new Label();

                label1.FontSize = 8;

                // The label rows use top margins 25, 40, 60, 80, 100 and 120, for the values 50,
                // 40, 30, 20, 10 and 0, so each step of 20 pixels matches one grid row.
                label1.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                label1.Content = "30";
                label1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label2 = new Label();

                label2.FontSize = 8;

                label2.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                label2.Content = "20";
                label2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label3 = new Label();

                label3.FontSize = 8;

                label3.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                label3.Content = "10";
                label3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label4 = new Label();

                label4.FontSize = 8;

                label4.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                label4.Content = "0";
                label4.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label0 = new Label();

                label0.FontSize = 8;

                label0.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                label0.Content = "40";
                label0.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label5 = new Label();

                label5.FontSize = 8;

                label5.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                label5.Content = "50";
                label5.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                speedpaint.Children.Add(label1);

                speedpaint.Children.Add(label2);

                speedpaint.Children.Add(label3);

                speedpaint.Children.Add(label4);

                speedpaint.Children.Add(label0);

                speedpaint.Children.Add(label5);

                // SpeedCureveMode records which vertical scale was drawn: 1 for 50, 2 for 100, 3
                // for 150 and 4 for 200.
                SpeedCureveMode = 1;
            }
            else if (maxv > 49 && maxv <= 99)
            {
                // This branch uses the same label positions with the values doubled, for a 0–100
                // axis.
                Label label1 = new Label();

                label1.FontSize = 8;

                label1.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                label1.Content = "60";
                label1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label2 = new Label();

                label2.FontSize = 8;

                label2.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                label2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);
                label2.Content = "40";

                Label label3 = new Label();

                label3.FontSize = 8;

                label3.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                label3.Content = "20";
                label3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label4 = new Label();

                label4.FontSize = 8;

                label4.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                label4.Content = "0";
                label4.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);


                Label label0 = new Label();

                label0.FontSize = 8;

                label0.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                label0.Content = "80";
                label0.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label5 = new Label();

                label5.FontSize = 8;

                label5.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                label5.Content = "100";
                label5.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                speedpaint.Children.Add(label1);

                speedpaint.Children.Add(label2);

                speedpaint.Children.Add(label3);

                speedpaint.Children.Add(label4);

                speedpaint.Children.Add(label0);

                speedpaint.Children.Add(label5);

                SpeedCureveMode = 2;
            }
            else if (maxv > 99 && maxv <= 149)
            {
                // Values triple here, for a 0–150 axis.
                Label label1 = new Label();

                label1.FontSize = 8;

                label1.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                label1.Content = "90";
                label1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label2 = new Label();

                label2.FontSize = 8;

                label2.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                label2.Content = "60";
                label2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label3 = new Label();

                label3.FontSize = 8;

                label3.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                label3.Content = "30";
                label3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label4 = new Label();

                label4.FontSize = 8;

                label4.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                label4.Content = "0";
                label4.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label0 = new Label();

                label0.FontSize = 8;

                label0.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                label0.Content = "120";
                label0.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label5 = new Label();

                label5.FontSize = 8;

                label5.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                label5.Content = "150";
                label5.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                speedpaint.Children.Add(label1);

                speedpaint.Children.Add(label2);

                speedpaint.Children.Add(label3);

                speedpaint.Children.Add(label4);

                speedpaint.Children.Add(label0);

                speedpaint.Children.Add(label5);

                SpeedCureveMode = 3;
            }
            else if ((maxv > 150) && (maxv <= 200))
            {
                // Values quadruple here, for a 0–200 axis. The range starts above 150, so a maxv
                // of exactly 150 matches none of the four branches, and no speed labels are drawn.
                Label label1 = new Label();

                label1.FontSize = 8;

                label1.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                label1.Content = "120";
                label1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label2 = new Label();

                label2.FontSize = 8;

                label2.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                label2.Content = "80";
                label2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label3 = new Label();

                label3.FontSize = 8;

                label3.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                label3.Content = "40";
                label3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label4 = new Label();

                label4.FontSize = 8;

                label4.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 95, 0, 0);
                label4.Content = "0";
                label4.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label0 = new Label();

                label0.FontSize = 8;

                label0.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                label0.Content = "160";
                label0.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label label5 = new Label();

                label5.FontSize = 8;

                label5.Margin = new System.Windows.Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                label5.Content = "200";
                label5.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                speedpaint.Children.Add(label1);

                speedpaint.Children.Add(label2);

                speedpaint.Children.Add(label3);

                speedpaint.Children.Add(label4);

                speedpaint.Children.Add(label0);

                speedpaint.Children.Add(label5);

                SpeedCureveMode = 4;
            }


            // This writes the chosen maxv to the console.
            System.Console.WriteLine("max v =" + maxv.ToString());
            gsenseor.Children.Clear();



            // The g-sensor grid's left edge is (width-gsensorareaWidth)/2-10. Five horizontal
            // lines sit at height-60, -85, -110, -135 and -160, which is 25 apart. With a 400
            // panel, a gsensorareaWidth of 300 and a height of 200, the box spans x 40 to 340 and
            // y 40 to 140.
            Line gline2 = new Line();

            gline2.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gline2.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            gline2.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gline2.Y2 = (int)gsenseor.ActualHeight - 20 - 40;
            gline2.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            gline2.StrokeThickness = 1;
            gsenseor.Children.Add(gline2);

            Line gline3 = new Line();

            gline3.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gline3.Y1 = (int)gsenseor.ActualHeight - 120 - 40;
            gline3.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gline3.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
            gline3.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            gline3.StrokeThickness = 1;
            gsenseor.Children.Add(gline3);

            Line gline4 = new Line();

            gline4.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gline4.Y1 = (int)gsenseor.ActualHeight - 45 - 40;
            gline4.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gline4.Y2 = (int)gsenseor.ActualHeight - 45 - 40;
            gline4.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            gline4.StrokeThickness = 1;
            gsenseor.Children.Add(gline4);

            Line gline41 = new Line();

            gline41.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gline41.Y1 = (int)gsenseor.ActualHeight - 70 - 40;
            gline41.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gline41.Y2 = (int)gsenseor.ActualHeight - 70 - 40;
            gline41.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            gline41.StrokeThickness = 1;
            gsenseor.Children.Add(gline41);

            Line gline5 = new Line();

            gline5.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gline5.Y1 = (int)gsenseor.ActualHeight - 95 - 40;
            gline5.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gline5.Y2 = (int)gsenseor.ActualHeight - 95 - 40;
            gline5.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            gline5.StrokeThickness = 1;
            gsenseor.Children.Add(gline5);

            // The left and right vertical borders join the top and bottom horizontal lines to
            // close the box.
            Line gyline1 = new Line();

            gyline1.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gyline1.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            gyline1.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gyline1.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
            gyline1.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            gyline1.StrokeThickness = 1;
            gsenseor.Children.Add(gyline1);

            Line gyline2 = new Line();

            gyline2.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gyline2.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            gyline2.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gyline2.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
            gyline2.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
            gyline2.StrokeThickness = 1;
            gsenseor.Children.Add(gyline2);

            // Four interior verticals at (gsensorareaWidth/5)*i split the g-sensor plot into five
            // columns, matching the speed chart's column layout.
            for (i = 1; i < 5; i++)
            {
                Line valueline = new Line();
                valueline.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + (gsensorareaWidth / 5) * i - 10;
                valueline.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                valueline.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + (gsensorareaWidth / 5) * i - 10;
                valueline.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
                valueline.Stroke = new SolidColorBrush(System.Windows.Media.Colors.White);
                valueline.StrokeThickness = 1;
                gsenseor.Children.Add(valueline);
            }

            // The +1G, 0 and -1G labels sit just past the right border, with top margins 10, 58
            // and 105, next to the top, middle and bottom rows.
            Label gx = new Label();

            gx.FontSize = 8;

            gx.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 10, 0, 0);
            gx.Content = "+1G";
            gx.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

            Label gx2 = new Label();

            gx2.FontSize = 8;

            gx2.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 58, 0, 0);
            gx2.Content = " 0";
            gx2.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

            Label gx3 = new Label();

            gx3.FontSize = 8;

            gx3.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 105, 0, 0);
            gx3.Content = "-1G";
            gx3.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

            gsenseor.Children.Add(gx);
            gsenseor.Children.Add(gx2);
            gsenseor.Children.Add(gx3);

            // The seconds labels here copy the speed chart's, shifted left by 10 to follow this
            // grid's offset, and sit at top margin 110 instead of 130.
            if (totalSecs <= 300)
            {
                Label lblstart1 = new Label();

                lblstart1.FontSize = 8;

                lblstart1.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 + 14 - 10, 110, 0, 0);
                lblstart1.Content = "12";
                lblstart1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lblend1 = new Label();

                lblend1.FontSize = 8;

                lblend1.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 2 + 14 - 10, 110, 0, 10);
                lblend1.Content = "24";
                lblend1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls11 = new Label();

                lbls11.FontSize = 8;

                lbls11.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 3 + 14 - 10, 110, 0, 10);
                lbls11.Content = "36";
                lbls11.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls21 = new Label();

                lbls21.FontSize = 8;

                lbls21.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 4 + 14 - 10, 110, 0, 10);
                lbls21.Content = "48";
                lbls21.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls31 = new Label();

                lbls31.FontSize = 8;

                lbls31.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth + 14 - 10, 110, 0, 10);
                lbls31.Content = "60";
                lbls31.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls41 = new Label();

                lbls41.FontSize = 8;

                lbls41.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth + 24 - 10 + 4, 110, 0, 10);
                lbls41.Content = "s";
                lbls41.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                gsenseor.Children.Add(lblstart1);
                gsenseor.Children.Add(lblend1);

                gsenseor.Children.Add(lbls11);

                gsenseor.Children.Add(lbls21);
                gsenseor.Children.Add(lbls31);
                gsenseor.Children.Add(lbls41);
                // The seconds case sets TimeCureveMode to 1 again, the same value the speed
                // section already chose for this totalSecs.
                TimeCureveMode = 1;

            }

            else if (totalSecs > 300 && totalSecs <= 1200)
            {
                // The minute labels here use a fixed width of 300 and a top margin of 130. This
                // branch does not set TimeCureveMode, so the value 2 from the speed section stays.
                Label lblstart1 = new Label();

                lblstart1.FontSize = 8;

                lblstart1.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 60 + 14, 130, 0, 0);
                lblstart1.Content = "5";
                lblstart1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lblend1 = new Label();

                lblend1.FontSize = 8;

                lblend1.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 120 + 14, 130, 0, 10);
                lblend1.Content = "10";
                lblend1.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls11 = new Label();

                lbls11.FontSize = 8;

                lbls11.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 180 + 14, 130, 0, 10);
                lbls11.Content = "15";
                lbls11.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls21 = new Label();

                lbls21.FontSize = 8;

                lbls21.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 240 + 14, 130, 0, 10);
                lbls21.Content = "20";
                lbls21.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                Label lbls31 = new Label();

                lbls31.FontSize = 8;

                lbls31.Margin = new System.Windows.Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 240 + 24, 130, 0, 10);
                lbls31.Content = "min";
                lbls31.Foreground = new SolidColorBrush(System.Windows.Media.Colors.White);

                gsenseor.Children.Add(lblstart1);
                gsenseor.Children.Add(lblend1);
                gsenseor.Children.Add(lbls11);

                gsenseor.Children.Add(lbls21);
                gsenseor.Children.Add(lbls31);
            }

            // The playback position counters return to 0, so the next playback starts from the
            // beginning.
            currentIndex = 0;

            currentPostion = 0;
        }
    }
}
