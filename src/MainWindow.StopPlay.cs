/*
 * Stops both media players, resets the playback state and the timer, and then redraws two empty
 * chart grids: a speed chart on speedpaint and a g-sensor chart on gsenseor. The speed chart's
 * vertical scale comes from the highest speed in gpsData, and both charts take their time-axis
 * labels from totalSecs. Every line and label is placed from the canvases' ActualWidth and
 * ActualHeight, so the positions are only meaningful once the window has been laid out; before the
 * first layout both are 0 and coordinates come out negative. The method also sets TimeCureveMode
 * and SpeedCureveMode and zeroes currentIndex and currentPostion.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MahApps.Metro.Controls;
using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;
using CefSharp.Wpf;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 
    
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// 停止播放
        /// </summary>
        public void StopPlay()
        {
            // Each player gets the same three steps. The rate goes back to 1.0 so a later play
            // does not keep a changed speed. Playback stops, and then Source is set to null to
            // release the loaded media.
            mediaElement.SpeedRatio = 1.0;
            mediaElement.Stop();
            mediaElement.Source = null;

            // mediaElementB is reset in the same order as mediaElement, so neither player keeps
            // its media or playback rate after a stop.
            mediaElementB.SpeedRatio = 1.0;
            mediaElementB.Stop();
            mediaElementB.Source = null;

            MediaStatus = 0;
            play_mode = 0;

            // The timer is checked for null so StopPlay can run even when the timer was never
            // created. In that case only the Stop call is skipped.
            if(timer != null)
                timer.Stop();

            // initUI runs before the canvases are cleared below, so any children it may add to
            // speedpaint or gsenseor are removed by those Clear calls.
            initUI();
            
            // This is the left edge of the speed grid: the grid is centred in the canvas and
            // shifted 10 px right. For example, ActualWidth 400 and speedareaWidth 300 give
            // (400-300)/2+10 = 60. The later vertical lines step right from this value.
            int panelLeftX = ((int)speedpaint.ActualWidth - speedareaWidth)/2+10;

            if (panelLeftX > 0)
            {
                // This is only a diagnostic print. When the value is zero or negative nothing is
                // printed, but the same value is still used as the grid's left edge below.
                Console.WriteLine(panelLeftX.ToString());
            }
            // Clearing removes the previous grid, the labels and txtunit. This must happen before
            // txtunit is added again further down, because a WPF element can belong to only one
            // panel's Children at a time.
            speedpaint.Children.Clear();
            gsenseor.Children.Clear();


            // The left border runs from the baseline at ActualHeight-60 up to the top at
            // ActualHeight-160. The cast here applies to the whole difference rather than only to
            // ActualWidth, so with a fractional width the result can differ from panelLeftX by a
            // pixel.
            Line line4speed1 = ( new Line());
            line4speed1.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2+10;
            line4speed1.Y1 = (int)speedpaint.ActualHeight - 20-40;
            line4speed1.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2+10;
            line4speed1.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
            line4speed1.Stroke = new SolidColorBrush(Colors.White);
            line4speed1.StrokeThickness = 1.0;
            speedpaint.Children.Add(line4speed1);

            // This draws six horizontal lines, 20 px apart, from ActualHeight-160 (i = 0) down to
            // the baseline at ActualHeight-60 (i = 5). With a height of 200 they fall at y = 40,
            // 60, 80, 100, 120 and 140. Each spans from panelLeftX to the right border.
            for (int i = 0; i <= 5; i++)
            {
                Line line = new Line();
                line.X1 = panelLeftX;
                line.Y1 = (int)speedpaint.ActualHeight - 120-40+20*i;
                line.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth +10;
                line.Y2 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * i;
                line.Stroke = new SolidColorBrush(Colors.White);
                line.StrokeThickness = 1.0;
                speedpaint.Children.Add(line);
            }

            // This draws the four inner vertical lines that split the grid into five columns. The
            // division is integer, so speedareaWidth 303 gives a 60 px step, and with panelLeftX
            // 60 the lines fall at 120, 180, 240 and 300.
            for (int i = 1; i < 5; i++)
            {
                Line line = new Line();
                line.X1 = panelLeftX+i*(speedareaWidth/5);
                line.Y1 = (int)speedpaint.ActualHeight - 20-40;
                line.X2 = panelLeftX + i * (speedareaWidth / 5);
                line.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
                line.Stroke = new SolidColorBrush(Colors.White);
                line.StrokeThickness = 1.0;
                speedpaint.Children.Add(line);
            }

            // The right border sits at the left edge plus the full speedareaWidth. With the
            // example widths that is 50+300+10 = 360. Because the inner lines use the truncated
            // width/5, the last column can be a few pixels wider than the others.
            Line line4speed2 = (new Line());
            line4speed2.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2+speedareaWidth+10;
            line4speed2.Y1 = (int)speedpaint.ActualHeight - 20-40;
            line4speed2.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
            line4speed2.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
            line4speed2.Stroke = new SolidColorBrush(Colors.White);
            line4speed2.StrokeThickness = 1.0;
            speedpaint.Children.Add(line4speed2);

            // Both values start at 0, so when totalPoints is 0 the loop does not run, the maximum
            // stays 0 and the smallest speed scale is chosen below.
            UInt32 max_speed = 0;
            UInt32 min_speed = 0;


            // This scans the first totalPoints entries of gpsData for the highest and lowest
            // converted speed. The loop reads gpsData[i] directly, so gpsData must hold at least
            // totalPoints entries.
            for (int i = 0; i < totalPoints; i++)
            {
                // The value is multiplied by 1.852, the number of km/h in one knot, and the cast
                // to UInt32 truncates. For example, 47.0 becomes 87.044 and then 87.
                UInt32 current_speed = (UInt32)(gpsData[i].rmcinfo.sudu * 1.852);
                // The first point sets both the maximum and the minimum. Every later point can
                // only raise the maximum or lower the minimum.
                if (i == 0)
                {
                    max_speed = current_speed;
                    min_speed = current_speed;
                }
                else
                {
                    if (current_speed > max_speed)
                    {
                        max_speed = current_speed;
                    }
                    if (current_speed < min_speed)
                    {
                        min_speed = current_speed;
                    }
                }
            }

            // This int copy of the maximum is the value the scale thresholds below compare
            // against.
            int yvlaue4tmp = (int)(max_speed * 1.0);
            txtunit.FontSize = 8;
            // The unit label is placed at the grid's left edge and 10 px above the canvas top, so
            // it sits over the top of the vertical axis.
            txtunit.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2+10, -10, 0, 0);

            // Only "1" and "2" set a unit text. Any other unitindex leaves txtunit showing
            // whatever Content it already had.
            if (unitindex.Equals("1"))
            {
                txtunit.Content = "km/h";
            }
            else if (unitindex.Equals("2"))
            {
                txtunit.Content = "mph";
            }
            
            
            txtunit.Foreground = new SolidColorBrush(Colors.White);
            speedpaint.Children.Add(txtunit);

            // The time-axis labels depend on totalSecs. Up to 300 gives five labels, 12 to 60 with
            // the unit "s", one for each grid column. From 301 to 1200 gives 5 to 20 with the unit
            // "min". Above 1200 no time labels are added and TimeCureveMode keeps its previous
            // value.
            if (totalSecs <= 300)
            {
                    Label lxtitle2 = new Label();
                    lxtitle2.FontSize = 8;
                    // Each label is placed 16 px left of its grid line: the left edge plus k
                    // column widths, minus 20, plus 14. With the example widths, "12" sits at
                    // 50-20+60+14 = 104, while the grid line is at 120. All the time labels share
                    // a top margin of 130.
                    lxtitle2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) +14, 130, 0, 0);
                    lxtitle2.Content = "12";
                    lxtitle2.Foreground = new SolidColorBrush(Colors.White);


                    Label lxtitle3 = new Label();
                    lxtitle3.FontSize = 8;
                    lxtitle3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 2 + 14, 130, 0, 10);
                    lxtitle3.Content = "24";
                    lxtitle3.Foreground = new SolidColorBrush(Colors.White);

                    Label lxtitle4 = new Label();
                    lxtitle4.FontSize = 8;
                    lxtitle4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 3 + 14, 130, 0, 10);
                    lxtitle4.Content = "36";
                    lxtitle4.Foreground = new SolidColorBrush(Colors.White);

                    Label lxtitle5 = new Label();
                    lxtitle5.FontSize = 8;
                    lxtitle5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5)* 4 + 14, 130, 0, 10);
                    lxtitle5.Content = ("48");
                    lxtitle5.Foreground = new SolidColorBrush(Colors.White);

                    Label lxtitle6 = new Label();
                    lxtitle6.FontSize = 8;
                    lxtitle6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 5 + 14, 130, 0, 10);
                    lxtitle6.Content = "60";
                    lxtitle6.Foreground = new SolidColorBrush(Colors.White);

                    Label lbunit2 = new Label();
                    lbunit2.FontSize = 8;
                    // The "s" label sits 26 px right of the "60" label, that is 14 + 8 + 4, so it
                    // follows the last number.
                    lbunit2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 5 +14+8+4, 130, 0, 10);
                    lbunit2.Content = "s";
                    lbunit2.Foreground = new SolidColorBrush(Colors.White);


                    speedpaint.Children.Add(lxtitle2);
                    speedpaint.Children.Add(lxtitle3);
                    speedpaint.Children.Add(lxtitle4);
                    speedpaint.Children.Add(lxtitle5);
                    speedpaint.Children.Add(lxtitle6);
                    speedpaint.Children.Add(lbunit2);
                    TimeCureveMode = 1;
  
            }
            else if(totalSecs>300 && totalSecs <= 1200)
            {
                Label lxtitle2 = new Label();
                lxtitle2.FontSize = 8;
                lxtitle2.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2-20 + 60+14, 130, 0, 0);
                lxtitle2.Content ="5";
                lxtitle2.Foreground = new SolidColorBrush(Colors.White);


                Label lxtitle3 = new Label();
                lxtitle3.FontSize = 8;
                lxtitle3.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 120 + 14, 130, 0, 10);
                lxtitle3.Content = "10";
                lxtitle3.Foreground = new SolidColorBrush(Colors.White);

                Label lxtitle4 = new Label();
                lxtitle4.FontSize = 8;
                lxtitle4.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 180 + 14, 130, 0, 10);
                lxtitle4.Content = "15";
                lxtitle4.Foreground = new SolidColorBrush(Colors.White);

                Label lxtitle5 = new Label();
                lxtitle5.FontSize = 8;
                lxtitle5.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 14, 130, 0, 10);
                lxtitle5.Content = ("20");
                lxtitle5.Foreground = new SolidColorBrush(Colors.White);

                Label lbunit3 = new Label();
                lbunit3.FontSize = 8;
                lbunit3.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 14 + 8, 130, 0, 10);
                lbunit3.Content = "min";
                lbunit3.Foreground = new SolidColorBrush(Colors.White);

                speedpaint.Children.Add(lxtitle2);
                speedpaint.Children.Add(lxtitle3);
                speedpaint.Children.Add(lxtitle4);
                speedpaint.Children.Add(lxtitle5);
                speedpaint.Children.Add(lbunit3);
                TimeCureveMode = 2;
            }

            // The vertical scale has four ranges. A maximum up to 49 gives labels 0 to 50 and mode
            // 1. From 50 to 99 gives 0 to 100 and mode 2, 100 to 149 gives 0 to 150 and mode 3,
            // and 150 to 200 gives 0 to 200 and mode 4. For example, a maximum of 87 shows 0 to
            // 100 and sets SpeedCureveMode 2. Above 200 no speed labels are added and
            // SpeedCureveMode is left unchanged.
            if (yvlaue4tmp <= 49)
            {
                Label lytitle1 = new Label();
                lytitle1.FontSize = 8;
                // All six speed labels share one left margin, 10 px left of the grid edge. Their
                // top margins run 120, 100, 80, 60, 40 and 25 for the values 0 up to the maximum.
                lytitle1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20+10, 60, 0, 0);
                lytitle1.Content = "30";
                lytitle1.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle2 = new Label();
                lytitle2.FontSize = 8;
                lytitle2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                lytitle2.Content = "20";
                lytitle2.Foreground = new SolidColorBrush(Colors.White);
               
                Label lytitle3 = new Label();
                lytitle3.FontSize = 8;
                lytitle3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                lytitle3.Content = "10";
                lytitle3.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle4 = new Label();
                lytitle4.FontSize = 8;
                lytitle4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                lytitle4.Content = "0";
                lytitle4.Foreground = new SolidColorBrush(Colors.White);

                // The two highest labels sit at tops 40 and 25, only 15 px apart, while the lower
                // labels are spaced 20 px apart.
                Label lytitle5 = new Label();
                lytitle5.FontSize = 8;
                lytitle5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                lytitle5.Content = "40";
                lytitle5.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle6 = new Label();
                lytitle6.FontSize = 8;
                lytitle6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                lytitle6.Content = "50";
                lytitle6.Foreground = new SolidColorBrush(Colors.White);
                speedpaint.Children.Add(lytitle1);
                speedpaint.Children.Add(lytitle2);
                speedpaint.Children.Add(lytitle3);
                speedpaint.Children.Add(lytitle4);
                speedpaint.Children.Add(lytitle5);
                speedpaint.Children.Add(lytitle6);
                SpeedCureveMode =1;
            }
            else if (yvlaue4tmp > 49 && yvlaue4tmp <= 99)
            {
                Label lytitle1 = new Label();
                lytitle1.FontSize = 8;
                lytitle1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                lytitle1.Content = "60";
                lytitle1.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle2 = new Label();
                lytitle2.FontSize = 8;
                lytitle2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                lytitle2.Foreground = new SolidColorBrush(Colors.White);
                lytitle2.Content = "40";

                Label lytitle3 = new Label();
                lytitle3.FontSize = 8;
                lytitle3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                lytitle3.Content = "20";
                lytitle3.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle4 = new Label();
                lytitle4.FontSize = 8;
                lytitle4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                lytitle4.Content = "0";
                lytitle4.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle5 = new Label();
                lytitle5.FontSize = 8;
                lytitle5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                lytitle5.Content = "80";
                lytitle5.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle6 = new Label();
                lytitle6.FontSize = 8;
                lytitle6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                lytitle6.Content = "100";
                lytitle6.Foreground = new SolidColorBrush(Colors.White);
                speedpaint.Children.Add(lytitle1);
                speedpaint.Children.Add(lytitle2);
                speedpaint.Children.Add(lytitle3);
                speedpaint.Children.Add(lytitle4);
                speedpaint.Children.Add(lytitle5);
                speedpaint.Children.Add(lytitle6);
                SpeedCureveMode =2;
            }
            else if (yvlaue4tmp > 99 && yvlaue4tmp <= 149)
            {
                Label lytitle1 = new Label();
                lytitle1.FontSize = 8;
                lytitle1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                lytitle1.Content = "90";
                lytitle1.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle2 = new Label();
                lytitle2.FontSize = 8;
                lytitle2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);                
                lytitle2.Content = "60";
                lytitle2.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle3 = new Label();
                lytitle3.FontSize = 8;
                lytitle3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);                
                lytitle3.Content = "30";
                lytitle3.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle4 = new Label();
                lytitle4.FontSize = 8;
                lytitle4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                lytitle4.Content = "0";
                lytitle4.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle5 = new Label();
                lytitle5.FontSize = 8;
                lytitle5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                lytitle5.Content = "120";
                lytitle5.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle6 = new Label();
                lytitle6.FontSize = 8;
                lytitle6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                lytitle6.Content = "150";
                lytitle6.Foreground = new SolidColorBrush(Colors.White);
                speedpaint.Children.Add(lytitle1);
                speedpaint.Children.Add(lytitle2);
                speedpaint.Children.Add(lytitle3);
                speedpaint.Children.Add(lytitle4);
                speedpaint.Children.Add(lytitle5);
                speedpaint.Children.Add(lytitle6);
                SpeedCureveMode =3;
            }
            else if (yvlaue4tmp > 149 && yvlaue4tmp <= 200)
            {
                Label lytitle1 = new Label();
                lytitle1.FontSize = 8;
                lytitle1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20+10, 60, 0, 0);
                lytitle1.Content = "120";
                lytitle1.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle2 = new Label();
                lytitle2.FontSize = 8;
                lytitle2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                lytitle2.Content = "80";
                lytitle2.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle3 = new Label();
                lytitle3.FontSize = 8;
                lytitle3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                lytitle3.Content = "40";
                lytitle3.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle4 = new Label();
                lytitle4.FontSize = 8;
                lytitle4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                lytitle4.Content = "0";
                lytitle4.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle5 = new Label();
                lytitle5.FontSize = 8;
                lytitle5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                lytitle5.Content = "160";
                lytitle5.Foreground = new SolidColorBrush(Colors.White);

                Label lytitle6 = new Label();
                lytitle6.FontSize = 8;
                lytitle6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                lytitle6.Content = "200";
                lytitle6.Foreground = new SolidColorBrush(Colors.White);
                speedpaint.Children.Add(lytitle1);
                speedpaint.Children.Add(lytitle2);
                speedpaint.Children.Add(lytitle3);
                speedpaint.Children.Add(lytitle4);
                speedpaint.Children.Add(lytitle5);
                speedpaint.Children.Add(lytitle6);
                SpeedCureveMode =4;

            }

            // This is a diagnostic print of the maximum speed that chose the scale.
            Console.WriteLine("max v =" + yvlaue4tmp.ToString());
            gsenseor.Children.Clear();

            // The g-sensor grid is centred in gsenseor and shifted 10 px left. Its left edge is
            // (ActualWidth - gsensorareaWidth)/2 - 10 and its right edge is that value plus
            // gsensorareaWidth. This first line is the baseline at ActualHeight-60.
            Line lineHorizontal1 = (new Line());
            lineHorizontal1.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            lineHorizontal1.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            lineHorizontal1.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            lineHorizontal1.Y2 = (int)gsenseor.ActualHeight - 20 - 40;
            lineHorizontal1.Stroke = new SolidColorBrush(Colors.White);
            lineHorizontal1.StrokeThickness = 1.0;
            gsenseor.Children.Add(lineHorizontal1);

            // The top line sits 100 px above the baseline. The three lines added next fill in at
            // 25, 50 and 75 px above the baseline, so the five horizontal lines are evenly spaced
            // 25 px apart. The order they are added in does not affect the drawing.
            Line lineHorizontal3 = (new Line());
            lineHorizontal3.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            lineHorizontal3.Y1 = (int)gsenseor.ActualHeight - 20 - 40 - 100;
            lineHorizontal3.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            lineHorizontal3.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 100;
            lineHorizontal3.Stroke = new SolidColorBrush(Colors.White);
            lineHorizontal3.StrokeThickness = 1.0;
            gsenseor.Children.Add(lineHorizontal3);


            Line lineHorizontal2 = (new Line());
            lineHorizontal2.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            lineHorizontal2.Y1 = (int)gsenseor.ActualHeight - 20 - 40 - 25;
            lineHorizontal2.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            lineHorizontal2.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 25;
            lineHorizontal2.Stroke = new SolidColorBrush(Colors.White);
            lineHorizontal2.StrokeThickness = 1.0;
            gsenseor.Children.Add(lineHorizontal2);

            Line lineHorizontal4 = (new Line());
            lineHorizontal4.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10; ;
            lineHorizontal4.Y1 = (int)gsenseor.ActualHeight - 20 - 40 - 50;
            lineHorizontal4.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            lineHorizontal4.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 50;
            lineHorizontal4.Stroke = new SolidColorBrush(Colors.White);
            lineHorizontal4.StrokeThickness = 1.0;
            gsenseor.Children.Add(lineHorizontal4);

            Line lineHorizontal5 = (new Line());
            lineHorizontal5.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            lineHorizontal5.Y1 = (int)gsenseor.ActualHeight - 20 - 40 - 75;
            lineHorizontal5.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            lineHorizontal5.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 75;
            lineHorizontal5.Stroke = new SolidColorBrush(Colors.White);
            lineHorizontal5.StrokeThickness = 1.0;
            gsenseor.Children.Add(lineHorizontal5);

            // The two vertical borders span the same 100 px height as the horizontal lines,
            // closing the grid box.
            Line lineVertical1 = (new Line());
            lineVertical1.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            lineVertical1.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            lineVertical1.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            lineVertical1.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 100;
            lineVertical1.Stroke = new SolidColorBrush(Colors.White);
            lineVertical1.StrokeThickness = 1.0;
            gsenseor.Children.Add(lineVertical1);

            Line lineVertical2 = (new Line());
            lineVertical2.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2+gsensorareaWidth-10;
            lineVertical2.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            lineVertical2.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            lineVertical2.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 100;
            lineVertical2.Stroke = new SolidColorBrush(Colors.White);
            lineVertical2.StrokeThickness = 1.0;
            gsenseor.Children.Add(lineVertical2);

            // This draws the four inner vertical lines. Integer division runs before the multiply,
            // so gsensorareaWidth 302 gives a step of 60 and the lines sit 60, 120, 180 and 240 px
            // from the left edge. The last column is 62 px wide.
            for (int i = 1; i < 5; i++)
            {
                Line line = new Line();
                line.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * i-10; ;
                line.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                line.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * i-10;
                line.Y2 = (int)gsenseor.ActualHeight - 20 - 40 - 100; ;
                line.Stroke = new SolidColorBrush(Colors.White);
                line.StrokeThickness = 1.0;
                gsenseor.Children.Add(line);
            }

            // The three axis labels sit at the grid's right edge, with top margins 10, 58 and 105
            // for "+1G", " 0" and "-1G".
            Label lyaxis1 = new Label();
            lyaxis1.FontSize = 8;
            lyaxis1.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10, 10, 0, 0);
            lyaxis1.Content = "+1G";
            lyaxis1.Foreground = new SolidColorBrush(Colors.White);

            Label lyaxis2 = new Label();
            lyaxis2.FontSize = 8;
            lyaxis2.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10, 58, 0, 0);
            lyaxis2.Content = " 0";
            lyaxis2.Foreground = new SolidColorBrush(Colors.White);

            Label lyaxis3 = new Label();
            lyaxis3.FontSize = 8;
            lyaxis3.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10, 105, 0, 0);
            lyaxis3.Content = "-1G";
            lyaxis3.Foreground = new SolidColorBrush(Colors.White);

            gsenseor.Children.Add(lyaxis1);
            gsenseor.Children.Add(lyaxis2);
            gsenseor.Children.Add(lyaxis3);

            // This uses the same totalSecs thresholds as the speed chart, but the labels sit at
            // top 110 and all the positions include the chart's 10 px left shift. TimeCureveMode
            // is set to 1 again here, the same value the speed chart set.
            if (totalSecs <= 300)
            {
                Label lxtitle2 = new Label();
                lxtitle2.FontSize = 8;
                lxtitle2.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth / 5) + 14-10, 110, 0, 0);
                lxtitle2.Content = "12";
                lxtitle2.Foreground = new SolidColorBrush(Colors.White);


                Label lxtitle3 = new Label();
                lxtitle3.FontSize = 8;
                lxtitle3.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth / 5) * 2 + 14-10, 110, 0, 10);
                lxtitle3.Content = "24";
                lxtitle3.Foreground = new SolidColorBrush(Colors.White);

                Label lxtitle4 = new Label();
                lxtitle4.FontSize = 8;
                lxtitle4.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth / 5) * 3 + 14-10, 110, 0, 10);
                lxtitle4.Content = "36";
                lxtitle4.Foreground = new SolidColorBrush(Colors.White);

                Label lxtitle5 = new Label();
                lxtitle5.FontSize = 8;
                lxtitle5.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth / 5) * 4 + 14-10, 110, 0, 10);
                lxtitle5.Content = ("48");
                lxtitle5.Foreground = new SolidColorBrush(Colors.White);

                Label lxtitle6 = new Label();
                lxtitle6.FontSize = 8;
                // The "60" label is placed from the full gsensorareaWidth instead of
                // (gsensorareaWidth / 5) * 5. When the width is not a multiple of 5, this label
                // lines up with the right border rather than with a fifth-step.
                lxtitle6.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth  + 14-10, 110, 0, 10);
                lxtitle6.Content = "60";
                lxtitle6.Foreground = new SolidColorBrush(Colors.White);

                Label lbunit1 = new Label();
                lbunit1.FontSize = 8;
                lbunit1.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth  + 14 +10-10+4, 110, 0, 10);
                lbunit1.Content = "s";
                lbunit1.Foreground = new SolidColorBrush(Colors.White);


                gsenseor.Children.Add(lxtitle2);
                gsenseor.Children.Add(lxtitle3);
                gsenseor.Children.Add(lxtitle4);
                gsenseor.Children.Add(lxtitle5);
                gsenseor.Children.Add(lxtitle6);
                gsenseor.Children.Add(lbunit1);
                TimeCureveMode =1;

            }
            else if(totalSecs>300 && totalSecs <= 1200)
            {
                Label lxtitle2 = new Label();
                lxtitle2.FontSize = 8;
                lxtitle2.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 60+14, 130, 0, 0);
                lxtitle2.Content ="5";
                lxtitle2.Foreground = new SolidColorBrush(Colors.White);


                Label lxtitle3 = new Label();
                lxtitle3.FontSize = 8;
                lxtitle3.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 120 + 14, 130, 0, 10);
                lxtitle3.Content = "10";
                lxtitle3.Foreground = new SolidColorBrush(Colors.White);

                Label lxtitle4 = new Label();
                lxtitle4.FontSize = 8;
                lxtitle4.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 180 + 14, 130, 0, 10);
                lxtitle4.Content = "15";
                lxtitle4.Foreground = new SolidColorBrush(Colors.White);

                Label lxtitle5 = new Label();
                lxtitle5.FontSize = 8;
                lxtitle5.Margin = new Thickness(((int)gsenseor.ActualWidth -300) / 2 - 20 + 240 + 14, 130, 0, 10);
                lxtitle5.Content = ("20");
                lxtitle5.Foreground = new SolidColorBrush(Colors.White);

                Label lbunit5 = new Label();
                lbunit5.FontSize = 8;
                lbunit5.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 240 + 24, 130, 0, 10);
                lbunit5.Content = "min";
                lbunit5.Foreground = new SolidColorBrush(Colors.White);

                gsenseor.Children.Add(lxtitle2);
                gsenseor.Children.Add(lxtitle3);
                gsenseor.Children.Add(lxtitle4);
                gsenseor.Children.Add(lxtitle5);
                gsenseor.Children.Add(lbunit5);
            }

            // The position counters are zeroed only after both charts have been rebuilt.
            currentIndex = 0;
            currentPostion = 0;
        }
    }
}
