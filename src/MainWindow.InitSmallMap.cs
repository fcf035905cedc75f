/*
 * Rebuilds the side panel from gpsData. It moves the web map to the sample at Postion, fills the
 * date, time and speed labels, then clears and redraws the speedpaint and gsenseor canvases. The
 * grid is fixed, but the axis labels depend on totalSecs and on the peak speed over totalPoints
 * samples. These two choices are stored in TimeCureveMode and SpeedCureveMode, which the plotting
 * loop reads to place each sample. Elements held in fields, such as txtunit, elisp and
 * ZSpeed_gsensor, are reused across calls, so both canvases are cleared before anything is added.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CefSharp;
using CefSharp.Wpf;
using Vlc.DotNet.Core;
using Vlc.DotNet.Wpf;
namespace WpfApplication1
{
    public partial class MainWindow : MetroWindow
    {


        /// <summary>
        /// Expects gpsData, totalPoints, totalSecs and Postion to be set before the call, and sets
        /// initSmallMaped to 1 once the labels are filled.
        /// </summary>
        public void initSmallMap()
        {

            string longitude = "";
            string latitude = "";
            float weidu, jingdu;
            weidu = jingdu = 0;
            // display_window_end follows currentIndex, and the start moves only past 300 samples.
            // currentIndex 450 gives a start of 150, while 250 leaves the start at whatever an
            // earlier call set.
            display_window_end = currentIndex;  //采样序列从小到大

            if (display_window_end > 300)
            {
                display_window_start = display_window_end - 300;
            }
            // Postion is used directly as an index into gpsData, so it must hold a loaded sample
            // in 0 to 1199 before this call. Its field default, -1, is not such an index.
            jingdu = gpsData[Postion].rmcinfo.jingdu;
            weidu = gpsData[Postion].rmcinfo.weidu;

            // EWInd 'E' keeps jingdu positive, and any other value, including '\0' for an empty
            // field, negates it. NSInd 'N' does the same for weidu. These "F5" strings use the
            // current culture and are replaced below before any script call.
            if (gpsData[Postion].rmcinfo.EWInd == 'E')
            {
                longitude = jingdu.ToString("F5");
            }
            else
            {
                longitude = (-jingdu).ToString("F5"); ;
            }
            if (gpsData[Postion].rmcinfo.NSInd == 'N')
            {
                latitude = weidu.ToString("F5");
            }
            else
            {
                latitude = (-weidu).ToString("F5");
            }
            int inital = 0;
            string movpos = "";

            // With mapindex "2", a gpsData[0] at exactly 0,0 sends movtodefaultpos() and hides
            // webview1. A sample at Postion that is nonzero on both axes sends movpos(lat,lon,0),
            // once, because of inital. Every pass reads those same two samples rather than sample
            // i, and nothing is sent when totalPoints is 0.
            if (mapindex.Equals("2"))
            {
                for (int i = 0; i < totalPoints; i++)
                {

                    if (gpsData[0].rmcinfo.jingdu == 0 && gpsData[0].rmcinfo.weidu == 0)
                    {
                        movpos = "movtodefaultpos()";
                        WpfApplication1.MainWindow.webBrower.ExecuteScriptAsync(movpos);
                        webview1.Visibility = Visibility.Hidden;
                    }
                    if (gpsData[Postion].rmcinfo.jingdu != 0 && gpsData[Postion].rmcinfo.weidu != 0)
                    {
                        if (gpsData[Postion].rmcinfo.EWInd == 'E')
                        {
                            // InvariantCulture always writes '.' as the decimal point, so the
                            // numbers read as script literals in any locale. Under a comma culture
                            // "F5" would write "37,38746", which would split into two arguments of
                            // the call.
                            longitude = jingdu.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            longitude = (-jingdu).ToString(CultureInfo.InvariantCulture);
                        }

                        if (gpsData[Postion].rmcinfo.NSInd == 'N')
                        {
                            latitude = weidu.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            latitude = (-weidu).ToString(CultureInfo.InvariantCulture);
                        }

                        if (inital == 0)
                        {
                            inital = 1;
                            // weidu 37.38746 with 'N' and jingdu 121.5 with 'W' give
                            // "movpos(37.38746,-121.5,0)".
                            movpos = "movpos(" + latitude + "," + longitude + ",0)";
                            WpfApplication1.MainWindow.webBrower.ExecuteScriptAsync(movpos);
                        }
                    }
                }
            }
            else if (mapindex.Equals("1"))
            {
                // With mapindex "1", both coordinates must be nonzero. A sample at exactly 0 on
                // either axis sends nothing, so the map keeps its last view.
                if (gpsData[Postion].rmcinfo.jingdu != 0 && gpsData[Postion].rmcinfo.weidu != 0)
                {
                    if (gpsData[Postion].rmcinfo.EWInd == 'E')
                    {
                        longitude = jingdu.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        longitude = (-jingdu).ToString(CultureInfo.InvariantCulture);
                    }

                    if (gpsData[Postion].rmcinfo.NSInd == 'N')
                    {
                        latitude = weidu.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        latitude = (-weidu).ToString(CultureInfo.InvariantCulture);
                    }

                    if (inital == 0)
                    {
                        inital = 1;
                        // mapinitialize is sent before setStartPoint with the same coordinates,
                        // and inital allows only one such pair per call.
                        movpos = "mapinitialize(" + latitude + "," + longitude + ")";
                        WpfApplication1.MainWindow.webBrower.ExecuteScriptAsync(movpos);
                        movpos = "setStartPoint(" + latitude + "," + longitude + ")";
                        WpfApplication1.MainWindow.webBrower.ExecuteScriptAsync(movpos);
                    }
                }

            }


            // Placeholders first, overwritten at once by the values from the sample at Postion.
            dataLable.Content = "00/00/00";
            timeLable.Content = "00:00:00";
            string stime = string.Format("{0:D2}", gpsData[Postion].rmcinfo.Month);
            string sday = string.Format("{0:D2}", gpsData[Postion].rmcinfo.Day);
            string syer = string.Format("{0:D2}", gpsData[Postion].rmcinfo.Year);
            // Year, month and day each use two digits, so 7 becomes "07". A sample whose RMC date
            // field was empty shows "00/00/00".
            string sdate = syer + "/" + stime + "/" + sday;
            dataLable.Content = sdate;
            string shour = string.Format("{0:D2}", gpsData[Postion].rmcinfo.time_hour);
            string smin = string.Format("{0:D2}", gpsData[Postion].rmcinfo.time_min);
            string ssec = string.Format("{0:D2}", gpsData[Postion].rmcinfo.time_sec);
            // The time uses the same two-digit parts as the date. An empty RMC time field gives
            // "00:00:00".
            string stimenow = shour + ":" + smin + ":" + ssec;
            timeLable.Content = stimenow;
            float vv = gpsData[Postion].rmcinfo.sudu;
            // sudu is in knots, the speed field of the RMC layout. Unit "1" multiplies by 1.852
            // for km/h, and other units also multiply by 0.621372 for miles per hour: 10 knots
            // shows "18.52" or "11.51".
            if (unitindex.Equals("1"))
            {
                vv = (float)(vv * 1.852);
            }
            else
            {
                vv = (float)(vv * 1.852 * 0.621372);
            }
            string vvs = vv.ToString("0.00");
            Console.WriteLine(vvs);
            speedlable.Content = vvs;

            initSmallMaped = 1;

            // Both canvases are cleared first because txtunit, elisp and ZSpeed_gsensor are field
            // elements. WPF lets an element sit in only one Children collection, so adding them
            // again without clearing would throw.
            speedpaint.Children.Clear();
            gsenseor.Children.Clear();
            Line speedbarZ = new Line();

            // The speed area's left edge is (canvas width - speedareaWidth) / 2 + 10, which is 40
            // for width 300. Its verticals run from height - 60 at the bottom up to height - 160.
            speedbarZ.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
            speedbarZ.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
            speedbarZ.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
            speedbarZ.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;

            speedbarZ.Stroke = new SolidColorBrush(Colors.White);
            speedbarZ.StrokeThickness = 1;
            speedpaint.Children.Add(speedbarZ);

            for (int i = 0; i < 6; i++)
            {
                Line speederr = new Line();
                speederr.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10;
                speederr.Y1 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * i;
                speederr.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
                speederr.Y2 = (int)speedpaint.ActualHeight - 120 - 40 + 20 * i;

                speederr.Stroke = new SolidColorBrush(Colors.White);
                speederr.StrokeThickness = 1;
                speedpaint.Children.Add(speederr);
            }

            // Four inner verticals at 240 / 5 = 48 px steps. With canvas width 300 they sit at x
            // 88, 136, 184 and 232.
            for (int j = 1; j < 5; j++)
            {
                Line beilv = new Line();
                beilv.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + j * (speedareaWidth / 5) + 10;
                beilv.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
                beilv.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + j * (speedareaWidth / 5) + 10;
                beilv.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;
                beilv.Stroke = new SolidColorBrush(Colors.White);
                beilv.StrokeThickness = 1;
                speedpaint.Children.Add(beilv);
            }
            Line speedbarY = new Line();

            // The right edge is the left edge + 240, which is x 280 for canvas width 300.
            speedbarY.X1 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
            speedbarY.Y1 = (int)speedpaint.ActualHeight - 20 - 40;
            speedbarY.X2 = ((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedareaWidth + 10;
            speedbarY.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 70;

            speedbarY.Stroke = new SolidColorBrush(Colors.White);
            speedbarY.StrokeThickness = 1;
            speedpaint.Children.Add(speedbarY);

            uint maxsudu = 0;
            uint minsudu = 0;
            // Peak speed in whole km/h: each sudu × 1.852 is truncated, so 60 knots gives 111.
            // With no points, maxsudu stays 0 and the first label set is chosen.
            for (int i = 0; i < totalPoints; i++)
            {
                uint sudu1 = (uint)(gpsData[i].rmcinfo.sudu * 1.852);//km
                if (i == 0)
                {
                    maxsudu = sudu1;
                    minsudu = sudu1;
                }
                else
                {
                    if (sudu1 > maxsudu) maxsudu = sudu1;
                    if (sudu1 < minsudu) minsudu = sudu1;
                }
            }
            int imaxsudu = (int)(maxsudu);


            // Unit "1" shows km/h and "2" shows mph. Any other value keeps the text an earlier
            // call set.
            txtunit.FontSize = 8;
            txtunit.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 + 10, 0, 0, 0);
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
            // The default of 1 means a clip longer than 1200 s gets no time labels but is still
            // plotted in mode 1.
            TimeCureveMode = 1;
            // Clips up to 300 s get labels 12 to 60 s at fifths of 240 px. That is 48 px per 12 s,
            // which matches 4 px per sample at speedstepWidth.
            if (totalSecs <= 300)
            {
                Label mx1 = new Label();
                mx1.FontSize = 8;
                // The k-th label sits 48·k px along the area, shifted a little left of its grid
                // line so the text lands near it. mx6 puts "s" after the 60.
                mx1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 + 14 - 10, 130, 0, 0);
                mx1.Content = "12";
                mx1.Foreground = new SolidColorBrush(Colors.White);
                Label mx2 = new Label();
                mx2.FontSize = 8;
                mx2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 2 + 14 - 10, 130, 0, 10);
                mx2.Content = "24";
                mx2.Foreground = new SolidColorBrush(Colors.White);
                Label mx3 = new Label();
                mx3.FontSize = 8;
                mx3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 3 + 14 - 10, 130, 0, 10);
                mx3.Content = "36";
                mx3.Foreground = new SolidColorBrush(Colors.White);
                Label mx4 = new Label();
                mx4.FontSize = 8;
                mx4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 4 + 14 - 10, 130, 0, 10);
                mx4.Content = "48";
                mx4.Foreground = new SolidColorBrush(Colors.White);

                Label mx5 = new Label();
                mx5.FontSize = 8;
                mx5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 14 - 10, 130, 0, 10);
                mx5.Content = "60";
                mx5.Foreground = new SolidColorBrush(Colors.White);
                Label mx6 = new Label();
                mx6.FontSize = 8;
                mx6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 20 + speedareaWidth / 5 * 5 + 22 + 4, 130, 0, 10);
                mx6.Content = "s";
                mx6.Foreground = new SolidColorBrush(Colors.White);
                speedpaint.Children.Add(mx1);
                speedpaint.Children.Add(mx2);
                speedpaint.Children.Add(mx3);
                speedpaint.Children.Add(mx4);
                speedpaint.Children.Add(mx5);
                speedpaint.Children.Add(mx6);
                TimeCureveMode = 1;
            }
            else if (totalSecs > 300 && totalSecs <= 1200)
            {
                // Clips of 300 to 1200 s get minute labels 5 to 20 at fixed x 74 to 254, 60 px
                // apart, whatever the canvas width, and the mode becomes 2.
                Label mx1 = new Label();
                mx1.FontSize = 8;
                mx1.Margin = new Thickness(74, 130, 0, 0);
                mx1.Content = "5";
                mx1.Foreground = new SolidColorBrush(Colors.White);
                Label mx2 = new Label();
                mx2.FontSize = 8;
                mx2.Margin = new Thickness(134, 130, 0, 10); ;
                mx2.Content = "10";
                mx2.Foreground = new SolidColorBrush(Colors.White);
                Label mx3 = new Label();
                mx3.FontSize = 8;
                mx3.Margin = new Thickness(194, 130, 0, 10);
                mx3.Content = "15";
                mx3.Foreground = new SolidColorBrush(Colors.White);
                Label mx4 = new Label();
                mx4.FontSize = 8;
                mx4.Margin = new Thickness(254, 130, 0, 10); ;
                mx4.Content = "20";
                mx4.Foreground = new SolidColorBrush(Colors.White);

                Label mx62 = new Label();
                mx62.FontSize = 8;
                mx62.Margin = new Thickness(264, 130, 0, 10);
                mx62.Content = "min";
                mx62.Foreground = new SolidColorBrush(Colors.White);
                speedpaint.Children.Add(mx1);
                speedpaint.Children.Add(mx2);
                speedpaint.Children.Add(mx3);
                speedpaint.Children.Add(mx4);
                speedpaint.Children.Add(mx62);
                TimeCureveMode = 2;
            }
            // A peak of 49 km/h or less gives labels 0 to 50 and scale mode 1. The labels sit at
            // top margins 120, 100, 80, 60, 40 and 25 for 0, 10, 20, 30, 40 and 50.
            if (imaxsudu <= 49)
            {


                Label my1 = new Label();
                my1.FontSize = 8;
                my1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 60, 0, 0);
                my1.Content = "30";
                my1.Foreground = new SolidColorBrush(Colors.White);
                Label my2 = new Label();
                my2.FontSize = 8;
                my2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 80, 0, 0);
                my2.Content = "20";
                my2.Foreground = new SolidColorBrush(Colors.White);
                Label my3 = new Label();
                my3.FontSize = 8;
                my3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 100, 0, 0);
                my3.Content = "10";
                my3.Foreground = new SolidColorBrush(Colors.White);

                Label my4 = new Label();
                my4.FontSize = 8;
                my4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 120, 0, 0);
                my4.Content = "0";
                my4.Foreground = new SolidColorBrush(Colors.White);
                Label my5 = new Label();
                my5.FontSize = 8;
                my5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 40, 0, 0);
                my5.Content = "40";
                my5.Foreground = new SolidColorBrush(Colors.White);
                Label my6 = new Label();
                my6.FontSize = 8;
                my6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 25, 0, 0);
                my6.Content = "50";
                my6.Foreground = new SolidColorBrush(Colors.White);



                speedpaint.Children.Add(my1);
                speedpaint.Children.Add(my2);
                speedpaint.Children.Add(my3);

                speedpaint.Children.Add(my4);
                speedpaint.Children.Add(my5);
                speedpaint.Children.Add(my6);
                SpeedCureveMode = 1;

            }
            else if (imaxsudu > 49 && imaxsudu <= 99)
            {
                // A peak from 50 to 99 gives labels 0 to 100 in steps of 20 at the same margins,
                // and scale mode 2.
                Label my1 = new Label();
                my1.FontSize = 8;
                my1.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 60, 0, 0);
                my1.Content = "60";
                my1.Foreground = new SolidColorBrush(Colors.White);
                Label my2 = new Label();
                my2.FontSize = 8;
                my2.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 80, 0, 0);
                my2.Foreground = new SolidColorBrush(Colors.White);
                my2.Content = "40";
                Label my3 = new Label();
                my3.FontSize = 8;
                my3.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 100, 0, 0);
                my3.Content = "20";
                my3.Foreground = new SolidColorBrush(Colors.White);

                Label my4 = new Label();
                my4.FontSize = 8;
                my4.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 120, 0, 0);
                my4.Content = "0";
                my4.Foreground = new SolidColorBrush(Colors.White);
                Label my5 = new Label();
                my5.FontSize = 8;
                my5.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 40, 0, 0);
                my5.Content = "80";
                my5.Foreground = new SolidColorBrush(Colors.White);
                Label my6 = new Label();
                my6.FontSize = 8;
                my6.Margin = new Thickness(((int)speedpaint.ActualWidth - speedareaWidth) / 2 - 10, 25, 0, 0);
                my6.Content = "100";
                my6.Foreground = new SolidColorBrush(Colors.White);



                speedpaint.Children.Add(my1);
                speedpaint.Children.Add(my2);
                speedpaint.Children.Add(my3);

                speedpaint.Children.Add(my4);
                speedpaint.Children.Add(my5);
                speedpaint.Children.Add(my6);
                SpeedCureveMode = 2;

            }
            else if (imaxsudu > 99 && imaxsudu <= 149)
            {
                // A peak from 100 to 149 gives labels 0 to 150 in steps of 30. Here the labels sit
                // at x 0 on the canvas rather than beside the centred area, and the scale mode is
                // 3.
                Label my1 = new Label();
                my1.FontSize = 8;
                my1.Margin = new Thickness(0, 60, 0, 0);
                my1.Content = "90";
                my1.Foreground = new SolidColorBrush(Colors.White);
                Label my2 = new Label();
                my2.FontSize = 8;
                my2.Margin = new Thickness(0, 80, 0, 0);
                my2.Content = "60";
                my2.Foreground = new SolidColorBrush(Colors.White);

                Label my3 = new Label();
                my3.FontSize = 8;
                my3.Margin = new Thickness(0, 100, 0, 0);
                my3.Content = "30";
                my3.Foreground = new SolidColorBrush(Colors.White);

                Label my4 = new Label();
                my4.FontSize = 8;
                my4.Margin = new Thickness(0, 120, 0, 0);
                my4.Content = "0";
                my4.Foreground = new SolidColorBrush(Colors.White);
                Label my5 = new Label();
                my5.FontSize = 8;
                my5.Margin = new Thickness(0, 40, 0, 0);
                my5.Content = "120";
                my5.Foreground = new SolidColorBrush(Colors.White);
                Label my6 = new Label();
                my6.FontSize = 8;
                my6.Margin = new Thickness(0, 25, 0, 0);
                my6.Content = "150";
                my6.Foreground = new SolidColorBrush(Colors.White);



                speedpaint.Children.Add(my1);
                speedpaint.Children.Add(my2);
                speedpaint.Children.Add(my3);

                speedpaint.Children.Add(my4);
                speedpaint.Children.Add(my5);
                speedpaint.Children.Add(my6);
                SpeedCureveMode = 3;
            }
            else if (imaxsudu > 149)
            {


                // A peak of 150 or more gives labels 0 to 200 in steps of 40, also at x 0, and
                // scale mode 4.
                Label my1 = new Label();
                my1.FontSize = 8;
                my1.Margin = new Thickness(0, 60, 0, 0);
                my1.Content = "120";
                my1.Foreground = new SolidColorBrush(Colors.White);
                Label my2 = new Label();
                my2.FontSize = 8;
                my2.Margin = new Thickness(0, 80, 0, 0);
                my2.Content = "80";
                my2.Foreground = new SolidColorBrush(Colors.White);

                Label my3 = new Label();
                my3.FontSize = 8;
                my3.Margin = new Thickness(0, 100, 0, 0);
                my3.Content = "40";
                my3.Foreground = new SolidColorBrush(Colors.White);

                Label my4 = new Label();
                my4.FontSize = 8;
                my4.Margin = new Thickness(0, 120, 0, 0);
                my4.Content = "0";
                my4.Foreground = new SolidColorBrush(Colors.White);
                Label my5 = new Label();
                my5.FontSize = 8;
                my5.Margin = new Thickness(0, 40, 0, 0);
                my5.Content = "160";
                my5.Foreground = new SolidColorBrush(Colors.White);
                Label my6 = new Label();
                my6.FontSize = 8;
                my6.Margin = new Thickness(0, 25, 0, 0);
                my6.Content = "200";
                my6.Foreground = new SolidColorBrush(Colors.White);



                speedpaint.Children.Add(my1);
                speedpaint.Children.Add(my2);
                speedpaint.Children.Add(my3);

                speedpaint.Children.Add(my4);
                speedpaint.Children.Add(my5);
                speedpaint.Children.Add(my6);
                SpeedCureveMode = 4;


            }

            gsenseor.Children.Clear();

            // The G-sensor area's left edge is (canvas width - 300) / 2 - 10, which is 10 for
            // width 340, with the right edge at 310. Its bottom line is at height - 60 and its top
            // at height - 160.
            Line gbarrim_buttom = new Line();
            gbarrim_buttom.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gbarrim_buttom.Y1 = (int)gsenseor.ActualHeight - 20 - 40;

            gbarrim_buttom.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gbarrim_buttom.Y2 = (int)gsenseor.ActualHeight - 20 - 40;

            gbarrim_buttom.Stroke = new SolidColorBrush(Colors.White);
            gbarrim_buttom.StrokeThickness = 1;
            gsenseor.Children.Add(gbarrim_buttom);


            Line gbarrim_top = new Line();
            gbarrim_top.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            gbarrim_top.Y1 = (int)gsenseor.ActualHeight - 120 - 40;

            gbarrim_top.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            gbarrim_top.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

            gbarrim_top.Stroke = new SolidColorBrush(Colors.White);
            gbarrim_top.StrokeThickness = 1;
            gsenseor.Children.Add(gbarrim_top);

            Line xline1, xline9, xline7;
            xline1 = new Line();
            // The three middle lines sit at height - 85, - 110 and - 135, 25 px apart. Height -
            // 110 is the zero line the samples are plotted from.
            xline1.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            xline1.Y1 = (int)gsenseor.ActualHeight - 45 - 40;

            xline1.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            xline1.Y2 = (int)gsenseor.ActualHeight - 45 - 40;

            xline1.Stroke = new SolidColorBrush(Colors.White);
            xline1.StrokeThickness = 1;
            gsenseor.Children.Add(xline1);




            xline9 = new Line();
            xline9.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            xline9.Y1 = (int)gsenseor.ActualHeight - 70 - 40;

            xline9.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            xline9.Y2 = (int)gsenseor.ActualHeight - 70 - 40;

            xline9.Stroke = new SolidColorBrush(Colors.White);
            xline9.StrokeThickness = 1;
            gsenseor.Children.Add(xline9);



            xline7 = new Line();
            xline7.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            xline7.Y1 = (int)gsenseor.ActualHeight - 95 - 40;

            xline7.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            xline7.Y2 = (int)gsenseor.ActualHeight - 95 - 40;

            xline7.Stroke = new SolidColorBrush(Colors.White);
            xline7.StrokeThickness = 1;
            gsenseor.Children.Add(xline7);




            Line xline_left = new Line();
            xline_left.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            xline_left.Y1 = (int)gsenseor.ActualHeight - 20 - 40;

            xline_left.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            xline_left.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

            xline_left.Stroke = new SolidColorBrush(Colors.White);
            xline_left.StrokeThickness = 1;
            gsenseor.Children.Add(xline_left);


            Line xline_right = new Line();
            xline_right.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            xline_right.Y1 = (int)gsenseor.ActualHeight - 20 - 40;

            xline_right.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10;
            xline_right.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

            xline_right.Stroke = new SolidColorBrush(Colors.White);
            xline_right.StrokeThickness = 1;
            gsenseor.Children.Add(xline_right);

            // Inner verticals every 300 / 5 = 60 px, from the bottom line to the top line.
            for (int i = 1; i < 5; i++)
            {

                Line xline = new Line();
                xline.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * i - 10;
                xline.Y1 = (int)gsenseor.ActualHeight - 20 - 40;

                xline.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth / 5 * i - 10;
                xline.Y2 = (int)gsenseor.ActualHeight - 120 - 40;

                xline.Stroke = new SolidColorBrush(Colors.White);
                xline.StrokeThickness = 1;
                gsenseor.Children.Add(xline);

            }




            // The +1G, 0 and -1G labels sit just right of the area at top margins 10, 58 and 105,
            // matching the top, middle and bottom grid lines.
            Label ngsensorzmax = new Label();
            ngsensorzmax.FontSize = 8;
            ngsensorzmax.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 10, 0, 0);
            ngsensorzmax.Content = "+1G";
            ngsensorzmax.Foreground = new SolidColorBrush(Colors.White);

            Label ngsensorzZ = new Label();
            ngsensorzZ.FontSize = 8;
            ngsensorzZ.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 58, 0, 0);
            ngsensorzZ.Content = " 0";
            ngsensorzZ.Foreground = new SolidColorBrush(Colors.White);
            Label ngsensorzmin = new Label();
            ngsensorzmin.FontSize = 8;
            ngsensorzmin.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorareaWidth - 10, 105, 0, 0);
            ngsensorzmin.Content = "-1G";
            ngsensorzmin.Foreground = new SolidColorBrush(Colors.White);

            gsenseor.Children.Add(ngsensorzmax);
            gsenseor.Children.Add(ngsensorzZ);
            gsenseor.Children.Add(ngsensorzmin);

            if (totalSecs <= 300)
            {



                // Clips up to 300 s get labels 12 to 60 s at 60-px steps, which is 5 px per sample
                // at gsensorstepWidth.
                Label mx1 = new Label();
                mx1.FontSize = 8;
                mx1.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 + 14 - 10, 110, 0, 0);
                mx1.Content = "12";
                mx1.Foreground = new SolidColorBrush(Colors.White);
                Label mx2 = new Label();
                mx2.FontSize = 8;
                mx2.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 2 + 14 - 10, 110, 0, 10);
                mx2.Content = "24";
                mx2.Foreground = new SolidColorBrush(Colors.White);
                Label mx3 = new Label();
                mx3.FontSize = 8;
                mx3.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 3 + 14 - 10, 110, 0, 10);
                mx3.Content = "36";
                mx3.Foreground = new SolidColorBrush(Colors.White);

                Label mx4 = new Label();
                mx4.FontSize = 8;
                mx4.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 4 + 14 - 10, 110, 0, 10);
                mx4.Content = "48";
                mx4.Foreground = new SolidColorBrush(Colors.White);

                Label mx5 = new Label();
                mx5.FontSize = 8;
                mx5.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 5 + 14 - 10, 110, 0, 10);
                mx5.Content = "60";
                mx5.Foreground = new SolidColorBrush(Colors.White);
                Label mx6 = new Label();
                mx6.FontSize = 8;
                mx6.Margin = new Thickness(((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 20 + gsensorareaWidth / 5 * 5 + 20 - 10 + 4, 110, 0, 10);
                mx6.Content = "s";
                mx6.Foreground = new SolidColorBrush(Colors.White);

                gsenseor.Children.Add(mx1);
                gsenseor.Children.Add(mx2);
                gsenseor.Children.Add(mx3);
                gsenseor.Children.Add(mx4);
                gsenseor.Children.Add(mx5);
                gsenseor.Children.Add(mx6);

            }
            else if (totalSecs > 300 && totalSecs <= 1200)
            {
                // These minute labels measure from (canvas width - 240) / 2 with 60-px steps, the
                // same 240 width the mode 2 plot below uses for its x origin.
                Label mx1 = new Label();
                mx1.FontSize = 8;
                mx1.Margin = new Thickness(((int)gsenseor.ActualWidth - 240) / 2 - 20 + 60 + 14, 105, 0, 0);
                mx1.Content = "5";
                mx1.Foreground = new SolidColorBrush(Colors.White);
                Label mx2 = new Label();
                mx2.FontSize = 8;
                mx2.Margin = new Thickness(((int)gsenseor.ActualWidth - 240) / 2 - 20 + 120 + 14, 105, 0, 10);
                mx2.Content = "10";
                mx2.Foreground = new SolidColorBrush(Colors.White);
                Label mx3 = new Label();
                mx3.FontSize = 8;
                mx3.Margin = new Thickness(((int)gsenseor.ActualWidth - 240) / 2 - 20 + 180 + 14, 105, 0, 10);
                mx3.Content = "15";
                mx3.Foreground = new SolidColorBrush(Colors.White);
                Label mx4 = new Label();
                mx4.FontSize = 8;
                mx4.Margin = new Thickness(((int)gsenseor.ActualWidth - 240) / 2 - 20 + 240 + 14, 105, 0, 10);
                mx4.Content = "20";
                mx4.Foreground = new SolidColorBrush(Colors.White);

                Label mx62 = new Label();
                mx62.FontSize = 8;
                mx62.Margin = new Thickness(((int)gsenseor.ActualWidth - 240) / 2 - 20 + 240 + 24, 105, 0, 10);
                mx62.Content = "min";
                mx62.Foreground = new SolidColorBrush(Colors.White);
                gsenseor.Children.Add(mx1);
                gsenseor.Children.Add(mx2);
                gsenseor.Children.Add(mx3);
                gsenseor.Children.Add(mx4);
                gsenseor.Children.Add(mx62);
            }
            Console.WriteLine("max v =" + imaxsudu.ToString());
            // Ylineshow to Ylineshow3 hold the previous dot of each series, so each sample after
            // the first gets a segment joining it to the one before. The initial empty lines are
            // never read, because the i > 0 tests guard them.
            Line Ylineshow = new Line();
            Line Ylineshow1 = new Line();
            Line Ylineshow2 = new Line();
            Line Ylineshow3 = new Line();
            for (int i = 0; i < totalPoints; i++)
            {

                Line r = new Line();

                Line r1 = new Line();
                Line r2 = new Line();

                Line r3 = new Line();

                uint sudu = 0;


                double gx = 0, gy = 0, gz = 0;
                if (TimeCureveMode == 1)
                {
                    // In mode 1, sudu is truncated to whole knots before unit conversion: 10.9
                    // becomes 10, which plots as 18.52 km/h.
                    sudu = (uint)(gpsData[i].rmcinfo.sudu);
                    // An Xacc beyond ±1000 is moved 1000 toward zero and written back into gpsData
                    // itself: 1300 becomes 300 and -1250 becomes -250. A later call therefore
                    // reads the changed value.
                    if (gpsData[i].gs_data.Xacc > 1000)
                        gpsData[i].gs_data.Xacc = gpsData[i].gs_data.Xacc - 1000;
                    if (gpsData[i].gs_data.Xacc < -1000)
                        gpsData[i].gs_data.Xacc = gpsData[i].gs_data.Xacc + 1000;

                    // Dividing by 1000 maps a raw value of 1000 to 1.0, the value the ±1G labels
                    // mark.
                    gx = gpsData[i].gs_data.Xacc / 1000.0;
                    gy = gpsData[i].gs_data.Yacc / 1000.0;
                    gz = gpsData[i].gs_data.Zacc / 1000.0;
                }
                else if (TimeCureveMode == 2)
                {
                    // Mode 2 reads the first sample of each block of five: i from 5 to 9 all read
                    // gpsData[5], so the five points share one value and one x.
                    sudu = (uint)(gpsData[i / 5 * 5].rmcinfo.sudu);
                    gx = gpsData[i / 5 * 5].gs_data.Xacc / 1000.0;
                    gy = gpsData[i / 5 * 5].gs_data.Yacc / 1000.0;
                    gz = gpsData[i / 5 * 5].gs_data.Zacc / 1000.0;
                }

                float speed = 0;
                if (unitindex.Equals("1"))
                {
                    speed = (float)(sudu * 1.852);
                }
                else
                {
                    speed = (float)(sudu * 1.852 * 0.621372);
                }



                // Doubling and the ×25 px below give 50 px per 1.0, so 1.0 reaches the top grid
                // line and -1.0 the bottom. gz gets +1 first, so a Zacc of -1000 plots on the zero
                // line.
                gx = gx * 2; gy = gy * 2; gz = (gz + 1) * 2;

                // igsensor_x only feeds the console trace.
                int igsensor_x = (int)(gx);
                Console.WriteLine("gsensor_float_x = " + gx.ToString() + " igsensor_x =" + igsensor_x.ToString());

                if (TimeCureveMode == 1)
                {
                    Console.WriteLine("speedstepWidth=" + speedstepWidth.ToString());
                    // x = left edge + 4 × i + 10. With canvas width 300, sample 0 sits at x 40 and
                    // sample 59 at x 276.
                    r.X1 = (int)(((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedstepWidth * i + 10.0);
                    Console.WriteLine("x1 =" + r.X1.ToString());
                    if (SpeedCureveMode == 1)
                    {
                        // y = height - 60 - speed × (height - 100) / full scale, where the divisor
                        // is the top label value. With height 200 and scale 50 that is 2 px per
                        // unit: speed 25 gives y 90, and 50 gives y 40, the top grid line.
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50.0));
                    }
                    else if (SpeedCureveMode == 2)
                    {
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100.0));
                    }
                    else if (SpeedCureveMode == 3)
                    {
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150.0));
                    }
                    else if (SpeedCureveMode == 4)
                    {
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200.0));

                    }



                    r.X2 = (int)(((int)speedpaint.ActualWidth - speedareaWidth) / 2 + speedstepWidth * i + 10.0);
                    if (SpeedCureveMode == 1)
                    {
                        // Y2 = Y1 + 1 turns each sample into a 1-px dot, and the segments below
                        // join the dots.
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 50.0)) + 1;
                    }
                    else if (SpeedCureveMode == 2)
                    {
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 100.0)) + 1;
                    }
                    else if (SpeedCureveMode == 3)
                    {
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 150.0)) + 1;
                    }
                    else if (SpeedCureveMode == 4)
                    {
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 100) * 1.0 / 200.0)) + 1;
                    }
                    r.Stroke = new SolidColorBrush(Colors.White);
                    r.StrokeThickness = 1.0;
                    speedpaint.Children.Add(r);
                    // The segment runs from the previous dot's start point to this dot's start
                    // point.
                    if (i > 0)
                    {
                        Line linespeedp = new Line();
                        linespeedp.X1 = Ylineshow.X1;
                        linespeedp.Y1 = Ylineshow.Y1;
                        linespeedp.X2 = r.X1;
                        linespeedp.Y2 = r.Y1;
                        linespeedp.Stroke = new SolidColorBrush(Colors.White);
                        linespeedp.StrokeThickness = 1.0;
                        speedpaint.Children.Add(linespeedp);
                    }
                    Ylineshow = r;



                    // x = area left + 5 × i, with no extra 10, so sample 0 sits on the area's left
                    // edge.
                    r1.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10.0;
                    // y = height - 110 - gx × 25, truncated. A gx of 1.0, doubled from 0.5, sits
                    // 25 px above the zero line.
                    r1.Y1 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gx * 25.0);
                    r1.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10.0;
                    r1.Y2 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gx * 25.0) + 1;

                    // x is red, y is blue and z is green, drawn in that order, so z lies on top
                    // where the curves cross.
                    r1.Stroke = new SolidColorBrush(Colors.Red);
                    r1.StrokeThickness = 1.0;
                    gsenseor.Children.Add(r1);
                    if (i > 0)
                    {
                        Line linegsensezline = new Line();
                        linegsensezline.X1 = Ylineshow1.X1;
                        linegsensezline.Y1 = Ylineshow1.Y1;
                        linegsensezline.X2 = r1.X1;
                        linegsensezline.Y2 = r1.Y1;
                        linegsensezline.Stroke = new SolidColorBrush(Colors.Red);
                        linegsensezline.StrokeThickness = 1.0;
                        gsenseor.Children.Add(linegsensezline);
                    }
                    Ylineshow1 = r1;

                    r2.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10.0;
                    r2.Y1 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gy * 25.0);
                    r2.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10.0;
                    r2.Y2 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gy * 25.0) + 1;

                    r2.Stroke = new SolidColorBrush(Colors.Blue);
                    r2.StrokeThickness = 1.0;
                    gsenseor.Children.Add(r2);
                    if (i > 0)
                    {
                        Line linegsenseyyyline = new Line();
                        linegsenseyyyline.X1 = Ylineshow2.X1;
                        linegsenseyyyline.Y1 = Ylineshow2.Y1;
                        linegsenseyyyline.X2 = r2.X1;
                        linegsenseyyyline.Y2 = r2.Y1;
                        linegsenseyyyline.Stroke = new SolidColorBrush(Colors.Blue);
                        linegsenseyyyline.StrokeThickness = 1.0;
                        gsenseor.Children.Add(linegsenseyyyline);
                    }
                    Ylineshow2 = r2;

                    r3.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10.0;
                    r3.Y1 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gz * 25.0);
                    r3.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 + gsensorstepWidth * i - 10.0;
                    r3.Y2 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gz * 25.0) + 1;

                    r3.Stroke = new SolidColorBrush(Colors.Green);
                    r3.StrokeThickness = 1.0;
                    gsenseor.Children.Add(r3);
                    if (i > 0)
                    {
                        Line linegsensez_line = new Line();
                        linegsensez_line.X1 = Ylineshow3.X1;
                        linegsensez_line.Y1 = Ylineshow3.Y1;
                        linegsensez_line.X2 = r3.X1;
                        linegsensez_line.Y2 = r3.Y1;
                        linegsensez_line.Stroke = new SolidColorBrush(Colors.Green);
                        linegsensez_line.StrokeThickness = 1.0;
                        gsenseor.Children.Add(linegsensez_line);
                    }
                    Ylineshow3 = r3;

                }
                else if (TimeCureveMode == 2)
                {
                    // Mode 2 x = (canvas width - 240) / 2 + 4 × (i / 5), with no +10, so i from 0
                    // to 4 share one x. The speed scale uses height - 70 instead of height - 100,
                    // which gives 2.6 px per unit at height 200 and scale 50.
                    r.X1 = ((int)speedpaint.ActualWidth - 240) / 2 + speedstepWidth * (i / 5);
                    if (SpeedCureveMode == 1)
                    {
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 50.0));
                    }
                    else if (SpeedCureveMode == 2)
                    {
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 100.0));
                    }
                    else if (SpeedCureveMode == 3)
                    {
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 150.0));
                    }
                    else if (SpeedCureveMode == 4)
                    {
                        r.Y1 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 200.0));

                    }

                    r.X2 = ((int)speedpaint.ActualWidth - 240) / 2 + speedstepWidth * (i / 5);
                    if (SpeedCureveMode == 1)
                    {
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 50.0)) + 1;
                    }
                    else if (SpeedCureveMode == 2)
                    {
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 100.0)) + 1;
                    }
                    else if (SpeedCureveMode == 3)
                    {
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 150.0)) + 1;
                    }
                    else if (SpeedCureveMode == 4)
                    {
                        r.Y2 = (int)speedpaint.ActualHeight - 20 - 40 - (int)(speed * (((float)speedpaint.ActualHeight - 30 - 40) * 1.0 / 200.0)) + 1;
                    }
                    r.Stroke = new SolidColorBrush(Colors.White);
                    r.StrokeThickness = 1.0;
                    speedpaint.Children.Add(r);
                    if (i > 0)
                    {
                        Line linespeedp = new Line();
                        linespeedp.X1 = Ylineshow.X1;
                        linespeedp.Y1 = Ylineshow.Y1;
                        linespeedp.X2 = r.X1;
                        linespeedp.Y2 = r.Y1;
                        linespeedp.Stroke = new SolidColorBrush(Colors.White);
                        linespeedp.StrokeThickness = 1.0;
                        speedpaint.Children.Add(linespeedp);
                    }
                    Ylineshow = r;



                    // The G-sensor x in mode 2 is (canvas width - 240) / 2 + 5 × (i / 5), so five
                    // samples share one x. The y rule is the same as in mode 1.
                    r1.X1 = ((int)gsenseor.ActualWidth - 240) / 2 + gsensorstepWidth * (i / 5);
                    r1.Y1 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gx * 25.0);
                    r1.X2 = ((int)gsenseor.ActualWidth - 240) / 2 + gsensorstepWidth * (i / 5);
                    r1.Y2 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gx * 25.0) + 1;

                    r1.Stroke = new SolidColorBrush(Colors.Red);
                    r1.StrokeThickness = 1.0;
                    gsenseor.Children.Add(r1);
                    if (i > 0)
                    {
                        Line linegsensezline = new Line();
                        linegsensezline.X1 = Ylineshow1.X1;
                        linegsensezline.Y1 = Ylineshow1.Y1;
                        linegsensezline.X2 = r1.X1;
                        linegsensezline.Y2 = r1.Y1;
                        linegsensezline.Stroke = new SolidColorBrush(Colors.Red);
                        linegsensezline.StrokeThickness = 1.0;
                        gsenseor.Children.Add(linegsensezline);
                    }
                    Ylineshow1 = r1;

                    r2.X1 = ((int)gsenseor.ActualWidth - 240) / 2 + gsensorstepWidth * (i / 5);
                    r2.Y1 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gy * 25.0);
                    r2.X2 = ((int)gsenseor.ActualWidth - 240) / 2 + gsensorstepWidth * (i / 5);
                    r2.Y2 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gy * 25.0) + 1;

                    r2.Stroke = new SolidColorBrush(Colors.Blue);
                    r2.StrokeThickness = 1.0;
                    gsenseor.Children.Add(r2);
                    if (i > 0)
                    {
                        Line linegsenseyyyline = new Line();
                        linegsenseyyyline.X1 = Ylineshow2.X1;
                        linegsenseyyyline.Y1 = Ylineshow2.Y1;
                        linegsenseyyyline.X2 = r2.X1;
                        linegsenseyyyline.Y2 = r2.Y1;
                        linegsenseyyyline.Stroke = new SolidColorBrush(Colors.Blue);
                        linegsenseyyyline.StrokeThickness = 1.0;
                        gsenseor.Children.Add(linegsenseyyyline);
                    }
                    Ylineshow2 = r2;

                    r3.X1 = ((int)gsenseor.ActualWidth - 240) / 2 + gsensorstepWidth * (i / 5);
                    r3.Y1 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gz * 25.0);
                    r3.X2 = ((int)gsenseor.ActualWidth - 240) / 2 + gsensorstepWidth * (i / 5);
                    r3.Y2 = (int)gsenseor.ActualHeight - 70 - 40 - (int)(gz * 25.0) + 1;

                    r3.Stroke = new SolidColorBrush(Colors.Green);
                    r3.StrokeThickness = 1.0;
                    gsenseor.Children.Add(r3);
                    if (i > 0)
                    {
                        Line linegsensez_line = new Line();
                        linegsensez_line.X1 = Ylineshow3.X1;
                        linegsensez_line.Y1 = Ylineshow3.Y1;
                        linegsensez_line.X2 = r3.X1;
                        linegsensez_line.Y2 = r3.Y1;
                        linegsensez_line.Stroke = new SolidColorBrush(Colors.Green);
                        linegsensez_line.StrokeThickness = 1.0;
                        gsenseor.Children.Add(linegsensez_line);
                    }
                    Ylineshow3 = r3;
                }

            }




            // ZSpeed gets a 40-px vertical span at x 30, from height - 90 up to height - 130.
            ZSpeed.X1 = 30;
            ZSpeed.Y1 = (int)speedpaint.ActualHeight - 50 - 40;
            ZSpeed.X2 = 30;
            ZSpeed.Y2 = (int)speedpaint.ActualHeight - 50 - 40 - 40;

            speedbarZ.Stroke = new SolidColorBrush(Colors.White);
            speedbarZ.StrokeThickness = 1;
            // elisp is a 10 × 10 white dot. Canvas.Left and Top are set 5 px less than elispleft
            // and elisptop, so its centre sits on that point. It is added after the curves, so it
            // draws on top of them.
            elisp.Width = 10;
            elisp.Height = 10;
            elisp.Stroke = new SolidColorBrush(Colors.White);
            elisp.Fill = new SolidColorBrush(Colors.White);
            elisp.SetValue(Canvas.LeftProperty, (double)(elispleft - 5));
            elisp.SetValue(Canvas.TopProperty, (double)(elisptop - 5));
            speedpaint.Children.Add(elisp);



            // ZSpeed_gsensor spans the full G grid height at the area's left edge, from height -
            // 60 up to height - 160. It is added last, after the curves.
            ZSpeed_gsensor.X1 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            ZSpeed_gsensor.Y1 = (int)gsenseor.ActualHeight - 20 - 40;
            ZSpeed_gsensor.X2 = ((int)gsenseor.ActualWidth - gsensorareaWidth) / 2 - 10;
            ZSpeed_gsensor.Y2 = (int)gsenseor.ActualHeight - 120 - 40;
            gsenseor.Children.Add(ZSpeed_gsensor);



        }


    }



}
