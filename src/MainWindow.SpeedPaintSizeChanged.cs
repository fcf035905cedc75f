/*
 * Redraws two charts whenever speedpaint changes size: a speed-over-time chart on speedpaint and a
 * three-axis curve chart on gsenseor, both rebuilt from gpsData. Both panels are cleared first,
 * then the speed grid is drawn, the largest scaled speed picks SpeedCureveMode and its label set,
 * totalSecs picks TimeCureveMode and the time labels, and the speed points are plotted. The
 * gsenseor grid, labels and red, blue and green curves follow the same pattern, and the
 * ZSpeed_gsensor line and the elisp marker are positioned last. Both plotting loops branch on
 * TimeCureveMode and SpeedCureveMode, so those fields must be set before the loops run. The fields
 * elispleft and elisptop are written here, and any exception ends the redraw silently.
 */
using MahApps.Metro.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using CefSharp.Wpf;
using CefSharp;
namespace WpfApplication1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        //速度仪表图控件大小属性变化时间
        private void speedpaint_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The whole redraw runs inside one try block. An exception from any step below is
            // swallowed and the method returns, so the children added before the failure stay on
            // screen and the later steps are skipped.
            try
            {
                // elispleft and elisptop are the pixel origin of the speed grid, its left edge and
                // bottom line. The cast applies to the difference, and the division by 2 is then
                // integer division. For example, with ActualWidth 401 and speedareaWidth 300,
                // (int)101 / 2 = 50, plus 10 gives 60; with ActualHeight 200, elisptop = 140.
                elispleft = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                elisptop = (int)speedpaint.ActualHeight - 20 - 40;
                // SetZIndex 2 raises test and test1 above the chart elements added below, which
                // keep the default ZIndex of 0.
                Panel.SetZIndex(test1, 2);
                Panel.SetZIndex(test, 2);
                // startx repeats the elispleft formula. It is the x where the left border, the
                // horizontal grid lines and the vertical divisions start.
                int startx = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                // This is diagnostic console output only; nothing below reads it.
                if (startx > 0)
                {
                    Console.WriteLine(startx.ToString());
                }
                // Clearing both panels keeps repeated resizes from stacking copies of the chart.
                // It is also needed before field-held elements such as txtunit, elisp and
                // ZSpeed_gsensor are added again, because WPF throws when an element that already
                // has a parent is added.
                speedpaint.Children.Clear();
                gsenseor.Children.Clear();
                Line linetemp = new Line();
                Line linetemp2 = new Line();
                //Y轴
                linetemp2.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                // This is the left border of the plot, running from the bottom at H-60 up to the
                // top at H-160, so the grid band is 100 px tall at any ActualHeight. With
                // ActualHeight 200 it runs from y 140 to y 40.
                linetemp2.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
                linetemp2.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                linetemp2.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;

                // Each grid element gets its own new brush; they are all white, 1 px lines.
                linetemp2.Stroke = new SolidColorBrush(Colors.White);
                linetemp2.StrokeThickness = 1;
                speedpaint.Children.Add(linetemp2);


                //横坐标
                for (int index = 0; index <= 5; index++)
                {
                    // Six horizontal lines for index 0..5 sit at y = H-160 + 20*index, so they are
                    // 20 px apart from H-160 to H-60. The first and last also serve as the top and
                    // bottom borders. Each runs from startx to startx + speedareaWidth.
                    Line line3 = new Line();
                    line3.X1 = startx;
                    line3.Y1 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * index;
                    // (int)(W - speedareaWidth)/2 + speedareaWidth + 10 equals startx +
                    // speedareaWidth, the right edge. For the example numbers above that is 360.
                    line3.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                    line3.Y2 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * index;

                    line3.Stroke = new SolidColorBrush(Colors.White);
                    line3.StrokeThickness = 1;
                    speedpaint.Children.Add(line3);
                }
                //纵坐标
                for (int index = 1; index < 5; index++)
                {
                    // Four interior divisions for index 1..4 sit at startx + index *
                    // (speedareaWidth / 5), splitting the plot into five columns; the two borders
                    // are drawn separately. With startx 60 and speedareaWidth 300 they fall at x
                    // 120, 180, 240 and 300.
                    Line line3 = new Line();
                    line3.X1 = startx + index * (speedareaWidth / 5);
                    line3.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
                    line3.X2 = startx + index * (speedareaWidth / 5);
                    line3.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;

                    line3.Stroke = new SolidColorBrush(Colors.White);
                    line3.StrokeThickness = 1;
                    speedpaint.Children.Add(line3);
                }

                // This is the right border, at the same x as the right end of the horizontal
                // lines.
                Line linetemp3 = new Line();
                //Y轴
                linetemp3.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                linetemp3.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
                linetemp3.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                linetemp3.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
                linetemp3.Stroke = new SolidColorBrush(Colors.White);
                linetemp3.StrokeThickness = 1;
                speedpaint.Children.Add(linetemp3);


                // The loop scans every sample for the largest and smallest speed, each scaled by
                // 1.852 and truncated to uint. The first sample seeds both values, so the
                // comparisons start from real data rather than from 0. When totalPoints is 0 both
                // values stay 0, ddd becomes 0 and the lowest label set is chosen.
                uint maxvalue = 0;
                uint minvalue = 0;
                uint nowvalue = 0;
                for (int index = 0; index < totalPoints; index++)
                {
                    // The multiplication happens before the cast, so the fraction is dropped after
                    // scaling. For example, sudu 27.0 gives 50.004, which becomes 50.
                    nowvalue = (uint)(gpsData[index].rmcinfo.sudu * 1.852);
                    if (index == 0)
                    {
                        maxvalue = nowvalue;
                        minvalue = nowvalue;
                    }
                    else
                    {
                        if (nowvalue > maxvalue)
                            maxvalue = nowvalue;
                        if (nowvalue < minvalue)
                            minvalue = nowvalue;
                    }
                }
                // ddd selects the Y-axis range below. It always comes from the 1.852-scaled value,
                // whatever unitindex holds.
                int ddd = (int)maxvalue;
                // txtunit is a label held in a field and re-added on each redraw at x = startx -
                // 10. If unitindex is neither "1" nor "2", its Content keeps whatever it held
                // before.
                txtunit.FontSize = 8;
                txtunit.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10, 0, 0, 0);
                if (unitindex.Equals("1"))
                {
                    txtunit.Content = "km/h";
                }
                else if (unitindex.Equals("2"))
                {
                    txtunit.Content = "mph";
                }
                txtunit.Foreground = new SolidColorBrush(Colors.White);
                // This Add succeeds only because the Clear above removed txtunit from its previous
                // place in speedpaint.
                speedpaint.Children.Add(txtunit);
                // The time labels depend on totalSecs. Up to 300 gives "12".."60" plus "s" and
                // TimeCureveMode 1, which is one column step per sample. From 301 to 1200 gives
                // "5".."20" plus "min" and TimeCureveMode 2, which is one column step per five
                // samples. Above 1200 no labels are added, and TimeCureveMode keeps its earlier
                // value, which the plotting loops then use.
                if (totalSecs <= 300)
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    // Each label sits at top margin 130 and x = startx - 30 + k*(speedareaWidth/5)
                    // + 14, putting its left edge 16 px left of division k. For example, 50 - 20 +
                    // 60 + 14 = 104 while the division is at 120.
                    txt1.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 + 14, 130, 0, 0);
                    txt1.Content = "12";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 2 + 14, 130, 0, 10);
                    txt2.Content = "24";
                    txt2.Foreground = new SolidColorBrush(Colors.White);

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 3 + 14, 130, 0, 10);
                    txt3.Content = "36";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 4 + 14, 130, 0, 10);
                    txt4.Content = "48";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    txt5.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 14, 130, 0, 10);
                    txt5.Content = "60";
                    txt5.Foreground = new SolidColorBrush(Colors.White);

                    Label txt51 = new Label();
                    txt51.FontSize = 8;
                    // The "s" unit label sits 12 px to the right of the "60" label: 22 + 4 against
                    // 14.
                    txt51.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 22 + 4, 130, 0, 10);
                    txt51.Content = "s";
                    txt51.Foreground = new SolidColorBrush(Colors.White);

                    // The order of the adds only sets drawing order among these labels; none of
                    // them overlap.
                    speedpaint.Children.Add(txt1);
                    speedpaint.Children.Add(txt2);
                    speedpaint.Children.Add(txt3);
                    speedpaint.Children.Add(txt4);
                    speedpaint.Children.Add(txt5);
                    speedpaint.Children.Add(txt51);
                    // TimeCureveMode must be set here, before the plotting loop below reads it.
                    TimeCureveMode = 1;
                }
                else if (totalSecs > 300 && totalSecs <= 1200)  //5~20min
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    // This branch uses a fixed width of 240 and a column spacing of 60 rather than
                    // speedareaWidth. With ActualWidth 400 the "5" label sits at (160/2) - 20 + 60
                    // + 14 = 134.
                    txt1.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 60 + 14, 130, 0, 0);
                    txt1.Content = "5";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 120 + 14, 130, 0, 10);
                    txt2.Content = "10";
                    txt2.Foreground = new SolidColorBrush(Colors.White);

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 180 + 14, 130, 0, 10);
                    txt3.Content = "15";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 14, 130, 0, 10);
                    txt4.Content = "20";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    txt5.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 22, 130, 0, 10);
                    // The "min" label sits 8 px right of the "20" label, at 240 + 22 against 240 +
                    // 14.
                    txt5.Content = "min";
                    txt5.Foreground = new SolidColorBrush(Colors.White);

                    speedpaint.Children.Add(txt1);
                    speedpaint.Children.Add(txt2);
                    speedpaint.Children.Add(txt3);
                    speedpaint.Children.Add(txt4);
                    speedpaint.Children.Add(txt5);
                    // TimeCureveMode 2 makes the speed loop and the G-sensor loop read every fifth
                    // sample and advance one column per five samples.
                    TimeCureveMode = 2;
                }
                // ddd picks the range: 0..49 gives a top of 50 (mode 1), 50..99 gives 100 (mode
                // 2), 100..149 gives 150 (mode 3), and 150 or more gives 200 (mode 4). Every label
                // set has six labels at fixed top margins 25, 40, 60, 80, 100 and 120, from the
                // top value down to 0. For example, a largest scaled speed of 62 picks the set
                // 100, 80, 60, 40, 20, 0.
                if (ddd <= 49)
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    // All six labels share x = startx - 20, which is 40 for startx 60, so they sit
                    // just left of the left border.
                    txt1.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    txt1.Content = "30";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    txt2.Content = "20";
                    txt2.Foreground = new SolidColorBrush(Colors.White);

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    txt3.Content = "10";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    txt4.Content = "0";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txtMax = new Label();
                    txtMax.FontSize = 8;
                    txtMax.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    txtMax.Content = "40";
                    txtMax.Foreground = new SolidColorBrush(Colors.White);


                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    txt5.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    txt5.Content = "50";
                    txt5.Foreground = new SolidColorBrush(Colors.White);
                    speedpaint.Children.Add(txt1);
                    speedpaint.Children.Add(txt2);
                    speedpaint.Children.Add(txt3);
                    speedpaint.Children.Add(txt4);
                    speedpaint.Children.Add(txtMax);
                    speedpaint.Children.Add(txt5);
                    // SpeedCureveMode sets the divisor used in the plotting loop, so it has to
                    // match the label set just drawn.
                    SpeedCureveMode = 1;
                }
                else if (ddd > 49 && ddd <= 99)
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    txt1.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    txt1.Content = "60";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    txt2.Foreground = new SolidColorBrush(Colors.White);
                    txt2.Content = "40";

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    txt3.Content = "20";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    txt4.Content = "0";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txtMax = new Label();
                    txtMax.FontSize = 8;
                    txtMax.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    txtMax.Content = "80";
                    txtMax.Foreground = new SolidColorBrush(Colors.White);

                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    txt5.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    txt5.Content = "100";
                    txt5.Foreground = new SolidColorBrush(Colors.White);
                    speedpaint.Children.Add(txt1);
                    speedpaint.Children.Add(txt2);
                    speedpaint.Children.Add(txt3);
                    speedpaint.Children.Add(txt4);
                    speedpaint.Children.Add(txtMax);
                    speedpaint.Children.Add(txt5);
                    // Range 100: points are scaled by (H - 100) / 100 below.
                    SpeedCureveMode = 2;


                }
                else if (ddd > 99 && ddd <= 149)
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    txt1.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    txt1.Content = "90";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    txt2.Content = "60";
                    txt2.Foreground = new SolidColorBrush(Colors.White);

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    txt3.Content = "30";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    txt4.Content = "0";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txtMax = new Label();
                    txtMax.FontSize = 8;
                    txtMax.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    txtMax.Content = "120";
                    txtMax.Foreground = new SolidColorBrush(Colors.White);


                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    txt5.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    txt5.Content = "150";
                    txt5.Foreground = new SolidColorBrush(Colors.White);
                    speedpaint.Children.Add(txt1);
                    speedpaint.Children.Add(txt2);
                    speedpaint.Children.Add(txt3);
                    speedpaint.Children.Add(txt4);
                    speedpaint.Children.Add(txtMax);
                    speedpaint.Children.Add(txt5);
                    // Range 150: points are scaled by (H - 100) / 150 below.
                    SpeedCureveMode = 3;


                }
                else if (ddd > 149)
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    txt1.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    txt1.Content = "120";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    txt2.Content = "80";
                    txt2.Foreground = new SolidColorBrush(Colors.White);

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    txt3.Content = "40";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    txt4.Content = "0";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txtMax = new Label();
                    txtMax.FontSize = 8;
                    txtMax.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    txtMax.Content = "160";
                    txtMax.Foreground = new SolidColorBrush(Colors.White);


                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    txt5.Margin = new System.Windows.Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    txt5.Content = "200";
                    txt5.Foreground = new SolidColorBrush(Colors.White);
                    speedpaint.Children.Add(txt1);
                    speedpaint.Children.Add(txt2);
                    speedpaint.Children.Add(txt3);
                    speedpaint.Children.Add(txt4);
                    speedpaint.Children.Add(txtMax);
                    speedpaint.Children.Add(txt5);
                    // Range 200: points are scaled by (H - 100) / 200 below.
                    SpeedCureveMode = 4;

                }
                // Diagnostic output of the value that chose the range.
                Console.WriteLine("max v =" + ddd.ToString());

                // linetemp4 holds the previous plotted point so each new point can be joined to
                // it. Its initial empty Line is never read, because connectors start at index 1.
                Line linetemp4 = new Line();
                double Xvalue = 0, Yvalue = 0, Zvalue = 0;
                for (int index = 0; index < totalPoints; index += 1)
                {
                    // Each sample becomes a new Line object. It is added only when TimeCureveMode
                    // is 1 or 2.
                    Line p1 = new Line();
                    Xvalue = 0;
                    Yvalue = 0;
                    Zvalue = 0;
                    if (TimeCureveMode == 1)
                    {
                        // In mode 1 samples are read in order, and sudu is truncated to a whole
                        // number before FfValue scales it.
                        nowvalue = (uint)(gpsData[index].rmcinfo.sudu);
                        Xvalue = ((double)gpsData[index].gs_data.Xacc / 49);
                        Yvalue = ((double)gpsData[index].gs_data.Yacc / 49);
                        Zvalue = ((double)gpsData[index].gs_data.Zacc / 49);
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // (index / 5) * 5 rounds index down to a multiple of five, so indices 5..9
                        // all read sample 5. That sample is drawn five times in column 1, and the
                        // rounded index never exceeds index.
                        nowvalue = (uint)(gpsData[(index / 5) * 5].rmcinfo.sudu);
                        Xvalue = ((double)gpsData[(index / 5) * 5].gs_data.Xacc / 49);
                        Yvalue = ((double)gpsData[(index / 5) * 5].gs_data.Yacc / 49);
                        Zvalue = ((double)gpsData[(index / 5) * 5].gs_data.Zacc / 49);
                    }

                    float FfValue = 0;
                    // FfValue is nowvalue * 1.852 when unitindex is "1", and otherwise that
                    // product times 0.621372. For example, nowvalue 27 gives 50.004, or about
                    // 31.07 in the other case.
                    if (unitindex.Equals("1"))
                    {
                        FfValue = (float)((nowvalue) * 1.852);
                    }
                    else
                    {
                        FfValue = (float)((nowvalue) * 1.852 * 0.621372);
                    }
                    // Points are plotted only for TimeCureveMode 1 or 2; for any other value the
                    // loop draws nothing.
                    if (TimeCureveMode == 1 || TimeCureveMode == 2)
                    {
                        // X = startx + speedstepWidth * column, where column is index in mode 1
                        // and index / 5 in mode 2.
                        p1.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedstepWidth * (TimeCureveMode == 2 ? index / 5 : index) + 10;
                        // Y = (H - 60) - (int)(FfValue * (H - 100) / range), where range is 50,
                        // 100, 150 or 200 by SpeedCureveMode and H - 60 is the bottom grid line.
                        // For example, H 200, range 100 and FfValue 50.004 give 50 px, so y = 140
                        // - 50 = 90. If SpeedCureveMode is outside 1..4, Y1 keeps the Line default
                        // of 0.
                        if (SpeedCureveMode == 1)
                            p1.Y1 = ((int)speedpaint.ActualHeight - 30 - 40 + 10) - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50));
                        else if (SpeedCureveMode == 2)
                            p1.Y1 = ((int)speedpaint.ActualHeight - 30 - 40 + 10) - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100));
                        else if (SpeedCureveMode == 3)
                            p1.Y1 = ((int)speedpaint.ActualHeight - 30 - 40 + 10) - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150));
                        else if (SpeedCureveMode == 4)
                            p1.Y1 = ((int)speedpaint.ActualHeight - 30 - 40 + 10) - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200));
                        p1.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedstepWidth * (TimeCureveMode == 2 ? index / 5 : index) + 10;
                        // Y2 is one pixel below Y1, so each sample appears as a 1 px tick that
                        // marks the point on top of the connectors.
                        if (SpeedCureveMode == 1)
                            p1.Y2 = (int)speedpaint.ActualHeight - 30 - 40 + 10 - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50)) + 1;
                        else if (SpeedCureveMode == 2)
                            p1.Y2 = (int)speedpaint.ActualHeight - 30 - 40 + 10 - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100)) + 1;
                        else if (SpeedCureveMode == 3)
                            p1.Y2 = (int)speedpaint.ActualHeight - 30 - 40 + 10 - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150)) + 1;
                        else if (SpeedCureveMode == 4)
                            p1.Y2 = (int)speedpaint.ActualHeight - 30 - 40 + 10 - (int)(FfValue * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200)) + 1;

                        p1.Stroke = new SolidColorBrush(Colors.White);
                        p1.StrokeThickness = 1;
                        speedpaint.Children.Add(p1);
                        // From the second sample on, a connector joins the previous point to this
                        // one. In mode 2 the repeats of one sample share the same coordinates, so
                        // their connectors have zero length.
                        if (index > 0)
                        {
                            Line lineff1 = new Line();
                            lineff1.X1 = linetemp4.X1;
                            lineff1.Y1 = linetemp4.Y1;
                            lineff1.X2 = p1.X1;
                            lineff1.Y2 = p1.Y1;
                            lineff1.Stroke = new SolidColorBrush(Colors.White);
                            lineff1.StrokeThickness = 1;
                            speedpaint.Children.Add(lineff1);
                        }
                        // This assignment must come after the connector is drawn, so the next
                        // iteration links to this point.
                        linetemp4 = p1;
                    }
                }

                // The G-sensor grid spans x from gleft = (int)(W - gsensorareaWidth)/2 - 10 to
                // gleft + gsensorareaWidth. Its five horizontal lines sit at H-60, H-85, H-110,
                // H-135 and H-160, 25 px apart. For example, W 400 and gsensorareaWidth 300 give
                // gleft 40 and a right edge of 340.
                gsenseor.Children.Clear();
                Line linetemp8 = new Line();
                linetemp8.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                linetemp8.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                linetemp8.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                linetemp8.Y2 = (int)gsenseor.ActualHeight - 20 - 40;

                linetemp8.Stroke = new SolidColorBrush(Colors.White);
                linetemp8.StrokeThickness = 1;
                // This is the bottom line of the band at H-60, matching the speed chart's bottom
                // offset.
                gsenseor.Children.Add(linetemp8);

                Line linetemp81 = new Line();
                linetemp81.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                // This is the top line at H-160. It is the level a curve value of 2 reaches after
                // scaling below.
                linetemp81.Y1 = (int)gsenseor.ActualHeight - 120 - 40;
                linetemp81.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                linetemp81.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

                linetemp81.Stroke = new SolidColorBrush(Colors.White);
                linetemp81.StrokeThickness = 1;
                gsenseor.Children.Add(linetemp81);

                Line linetemp83 = new Line();
                linetemp83.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                // This line at H-85 sits 25 px above the bottom.
                linetemp83.Y1 = (int)gsenseor.ActualHeight - 45 - 40;
                linetemp83.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                linetemp83.Y2 = (int)gsenseor.ActualHeight - 45 - 40;

                linetemp83.Stroke = new SolidColorBrush(Colors.White);
                linetemp83.StrokeThickness = 1;
                gsenseor.Children.Add(linetemp83);

                Line linetemp84 = new Line();
                linetemp84.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                // This line at H-110 is the centre of the band and the zero level that every curve
                // below is measured from.
                linetemp84.Y1 = (int)gsenseor.ActualHeight - 70 - 40;
                linetemp84.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                linetemp84.Y2 = (int)gsenseor.ActualHeight - 70 - 40;

                linetemp84.Stroke = new SolidColorBrush(Colors.White);
                linetemp84.StrokeThickness = 1;
                gsenseor.Children.Add(linetemp84);

                Line linetemp85 = new Line();
                linetemp85.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                // This line at H-135 sits 25 px above the centre, the level a scaled value of 1
                // reaches.
                linetemp85.Y1 = (int)gsenseor.ActualHeight - 95 - 40;
                linetemp85.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                linetemp85.Y2 = (int)gsenseor.ActualHeight - 95 - 40;

                linetemp85.Stroke = new SolidColorBrush(Colors.White);
                linetemp85.StrokeThickness = 1;
                gsenseor.Children.Add(linetemp85);

                // This is the left border, from H-60 up to H-160.
                Line linetemp66 = new Line();
                linetemp66.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                linetemp66.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                linetemp66.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                linetemp66.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

                linetemp66.Stroke = new SolidColorBrush(Colors.White);
                linetemp66.StrokeThickness = 1;
                gsenseor.Children.Add(linetemp66);

                Line linetemp67 = new Line();
                // This is the right border, at gleft + gsensorareaWidth.
                linetemp67.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                linetemp67.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                linetemp67.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                linetemp67.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

                linetemp67.Stroke = new SolidColorBrush(Colors.White);
                linetemp67.StrokeThickness = 1;
                gsenseor.Children.Add(linetemp67);




                for (int index = 1; index < 5; index++)
                {
                    Line line3 = new Line();
                    // Four interior divisions sit at gleft + gsensorareaWidth / 5 * index. With a
                    // width of 300 they fall 60, 120, 180 and 240 px right of gleft.
                    line3.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * index - 10;
                    line3.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                    line3.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * index - 10;
                    line3.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

                    line3.Stroke = new SolidColorBrush(Colors.White);
                    line3.StrokeThickness = 1;
                    gsenseor.Children.Add(line3);
                }

                // The scale labels sit at the right edge, with "+1G" at top margin 10, " 0" at 58
                // and "-1G" at 105.
                Label gsensvaluemax = new Label();
                gsensvaluemax.FontSize = 8;
                gsensvaluemax.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 10, 0, 0);
                gsensvaluemax.Content = "+1G";
                gsensvaluemax.Foreground = new SolidColorBrush(Colors.White);
                Label gsensvaluemin = new Label();
                gsensvaluemin.FontSize = 8;
                gsensvaluemin.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 58, 0, 0);
                gsensvaluemin.Content = " 0";
                gsensvaluemin.Foreground = new SolidColorBrush(Colors.White);
                Label gsensvalueminnew = new Label();
                gsensvalueminnew.FontSize = 8;
                gsensvalueminnew.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 105, 0, 0);
                gsensvalueminnew.Content = "-1G";
                gsensvalueminnew.Foreground = new SolidColorBrush(Colors.White);
                gsenseor.Children.Add(gsensvaluemax);
                gsenseor.Children.Add(gsensvaluemin);
                gsenseor.Children.Add(gsensvalueminnew);

                // This uses the same time-label choice as the speed chart. TimeCureveMode is set
                // to 1 again for short recordings, while the 301..1200 branch relies on the value
                // set earlier.
                if (totalSecs <= 300)
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    // Labels sit at top margin 110 and x = gleft - 20 + k*(gsensorareaWidth/5) +
                    // 14, which is 6 px left of division k. For example, gleft 40 and width 300
                    // give 94 against a division at 100.
                    txt1.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 + 14 - 10, 110, 0, 0);
                    txt1.Content = "12";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 2 + 14 - 10, 110, 0, 10);
                    txt2.Content = "24";
                    txt2.Foreground = new SolidColorBrush(Colors.White);

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 3 + 14 - 10, 110, 0, 10);
                    txt3.Content = "36";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 4 + 14 - 10, 110, 0, 10);
                    txt4.Content = "48";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    txt5.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth + 14 - 10, 110, 0, 10);
                    txt5.Content = "60";
                    txt5.Foreground = new SolidColorBrush(Colors.White);


                    Label txt51 = new Label();
                    txt51.FontSize = 8;
                    // The "s" label sits 14 px right of the "60" label, at 24 + 4 against 14.
                    txt51.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth + 24 - 10 + 4, 110, 0, 10);
                    txt51.Content = "s";
                    txt51.Foreground = new SolidColorBrush(Colors.White);

                    gsenseor.Children.Add(txt1);
                    gsenseor.Children.Add(txt2);
                    gsenseor.Children.Add(txt3);
                    gsenseor.Children.Add(txt4);
                    gsenseor.Children.Add(txt5);
                    gsenseor.Children.Add(txt51);
                    // This assignment repeats the value set for the speed chart and has the same
                    // effect.
                    TimeCureveMode = 1;
                }
                else if (totalSecs > 300 && totalSecs <= 1200)
                {
                    Label txt1 = new Label();
                    txt1.FontSize = 8;
                    // This branch uses a fixed width of 300, a spacing of 60 and top margin 165,
                    // rather than gsensorareaWidth and the margin 110 used for short recordings.
                    txt1.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 60 + 14, 165, 0, 0);
                    txt1.Content = "5";
                    txt1.Foreground = new SolidColorBrush(Colors.White);

                    Label txt2 = new Label();
                    txt2.FontSize = 8;
                    txt2.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 60 * 2 + 14, 165, 0, 10);
                    txt2.Content = "10";
                    txt2.Foreground = new SolidColorBrush(Colors.White);

                    Label txt3 = new Label();
                    txt3.FontSize = 8;
                    txt3.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 60 * 3 + 14, 165, 0, 10);
                    txt3.Content = "15";
                    txt3.Foreground = new SolidColorBrush(Colors.White);

                    Label txt4 = new Label();
                    txt4.FontSize = 8;
                    txt4.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 60 * 4 + 14, 165, 0, 10);
                    txt4.Content = "20";
                    txt4.Foreground = new SolidColorBrush(Colors.White);

                    Label txt5 = new Label();
                    txt5.FontSize = 8;
                    // The "min" label sits 10 px right of the "20" label.
                    txt5.Margin = new System.Windows.Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 60 * 4 + 10 + 14, 165, 0, 10);
                    txt5.Content = "min";
                    txt5.Foreground = new SolidColorBrush(Colors.White);



                    gsenseor.Children.Add(txt1);
                    gsenseor.Children.Add(txt2);
                    gsenseor.Children.Add(txt3);
                    gsenseor.Children.Add(txt4);
                    gsenseor.Children.Add(txt5);

                }
                int indexxx = 0;
                // linetempXX, linetempYY and linetempZZ hold the previous point of each of the
                // three curves, in the same way linetemp4 does for speed.
                Line linetempXX = new Line();
                Line linetempYY = new Line();
                Line linetempZZ = new Line();
                for (int index = 0; index < totalPoints; index++)
                {
                    // Each sample yields three ticks, p1 for the X value, p1_1 for Y and p1_2 for
                    // Z, plus up to three connectors.
                    Line p1 = new Line();
                    Line p1_1 = new Line();
                    Line p1_2 = new Line();
                    if (TimeCureveMode == 1)
                    {
                        nowvalue = (uint)(gpsData[indexxx].rmcinfo.sudu);
                        // In mode 1 the raw Xacc, Yacc and Zacc are divided by 1000, one sample
                        // per index.
                        Xvalue = ((double)gpsData[index].gs_data.Xacc / 1000);
                        Yvalue = ((double)gpsData[index].gs_data.Yacc / 1000);
                        Zvalue = ((double)gpsData[index].gs_data.Zacc / 1000);
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // In mode 2 the same index rounding as the speed loop is used, so five
                        // consecutive indices share one sample.
                        nowvalue = (uint)(gpsData[(index / 5) * 5].rmcinfo.sudu);
                        Xvalue = ((double)gpsData[(index / 5) * 5].gs_data.Xacc / 1000);
                        Yvalue = ((double)gpsData[(index / 5) * 5].gs_data.Yacc / 1000);
                        Zvalue = ((double)gpsData[(index / 5) * 5].gs_data.Zacc / 1000);
                    }
                    // Before plotting, X and Y are doubled, and Z has 1 added and is then doubled.
                    // Each value is then multiplied by 25 and subtracted from the centre line at
                    // H-110. For example, Xacc 500 gives 0.5, then 1.0, which is 25 px above
                    // centre at H-135, and Xacc 1000 reaches the top line. Zacc -1000 gives 0, the
                    // centre, and Zacc 0 gives 2, the top line.
                    Xvalue = Xvalue * 2;
                    Yvalue = Yvalue * 2;
                    Zvalue = (Zvalue + 1) * 2;
                    if (TimeCureveMode == 1)
                    {
                        // In mode 1, x = gleft + gsensorstepWidth * index, using the same 10 px
                        // shift as the grid lines.
                        p1.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * index - 10;
                        p1.Y1 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Xvalue * 25);
                        p1.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * index - 10;
                        p1.Y2 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Xvalue * 25) + 1;
                        // Red marks the X value, blue the Y value and green the Z value. Each
                        // curve has its own previous-point holder, so the three lines never
                        // connect to each other.
                        p1.Stroke = new SolidColorBrush(Colors.Red);
                        p1.StrokeThickness = 1;
                        gsenseor.Children.Add(p1);
                        // As in the speed loop, the first sample gets only a tick, and later
                        // samples are also joined to the previous point of the same curve.
                        if (index > 0)
                        {
                            Line lineff1 = new Line();
                            lineff1.X1 = linetempXX.X1;
                            lineff1.Y1 = linetempXX.Y1;
                            lineff1.X2 = p1.X1;
                            lineff1.Y2 = p1.Y1;
                            lineff1.Stroke = new SolidColorBrush(Colors.Red);
                            lineff1.StrokeThickness = 1;
                            gsenseor.Children.Add(lineff1);
                        }
                        // The previous-point holder is updated right after its connector is drawn,
                        // for the same reason as linetemp4.
                        linetempXX = p1;
                        p1_1.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * index - 10;
                        p1_1.Y1 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Yvalue * 25);
                        p1_1.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * index - 10;
                        p1_1.Y2 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Yvalue * 25) + 1;
                        p1_1.Stroke = new SolidColorBrush(Colors.Blue);
                        p1_1.StrokeThickness = 1;
                        gsenseor.Children.Add(p1_1);
                        if (index > 0)
                        {
                            Line lineff1 = new Line();
                            lineff1.X1 = linetempYY.X1;
                            lineff1.Y1 = linetempYY.Y1;
                            lineff1.X2 = p1_1.X1;
                            lineff1.Y2 = p1_1.Y1;
                            lineff1.Stroke = new SolidColorBrush(Colors.Blue);
                            lineff1.StrokeThickness = 1;
                            gsenseor.Children.Add(lineff1);
                        }
                        linetempYY = p1_1;
                        p1_2.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * index - 10;
                        p1_2.Y1 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Zvalue * 25);
                        p1_2.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * index - 10;
                        p1_2.Y2 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Zvalue * 25) + 1;
                        p1_2.Stroke = new SolidColorBrush(Colors.Green);
                        p1_2.StrokeThickness = 1;
                        gsenseor.Children.Add(p1_2);
                        if (index > 0)
                        {
                            Line lineff1 = new Line();
                            lineff1.X1 = linetempZZ.X1;
                            lineff1.Y1 = linetempZZ.Y1;
                            lineff1.X2 = p1_2.X1;
                            lineff1.Y2 = p1_2.Y1;
                            lineff1.Stroke = new SolidColorBrush(Colors.Green);
                            lineff1.StrokeThickness = 1;
                            gsenseor.Children.Add(lineff1);
                        }
                        linetempZZ = p1_2;
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // In mode 2, x = (int)(W - gsensorareaWidth)/2 + gsensorstepWidth * (index
                        // / 5), without the -10 used in mode 1. These curves therefore start 10 px
                        // right of the left border.
                        p1.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5);
                        p1.Y1 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Xvalue * 25);
                        p1.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5);
                        p1.Y2 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Xvalue * 25) + 1;
                        p1.Stroke = new SolidColorBrush(Colors.Red);
                        p1.StrokeThickness = 1;
                        gsenseor.Children.Add(p1);

                        // For indices that share a column and sample, the connector starts and
                        // ends at the same point.
                        if (index > 0)
                        {
                            Line lineff1 = new Line();
                            lineff1.X1 = linetempXX.X1;
                            lineff1.Y1 = linetempXX.Y1;
                            lineff1.X2 = p1.X1;
                            lineff1.Y2 = p1.Y1;
                            lineff1.Stroke = new SolidColorBrush(Colors.Red);
                            lineff1.StrokeThickness = 1;
                            gsenseor.Children.Add(lineff1);
                        }
                        linetempXX = p1;
                        p1_1.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5);
                        p1_1.Y1 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Yvalue * 25);
                        p1_1.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5);
                        p1_1.Y2 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Yvalue * 25) + 1;
                        p1_1.Stroke = new SolidColorBrush(Colors.Blue);
                        p1_1.StrokeThickness = 1;
                        gsenseor.Children.Add(p1_1);
                        if (index > 0)
                        {
                            Line lineff1 = new Line();
                            lineff1.X1 = linetempYY.X1;
                            lineff1.Y1 = linetempYY.Y1;
                            lineff1.X2 = p1_1.X1;
                            lineff1.Y2 = p1_1.Y1;
                            lineff1.Stroke = new SolidColorBrush(Colors.Blue);
                            lineff1.StrokeThickness = 1;
                            gsenseor.Children.Add(lineff1);
                        }
                        linetempYY = p1_1;
                        p1_2.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5);
                        p1_2.Y1 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Zvalue * 25);
                        p1_2.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5);
                        p1_2.Y2 = ((int)gsenseor.ActualHeight - 70 - 40) - (int)(Zvalue * 25) + 1;
                        p1_2.Stroke = new SolidColorBrush(Colors.Green);
                        p1_2.StrokeThickness = 1;
                        gsenseor.Children.Add(p1_2);
                        if (index > 0)
                        {
                            Line lineff1 = new Line();
                            lineff1.X1 = linetempZZ.X1;
                            lineff1.Y1 = linetempZZ.Y1;
                            lineff1.X2 = p1_2.X1;
                            lineff1.Y2 = p1_2.Y1;
                            lineff1.Stroke = new SolidColorBrush(Colors.Green);
                            lineff1.StrokeThickness = 1;
                            gsenseor.Children.Add(lineff1);
                        }
                        linetempZZ = p1_2;

                        // In mode 2 the vertical line ZSpeed_gsensor is moved on each sample to
                        // column (index / 5) times Postion, spanning the full band from H-60 to
                        // H-160.
                        ZSpeed_gsensor.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5) * Postion;
                        ZSpeed_gsensor.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                        ZSpeed_gsensor.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (index / 5) * Postion;
                        ZSpeed_gsensor.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
                        ZSpeed_gsensor.Stroke = new SolidColorBrush(Colors.White);
                        ZSpeed_gsensor.StrokeThickness = 1;
                        // The Contains check adds the field-held line only once per redraw; a
                        // second add would throw.
                        if (!gsenseor.Children.Contains(ZSpeed_gsensor))
                            gsenseor.Children.Add(ZSpeed_gsensor);
                    }


                }
                // ZSpeed is placed at x 30 as a 40 px vertical line from H-90 up to H-130 in
                // speedpaint's coordinates; this method does not add it to a panel.
                ZSpeed.X1 = 30;
                ZSpeed.Y1 = (int)speedpaint.ActualHeight - 50 - 40;
                ZSpeed.X2 = 30;
                ZSpeed.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 40;
                linetemp.Stroke = new SolidColorBrush(Colors.White);
                linetemp.StrokeThickness = 1;

                // After the curves are drawn, ZSpeed_gsensor is reset to the left border of the
                // G-sensor grid. Any position set during a mode 2 loop is therefore replaced.
                ZSpeed_gsensor.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                ZSpeed_gsensor.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
                ZSpeed_gsensor.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                ZSpeed_gsensor.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
                // When the mode 2 loop has already re-added the line, the Contains check skips the
                // add and avoids a duplicate-parent exception.
                if (!gsenseor.Children.Contains(ZSpeed_gsensor))
                    gsenseor.Children.Add(ZSpeed_gsensor);
                // elisp is a 10x10 marker added last, so it draws over the grid and the speed
                // curve at the same ZIndex.
                elisp.Width = 10;
                elisp.Height = 10;

                elisp.Stroke = new SolidColorBrush(Colors.White);
                elisp.Fill = new SolidColorBrush(Colors.White);
                // Offsetting Canvas.Left and Canvas.Top by 5 centres the marker on (elispleft,
                // elisptop), the bottom-left corner of the speed grid. For example, (60, 140)
                // places it at (55, 135).
                elisp.SetValue(Canvas.LeftProperty, (double)elispleft - 5);
                elisp.SetValue(Canvas.TopProperty, (double)(elisptop - 5));
                speedpaint.Children.Add(elisp);
            }
            catch (Exception)
            {
                // Any failure in the redraw leaves the charts partly drawn until the next size
                // change calls this method again.
                return;
            }
        }
    }
}
