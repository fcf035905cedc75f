/*
 * Builds small clips from length-prefixed boxes, raw sentence text and junk bytes, writes each to
 * a temporary file and decodes it into an unmanaged buffer. Decode passes a zero handle first,
 * then parses, checks the returned count against GetPoints and marshals each record back by
 * offset. The tests check parsed fields, the sentence strings and G-sensor values kept with each
 * record, the frame rate and the cap of 300 records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using WpfApplication1;
using Xunit;

public class GPSDecoderTests
{
    const string Rmc1 = "$GPRMC,083015.000,A,2232.5000,N,11403.2500,E,10.5,90.0,181226,,,A*6C";
    const string Gga1 = "$GPGGA,083015.000,2232.5000,N,11403.2500,E,1,8,0.9,50.0,M,0.0,M,,*5B";
    const string Gsa1 = "$GPGSA,A,3,01,02,03,,,,,,,,,,1.5,0.9,1.2*3A";
    const string Rmc2 = "$GNRMC,083016.000,A,2232.6000,S,11403.3000,W,11.0,91.5,181226,,,A*70";
    const string Rmc3 = "$GPRMC,083017.000,V,,,,,,,181226,,,N*4B";

    static byte[] Box(string type, params int[] words)
    {
        List<byte> b = new List<byte>();
        // The size prefix counts the 8-byte header plus 4 bytes per word, so mdhd with six words
        // gives 32.
        b.AddRange(BE(8 + 4 * words.Length));
        b.AddRange(Encoding.ASCII.GetBytes(type));
        foreach (int w in words) b.AddRange(BE(w));
        return b.ToArray();
    }

    static byte[] BE(int w)
    {
        // Writes the word big-endian, most significant byte first.
        return new[] { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w };
    }

    // Writes a clip, decodes it and reads the buffer back as WndProc's 0x2003 case does.
    static GPSStruct[] Decode(params object[] parts)
    {
        string path = Path.GetTempFileName();
        using (FileStream fs = File.Create(path))
            foreach (object p in parts)
            {
                // A part is either raw bytes or ASCII text, so boxes, junk and sentences mix in
                // one file.
                byte[] b = p as byte[] ?? Encoding.ASCII.GetBytes((string)p);
                fs.Write(b, 0, b.Length);
            }
        int size = Marshal.SizeOf(typeof(GPSStruct));
        // Room for 300 records, the most the second test expects back.
        IntPtr buffer = Marshal.AllocHGlobal(size * 300);
        try
        {
            GPSDecoder.RisterHandle(IntPtr.Zero);
            int n = GPSDecoder.PraseData(path, buffer);
            Assert.Equal(n, GPSDecoder.GetPoints());
            GPSStruct[] recs = new GPSStruct[n];
            for (int i = 0; i < n; i++)
                recs[i] = (GPSStruct)Marshal.PtrToStructure(IntPtr.Add(buffer, i * size), typeof(GPSStruct));
            return recs;
        }
        finally
        {
            Marshal.FreeHGlobal(buffer);
            // Freed and deleted in finally, so a failed assertion leaves no buffer or file behind.
            File.Delete(path);
        }
    }

    static string Text(char[] c)
    {
        // The fixed char arrays are padded with nulls, so trimming them gives the sentence, or an
        // empty string when none was kept.
        return string.Join("", c).TrimEnd('\0');
    }

    [Fact]
    public void ClipGivesRecordsSentencesGsensorAndFramerate()
    {
        byte[] junk = { 0x00, 0x9f, 0x24, 0x01, 0x7f, 0x41 };
        GPSStruct[] r = Decode(
            Box("ftyp", 0x71742020), junk,
            Box("mdhd", 0, 0, 0, 30000, 90000, 0), Box("stts", 0, 1, 90, 1001),
            "$GSENSOR,1,2,3\r\n$GSENSOR,10,-20,980\r\n", junk, "$GSENSOR,11,-21,981\r\n",
            Rmc1 + "\r\n", junk, Gga1 + "\0\0", Gsa1 + "\r\n$GPGGA,1,2,3\r\n",
            "$GSENSOR,4,5,6\r\n$GSENSOR,7,8,9\r\n$GSENSOR,10,11,12\r\n$GSENSOR,13,14,15\r\n$GSENSOR,16,17,18\r\n$GSENSOR,19,20,21\r\n",
            Rmc2 + "\r\n", junk, Rmc3 + "\r\n", junk);

        Assert.Equal(3, r.Length);
        Assert.Equal(30, GPSDecoder.get_framerate());

        RMCINFO a = r[0].rmcinfo;
        Assert.Equal(new[] { 8, 30, 15, 26, 12, 18 }, new[] { a.time_hour, a.time_min, a.time_sec, a.Year, a.Month, a.Day });
        Assert.Equal(new[] { 'A', 'N', 'E' }, new[] { a.status, a.NSInd, a.EWInd });
        // 2232.5000 is 22 degrees plus 32.5 minutes, 22 + 32.5/60 = 22.5416667.
        Assert.Equal(22.5416667, a.weidu, 4);
        Assert.Equal(114.0541667, a.jingdu, 4);
        Assert.Equal(10.5, a.sudu, 4);
        Assert.Equal(90.0, a.Angle, 4);
        Assert.Equal(Rmc1, Text(r[0].GPRMCStr));
        Assert.Equal(Gga1, Text(r[0].GGAStr));
        Assert.Equal(Gsa1, Text(r[0].GSAStr));
        Gsensor_Data g = r[0].gs_data;
        // Only three G-sensor lines come before the first RMC, so the fourth slot stays zero.
        Assert.Equal(new[] { 1, 2, 3, 10, -20, 980, 11, -21, 981, 0, 0, 0 },
            new[] { g.Xacc, g.Yacc, g.Zacc, g.Xacc1, g.Yacc1, g.Zacc1, g.Xacc2, g.Yacc2, g.Zacc2, g.Xacc3, g.Yacc3, g.Zacc3 });

        // $GNRMC counts too; of six G-sensor lines the last five stay, in order.
        RMCINFO b = r[1].rmcinfo;
        Assert.Equal(new[] { 'A', 'S', 'W' }, new[] { b.status, b.NSInd, b.EWInd });
        // 22 + 32.6/60 = 22.5433333, still positive although the indicator is 'S'.
        Assert.Equal(22.5433333, b.weidu, 4);
        Assert.Equal(Rmc2, Text(r[1].GPRMCStr));
        Assert.Equal("", Text(r[1].GGAStr));
        // The dropped line is the first one, 4,5,6; the first slot holds 7 and the fifth holds 19
        // to 21.
        Assert.Equal(new[] { 7, 19, 21 }, new[] { r[1].gs_data.Xacc, r[1].gs_data.Xacc4, r[1].gs_data.Zacc4 });

        // A second without a fix: 'V' and an empty position.
        RMCINFO v = r[2].rmcinfo;
        Assert.Equal('V', v.status);
        Assert.Equal(0, v.weidu);
        Assert.Equal(0, v.jingdu);
        Assert.Equal(17, v.time_sec);
        Assert.Equal(0, r[2].gs_data.Xacc);
    }

    [Fact]
    public void RecordsStopAt300AndAFileWithoutSentencesGivesNone()
    {
        StringBuilder s = new StringBuilder();
        // 301 copies of one RMC sentence give only 300 records.
        for (int i = 0; i < 301; i++) s.Append(Rmc1).Append("\r\n");
        Assert.Equal(300, Decode(s.ToString()).Length);
        Assert.Empty(Decode(new byte[] { 1, 2, 3, 0x24 }, "no sentences here"));
    }
}
