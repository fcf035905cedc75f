/*
 * Handles the stop button by halting and unloading both media players, resetting the playback
 * state, the speed multiplier and the G readouts, and then redrawing the empty speed and G-sensor
 * charts. Both chart grids are rebuilt from each canvas's ActualWidth and ActualHeight together
 * with speedareaWidth and gsensorareaWidth, so both canvases are cleared first and every line and
 * label is created again. The speed axis scale comes from the highest speed in the first
 * totalPoints entries of gpsData, and the time axis scale comes from totalSecs. The chosen scales
 * are stored in SpeedCureveMode and TimeCureveMode, and currentIndex and currentPostion go back to
 * zero at the end.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MahApps.Metro.Controls;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Runs as a WPF click handler on the UI thread. The work happens in a fixed order: first
        /// the media and state, then the speed chart, then the G-sensor chart, and last the
        /// playback indices.
        /// </summary>
        private void btn_stop_Click(object sender, RoutedEventArgs e)
        {
            // The speed ratio is set back to 1.0 before stopping, so a rate chosen with the speed
            // buttons does not carry over to the next clip. Setting Source to null then detaches
            // the loaded media from this player.
            mediaElement.SpeedRatio = 1.0;
            mediaElement.Stop();
            mediaElement.Source = null;

            // The second player gets the same three-step reset, so both players end in the same
            // state.
            mediaElementB.SpeedRatio = 1.0;
            mediaElementB.Stop();
            mediaElementB.Source = null;

            // goto_spec is cleared and the three axis readouts show zero, because no sample is
            // current once playback stops.
            goto_spec = 0;
            xg.Content = "x:0.0";
            yg.Content = "y:0.0";
            zg.Content = "z:0.0";

            // MediaStatus and play_mode both return to 0, and the play/pause button takes the
            // play_style resource. FindResource throws if that key cannot be found in the resource
            // lookup.
            MediaStatus = 0;
            play_mode = 0;
            btn_play_pause.Style = (Style)FindResource("play_style");

            // The timer field may still be null here, so it is only stopped when it exists.
            if (timer != null)
                timer.Stop();

            // 恢复2倍速按键
            speed_next_right = 1;
            

            // speed_next_right was just reset to 1, so the multiplier label reads 1X.
            beilv.Content = speed_next_right.ToString() + "X";
            // initUI runs before any of the chart drawing below.
            initUI();

            // 界面
            int start = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10;

            // start is the left edge of the speed plot: half of the spare canvas width plus 10,
            // with ActualWidth truncated to int first. With ActualWidth 400 and speedareaWidth
            // 300, start = (400 - 300) / 2 + 10 = 60. The value is printed only when it is
            // positive.
            if (start > 0)
            {
                System.Console.WriteLine(start.ToString());
            }

            // Both speed step buttons are enabled again, whatever state playback left them in.
            btn_speedup_next.IsEnabled = true;
            btn_speedup_previous.IsEnabled = true;

            // 绘图清除
            speedpaint.Children.Clear();
            // Emptying both canvases removes the previous grid lines, labels and any other
            // children. Everything below is added again from scratch.
            gsenseor.Children.Clear();


            // Left border of the speed plot at x = start, from ActualHeight - 60 up to
            // ActualHeight - 160, which makes the plot 100 px tall. With ActualHeight 200 it runs
            // from y 140 up to y 40.
            Line link5 = new Line();
            link5.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
            link5.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
            link5.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
            link5.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
            link5.Stroke = new SolidColorBrush(Colors.White);
            link5.StrokeThickness = 1;
            speedpaint.Children.Add(link5);


            // Six horizontal grid lines, 20 px apart, from ActualHeight - 160 (i = 0) to
            // ActualHeight - 60 (i = 5), spanning start to start + speedareaWidth. The first and
            // last lines meet the ends of the vertical borders.
            for (int i = 0; i <= 5; i++)
            {
                Line link1 = new Line();
                link1.X1 = start;
                link1.Y1 = (int)speedpaint.ActualHeight - 120 - 40 + 20*i;
                link1.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                link1.Y2 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * i;
                link1.Stroke = new SolidColorBrush(Colors.White);
                link1.StrokeThickness = 1;
                speedpaint.Children.Add(link1);
            }


            // Four inner vertical lines split the plot into five columns of speedareaWidth / 5,
            // using integer division. With start 60 and a width of 300 they fall at x 120, 180,
            // 240 and 300. A width that is not a multiple of 5 makes the last column slightly
            // wider.
            for (int i = 1; i < 5; i++)
            {

                Line t45 = new Line();
                t45.X1 = start + i * (speedareaWidth / 5);
                t45.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
                t45.X2 = start + i * (speedareaWidth / 5);
                t45.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
                t45.Stroke = new SolidColorBrush(Colors.White);
                t45.StrokeThickness = 1;
                speedpaint.Children.Add(t45);
                       
            }

            // Right border at start + speedareaWidth, which is x 360 in the example, over the same
            // vertical span as the left border.
            Line link7 = new Line();
            link7.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
            link7.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
            link7.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
            link7.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
            link7.Stroke = new SolidColorBrush(Colors.White);
            link7.StrokeThickness = 1;
            speedpaint.Children.Add(link7);


            // maxv and minv are seeded from the first sample rather than kept at zero, so the
            // comparisons start from real data. With totalPoints 0 the loop does not run, maxv
            // stays 0, and the lowest speed scale is chosen.
            uint maxv = 0;
            uint minv = 0;


            for (int i = 0; i < totalPoints; i++)
            {
                // sudu is multiplied by 1.852, the knots-to-km/h factor, and the uint cast
                // truncates the result. For example, 27 gives 50.004, which becomes 50. gpsData
                // must hold at least totalPoints entries, or the indexing throws.
                uint v = (uint)(gpsData[i].rmcinfo.sudu*1.852);
                if (i == 0)
                {
                    maxv = v;
                    minv = v;
                }
                else
                {
                    if (v > maxv)
                        maxv = v;
                    if (v < minv)
                        minv = v;
                }
 
            }

            // The peak becomes an int for the range tests that choose the speed scale. Multiplying
            // by 1.0 does not change the value.
            int max_speed_tmp = (int)(maxv * 1.0);

            // 绘制单位
            txtunit.FontSize = 8;
            // The unit label sits at the top of the canvas, 20 px left of the plot's left border.
            // Only the unitindex values "1" and "2" set its text; any other value leaves whatever
            // text it already had.
            txtunit.Margin = new Thickness( ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10, 0, 0, 0);
            if(unitindex.Equals("1"))
                txtunit.Content = "km/h";
            else
                if(unitindex.Equals("2"))
                    txtunit.Content = "mph";
            txtunit.Foreground = new SolidColorBrush(Colors.White);
            speedpaint.Children.Add(txtunit);

            // 通过最差时间，设置时间坐标轴间距，高度为50px，给定100px，留边，所以高度为150px，
            // 不大于5分钟，每个点，12s，24s，36，48,60，最近的点靠近轴的左侧一些。
            TimeCureveMode = 1;
            // When ext_mode is nonzero, the totalSecs field is overwritten with 0. This forces the
            // seconds axis on both charts and also changes the value seen by any later reader.
            if (ext_mode != 0)
                totalSecs = 0; 
            // Up to 300 seconds the time axis shows 12, 24, 36, 48 and 60 under the inner lines
            // and the right border, plus an "s" unit. Each label's left margin is (ActualWidth -
            // speedareaWidth) / 2 - 20 + k * (speedareaWidth / 5) + 14. With width 400 and area
            // 300 the "12" label starts at 104, 16 px left of its line at 120, and all labels use
            // top margin 130.
            if ( totalSecs <= 300 )
            {

                Label time12 = new Label();
                time12.FontSize = 8;
                time12.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth/5+14, 130, 0, 0);
                time12.Content = "12";
                time12.Foreground = new SolidColorBrush(Colors.White);

                Label time24 = new Label();
                time24.FontSize = 8;
                time24.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 2 + 14, 130, 0, 10);
                time24.Content = "24";
                time24.Foreground = new SolidColorBrush(Colors.White);
                
                Label time36 = new Label();
                time36.FontSize = 8;
                time36.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 3 + 14, 130, 0, 10);
                time36.Content = "36";
                time36.Foreground = new SolidColorBrush(Colors.White);


                Label time48 = new Label();
                time48.FontSize = 8;
                time48.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 4 + 14, 130, 0, 10);
                time48.Content = "48";
                time48.Foreground = new SolidColorBrush(Colors.White);
         
                Label time60 = new Label();
                time60.FontSize = 8;
                time60.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 5 + 14, 130, 0, 10);
                time60.Content = "60";
                time60.Foreground = new SolidColorBrush(Colors.White);

                Label timesec = new Label();
                timesec.FontSize = 8;
                timesec.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + (speedareaWidth / 5) * 5 +22+4, 130, 0, 10);
                timesec.Content = "s";
                timesec.Foreground = new SolidColorBrush(Colors.White);
                speedpaint.Children.Add(time12);
                speedpaint.Children.Add(time24);
                speedpaint.Children.Add(time36);
                speedpaint.Children.Add(time48);
                speedpaint.Children.Add(time60);
                speedpaint.Children.Add(timesec);
                TimeCureveMode = 1;
            }
            else
                if (totalSecs > 300 && totalSecs <= 1200 )
                {
                    // From 301 to 1200 seconds the axis switches to minutes, with labels 5, 10,
                    // 15, 20 and "min". These positions use a fixed width of 240 and fixed 60 px
                    // steps, so they do not follow speedareaWidth. Above 1200 seconds neither
                    // branch runs: no time labels are drawn and TimeCureveMode stays 1.
                    Label time5 = new Label();
                    time5.FontSize = 8;
                    time5.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 60 + 14, 130, 0, 0);
                    time5.Content = "5";
                    time5.Foreground = new SolidColorBrush(Colors.White);

                    Label time10 = new Label();
                    time10.FontSize = 8;
                    time10.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 120 + 14, 130, 0, 10);
                    time10.Content = "10";
                    time10.Foreground = new SolidColorBrush(Colors.White);

                    Label time15 = new Label();
                    time15.FontSize = 8;
                    time15.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 180 + 14, 130, 0, 10);
                    time15.Content = "15";
                    time15.Foreground = new SolidColorBrush(Colors.White);
                    
                    Label time20 = new Label();
                    time20.FontSize = 8;
                    time20.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 14, 130, 0, 10);
                    time20.Content = "20";
                    time20.Foreground = new SolidColorBrush(Colors.White);

                    Label timemin = new Label();
                    timemin.FontSize = 8;
                    timemin.Margin = new Thickness(((int)speedpaint.ActualWidth - 240) / 2 - 20 + 240 +22, 130, 0, 10);
                    timemin.Content = "min";
                    timemin.Foreground = new SolidColorBrush(Colors.White);
                    speedpaint.Children.Add(time5);
                    speedpaint.Children.Add(time10);
                    speedpaint.Children.Add(time15);
                    speedpaint.Children.Add(time20);
                    speedpaint.Children.Add(timemin);
                    // TimeCureveMode 2 records that the minute axis was drawn on the speed chart.
                    TimeCureveMode = 2;
                 }
            // 限制到150px，不足则适当拉开间距
            // 最高车速0-200km，给200，
            // 50 ，给予50，显示50，40，30，20，10的坐标
            // 大于50小于100，给予100，显示100，80，60，40，20的坐标
            // 大于100小于150，给予150，显示150，120，90，60，30的坐标
            // 大于150小于200，给予200，显示200，160，120，80，40的坐标
            if (max_speed_tmp <= 49)
            {
                // A peak of 49 or less gets a 0 to 50 scale. All six labels share one x position,
                // 20 px left of the plot's left border, and are stacked by top margin: 50 at 25,
                // then 40, 30, 20, 10 and 0 at 40, 60, 80, 100 and 120. Each 20 px grid row
                // therefore stands for 10 speed units.
                Label y1 = new Label();
                y1.FontSize = 8;
                y1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0,0);
                y1.Content = "30";
                y1.Foreground = new SolidColorBrush(Colors.White);
                
                Label y2 = new Label();
                y2.FontSize = 8;
                y2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0,0);
                y2.Content = "20";
                y2.Foreground = new SolidColorBrush(Colors.White);
             
                 Label y3 = new Label();
                y3.FontSize = 8;
                y3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0,0);
                y3.Content = "10";
                y3.Foreground = new SolidColorBrush(Colors.White);
           
                Label y4 = new Label();
                y4.FontSize = 8;
                y4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0,0);
                y4.Content = "0";
                y4.Foreground = new SolidColorBrush(Colors.White);
              
                Label y0 = new Label();
                y0.FontSize = 8;
                y0.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0,0);
                y0.Content = "40";
                y0.Foreground = new SolidColorBrush(Colors.White);
                
                Label y_1 = new Label();
                y_1.FontSize = 8;
                y_1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0,0);
                y_1.Content = "50";
                y_1.Foreground = new SolidColorBrush(Colors.White);
              
                speedpaint.Children.Add(y1);
                speedpaint.Children.Add(y2);
                speedpaint.Children.Add(y3);
                speedpaint.Children.Add(y4);
                speedpaint.Children.Add(y0);
                speedpaint.Children.Add(y_1);
                // SpeedCureveMode records the chosen scale: 1 to 4 for tops of 50, 100, 150 and
                // 200.
                SpeedCureveMode = 1;
            }
            else
                if (max_speed_tmp > 49 && max_speed_tmp <= 99)
                {
                    // Peaks from 50 to 99, such as the 50 from the knots example above, get a 0 to
                    // 100 scale. The labels go in steps of 20 at the same positions.
                    Label y1 = new Label();
                    y1.FontSize = 8;
                    y1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    y1.Content = "60";
                    y1.Foreground = new SolidColorBrush(Colors.White);

                    Label y2 = new Label();
                    y2.FontSize = 8;
                    y2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    y2.Foreground = new SolidColorBrush(Colors.White);
                    y2.Content = "40";

                    Label y3 = new Label();
                    y3.FontSize = 8;
                    y3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    y3.Content = "20";
                    y3.Foreground = new SolidColorBrush(Colors.White);

                    Label y4 = new Label();
                    y4.FontSize = 8;
                    y4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    y4.Content = "0";
                    y4.Foreground = new SolidColorBrush(Colors.White);

                    Label y0 = new Label();
                    y0.FontSize = 8;
                    y0.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    y0.Content = "80";
                    y0.Foreground = new SolidColorBrush(Colors.White);

                    Label y_1 = new Label();
                    y_1.FontSize = 8;
                    y_1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    y_1.Content = "100";
                    y_1.Foreground = new SolidColorBrush(Colors.White);

                    speedpaint.Children.Add(y1);
                    speedpaint.Children.Add(y2);
                    speedpaint.Children.Add(y3);
                    speedpaint.Children.Add(y4);
                    speedpaint.Children.Add(y0);
                    speedpaint.Children.Add(y_1);
                    SpeedCureveMode = 2;
                }
                else
                    if (max_speed_tmp > 99 && max_speed_tmp <= 149)
                    {
                        // Peaks from 100 to 149 get a 0 to 150 scale, with labels in steps of 30
                        // at the same positions.
                        Label y1 = new Label();
                        y1.FontSize = 8;
                        y1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                        y1.Foreground = new SolidColorBrush(Colors.White);
                        y1.Content = "90";

                        Label y2 = new Label();
                        y2.FontSize = 8;
                        y2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                        y2.Foreground = new SolidColorBrush(Colors.White);
                        y2.Content = "60";

                        Label y3 = new Label();
                        y3.FontSize = 8;
                        y3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                        y3.Content = "30";
                        y3.Foreground = new SolidColorBrush(Colors.White);

                        Label y4 = new Label();
                        y4.FontSize = 8;
                        y4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                        y4.Content = "0";
                        y4.Foreground = new SolidColorBrush(Colors.White);

                        Label y0 = new Label();
                        y0.FontSize = 8;
                        y0.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                        y0.Content = "120";
                        y0.Foreground = new SolidColorBrush(Colors.White);

                        Label y_1 = new Label();
                        y_1.FontSize = 8;
                        y_1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                        y_1.Content = "150";
                        y_1.Foreground = new SolidColorBrush(Colors.White);

                        speedpaint.Children.Add(y1);
                        speedpaint.Children.Add(y2);
                        speedpaint.Children.Add(y3);
                        speedpaint.Children.Add(y4);
                        speedpaint.Children.Add(y0);
                        speedpaint.Children.Add(y_1);
                        SpeedCureveMode = 3;
                    }
                    else
                        if (max_speed_tmp > 149 && max_speed_tmp <= 200)
                        {
                            // Peaks from 150 to 200 get a 0 to 200 scale, with labels in steps of
                            // 40. A peak above 200 matches no branch, so no speed labels are drawn
                            // and SpeedCureveMode keeps its earlier value.
                            Label y1 = new Label();
                            y1.FontSize = 8;
                            y1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                            y1.Content = "120";
                            y1.Foreground = new SolidColorBrush(Colors.White);

                            Label y2 = new Label();
                            y2.FontSize = 8;
                            y2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                            y2.Content = "80";
                            y2.Foreground = new SolidColorBrush(Colors.White);

                            Label y3 = new Label();
                            y3.FontSize = 8;
                            y3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                            y3.Content = "40";
                            y3.Foreground = new SolidColorBrush(Colors.White);

                            Label y4 = new Label();
                            y4.FontSize = 8;
                            y4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                            y4.Content = "0";
                            y4.Foreground = new SolidColorBrush(Colors.White);

                            Label y0 = new Label();
                            y0.FontSize = 8;
                            y0.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                            y0.Content = "160";
                            y0.Foreground = new SolidColorBrush(Colors.White);

                            Label y_1 = new Label();
                            y_1.FontSize = 8;
                            y_1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                            y_1.Content = "200";
                            y_1.Foreground = new SolidColorBrush(Colors.White);

                            speedpaint.Children.Add(y1);
                            speedpaint.Children.Add(y2);
                            speedpaint.Children.Add(y3);
                            speedpaint.Children.Add(y4);
                            speedpaint.Children.Add(y0);
                            speedpaint.Children.Add(y_1);
                            SpeedCureveMode = 4;
                        }

            // Writes the chosen peak to the console; this does not affect the charts.
            Console.WriteLine("max v ="+max_speed_tmp.ToString());

            // The G-sensor canvas, emptied earlier, is cleared again immediately before its grid
            // is built.
            gsenseor.Children.Clear();


            // The G-sensor plot runs from (ActualWidth - gsensorareaWidth) / 2 - 10 to that value
            // plus gsensorareaWidth, 20 px left of where the speed plot's formula would put it.
            // This is its bottom edge at ActualHeight - 60; with width 400, area 300 and height
            // 200 it spans x 40 to 340 at y 140.
            Line link8 = new Line();
            link8.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            link8.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            link8.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            link8.Y2 = (int)gsenseor.ActualHeight - 20 - 40;
            link8.Stroke = new SolidColorBrush(Colors.White);
            link8.StrokeThickness = 1;
            gsenseor.Children.Add(link8);

            // Top edge at ActualHeight - 160, which is y 40 in the example, giving the same 100 px
            // height as the speed plot.
            Line link9 = new Line();
            link9.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            link9.Y1 = (int)gsenseor.ActualHeight - 120 - 40;
            link9.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            link9.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
            link9.Stroke = new SolidColorBrush(Colors.White);
            link9.StrokeThickness = 1;
            gsenseor.Children.Add(link9);

            // This line and the next two, at ActualHeight - 85, - 110 and - 135, split the 100 px
            // into four 25 px rows. The one at - 110 is midway and lines up with the 0 label
            // below.
            Line link10 = new Line();
            link10.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            link10.Y1 = (int)gsenseor.ActualHeight - 45 - 40;
            link10.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            link10.Y2 = (int)gsenseor.ActualHeight - 45 - 40;
            link10.Stroke = new SolidColorBrush(Colors.White);
            link10.StrokeThickness = 1;
            gsenseor.Children.Add(link10);


            Line link11 = new Line();
            link11.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            link11.Y1 = (int)gsenseor.ActualHeight - 70 - 40;
            link11.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            link11.Y2 = (int)gsenseor.ActualHeight - 70 - 40;
            link11.Stroke = new SolidColorBrush(Colors.White);
            link11.StrokeThickness = 1;
            gsenseor.Children.Add(link11);


            Line link12 = new Line();
            link12.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            link12.Y1 = (int)gsenseor.ActualHeight - 95 - 40;
            link12.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            link12.Y2 = (int)gsenseor.ActualHeight - 95 - 40;
            link12.Stroke = new SolidColorBrush(Colors.White);
            link12.StrokeThickness = 1;
            gsenseor.Children.Add(link12);


            // The left and right borders span the full height between the top and bottom edges.
            Line link2 = new Line();
            link2.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            link2.Y1 = (int)gsenseor.ActualHeight-20-40;
            link2.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2-10;
            link2.Y2 = (int)gsenseor.ActualHeight - 120-40;
            link2.Stroke = new SolidColorBrush(Colors.White);
            link2.StrokeThickness = 1;
            gsenseor.Children.Add(link2);

            Line link3 = new Line();
            link3.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            link3.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            link3.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10;
            link3.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
            link3.Stroke = new SolidColorBrush(Colors.White);
            link3.StrokeThickness = 1;
            gsenseor.Children.Add(link3);


            // Four inner vertical lines every gsensorareaWidth / 5, again using integer division:
            // x 100, 160, 220 and 280 in the example.
            for (int i = 1; i < 5; i++)
            {

                Line t43 = new Line();
                t43.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth/5*i -10;
                t43.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                t43.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth/5*i -10;
                t43.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
                t43.Stroke = new SolidColorBrush(Colors.White);
                t43.StrokeThickness = 1;
                gsenseor.Children.Add(t43);
             
            }


            // The +1G, 0 and -1G labels sit at the right border, at top margins 10, 58 and 105,
            // near the top edge, the middle line and the bottom edge. The 0 text carries a leading
            // space.
            Label y11 = new Label();
            y11.FontSize = 8;
            y11.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10, 10, 0, 0);
            y11.Content = "+1G";
            y11.Foreground = new SolidColorBrush(Colors.White);

            Label y01 = new Label();
            y01.FontSize = 8;
            y01.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10, 58, 0, 0);
            y01.Content = " 0";
            y01.Foreground = new SolidColorBrush(Colors.White);

            Label y_11 = new Label();
            y_11.FontSize = 8;
            y_11.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth-10, 105, 0, 0);
            y_11.Content = "-1G";
            y_11.Foreground = new SolidColorBrush(Colors.White);

            gsenseor.Children.Add(y11);
            gsenseor.Children.Add(y01);
            gsenseor.Children.Add(y_11);

            // The G-sensor time labels use the same totalSecs ranges as the speed chart, including
            // the 0 forced by ext_mode. The seconds labels take the speed chart's formula minus 10
            // px and use top margin 110 instead of 130.
            if (totalSecs <= 300)
            {

                Label time12 = new Label();
                time12.FontSize = 8;
                time12.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth/5)+14-10, 110, 0, 0);
                time12.Content = "12";
                time12.Foreground = new SolidColorBrush(Colors.White);

                Label time24 = new Label();
                time24.FontSize = 8;
                time24.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth / 5) * 2 + 14-10, 110, 0, 10);
                time24.Content = "24";
                time24.Foreground = new SolidColorBrush(Colors.White);

                Label time36 = new Label();
                time36.FontSize = 8;
                time36.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth / 5) * 3 + 14-10, 110, 0, 10);
                time36.Content = "36";
                time36.Foreground = new SolidColorBrush(Colors.White);


                Label time48 = new Label();
                time48.FontSize = 8;
                time48.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth / 5) * 4 + 14-10, 110, 0, 10);
                time48.Content = "48";
                time48.Foreground = new SolidColorBrush(Colors.White);

                Label time60 = new Label();
                time60.FontSize = 8;
                time60.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth) + 14-10, 110, 0, 10);
                time60.Content = "60";
                time60.Foreground = new SolidColorBrush(Colors.White);
               

                Label timesec = new Label();
                timesec.FontSize = 8;
                timesec.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + (gsensorareaWidth)+24-10 + 4, 110, 0, 10);
                timesec.Content = "s";
                timesec.Foreground = new SolidColorBrush(Colors.White);
               

                gsenseor.Children.Add(time12);
                gsenseor.Children.Add(time24);
                gsenseor.Children.Add(time36);
                gsenseor.Children.Add(time48);
                gsenseor.Children.Add(time60);
                gsenseor.Children.Add(timesec);

                TimeCureveMode = 1;
            }
            else
                if (totalSecs > 300 && totalSecs <= 1200)
                {
                    // These minute labels are placed from a fixed width of 300 rather than
                    // gsensorareaWidth and keep top margin 130. This branch does not set
                    // TimeCureveMode, so the 2 set in the speed chart's minute branch remains.
                    Label time5 = new Label();
                    time5.FontSize = 8;
                    time5.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 60 + 14, 130, 0, 0);
                    time5.Content = "5";
                    time5.Foreground = new SolidColorBrush(Colors.White);

                    Label time10 = new Label();
                    time10.FontSize = 8;
                    time10.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 120 + 14, 130, 0, 10);
                    time10.Content = "10";
                    time10.Foreground = new SolidColorBrush(Colors.White);

                    Label time15 = new Label();
                    time15.FontSize = 8;
                    time15.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 180 + 14, 130, 0, 10);
                    time15.Content = "15";
                    time15.Foreground = new SolidColorBrush(Colors.White);

                    Label time20 = new Label();
                    time20.FontSize = 8;
                    time20.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 240 + 14, 130, 0, 10);
                    time20.Content = "20";
                    time20.Foreground = new SolidColorBrush(Colors.White);

                    Label timemin = new Label();
                    timemin.FontSize = 8;
                    timemin.Margin = new Thickness(((int)gsenseor.ActualWidth - 300) / 2 - 20 + 240 + 24, 130, 0, 10);
                    timemin.Content = "min";
                    timemin.Foreground = new SolidColorBrush(Colors.White);


                    gsenseor.Children.Add(time5);
                    gsenseor.Children.Add(time10);
                    gsenseor.Children.Add(time15);
                    gsenseor.Children.Add(time20);
                    gsenseor.Children.Add(timemin);
                }


            // Both playback positions go back to zero, so the next run starts from the first
            // sample.
            currentIndex = 0;
            currentPostion = 0;
        }
    }
}
