/*
 * Redraws two charts from the samples in gpsData: speed against time on the speedpaint panel, and
 * three acceleration traces on the gsenseor panel. The one method clears both panels, draws a
 * white grid on each, picks a time scale from totalSecs and a speed scale from the highest
 * recorded speed, and stores these choices in TimeCureveMode and SpeedCureveMode. It then plots
 * one dot per sample and joins each dot to the one before it. The two mode fields must be set
 * before the plotting loops read them, so the label blocks always run first. Last, it puts the
 * marker at the speed chart's origin.
 */
using System;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using CefSharp;
using CefSharp.Wpf;
using MahApps.Metro.Controls;
using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;




using System.Data.SqlClient;


namespace WpfApplication1
{
    /// <summary>
    /// MainWindow.xaml 
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Rebuilds every child of speedpaint and gsenseor from scratch, so it can be called again
        /// whenever the panel sizes or the data change. Each position comes from the panels'
        /// ActualWidth and ActualHeight at the moment of the call. It reads gpsData up to
        /// totalPoints, along with totalSecs, unitindex, speedareaWidth, speedstepWidth,
        /// gsensorareaWidth, gsensorstepWidth and Postion. It writes elispleft, elisptop,
        /// TimeCureveMode and SpeedCureveMode, which other code may read afterwards.
        /// </summary>
        public void resize()
        {
            // All of the redraw sits in one try block, and its catch discards the exception. An
            // out-of-range index into gpsData, a null field or any other failure therefore ends
            // the redraw at that step, and the panels show only what was added before it.
            try
            {
                // Marker position: the left edge of the speed grid and its bottom line. The left
                // edge splits the free width evenly on both sides and adds 10 px; the bottom line
                // is at ActualHeight - 60. For ActualWidth 400 and speedareaWidth 300 this gives
                // (400 - 300) / 2 + 10 = 60, and for ActualHeight 200 the top is 140. Both values
                // are used at the end to place elisp.
                elispleft = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                elisptop = (int)speedpaint.ActualHeight - 20 - 40;

                // Puts test1 and test at z-index 2 in their parent panel, so they draw above
                // sibling elements that keep a lower z-index.
                System.Windows.Controls.Panel.SetZIndex(this.test1, 2);
                System.Windows.Controls.Panel.SetZIndex(this.test, 2);
                // Same value as elispleft. Each horizontal grid line and each interior tick of the
                // speed chart starts at this x.
                int startpoint = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                // Prints the left edge to the console for tracing only; no other step depends on
                // this output.
                if (startpoint >0)
                {
                    Console.WriteLine(startpoint.ToString());
                }

                // Both panels are emptied first, so each call starts from a blank surface and
                // nothing from an earlier call is doubled. Field elements such as txtunit and
                // elisp are added back further down; adding them without this clear would fail,
                // because they would already be children.
                speedpaint.Children.Clear();
                gsenseor.Children.Clear();

                System.Windows.Shapes.Line lshaper180 = new System.Windows.Shapes.Line();
                System.Windows.Shapes.Line scalarptail = new System.Windows.Shapes.Line();
              
              
                // Left border of the speed grid. It runs from the bottom line at ActualHeight - 60
                // up to the top line at ActualHeight - 160, so the grid is always 100 px tall,
                // whatever the panel height.
                scalarptail.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                scalarptail.Y1 = (int)(speedpaint.ActualHeight - 20 - 40);
                scalarptail.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                scalarptail.Y2 = (int)(speedpaint.ActualHeight - 50 - 40 - 70);
                scalarptail.Stroke = new SolidColorBrush(Colors.White);
                scalarptail.StrokeThickness = 1;
                speedpaint.Children.Add(scalarptail);

                for (int i = 0; i <= 5; i++)
                {
                    System.Windows.Shapes.Line lshaper = new System.Windows.Shapes.Line();
                    lshaper.X1 = startpoint;
                    lshaper.Y1 = (int)(speedpaint.ActualHeight - 120 - 40 + 20 * i);
                    // The right end of each line is the left edge plus speedareaWidth, the same x
                    // as the right border drawn after the ticks.
                    lshaper.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                    lshaper.Y2 = (int)(speedpaint.ActualHeight - 120 - 40 + 20 * i);
                    lshaper.Stroke = new SolidColorBrush(Colors.White);
                    lshaper.StrokeThickness = 1;
                    speedpaint.Children.Add(lshaper);

                }


                // Interior vertical ticks at one to four fifths of speedareaWidth. With the two
                // borders, the grid has five columns, one for each time label. For speedareaWidth
                // 300 and startpoint 60, the ticks fall at x = 120, 180, 240 and 300.
                for (int i = 1; i < 5; i++)
                {
                    System.Windows.Shapes.Line lshaper = new System.Windows.Shapes.Line();
                    lshaper.X1 = startpoint + i * (speedareaWidth / 5);
                    lshaper.Y1 = (int)(speedpaint.ActualHeight - 20 - 40);
                    lshaper.X2 = startpoint + i * (speedareaWidth / 5);
                    lshaper.Y2 = (int)(speedpaint.ActualHeight - 50 - 40 - 70);
                    lshaper.Stroke = new SolidColorBrush(Colors.White);
                    lshaper.StrokeThickness = 1;
                    speedpaint.Children.Add(lshaper);
                }
                // Right border of the grid at the left edge plus speedareaWidth. It spans the same
                // 100 px as the left border.
                System.Windows.Shapes.Line lshape00 = new System.Windows.Shapes.Line();
                lshape00.X1 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                lshape00.Y1 = (int)(speedpaint.ActualHeight - 20 - 40);
                lshape00.X2 = (int)(speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                lshape00.Y2 = (int)(speedpaint.ActualHeight - 50 - 40 - 70);
                lshape00.Stroke = new SolidColorBrush(Colors.White);
                lshape00.StrokeThickness = 1;
                speedpaint.Children.Add(lshape00);

                // Range scan over the first totalPoints samples. The first sample seeds both
                // extremes, and later samples can only widen them. When totalPoints is zero the
                // loop does not run, v_max stays 0, and the 0–50 scale is chosen below.
                uint v_max = 0;
                uint v_min = 0;
                uint v_uu = 0;

                for (int i = 0; i < totalPoints; i++)
                {
                    // Each speed is multiplied by 1.852 (the same factor the curve uses for km/h)
                    // and truncated to a whole number. The scale decision below is therefore made
                    // on km/h values, whichever display unit is selected.
                    v_uu = (uint)(gpsData[i].rmcinfo.sudu * 1.852);
                    if (i == 0)
                    {
                        v_max = v_uu;
                        v_min = v_uu;
                    }
                    else
                    {
                        if (v_uu > v_max)
                            v_max = v_uu;

                        if (v_uu < v_min)
                            v_min = v_uu;
                    }
                }

                // Whole-number maximum. Its only use is to choose one of the four speed scales
                // below.
                int max_speed_display = (int)(v_max * 1.0);

                // txtunit is a field element that is put back after the clear. Its text is set
                // only when unitindex is "1" (km/h) or "2" (mph); any other value keeps whatever
                // Content it already had.
                txtunit.FontSize = 8;
                // Aligned with the grid's left edge at the top of the panel.
                txtunit.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 + 10, 0, 0, 0);
                // A null unitindex would throw here, and the catch would end the redraw with only
                // the grid drawn.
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

                // Time-axis choice. Up to 300 s, the labels 12 to 60 go under the four interior
                // ticks and the right border, and TimeCureveMode becomes 1, one x step per sample.
                // From 301 to 1200 s, the labels are in minutes and the mode becomes 2. Above 1200
                // s, no labels are drawn and TimeCureveMode keeps its value from before this call.
                // That value decides whether the curves below are drawn at all.
                if (totalSecs <= 300)
                {
                    System.Windows.Controls.Label lblspeedtxt0 = new System.Windows.Controls.Label();
                    lblspeedtxt0.FontSize = 8;

                    // Label k sits under tick k, at left edge - 20 + k * speedareaWidth / 5 + 14,
                    // and 130 px from the top. For ActualWidth 400 and speedareaWidth 300, the
                    // first label's left margin is 50 - 20 + 60 + 14 = 104.
                    lblspeedtxt0.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 + 14, 130, 0, 0);
                    lblspeedtxt0.Content = "12";
                    lblspeedtxt0.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt1 = new System.Windows.Controls.Label();
                    lblspeedtxt1.FontSize = 8;

                    lblspeedtxt1.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 2 + 14, 130, 0, 10);
                    lblspeedtxt1.Content = "24";
                    lblspeedtxt1.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt2 = new System.Windows.Controls.Label();
                    lblspeedtxt2.FontSize = 8;

                    lblspeedtxt2.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 3 + 14, 130, 0, 10);
                    lblspeedtxt2.Content = "36";
                    lblspeedtxt2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeedtxt3 = new System.Windows.Controls.Label();
                    lblspeedtxt3.FontSize = 8;

                    lblspeedtxt3.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 4 + 14, 130, 0, 10);
                    lblspeedtxt3.Content = "48";
                    lblspeedtxt3.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt4 = new System.Windows.Controls.Label();
                    lblspeedtxt4.FontSize = 8;

                    lblspeedtxt4.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 14, 130, 0, 10);
                    lblspeedtxt4.Content = "60";
                    lblspeedtxt4.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt5 = new System.Windows.Controls.Label();
                    lblspeedtxt5.FontSize = 8;

                    // The unit text "s" goes 12 px further right than the last number, so it sits
                    // beyond the right border.
                    lblspeedtxt5.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 22 + 4, 130, 0, 10);
                    lblspeedtxt5.Content = "s";
                    lblspeedtxt5.Foreground = new SolidColorBrush(Colors.White);

                    speedpaint.Children.Add(lblspeedtxt0);
                    speedpaint.Children.Add(lblspeedtxt1);
                    speedpaint.Children.Add(lblspeedtxt2);
                    speedpaint.Children.Add(lblspeedtxt3);
                    speedpaint.Children.Add(lblspeedtxt4);
                    speedpaint.Children.Add(lblspeedtxt5);
                    // The speed plotting loop reads this value to decide how many samples map to
                    // one x step.
                    TimeCureveMode = 1;
                }
                else if (totalSecs > 300 && totalSecs <= 1200)
                {
                    // Minute labels are placed from a fixed width of 240 with fixed 60 px steps,
                    // not from speedareaWidth. For ActualWidth 400, the first one starts at (400 -
                    // 240) / 2 - 20 + 60 + 14 = 134.
                    System.Windows.Controls.Label lblspeedtxt0 = new System.Windows.Controls.Label();
                    lblspeedtxt0.FontSize = 8;

                    lblspeedtxt0.Margin = new Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 60 + 14, 130, 0, 0);
                    lblspeedtxt0.Content = "5";
                    lblspeedtxt0.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt1 = new System.Windows.Controls.Label();
                    lblspeedtxt1.FontSize = 8;

                    lblspeedtxt1.Margin = new Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 120 + 14, 130, 0, 10);
                    lblspeedtxt1.Content = "10";
                    lblspeedtxt1.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt2 = new System.Windows.Controls.Label();
                    lblspeedtxt2.FontSize = 8;

                    lblspeedtxt2.Margin = new Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 180 + 14, 130, 0, 10);
                    lblspeedtxt2.Content = "15";
                    lblspeedtxt2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeedtxt3 = new System.Windows.Controls.Label();
                    lblspeedtxt3.FontSize = 8;

                    lblspeedtxt3.Margin = new Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 14, 130, 0, 10);
                    lblspeedtxt3.Content = "20";
                    lblspeedtxt3.Foreground = new SolidColorBrush(Colors.White);



                    // Only four numbers are drawn in this range, followed by the unit text "min".
                    System.Windows.Controls.Label lblspeedtxt5 = new System.Windows.Controls.Label();
                    lblspeedtxt5.FontSize = 8;

                    lblspeedtxt5.Margin = new Thickness((int)(speedpaint.ActualWidth - 240) / 2 - 20 + 240 + 22, 130, 0, 10);
                    lblspeedtxt5.Content = "min";
                    lblspeedtxt5.Foreground = new SolidColorBrush(Colors.White);

                    speedpaint.Children.Add(lblspeedtxt0);
                    speedpaint.Children.Add(lblspeedtxt1);
                    speedpaint.Children.Add(lblspeedtxt2);
                    speedpaint.Children.Add(lblspeedtxt3);

                    speedpaint.Children.Add(lblspeedtxt5);
                    // In mode 2, the plotting loop reuses the first sample of each group of five
                    // and moves x forward once per group.
                    TimeCureveMode = 2;
                }
                // Speed-axis choice. The highest km/h value picks a full scale of 50, 100, 150 or
                // 200 and records it as SpeedCureveMode 1 to 4. The four ranges cover every
                // integer, so exactly one branch always runs. Each branch's six labels stand at
                // tops 120, 100, 80, 60, 40 and 25, reading from 0 up to the full scale in fifths.
                // For a maximum of 72, the second branch runs and the labels read 0, 20, 40, 60,
                // 80 and 100.
                if (max_speed_display <= 49)
                {
                    System.Windows.Controls.Label lblspeed = new System.Windows.Controls.Label();
                    lblspeed.FontSize = 8;

                    // All speed labels share one x, 10 px left of the grid's left edge, so
                    // together they read as a vertical axis.
                    lblspeed.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    lblspeed.Content = "30";
                    lblspeed.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed1 = new System.Windows.Controls.Label();
                    lblspeed1.FontSize = 8;

                    lblspeed1.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    lblspeed1.Content = "20";
                    lblspeed1.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeed2 = new System.Windows.Controls.Label();
                    lblspeed2.FontSize = 8;

                    lblspeed2.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    lblspeed2.Content = "10";
                    lblspeed2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed3 = new System.Windows.Controls.Label();
                    lblspeed3.FontSize = 8;

                    lblspeed3.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    lblspeed3.Content = "0";
                    lblspeed3.Foreground = new SolidColorBrush(Colors.White);



                    System.Windows.Controls.Label lblspeed4 = new System.Windows.Controls.Label();
                    lblspeed4.FontSize = 8;

                    lblspeed4.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    lblspeed4.Content = "40";
                    lblspeed4.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed5 = new System.Windows.Controls.Label();
                    lblspeed5.FontSize = 8;

                    // The top label sits at 25, 15 px above the one below it, while the others are
                    // spaced 20 px apart.
                    lblspeed5.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    lblspeed5.Content = "50";
                    lblspeed5.Foreground = new SolidColorBrush(Colors.White);



                    speedpaint.Children.Add(lblspeed);
                    speedpaint.Children.Add(lblspeed1);
                    speedpaint.Children.Add(lblspeed2);
                    speedpaint.Children.Add(lblspeed3);
                    speedpaint.Children.Add(lblspeed4);
                    speedpaint.Children.Add(lblspeed5);
                    // Full scale 50: the plotting loop divides the usable height by 50 to get
                    // pixels per unit.
                    SpeedCureveMode = 1;
                }
                else if ((max_speed_display > 49) && (max_speed_display <= 99))
                {
                    System.Windows.Controls.Label lblspeed = new System.Windows.Controls.Label();
                    lblspeed.FontSize = 8;

                    lblspeed.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    lblspeed.Content = "60";
                    lblspeed.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed1 = new System.Windows.Controls.Label();
                    lblspeed1.FontSize = 8;

                    lblspeed1.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    lblspeed1.Foreground = new SolidColorBrush(Colors.White);
                    lblspeed1.Content = "40";


                    System.Windows.Controls.Label lblspeed2 = new System.Windows.Controls.Label();
                    lblspeed2.FontSize = 8;

                    lblspeed2.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    lblspeed2.Content = "20";
                    lblspeed2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed3 = new System.Windows.Controls.Label();
                    lblspeed3.FontSize = 8;

                    lblspeed3.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    lblspeed3.Content = "0";
                    lblspeed3.Foreground = new SolidColorBrush(Colors.White);



                    System.Windows.Controls.Label lblspeed4 = new System.Windows.Controls.Label();
                    lblspeed4.FontSize = 8;

                    lblspeed4.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    lblspeed4.Content = "80";
                    lblspeed4.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed5 = new System.Windows.Controls.Label();
                    lblspeed5.FontSize = 8;

                    lblspeed5.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    lblspeed5.Content = "100";
                    lblspeed5.Foreground = new SolidColorBrush(Colors.White);



                    speedpaint.Children.Add(lblspeed);
                    speedpaint.Children.Add(lblspeed1);
                    speedpaint.Children.Add(lblspeed2);
                    speedpaint.Children.Add(lblspeed3);
                    speedpaint.Children.Add(lblspeed4);
                    speedpaint.Children.Add(lblspeed5);
                    // Full scale 100: the plotting loop divides the usable height by 100.
                    SpeedCureveMode = 2;
                }
                else if ((max_speed_display > 99) && (max_speed_display <= 149))
                {
                    System.Windows.Controls.Label lblspeed = new System.Windows.Controls.Label();
                    lblspeed.FontSize = 8;

                    lblspeed.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    lblspeed.Content = "90";
                    lblspeed.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed1 = new System.Windows.Controls.Label();
                    lblspeed1.FontSize = 8;

                    lblspeed1.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    lblspeed1.Foreground = new SolidColorBrush(Colors.White);
                    lblspeed1.Content = "60";


                    System.Windows.Controls.Label lblspeed2 = new System.Windows.Controls.Label();
                    lblspeed2.FontSize = 8;

                    lblspeed2.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    lblspeed2.Content = "30";
                    lblspeed2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed3 = new System.Windows.Controls.Label();
                    lblspeed3.FontSize = 8;

                    lblspeed3.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    lblspeed3.Content = "0";
                    lblspeed3.Foreground = new SolidColorBrush(Colors.White);



                    System.Windows.Controls.Label lblspeed4 = new System.Windows.Controls.Label();
                    lblspeed4.FontSize = 8;

                    lblspeed4.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    lblspeed4.Content = "120";
                    lblspeed4.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed5 = new System.Windows.Controls.Label();
                    lblspeed5.FontSize = 8;

                    lblspeed5.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    lblspeed5.Content = "150";
                    lblspeed5.Foreground = new SolidColorBrush(Colors.White);



                    speedpaint.Children.Add(lblspeed);
                    speedpaint.Children.Add(lblspeed1);
                    speedpaint.Children.Add(lblspeed2);
                    speedpaint.Children.Add(lblspeed3);
                    speedpaint.Children.Add(lblspeed4);
                    speedpaint.Children.Add(lblspeed5);
                    // Full scale 150: the plotting loop divides the usable height by 150.
                    SpeedCureveMode = 3;
                }
                else if (max_speed_display > 149)
                {
                    System.Windows.Controls.Label lblspeed = new System.Windows.Controls.Label();
                    lblspeed.FontSize = 8;

                    lblspeed.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 60, 0, 0);
                    lblspeed.Content = "120";
                    lblspeed.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed1 = new System.Windows.Controls.Label();
                    lblspeed1.FontSize = 8;

                    lblspeed1.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 80, 0, 0);
                    lblspeed1.Content = "80";
                    lblspeed1.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeed2 = new System.Windows.Controls.Label();
                    lblspeed2.FontSize = 8;

                    lblspeed2.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 100, 0, 0);
                    lblspeed2.Content = "40";
                    lblspeed2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed3 = new System.Windows.Controls.Label();
                    lblspeed3.FontSize = 8;

                    lblspeed3.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 120, 0, 0);
                    lblspeed3.Content = "0";
                    lblspeed3.Foreground = new SolidColorBrush(Colors.White);



                    System.Windows.Controls.Label lblspeed4 = new System.Windows.Controls.Label();
                    lblspeed4.FontSize = 8;

                    lblspeed4.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 40, 0, 0);
                    lblspeed4.Content = "160";
                    lblspeed4.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeed5 = new System.Windows.Controls.Label();
                    lblspeed5.FontSize = 8;

                    lblspeed5.Margin = new Thickness((int)(speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + 10, 25, 0, 0);
                    lblspeed5.Content = "200";
                    lblspeed5.Foreground = new SolidColorBrush(Colors.White);



                    speedpaint.Children.Add(lblspeed);
                    speedpaint.Children.Add(lblspeed1);
                    speedpaint.Children.Add(lblspeed2);
                    speedpaint.Children.Add(lblspeed3);
                    speedpaint.Children.Add(lblspeed4);
                    speedpaint.Children.Add(lblspeed5);
                    // Full scale 200: the plotting loop divides the usable height by 200.
                    SpeedCureveMode = 4;
                }

                // Trace output of the chosen maximum; nothing reads it.
                Console.WriteLine("max v =" + max_speed_display.ToString());
                // lshaper2 holds the dot drawn for the previous sample, so each new dot can be
                // joined to it. Its first value is never read, because joining starts at i = 1.
                System.Windows.Shapes.Line lshaper2 = new System.Windows.Shapes.Line();
                double accX = 0;
                double accY = 0;
                double accZ = 0;
                // Speed curve: one pass over all samples. Each sample becomes a white dot, 1 px
                // tall, at its x step. From the second sample on, a line joins the previous dot to
                // the new one, so the result reads as a polyline.
                for (int i = 0; i < totalPoints; i++)
                {
                    System.Windows.Shapes.Line lshaper1 = new System.Windows.Shapes.Line();
                    accX = 0;
                    accY = 0;
                    accZ = 0;
                    if (TimeCureveMode == 1)
                    {
                        // Mode 1 plots every sample, reading the stored speed before unit
                        // conversion.
                        v_uu = (uint)(gpsData[i].rmcinfo.sudu);
                        accX = gpsData[i].gs_data.Xacc / 49.0;
                        accY = gpsData[i].gs_data.Yacc / 49.0;
                        accZ = gpsData[i].gs_data.Zacc / 49.0;
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // Mode 2 rounds the index down to a multiple of five, so samples 0–4 all
                        // read sample 0, samples 5–9 read sample 5, and so on. These five repeats
                        // also share one x position, so they redraw the same dot, and the lines
                        // joining them have zero length.
                        v_uu = (uint)(gpsData[(i)/ 5*5 ].rmcinfo.sudu);
                        accX = gpsData[(i) / 5 * 5].gs_data.Xacc / 49.0;
                        accY = gpsData[(i) / 5 * 5 ].gs_data.Yacc / 49.0;
                        accZ = gpsData[(i) / 5 * 5 ].gs_data.Zacc / 49.0;
                    }

                    // Conversion for display. unitindex "1" gives km/h (× 1.852), and every other
                    // value converts further to mph with the factor 0.621372. A stored speed of 10
                    // gives 18.52 km/h, or about 11.5 mph.
                    float v = 0;
                    if (unitindex.Equals("1"))
                    {
                        v = (float)(v_uu * 1.852);
                    }
                    else
                    {
                        v = (float)(v_uu * 1.852 * 0.621372);
                    }



                    // Only modes 1 and 2 draw. With any other TimeCureveMode, the loop runs to the
                    // end without adding anything.
                    if (TimeCureveMode == 1 || TimeCureveMode == 2)
                    {
                        // x = left edge + speedstepWidth × the step number, which is i in mode 1
                        // and i / 5 in mode 2. For ActualWidth 400, speedareaWidth 300 and
                        // speedstepWidth 1, sample 7 in mode 2 lands at 50 + 1 * 1 + 10 = 61.
                        lshaper1.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedstepWidth * (TimeCureveMode == 2 ? i / 5 : i) + 10;
                        // y = the bottom line (ActualHeight - 60) minus v, scaled so that the full
                        // scale spans ActualHeight - 100 px. For ActualHeight 200, scale 50 and v
                        // = 25: 100 / 50 = 2 px per unit, 25 * 2 = 50, and y = 140 - 50 = 90,
                        // halfway up the grid.
                        if (SpeedCureveMode == 1)
                        {
                            lshaper1.Y1 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50.0)));
                        }
                        else if (SpeedCureveMode == 2)
                        {
                            lshaper1.Y1 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100.0)));
                        }
                        else if (SpeedCureveMode == 3)
                        {
                            // Same formula with a full scale of 150. For ActualHeight 200 and v =
                            // 75: 100 / 150 * 75 = 50 px, so again y = 90.
                            lshaper1.Y1 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150.0)));
                        }
                        else if (SpeedCureveMode == 4)
                        {
                            lshaper1.Y1 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200.0)));
                        }

                        lshaper1.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedstepWidth * (TimeCureveMode == 2 ? i / 5 : i) + 10;

                        // Y2 is one pixel below Y1, so each dot is a 1 px vertical stub at the
                        // sample's position.
                        if (SpeedCureveMode == 1)
                        {
                            lshaper1.Y2 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50.0))) + 1;


                        }
                        else if (SpeedCureveMode == 2)
                        {
                            lshaper1.Y2 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100.0))) + 1;
                        }
                        else if (SpeedCureveMode == 3)
                        {
                            lshaper1.Y2 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150.0))) + 1;

                        }
                        else if (SpeedCureveMode == 4)
                        {
                            lshaper1.Y2 = (int)(speedpaint.ActualHeight - 30 - 40 + 10) - ((int)(v * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200.0))) + 1;
                        }

                        lshaper1.Stroke = new SolidColorBrush(Colors.White);
                        lshaper1.StrokeThickness = 1;
                        // The dot is added before its joining segment, and both go to speedpaint.
                        speedpaint.Children.Add(lshaper1);




                        // From the second sample on, a segment runs from the previous dot's top
                        // end to this dot's top end. The first sample has nothing to join to.
                        if (i > 0)
                        {
                            System.Windows.Shapes.Line lshaperds12 = new System.Windows.Shapes.Line();
                        
                            lshaperds12.X1 = lshaper2.X1;
                            lshaperds12.Y1 = lshaper2.Y1;
                            lshaperds12.X2 = lshaper1.X1;
                            lshaperds12.Y2 = lshaper1.Y1;
                            lshaperds12.Stroke = new SolidColorBrush(Colors.White);
                            lshaperds12.StrokeThickness = 1;
                            speedpaint.Children.Add(lshaperds12);
                        }

                        
                        // The current dot becomes the previous one for the next sample.
                        lshaper2 = lshaper1;
                    }
                }



                gsenseor.Children.Clear();
                // Bottom border, the level a reading of -1G reaches.
                System.Windows.Shapes.Line lshapess01 = new System.Windows.Shapes.Line();
                lshapess01.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                lshapess01.Y1 = (int)(gsenseor.ActualHeight - 20 - 40);
                lshapess01.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                lshapess01.Y2 = (int)(gsenseor.ActualHeight - 20 - 40);
                lshapess01.Stroke = new SolidColorBrush(Colors.White);
                lshapess01.StrokeThickness = 1;
                gsenseor.Children.Add(lshapess01);

                // Top border, the level a reading of +1G reaches.
                System.Windows.Shapes.Line lshapess02 = new System.Windows.Shapes.Line();
                lshapess02.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                lshapess02.Y1 = (int)(gsenseor.ActualHeight - 120 - 40);
                lshapess02.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                lshapess02.Y2 = (int)(gsenseor.ActualHeight - 120 - 40);
                lshapess02.Stroke = new SolidColorBrush(Colors.White);
                lshapess02.StrokeThickness = 1;
                gsenseor.Children.Add(lshapess02);


                // Lowest inner line, 25 px above the bottom.
                System.Windows.Shapes.Line lshapess11 = new System.Windows.Shapes.Line();
                lshapess11.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                lshapess11.Y1 = (int)(gsenseor.ActualHeight - 45 - 40);
                lshapess11.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                lshapess11.Y2 = (int)(gsenseor.ActualHeight - 45 - 40);
                lshapess11.Stroke = new SolidColorBrush(Colors.White);
                lshapess11.StrokeThickness = 1;
                gsenseor.Children.Add(lshapess11);

                // Middle line at ActualHeight - 110, where zero acceleration is drawn, next to the
                // " 0" label.
                System.Windows.Shapes.Line lshapess12 = new System.Windows.Shapes.Line();
                lshapess12.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                lshapess12.Y1 = (int)(gsenseor.ActualHeight - 70 - 40);
                lshapess12.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                lshapess12.Y2 = (int)(gsenseor.ActualHeight - 70 - 40);
                lshapess12.Stroke = new SolidColorBrush(Colors.White);
                lshapess12.StrokeThickness = 1;
                gsenseor.Children.Add(lshapess12);

                // Highest inner line, 25 px below the top.
                System.Windows.Shapes.Line lshapess13 = new System.Windows.Shapes.Line();
                lshapess13.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                lshapess13.Y1 = (int)(gsenseor.ActualHeight - 95 - 40);
                lshapess13.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                lshapess13.Y2 = (int)(gsenseor.ActualHeight - 95 - 40);
                lshapess13.Stroke = new SolidColorBrush(Colors.White);
                lshapess13.StrokeThickness = 1;
                gsenseor.Children.Add(lshapess13);


                // Left and right borders span the full 100 px height of the grid.
                System.Windows.Shapes.Line lshapess21 = new System.Windows.Shapes.Line();
                lshapess21.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                lshapess21.Y1 = (int)(gsenseor.ActualHeight - 20 - 40);
                lshapess21.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                lshapess21.Y2 = (int)(gsenseor.ActualHeight - 120 - 40);
                lshapess21.Stroke = new SolidColorBrush(Colors.White);
                lshapess21.StrokeThickness = 1;
                gsenseor.Children.Add(lshapess21);


                System.Windows.Shapes.Line lshapess22 = new System.Windows.Shapes.Line();
                lshapess22.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                lshapess22.Y1 = (int)(gsenseor.ActualHeight - 20 - 40);
                lshapess22.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
                lshapess22.Y2 = (int)(gsenseor.ActualHeight - 120 - 40);
                lshapess22.Stroke = new SolidColorBrush(Colors.White);
                lshapess22.StrokeThickness = 1;
                gsenseor.Children.Add(lshapess22);


                // Four interior verticals at fifths of gsensorareaWidth, like the speed grid. For
                // gsensorareaWidth 300, they sit 60, 120, 180 and 240 px right of the left border.
                for (int i = 1; i < 5; i++)
                {
                    System.Windows.Shapes.Line lshapess1 = new System.Windows.Shapes.Line();
                    lshapess1.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * i - 10;
                    lshapess1.Y1 = (int)(gsenseor.ActualHeight - 20 - 40);
                    lshapess1.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * i - 10;
                    lshapess1.Y2 = (int)(gsenseor.ActualHeight - 120 - 40);
                    lshapess1.Stroke = new SolidColorBrush(Colors.White);
                    lshapess1.StrokeThickness = 1;
                    gsenseor.Children.Add(lshapess1);
                }
                // Axis labels at the right border: +1G near the top line, 0 by the middle line and
                // -1G near the bottom. This matches the ±50 px that a raw reading of ±1000
                // produces in the plotting loop below.
                System.Windows.Controls.Label lblspeedUpGs = new System.Windows.Controls.Label();

                lblspeedUpGs.FontSize = 8;
                lblspeedUpGs.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 10, 0, 0);
                lblspeedUpGs.Content = "+1G";
                lblspeedUpGs.Foreground = new SolidColorBrush(Colors.White);


                System.Windows.Controls.Label lblspeedOriGs = new System.Windows.Controls.Label();
                lblspeedOriGs.FontSize = 8;
                lblspeedOriGs.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 58, 0, 0);
                lblspeedOriGs.Content = " 0";
                lblspeedOriGs.Foreground = new SolidColorBrush(Colors.White);

                System.Windows.Controls.Label lblspeedDownGs = new System.Windows.Controls.Label();
                lblspeedDownGs.FontSize = 8;
                lblspeedDownGs.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 105, 0, 0);
                lblspeedDownGs.Content = "-1G";
                lblspeedDownGs.Foreground = new SolidColorBrush(Colors.White);

                gsenseor.Children.Add(lblspeedUpGs);
                gsenseor.Children.Add(lblspeedOriGs);
                gsenseor.Children.Add(lblspeedDownGs);

                // The time labels repeat the speed chart's choice, shifted 10 px left to follow
                // this grid and placed 110 px from the top. The first branch sets TimeCureveMode
                // to 1 again; the second leaves the 2 set earlier. Above 1200 s, no labels are
                // drawn here either.
                if (totalSecs <= 300)
                {
                    System.Windows.Controls.Label lblspeedtxt0 = new System.Windows.Controls.Label();
                    lblspeedtxt0.FontSize = 8;

                    lblspeedtxt0.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 + 14 - 10, (int)110, 0, 0);
                    lblspeedtxt0.Content = "12";
                    lblspeedtxt0.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt1 = new System.Windows.Controls.Label();
                    lblspeedtxt1.FontSize = 8;

                    lblspeedtxt1.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 2 + 14 - 10, 110, 0, 10);
                    lblspeedtxt1.Content = "24";
                    lblspeedtxt1.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt2 = new System.Windows.Controls.Label();
                    lblspeedtxt2.FontSize = 8;

                    lblspeedtxt2.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 3 + 14 - 10, 110, 0, 10);
                    lblspeedtxt2.Content = "36";
                    lblspeedtxt2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeedtxt3 = new System.Windows.Controls.Label();
                    lblspeedtxt3.FontSize = 8;

                    lblspeedtxt3.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 4 + 14 - 10, 110, 0, 10);
                    lblspeedtxt3.Content = "48";
                    lblspeedtxt3.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt4 = new System.Windows.Controls.Label();
                    lblspeedtxt4.FontSize = 8;

                    lblspeedtxt4.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth + 14 - 10, 110, 0, 10);
                    lblspeedtxt4.Content = "60";
                    lblspeedtxt4.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt5 = new System.Windows.Controls.Label();
                    lblspeedtxt5.FontSize = 8;

                    // The unit text "s" goes 14 px right of the last number, beyond the right
                    // border.
                    lblspeedtxt5.Margin = new Thickness((int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth + 24 - 10 + 4, 110, 0, 10);
                    lblspeedtxt5.Content = "s";
                    lblspeedtxt5.Foreground = new SolidColorBrush(Colors.White);

                    gsenseor.Children.Add(lblspeedtxt0);
                    gsenseor.Children.Add(lblspeedtxt1);
                    gsenseor.Children.Add(lblspeedtxt2);
                    gsenseor.Children.Add(lblspeedtxt3);
                    gsenseor.Children.Add(lblspeedtxt4);
                    gsenseor.Children.Add(lblspeedtxt5);
                    TimeCureveMode = 1;
                }
                else if (totalSecs > 300 && totalSecs <= 1200)
                {
                    System.Windows.Controls.Label lblspeedtxt0 = new System.Windows.Controls.Label();
                    lblspeedtxt0.FontSize = 8;

                    // Minute labels here use a fixed width of 300 and a top of 165, with the same
                    // 60 px steps as on the speed chart. For ActualWidth 400, the first starts at
                    // 50 - 20 + 60 + 14 = 104.
                    lblspeedtxt0.Margin = new Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 60 + 14, (int)165, 0, 0);
                    lblspeedtxt0.Content = "5";
                    lblspeedtxt0.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt1 = new System.Windows.Controls.Label();
                    lblspeedtxt1.FontSize = 8;

                    lblspeedtxt1.Margin = new Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 120 + 14, (int)165, 0, 10);
                    lblspeedtxt1.Content = "10";
                    lblspeedtxt1.Foreground = new SolidColorBrush(Colors.White);


                    System.Windows.Controls.Label lblspeedtxt2 = new System.Windows.Controls.Label();
                    lblspeedtxt2.FontSize = 8;

                    lblspeedtxt2.Margin = new Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 180 + 14, (int)165, 0, 10);
                    lblspeedtxt2.Content = "15";
                    lblspeedtxt2.Foreground = new SolidColorBrush(Colors.White);

                    System.Windows.Controls.Label lblspeedtxt3 = new System.Windows.Controls.Label();
                    lblspeedtxt3.FontSize = 8;

                    lblspeedtxt3.Margin = new Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 240 + 14, (int)165, 0, 10);
                    lblspeedtxt3.Content = "20";
                    lblspeedtxt3.Foreground = new SolidColorBrush(Colors.White);



                    System.Windows.Controls.Label lblspeedtxt5 = new System.Windows.Controls.Label();
                    lblspeedtxt5.FontSize = 8;

                    lblspeedtxt5.Margin = new Thickness((int)(gsenseor.ActualWidth - 300) / 2 - 20 + 240 + 24, (int)165, 0, 10);
                    lblspeedtxt5.Content = "min";
                    lblspeedtxt5.Foreground = new SolidColorBrush(Colors.White);

                    gsenseor.Children.Add(lblspeedtxt0);
                    gsenseor.Children.Add(lblspeedtxt1);
                    gsenseor.Children.Add(lblspeedtxt2);
                    gsenseor.Children.Add(lblspeedtxt3);

                    gsenseor.Children.Add(lblspeedtxt5);
                }
                // Acceleration values for the current sample, converted to chart units further
                // down.
                double ccaccX = 0;
                double ccaccY = 0;
                double ccaccZ = 0;

                int i_p = 0;

                // Previous dots of the red, blue and green traces, one per axis, so each axis is
                // joined into its own polyline.
                System.Windows.Shapes.Line clshaper0 = new System.Windows.Shapes.Line();
                System.Windows.Shapes.Line clshaper1 = new System.Windows.Shapes.Line();
                System.Windows.Shapes.Line clshaper2 = new System.Windows.Shapes.Line();

                // Acceleration curves. For each sample, three dots are drawn: red for X, blue for
                // Y and green for Z. From the second sample on, each dot is joined to that axis's
                // previous dot. As with speed, mode 2 reads the first sample of each group of five
                // and moves x forward once per group.
                for (int i = 0; i < totalPoints; i++)
                {
                    System.Windows.Shapes.Line clshaper00 = new System.Windows.Shapes.Line();
                    System.Windows.Shapes.Line clshaper11 = new System.Windows.Shapes.Line();
                    System.Windows.Shapes.Line clshaper22 = new System.Windows.Shapes.Line();
                    if (TimeCureveMode == 1)
                    {
                        v_uu = (uint)gpsData[i_p].rmcinfo.sudu;
                        // Raw readings are divided by 1000, so a raw value of 1000 becomes 1.0
                        // before scaling.
                        ccaccX = gpsData[i].gs_data.Xacc * 1.0 / 1000.0;
                        ccaccY = gpsData[i].gs_data.Yacc * 1.0 / 1000.0;
                        ccaccZ = gpsData[i].gs_data.Zacc * 1.0 / 1000.0;
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // Same rounding as the speed loop: i = 7 reads sample 5.
                        v_uu = (uint)(gpsData[(i) / 5*5 ].rmcinfo.sudu);
                        ccaccX = gpsData[(i) /5*5 ].gs_data.Xacc * 1.0 / 1000.0;
                        ccaccY = gpsData[(i) /5*5].gs_data.Yacc * 1.0 / 1000.0;
                        ccaccZ = gpsData[(i) /5*5 ].gs_data.Zacc * 1.0 / 1000.0;
                    }
                    // Each value is doubled, and Z is first shifted up by 1, so a raw Z of -1000
                    // lands on the middle line. With the ×25 below, a raw 1000 becomes 1.0, then
                    // 2.0, then 50 px above the middle, which is on the top line labelled +1G. A
                    // raw X of -1000 lands 50 px below, on the bottom line.
                    ccaccX = ccaccX * 2;
                    ccaccY = ccaccY * 2;
                    ccaccZ = (ccaccZ + 1) * 2;


                    if (TimeCureveMode == 1)
                    {
                        // x = grid left edge + gsensorstepWidth * i. y = middle line minus the
                        // value × 25, with Y2 one pixel lower to make a 1 px dot.
                        clshaper00.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10;
                        clshaper00.Y1 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccX * 25));
                        clshaper00.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10;
                        clshaper00.Y2 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccX * 25)+1);
                        clshaper00.Stroke = new SolidColorBrush(Colors.Red);
                        clshaper00.StrokeThickness = 1;
                        gsenseor.Children.Add(clshaper00);
                        // From the second sample on, the red dot is joined to the previous red
                        // dot.
                        if (i > 0)
                        {
                            System.Windows.Shapes.Line clshaper0012 = new System.Windows.Shapes.Line();
                          
                            clshaper0012.X1 = clshaper0.X1;
                            clshaper0012.Y1 = clshaper0.Y1;
                            clshaper0012.X2 = clshaper00.X1;
                            clshaper0012.Y2 = clshaper00.Y1;
                            clshaper0012.Stroke = new SolidColorBrush(Colors.Red);
                            clshaper0012.StrokeThickness = 1;
                            gsenseor.Children.Add(clshaper0012);
                        }

                        

                        // Stored before the Y trace starts, so the next sample joins to this X
                        // dot.
                        clshaper0 = clshaper00;
                        // Blue Y trace: same x, with the same ×25 offset from the middle line.
                        clshaper11.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10;
                        clshaper11.Y1 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccY * 25));
                        clshaper11.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10;
                        clshaper11.Y2 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccY * 25)+1);
                        clshaper11.Stroke = new SolidColorBrush(Colors.Blue);
                        clshaper11.StrokeThickness = 1;
                        gsenseor.Children.Add(clshaper11);

                        // From the second sample on, the blue dot is joined to the previous blue
                        // dot.
                        if (i > 0)
                        {
                            System.Windows.Shapes.Line clshaper111 = new System.Windows.Shapes.Line();
                           
                            clshaper111.X1 = clshaper1.X1;
                            clshaper111.Y1 = clshaper1.Y1;
                            clshaper111.X2 = clshaper11.X1;
                            clshaper111.Y2 = clshaper11.Y1;
                            clshaper111.Stroke = new SolidColorBrush(Colors.Blue);
                            clshaper111.StrokeThickness = 1;
                            gsenseor.Children.Add(clshaper111);
                        }

                        clshaper1 = clshaper11;
                        // Green Z trace: uses the Z value shifted by 1 before doubling.
                        clshaper22.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i-10;
                        clshaper22.Y1 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccZ * 25));
                        clshaper22.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i -10;
                        clshaper22.Y2 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccZ * 25)+1);
                        clshaper22.Stroke = new SolidColorBrush(Colors.Green);
                        clshaper22.StrokeThickness = 1;
                        gsenseor.Children.Add(clshaper22);

                        // From the second sample on, the green dot is joined to the previous green
                        // dot.
                        if (i > 0)
                        {
                            System.Windows.Shapes.Line clshaper222 = new System.Windows.Shapes.Line();
                            
                            clshaper222.X1 = clshaper2.X1;
                            clshaper222.Y1 = clshaper2.Y1;
                            clshaper222.X2 = clshaper22.X1;
                            clshaper222.Y2 = clshaper22.Y1;
                            clshaper222.Stroke = new SolidColorBrush(Colors.Green);
                            clshaper222.StrokeThickness = 1;
                            gsenseor.Children.Add(clshaper222);
                        }

                       

                        clshaper2 = clshaper22;
                    }
                    else if (TimeCureveMode == 2)
                    {
                        // Mode 2 x is grid left edge + 10 + gsensorstepWidth * (i / 5), because
                        // the -10 used by the grid and by mode 1 is not applied here. The five
                        // samples of a group share this x.
                        clshaper00.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i /5);
                        clshaper00.Y1 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccX * 25));
                        clshaper00.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i /5);
                        clshaper00.Y2 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccX * 25) + 1);
                        clshaper00.Stroke = new SolidColorBrush(Colors.Red);
                        clshaper00.StrokeThickness = 1;
                        gsenseor.Children.Add(clshaper00);
                        if (i > 0)
                        {
                            System.Windows.Shapes.Line clshaper0012 = new System.Windows.Shapes.Line();
                           
                            clshaper0012.X1 = clshaper0.X1;
                            clshaper0012.Y1 = clshaper0.Y1;
                            clshaper0012.X2 = clshaper00.X1;
                            clshaper0012.Y2 = clshaper00.Y1;
                            clshaper0012.Stroke = new SolidColorBrush(Colors.Red);
                            clshaper0012.StrokeThickness = 1;
                            gsenseor.Children.Add(clshaper0012);
                        }



                        // Kept as the previous red dot for the next pass.
                        clshaper0 = clshaper00;
                        clshaper11.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i / 5);
                        clshaper11.Y1 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccY * 25));
                        clshaper11.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i / 5);
                        clshaper11.Y2 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccY * 25) + 1);
                        clshaper11.Stroke = new SolidColorBrush(Colors.Blue);
                        clshaper11.StrokeThickness = 1;
                        gsenseor.Children.Add(clshaper11);

                        if (i > 0)
                        {
                            System.Windows.Shapes.Line clshaper111 = new System.Windows.Shapes.Line();
                           
                            clshaper111.X1 = clshaper1.X1;
                            clshaper111.Y1 = clshaper1.Y1;
                            clshaper111.X2 = clshaper11.X1;
                            clshaper111.Y2 = clshaper11.Y1;
                            clshaper111.Stroke = new SolidColorBrush(Colors.Blue);
                            clshaper111.StrokeThickness = 1;
                            gsenseor.Children.Add(clshaper111);
                        }

                        // Kept as the previous blue dot for the next pass.
                        clshaper1 = clshaper11;
                        clshaper22.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i / 5);
                        clshaper22.Y1 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccZ * 25));
                        clshaper22.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i / 5);
                        clshaper22.Y2 = (int)(gsenseor.ActualHeight - 70 - 40 - (int)(ccaccZ * 25) + 1);
                        clshaper22.Stroke = new SolidColorBrush(Colors.Green);
                        clshaper22.StrokeThickness = 1;
                        gsenseor.Children.Add(clshaper22);

                        if (i > 0)
                        {
                            System.Windows.Shapes.Line clshaper222 = new System.Windows.Shapes.Line();
                          
                            clshaper222.X1 = clshaper2.X1;
                            clshaper222.Y1 = clshaper2.Y1;
                            clshaper222.X2 = clshaper22.X1;
                            clshaper222.Y2 = clshaper22.Y1;
                            clshaper222.Stroke = new SolidColorBrush(Colors.Green);
                            clshaper222.StrokeThickness = 1;
                            gsenseor.Children.Add(clshaper222);
                        }



                        // Kept as the previous green dot for the next pass.
                        clshaper2 = clshaper22;
                        // In mode 2, the shared ZSpeed_gsensor line is moved on each pass to the
                        // current group times Postion, spanning the full grid height.
                        ZSpeed_gsensor.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i / 5) * Postion;
                        ZSpeed_gsensor.Y1 = (int)(gsenseor.ActualHeight - 20 - 40);
                        ZSpeed_gsensor.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * (i / 5) * Postion;
                        ZSpeed_gsensor.Y2 = (int)(gsenseor.ActualHeight - 120 - 40);
                        ZSpeed_gsensor.Stroke = new SolidColorBrush(Colors.White);
                        ZSpeed_gsensor.StrokeThickness = 1;
                        // The Contains check makes the line be added only once. Adding an element
                        // that is already a child would throw, and the catch would end the redraw.
                        if (!gsenseor.Children.Contains(ZSpeed_gsensor))
                            gsenseor.Children.Add(ZSpeed_gsensor);
                    }



                }

                // Only coordinates are set for ZSpeed: x 30, from ActualHeight - 90 up to
                // ActualHeight - 130 of speedpaint. This method does not add it to either panel.
                ZSpeed.X1 = 30;
                ZSpeed.Y1 = (int)(speedpaint.ActualHeight - 50 - 40);
                ZSpeed.X2 = 30;
                ZSpeed.Y2 = (int)(speedpaint.ActualHeight - 50 - 40 - 40);

                lshaper180.Stroke = new SolidColorBrush(Colors.White);
                lshaper180.StrokeThickness = 1;

                // Whatever the mode 2 loop set, ZSpeed_gsensor ends each redraw at the left border
                // of the g-sensor grid, spanning its full height.
                ZSpeed_gsensor.X1 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                ZSpeed_gsensor.Y1 = (int)(gsenseor.ActualHeight - 20 - 40);
                ZSpeed_gsensor.X2 = (int)(gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
                ZSpeed_gsensor.Y2 = (int)(gsenseor.ActualHeight - 120 - 40);
                // Added only if the loop did not already add it, since gsenseor was cleared at the
                // start of this call.
                if (!gsenseor.Children.Contains(ZSpeed_gsensor))
                    gsenseor.Children.Add(ZSpeed_gsensor);


                // elisp is a 10 × 10 white marker. Subtracting 5 (half its size) from each Canvas
                // coordinate centres it on (elispleft, elisptop), the speed grid's bottom-left
                // corner. For elispleft 60 and elisptop 140, its top-left lands at (55, 135).
                elisp.Width = 10;
                elisp.Height = 10;
                elisp.Stroke = new SolidColorBrush(Colors.White);
                elisp.Fill = new SolidColorBrush(Colors.White);
                elisp.SetValue(Canvas.LeftProperty, (double)(elispleft - 5));
                elisp.SetValue(Canvas.TopProperty, (double)(elisptop - 5));
                // Added last, so among children of equal z-index it draws on top of the grid,
                // labels and speed curve.
                speedpaint.Children.Add(elisp);
            }
            catch (Exception)
            {

            }
        }
    }
}
