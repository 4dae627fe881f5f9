using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FpvHelper.Tests
{
    /// <summary>Builds small logs with the record framing of FpvFile.cs.</summary>
    static class TestLog
    {
        public static readonly byte[] Header = { 0x46, 0x50, 0x56, 0x4C, 0x4F, 0x47, 0x31 };

        public static byte[] Checksum(IEnumerable<byte> body)
        {
            byte a = 0, b = 0;
            foreach (byte x in body) { a += x; b += a; }
            return new[] { a, b };
        }

        public static byte[] Naza(byte id, byte[] payload)
        {
            byte[] body = new[] { id, (byte)payload.Length }.Concat(payload).ToArray();
            return new byte[] { 0x55, 0xAA }.Concat(body).Concat(Checksum(body)).ToArray();
        }

        public static byte[] Ubx(byte cls, byte id, byte[] payload)
        {
            byte[] body = new[] { cls, id, (byte)payload.Length, (byte)(payload.Length >> 8) }.Concat(payload).ToArray();
            return new byte[] { 0xB5, 0x62 }.Concat(body).Concat(Checksum(body)).ToArray();
        }

        /// <summary>The GPS payload, XOR-coded with key byte 55 as the log format has it.</summary>
        public static byte[] Gps(int second, double lat, double lon, double altitude, int velocityNorth, int velocityEast, byte sats, ushort sequence)
        {
            byte[] p = new byte[58];
            uint packed = (uint)(second | (30 << 6) | (5 << 12) | (17 << 16) | (5 << 21) | (24 << 25));
            BitConverter.GetBytes(packed).CopyTo(p, 0);
            BitConverter.GetBytes((int)Math.Round(lon * 1e7)).CopyTo(p, 4);
            BitConverter.GetBytes((int)Math.Round(lat * 1e7)).CopyTo(p, 8);
            BitConverter.GetBytes((int)(altitude * 1000)).CopyTo(p, 12);
            BitConverter.GetBytes(velocityNorth).CopyTo(p, 28);
            BitConverter.GetBytes(velocityEast).CopyTo(p, 32);
            p[48] = sats;
            p[55] = 0x5A;
            BitConverter.GetBytes(sequence).CopyTo(p, 56);
            for (int i = 0; i < 55; i++) if (i != 48) p[i] ^= p[55];
            return Naza(0x10, p);
        }

        /// <summary>A compass record whose byte 4 is 0, so its XOR seed is 0 and the axes stand as they are.</summary>
        public static byte[] Compass(short x, short y)
        {
            return Naza(0x20, BitConverter.GetBytes(x).Concat(BitConverter.GetBytes(y)).Concat(new byte[] { 0, 1 }).ToArray());
        }

        /// <summary>Barometer calibration words (big-endian) of the sensor's data sheet example.</summary>
        public static byte[] Calibration()
        {
            short[] words = { 408, -72, -14383, unchecked((short)32741), unchecked((short)32757), 23153, 6190, 4, -32768, -8711, 2868 };
            return Naza(0x85, words.SelectMany(w => new[] { (byte)(w >> 8), (byte)w }).ToArray());
        }

        /// <summary>A barometer reading: 27898 and 23843 give 15.0 °C and 69964 Pa with that calibration.</summary>
        public static byte[] Barometer(int drop)
        {
            int up = (23843 - drop) << 8;
            return Naza(0x86, new byte[] { 0x6C, 0xFA, (byte)(up >> 16), (byte)(up >> 8), (byte)up });
        }

        /// <summary>
        /// A calibration record, then per second a barometer, a compass and a GPS record: 1 + 3 n records.
        /// Fix i is at 48.137 + 0.0005 i, 11.575 + 0.0007 i, 520 + 2 i m, with 9 satellites except at lowSatsAt.
        /// </summary>
        public static List<byte> Flight(int n, int lowSatsAt = -1)
        {
            List<byte> log = new List<byte>(Header);
            log.AddRange(Calibration());
            for (int i = 0; i < n; i++)
            {
                log.AddRange(Barometer(3 * i));
                log.AddRange(Compass((short)(100 + i), -50));
                log.AddRange(Gps(i, 48.137 + 0.0005 * i, 11.575 + 0.0007 * i, 520 + 2 * i, 300, 400 + 10 * i, (byte)(i == lowSatsAt ? 4 : 9), (ushort)(4 * i)));
            }
            return log;
        }

        public static string Write(IEnumerable<byte> bytes)
        {
            string path = Path.Combine(TempDir(), "flight.fpv");
            File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fpvtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>Runs Form1 as the program joins it, and answers its modal dialogs.</summary>
    static class App
    {
        static App()
        {
            // Settings are saved under the home folder: keep them out of the user's.
            string home = TestLog.TempDir();
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, ".local", "share"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
        }

        /// <summary>Starts the main window with default settings; its Load runs.</summary>
        public static Form1 Start(Action<FpvHelper.Properties.Settings> settings = null)
        {
            FpvHelper.Properties.Settings.Default.Reset();
            settings?.Invoke(FpvHelper.Properties.Settings.Default);
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Starts the main window and loads the log through 'Load' and its open dialog.</summary>
        public static Form1 StartWithLog(List<byte> log)
        {
            Form1 form = Start();
            AnswerFileDialog(TestLog.Write(log));
            Click(form, "buttonLoad_Click");
            return form;
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(Form1 form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>Sends WM_SYSCOMMAND with the given menu id to the main window.</summary>
        public static void SysCommand(Form1 form, int id)
        {
            Message m = Message.Create(form.Handle, Form1.WM_SYSCOMMAND, (IntPtr)id, IntPtr.Zero);
            Call(form, "WndProc", m);
        }

        /// <summary>When the next modal dialog opens, hands it to answer.</summary>
        public static void OnDialog(Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>Types the path into the next file dialog and confirms it.</summary>
        public static void AnswerFileDialog(string path)
        {
            OnDialog(dialog =>
            {
                List<Control> all = Descendants(dialog).ToList();
                all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                all.OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick();
            });
        }

        public static void ClickButton(Form dialog, string name)
        {
            ((Button)dialog.Controls.Find(name, true)[0]).PerformClick();
        }

        public static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in Descendants(child)) yield return inner;
            }
        }
    }
}
