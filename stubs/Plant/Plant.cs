// Stand-in for the plant around the crane screen: the yard server, the laser gateway and the two
// PLCs (hoist and anti-collision) of the sample crane, at the sample ports on
// 127.0.0.1. Not the real equipment; it only speaks their formats so the screen can be run here.
//   yard server 9001     prints every telegram it receives, sends the telegrams given by `send`
//   laser gateway        9011 DX / 9012 DY push a reading every 200 ms; 9013 DZ answers each
//                        poll with the height, the reset frame (0100030) makes the height 0
//   hoist PLC 9021       D-register table, MC 3E ASCII read (0401) and write (1401)
//   anti-collision 9031  answers each seven-flag message with YPRCD + the flags + twelve 0
// Commands on standard input, one a line:
//   send <file>   sends each line of the file (one telegram a line) to the crane
//   pos <dx> <dy> <dz>   sets the laser readings (millimetres)
//   plc <register> <hex> sets a D register, e.g. plc D304 0001
//   quit
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CLTS.Stubs
{
    static class Plant
    {
        static int dx = 20000, dy = 10000, dz = 9000;
        static readonly int[] reg = new int[10000];
        static readonly List<NetworkStream> yard = new List<NetworkStream>();
        static readonly List<TcpListener> listeners = new List<TcpListener>();

        static void Main()
        {
            Listen(9001, Yard);
            Listen(9011, s => Push(s, "DX"));
            Listen(9012, s => Push(s, "DY"));
            Listen(9013, Dz);
            Listen(9021, Plc);
            Listen(9031, AntiCollision);
            Console.WriteLine("plant ready: yard 9001, DX 9011, DY 9012, DZ 9013, PLC 9021, CD 9031");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    if (a.Length == 0) continue;
                    if (a[0] == "quit") break;
                    if (a[0] == "send" && a.Length == 2) Send(a[1]);
                    else if (a[0] == "pos" && a.Length == 4)
                    {
                        dx = int.Parse(a[1]); dy = int.Parse(a[2]); dz = int.Parse(a[3]);
                        Console.WriteLine("position DX {0} DY {1} DZ {2}", dx, dy, dz);
                    }
                    else if (a[0] == "plc" && a.Length == 3)
                    {
                        int r = int.Parse(a[1].TrimStart('D', 'd'));
                        reg[r] = Convert.ToInt32(a[2], 16);
                        Console.WriteLine("D{0} = {1:X4}", r, reg[r]);
                    }
                    else Console.WriteLine("commands: send <file> | pos <dx> <dy> <dz> | plc <register> <hex> | quit");
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            // Mono's exit waits a few seconds on threads blocked in Accept; stopping them first is quick.
            foreach (TcpListener l in listeners) l.Stop();
            Environment.Exit(0);
        }

        // One background thread accepts on the port, one thread serves each connection until
        // the crane closes it or the stream fails.
        static void Listen(int port, Action<NetworkStream> serve)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            listeners.Add(l);
            Start(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient c = l.AcceptTcpClient();
                        Console.WriteLine("port {0}: crane connected", port);
                        Start(() =>
                        {
                            try { using (c) serve(c.GetStream()); }
                            catch (Exception) { }
                            Console.WriteLine("port {0}: connection closed", port);
                        });
                    }
                }
                catch (Exception) { }   // Stop() at quit
            });
        }

        static void Start(ThreadStart f)
        {
            new Thread(f) { IsBackground = true }.Start();
        }

        // Reads exactly n bytes, or returns null when the peer closes.
        static string Read(NetworkStream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = s.Read(b, got, n - got)) <= 0) return null;
            return Encoding.ASCII.GetString(b);
        }

        static void Write(NetworkStream s, string msg)
        {
            byte[] b = Encoding.ASCII.GetBytes(msg);
            s.Write(b, 0, b.Length);
        }

        // Yard server: a 70-byte header whose LEN (bytes 26-29) gives the body length.
        static void Yard(NetworkStream s)
        {
            lock (yard) yard.Add(s);
            try
            {
                string head;
                while ((head = Read(s, 70)) != null)
                {
                    int len;
                    if (!int.TryParse(head.Substring(26, 4), out len))
                    {
                        Console.WriteLine("yard <- bad LEN [{0}]", head);
                        return;
                    }
                    string body = Read(s, len);
                    if (body == null) return;
                    Console.WriteLine("yard <- [{0}] [{1}]", head.TrimEnd(), body);
                }
            }
            finally
            {
                lock (yard) yard.Remove(s);
            }
        }

        static void Send(string file)
        {
            foreach (string t in File.ReadAllLines(file))
            {
                if (t.Length == 0) continue;
                lock (yard)
                {
                    if (yard.Count == 0) Console.WriteLine("yard: no crane connected");
                    foreach (NetworkStream s in yard)
                    {
                        try { Write(s, t); } catch (Exception) { }
                    }
                }
                Console.WriteLine("yard -> [{0}] ({1} bytes)", t, t.Length);
            }
        }

        static string Reading(string axis, int mm)
        {
            return axis + "-" + mm.ToString("D6") + "   ";
        }

        static void Push(NetworkStream s, string axis)
        {
            while (true)
            {
                Write(s, Reading(axis, axis == "DX" ? dx : dy));
                Thread.Sleep(200);
            }
        }

        // Laser DZ: frames end with ETX and a check character; each poll gets the height.
        static void Dz(NetworkStream s)
        {
            string buf = "";
            byte[] b = new byte[256];
            int n, i;
            while ((n = s.Read(b, 0, b.Length)) > 0)
            {
                buf += Encoding.ASCII.GetString(b, 0, n);
                while ((i = buf.IndexOf('\u0003')) >= 0)
                {
                    string frame = buf.Substring(0, i);
                    buf = buf.Substring(i + 1);
                    if (frame.Contains("0100030"))
                    {
                        dz = 0;
                        Console.WriteLine("DZ reset: height 0");
                    }
                    else
                        Write(s, Reading("DZ", dz));
                }
            }
        }

        // Hoist PLC, MC protocol 3E frame in ASCII: subheader..station (14), request length (4
        // hex), then timer 4, command 4, subcommand 4, device "D*", start 6 decimal, count 4 hex,
        // and for a write count words of 4 hex.
        static void Plc(NetworkStream s)
        {
            string head;
            while ((head = Read(s, 18)) != null)
            {
                string req = Read(s, Convert.ToInt32(head.Substring(14, 4), 16));
                if (req == null) return;
                string cmd = req.Substring(4, 4);
                int start = int.Parse(req.Substring(14, 6));
                int count = Convert.ToInt32(req.Substring(20, 4), 16);
                string data = "";
                for (int k = 0; k < count; k++)
                {
                    int r = start + k;
                    if (cmd == "0401")
                        data += reg[r].ToString("X4");
                    else if (cmd == "1401")
                    {
                        reg[r] = Convert.ToInt32(req.Substring(24 + 4 * k, 4), 16);
                        Console.WriteLine("PLC write D{0} = {1:X4}", r, reg[r]);
                    }
                }
                Write(s, "D00000FF03FF00" + (4 + data.Length).ToString("X4") + "0000" + data);
            }
        }

        static void AntiCollision(NetworkStream s)
        {
            string flags;
            while ((flags = Read(s, 7)) != null)
            {
                Console.WriteLine("anti-collision <- {0}", flags);
                Write(s, "YPRCD" + flags + new string('0', 12));
            }
        }
    }
}
