/*
 * Reads a clip file once, byte by byte, and runs two scans over the same bytes. The first scan
 * cuts printable text that starts at '$' into sentence lines and passes each one to Take. The
 * second keeps the last eight bytes in a sliding window to find mdhd and stts box headers, so it
 * can capture the timescale and the first sample delta. Take groups each RMC with the $GSENSOR
 * lines that came before it and with the first GGA and GSA that follow it. PraseData then stores
 * the record count and a rounded frame rate in static fields, marshals the records into the
 * caller's buffer and posts 0x2003 to the window given to RisterHandle.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace WpfApplication1
{
    /// <summary>
    /// GPS 解码: the RMC, GGA and GSA sentences and $GSENSOR lines that a clip carries among its
    /// bytes, and the video's frame rate from its first mdhd and stts boxes.
    /// </summary>
    public static class GPSDecoder
    {
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Window that receives the completion message. It stays zero, and nothing is posted, until
        /// RisterHandle is called.
        /// </summary>
        private static IntPtr handle;
        /// <summary>
        /// Results of the latest PraseData call, read back through GetPoints and get_framerate.
        /// Each call overwrites both.
        /// </summary>
        private static int points;
        private static int framerate;

        public static void RisterHandle(IntPtr hwnd)
        {
            handle = hwnd;
        }

        public static int GetPoints()
        {
            return points;
        }

        public static int get_framerate()
        {
            return framerate;
        }

        public static int Add(int a, int b)
        {
            return a + b;
        }

        /// <summary>
        /// Fills buffer with at most 300 GPSStruct records, one for each RMC, then posts 0x2003 to
        /// the registered window.
        /// </summary>
        public static int PraseData(string path, IntPtr buffer)
        {
            List<GPSStruct> recs = new List<GPSStruct>();
            List<string> gsensor = new List<string>();
            StringBuilder line = null;
            ulong box = 0;          // the last 8 bytes: a box's size and type
            byte[] body = null;     // the bytes after an mdhd or stts type
            // boxsize is the 32-bit size read together with the candidate type. bodylen counts the
            // bytes copied into body so far.
            int bodylen = 0, boxsize = 0;
            int timescale = 0, delta = 0;
            using (FileStream fs = File.OpenRead(path))
            {
                // Reads in 1 MiB chunks. line, box and body live outside the loop, so a sentence
                // or box header split across two reads is still joined.
                byte[] data = new byte[1 << 20];
                int n;
                while ((n = fs.Read(data, 0, data.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        byte b = data[i];
                        // A '$' always starts a new sentence and flushes the one in progress, so
                        // two sentences with no separator between them are still split.
                        if (b == '$')
                        {
                            if (line != null) Take(line.ToString(), recs, gsensor);
                            line = new StringBuilder("$");
                        }
                        else if (line != null)
                        {
                            // Only printable ASCII (0x20 to 0x7E) extends a line, and at most 256
                            // chars are kept. Any other byte, such as CR or LF, or a byte arriving
                            // once 256 are held, ends the line and hands it to Take; that byte
                            // itself is not kept.
                            if (b >= 0x20 && b < 0x7f && line.Length < 256) line.Append((char)b);
                            else
                            {
                                Take(line.ToString(), recs, gsensor);
                                line = null;
                            }
                        }

                        if (body != null)
                        {
                            body[bodylen++] = b;
                            if (bodylen == body.Length)
                            {
                                // body[0] is the mdhd version byte. A version-1 box is 44 bytes
                                // with the timescale at body offset 20, after two 64-bit times; a
                                // version-0 box is 32 bytes with it at offset 12. An stts box must
                                // measure 16 + 8 × entry count (the count is at offset 4); delta
                                // is the second word of the first entry, at offset 12, so a
                                // one-entry table needs size 24. A box whose size fails these
                                // tests leaves its value at 0, so a later box is tried.
                                if (body.Length == 24 && (boxsize == 32 || boxsize == 44))
                                    timescale = BE32(body, body[0] == 1 ? 20 : 12);
                                else if (body.Length == 16 && boxsize == 16 + 8 * BE32(body, 4))
                                    delta = BE32(body, 12);
                                body = null;
                            }
                        }
                        // Each byte is shifted in, so the low 32 bits hold the last four bytes (a
                        // candidate type) and the high 32 bits hold the four before them (its
                        // size). The header test below runs only while no body is being collected.
                        box = (box << 8) | b;
                        if (body == null)
                        {
                            uint type = (uint)box;
                            boxsize = (int)(box >> 32);
                            bodylen = 0;
                            // The timescale == 0 and delta == 0 guards mean only the first box of
                            // each kind that passes the size check is used.
                            if (type == 0x6d646864 && timescale == 0) body = new byte[24];      // mdhd
                            else if (type == 0x73747473 && delta == 0) body = new byte[16];     // stts
                        }
                    }
                }
            }
            // Flushes a sentence still open at the end of the file.
            if (line != null) Take(line.ToString(), recs, gsensor);

            points = recs.Count;
            // Rounds to the nearest whole rate: timescale 30000 and delta 1001 give (30000 + 500)
            // / 1001 = 30. Without an stts delta the rate is 0.
            framerate = delta > 0 ? (timescale + delta / 2) / delta : 0;
            // Records are written back to back at strides of Marshal.SizeOf(GPSStruct), so buffer
            // needs room for points of them.
            int size = Marshal.SizeOf(typeof(GPSStruct));
            for (int i = 0; i < points; i++)
                Marshal.StructureToPtr(recs[i], IntPtr.Add(buffer, i * size), false);
            // The post comes after the buffer is filled, so the receiver can read the records as
            // soon as it handles the message.
            if (handle != IntPtr.Zero)
                PostMessage(handle, 0x2003, IntPtr.Zero, IntPtr.Zero);
            return points;
        }

        private static void Take(string s, List<GPSStruct> recs, List<string> gsensor)
        {
            // Keeps only the last five GSENSOR lines. A sixth drops the oldest, so an RMC sees at
            // most five.
            if (s.StartsWith("$GSENSOR,"))
            {
                gsensor.Add(s);
                if (gsensor.Count > 5) gsensor.RemoveAt(0);
                return;
            }
            // At least six chars are needed for Substring(3, 3) to yield the type: "$GPRMC" gives
            // "RMC". The GP and GN talkers are handled alike.
            if (s.Length < 6 || !(s.StartsWith("$GP") || s.StartsWith("$GN"))) return;
            string type = s.Substring(3, 3);
            // RMC sentences after the 300th are dropped.
            if (type == "RMC" && recs.Count < 300)
            {
                GPSStruct g = new GPSStruct();
                g.GPRMCStr = Chars(s, 256);
                g.GGAStr = new char[128];
                g.GSAStr = new char[128];
                // Split('*')[0] drops the checksum before the line is split into comma fields.
                g.rmcinfo = Rmc(s.Split('*')[0].Split(','));
                // acc holds three values per GSENSOR line in arrival order: line k fills acc[3k]
                // to acc[3k+2] from its first three fields after the tag. A missing or unparsable
                // field stays 0. For example, "$GSENSOR,12,-980,35" gives 12, -980 and 35.
                int[] acc = new int[15];
                for (int k = 0; k < gsensor.Count; k++)
                {
                    string[] f = gsensor[k].Split('*')[0].Split(',');
                    for (int j = 0; j < 3 && j + 1 < f.Length; j++)
                        int.TryParse(f[j + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out acc[k * 3 + j]);
                }
                // Clearing ties each batch of GSENSOR lines to the next RMC only.
                gsensor.Clear();
                g.gs_data = new Gsensor_Data
                {
                    Xacc = acc[0], Yacc = acc[1], Zacc = acc[2],
                    Xacc1 = acc[3], Yacc1 = acc[4], Zacc1 = acc[5],
                    Xacc2 = acc[6], Yacc2 = acc[7], Zacc2 = acc[8],
                    Xacc3 = acc[9], Yacc3 = acc[10], Zacc3 = acc[11],
                    Xacc4 = acc[12], Yacc4 = acc[13], Zacc4 = acc[14]
                };
                recs.Add(g);
            }
            else if (recs.Count > 0 && (type == "GGA" || type == "GSA"))
            {
                // GGA and GSA belong to the RMC before them; the first of each is kept.
                GPSStruct g = recs[recs.Count - 1];
                // dst is the array held by the last record, so Array.Copy changes the stored
                // record itself. A fresh char array is all '\0', so dst[0] == '\0' means it has
                // not been filled yet.
                char[] dst = type == "GGA" ? g.GGAStr : g.GSAStr;
                if (dst[0] == '\0') Array.Copy(Chars(s, 128), dst, 128);
            }
        }

        // $GPRMC,hhmmss.ss,A,ddmm.mmmm,N,dddmm.mmmm,E,knots,course,ddmmyy,...
        private static RMCINFO Rmc(string[] f)
        {
            // Fields without six chars leave the parts at 0. "093015.00" gives 9, 30 and 15, and a
            // ddmmyy date is split the same way into Day, Month and Year.
            RMCINFO r = new RMCINFO();
            string time = Field(f, 1), date = Field(f, 9);
            if (time.Length >= 6)
            {
                r.time_hour = Num(time.Substring(0, 2));
                r.time_min = Num(time.Substring(2, 2));
                r.time_sec = Num(time.Substring(4, 2));
            }
            if (date.Length >= 6)
            {
                r.Day = Num(date.Substring(0, 2));
                r.Month = Num(date.Substring(2, 2));
                r.Year = Num(date.Substring(4, 2));
            }
            // The first char of fields 2, 4 and 6, or '\0' when the field is empty or absent.
            r.status = Field(f, 2).Length > 0 ? f[2][0] : '\0';
            r.NSInd = Field(f, 4).Length > 0 ? f[4][0] : '\0';
            r.EWInd = Field(f, 6).Length > 0 ? f[6][0] : '\0';
            r.weidu = Degrees(Field(f, 3));
            r.jingdu = Degrees(Field(f, 5));
            // Dbl gives 0 for an empty or bad number, so a missing speed or course reads as 0.
            r.sudu = (float)Dbl(Field(f, 7));
            r.Angle = (float)Dbl(Field(f, 8));
            return r;
        }

        // ddmm.mmmm or dddmm.mmmm to decimal degrees
        private static float Degrees(string s)
        {
            // The hundreds are whole degrees and the rest is minutes: 3723.2475 gives 37 + 23.2475
            // / 60 = 37.38746.
            double v = Dbl(s);
            double d = Math.Floor(v / 100);
            return (float)(d + (v - d * 100) / 60.0);
        }

        private static string Field(string[] f, int i)
        {
            return i < f.Length ? f[i] : "";
        }

        private static double Dbl(string s)
        {
            double v;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        private static int Num(string s)
        {
            int v;
            return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        private static char[] Chars(string s, int len)
        {
            // Copies at most len chars. The rest stays '\0', and longer strings are cut.
            char[] c = new char[len];
            s.CopyTo(0, c, 0, Math.Min(s.Length, len));
            return c;
        }

        private static int BE32(byte[] b, int i)
        {
            // Reads four bytes big-endian: 00 00 75 30 gives 30000.
            return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
        }
    }
}
