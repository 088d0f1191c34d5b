using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualMicrophone.Tests
{
    /// <summary>
    /// Runs the program's forms on one UI thread, answers the dialogs they open, and sets up the
    /// stand-ins: the server stand-in on 127.0.0.1:8766, the shell stand-in on PATH, and the files
    /// named in test.runsettings.
    /// </summary>
    internal static class Harness
    {
        public static readonly string Work = Path.GetDirectoryName(Environment.GetEnvironmentVariable("VIRTUAL_MIC_OUTPUT"));
        public static readonly string Microphone = Environment.GetEnvironmentVariable("VIRTUAL_MIC_OUTPUT");
        public static readonly string ExplorerLog = Environment.GetEnvironmentVariable("EXPLORER_LOG");
        public static readonly string Devices = Environment.GetEnvironmentVariable("GT_AUDIO_DEVICES");
        public static readonly string Root;
        public static readonly List<string> Dialogs = new List<string>();
        public static DialogResult Answer = DialogResult.No;
        public static readonly List<Exception> Errors = new List<Exception>();
        public static readonly HashSet<string> Keep = new HashSet<string>();
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Harness()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "VirtualMicrophone.sln")))
            {
                // The trailing slash is trimmed so that GetDirectoryName moves up one folder
                // instead of only dropping the slash.
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            }
            // A new run starts as a fresh install: no registry values, no installed device.
            string home = Environment.GetEnvironmentVariable("HOME");
            // Work is deleted only when HOME points at its "home" folder, so a directory that does
            // not belong to this run is never wiped.
            if (Directory.Exists(Work) && home == Path.Combine(Work, "home"))
            {
                Directory.Delete(Work, true);
            }
            Directory.CreateDirectory(Work);
            File.WriteAllText(Devices, "{0.0.0.00000000}.{speakers}\tSpeakers (Test Audio)\n");
            File.Delete(ExplorerLog);
            // The stubs come first on PATH so they shadow real commands of the same name.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Process server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "server", "server.py") + "\" 8766") { UseShellExecute = false });
            AppDomain.CurrentDomain.DomainUnload += (s, e) => server.Kill();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
            Stopwatch started = Stopwatch.StartNew();
            // This waits up to 10 s for the server to accept connections, then carries on even if
            // it never did.
            while (started.ElapsedMilliseconds < 10000)
            {
                try
                {
                    new System.Net.Sockets.TcpClient("127.0.0.1", 8766).Close();
                    break;
                }
                catch (System.Net.Sockets.SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // The timer is created on this thread so its Tick runs here. STA has to be set before
            // Start, and a background thread does not keep the test process alive.
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Errors.Add(e.Exception);
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => AnswerDialogs();
                closer.Start();
                // This loop blocks while the queue is empty and does not pump messages then, so
                // the closer timer ticks only while an action pumps, as PumpUntil or a modal
                // dialog's own loop does.
                foreach (Action action in queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Each test class calls this first, so the stand-ins are set up before the program runs.
        /// </summary>
        public static void Start()
        {
        }

        /// <summary>
        /// Closes every modal dialog with the set answer and records its type and caption.
        /// </summary>
        private static void AnswerDialogs()
        {
            // ToList takes a copy first, because closing a form changes OpenForms. Forms whose
            // type name is in Keep are left open for the test to drive.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !Keep.Contains(f.GetType().Name)).ToList())
            {
                Dialogs.Add(form.GetType().Name + ": " + form.Text);
                // Setting DialogResult on a modal form closes it.
                form.DialogResult = Answer;
            }
        }

        /// <summary>
        /// Runs the action on the UI thread and waits for it.
        /// </summary>
        public static void Ui(Action action)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
            // An exception raised through Application.ThreadException is reported by the next Ui
            // call whose own action did not throw. Only the first is rethrown and the rest are
            // cleared.
            if (error == null && Errors.Count > 0)
            {
                error = Errors[0];
                Errors.Clear();
            }
            if (error != null)
            {
                // Capture keeps the original stack trace when the exception is rethrown.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Pumps the message loop of the UI thread until the condition holds or time runs out.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before the timeout, so a late success still returns true.
            // DoEvents pumps the calling thread, so call this from inside Ui.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Pump(int milliseconds)
        {
            // This always runs for the full time.
            PumpUntil(() => false, milliseconds);
        }

        public static T Field<T>(object target, string name)
        {
            // Only fields declared on the runtime type itself are found, not private fields of its
            // base types.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Writes a 16-bit stereo sine tone of the given length and peak amplitude.
        /// </summary>
        public static string WriteTone(string name, double seconds, double amplitude)
        {
            string path = Path.Combine(Work, name);
            int rate = 44100;
            int frames = (int)(seconds * rate);
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new[] { 'R', 'I', 'F', 'F' });
                // For 1 s at 44100 Hz, the data is 44100 × 4 = 176400 bytes, so the RIFF size is
                // 176436.
                writer.Write(36 + frames * 4);
                writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)2);
                writer.Write(rate);
                writer.Write(rate * 4);
                writer.Write((short)4);
                writer.Write((short)16);
                writer.Write(new[] { 'd', 'a', 't', 'a' });
                writer.Write(frames * 4);
                for (int i = 0; i < frames; i++)
                {
                    // This is a 440 Hz tone. An amplitude of 1 peaks at 32767.
                    short sample = (short)(Math.Sin(2 * Math.PI * 440 * i / rate) * amplitude * 32767);
                    writer.Write(sample);
                    writer.Write(sample);
                }
            }
            return path;
        }

        /// <summary>
        /// The samples of the microphone file (16-bit, interleaved) scaled to -1..1.
        /// </summary>
        public static double[] ReadMicrophone(out int rate, out int channels)
        {
            byte[] data = File.ReadAllBytes(Microphone);
            // These offsets and the 44-byte data start assume the plain header that WriteTone
            // writes.
            channels = BitConverter.ToInt16(data, 22);
            rate = BitConverter.ToInt32(data, 24);
            double[] samples = new double[(data.Length - 44) / 2];
            for (int i = 0; i < samples.Length; i++)
            {
                // Dividing by 32768 maps -32768 to exactly -1.
                samples[i] = BitConverter.ToInt16(data, 44 + 2 * i) / 32768.0;
            }
            return samples;
        }

        public static double Peak(double[] samples, int from, int to)
        {
            double peak = 0;
            // The range is clamped to the array, and an empty range gives 0.
            for (int i = Math.Max(0, from); i < Math.Min(to, samples.Length); i++)
            {
                peak = Math.Max(peak, Math.Abs(samples[i]));
            }
            return peak;
        }

        public static string[] ExplorerTargets()
        {
            return File.Exists(ExplorerLog) ? File.ReadAllLines(ExplorerLog) : new string[0];
        }
    }
}
