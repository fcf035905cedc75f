/*
 * Reads the command-line arguments into a new MainWindow's Vpath and times before showing it. A
 * trailing "-N" argument sets times to N, and a failed number parse sets times back to -1.
 */
using System;
using System.Windows;

namespace WpfApplication1
{
    public partial class App : Application
    {
        public String Vpath = "";
        public int times = -1;
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            MainWindow mw = new MainWindow();
            if (e.Args.Length==2)
            {

                mw.Vpath   = e.Args [0];
                // A second argument shorter than two characters cannot hold "-" plus a number, so
                // both values are reset.
                if (e.Args[1].Length>= 2)
                {
                    if (e.Args[1][0] == '-')
                    {
                        String k = e.Args[1].Substring(1);
                        if (!int.TryParse(k, out mw.times))
                            mw.times = -1;
                    }
                }
                else
                {
                    mw.Vpath   = "";
                    mw.times = -1;
                }
              
            }
            else if (e.Args.Length > 2)
            {
                mw.Vpath   = "";
                // Every argument but the last is joined with a leading space, so "my" "clip.mp4"
                // "-3" gives Vpath " my clip.mp4" and times 3.
                for (int i=0;i<e.Args.Length-1;i++)
                {
                    mw.Vpath   = mw.Vpath  + " " + e.Args[i].ToString ();
                }
                String k = e.Args[e.Args.Length-1].ToString ();
                if (k [0]=='-')
                {
                    k = k.Substring  (1);
                    if (!int.TryParse (k, out mw.times))
                        mw.times = -1;
                }
            }
            else
            {
                mw.Vpath   = "";
                mw.times = -1;
            }
            mw.Show();
        }
    }
}
