/*
 * Test fixture for the setup program. Each Harness resets the InstallManager singleton and the
 * registry tree under Harness.StubKey, serves an edited copy of stubs/setups.json through
 * server.py, and reaches private fields of the form and the manager by reflection. UI reads and
 * actions go through Form.Invoke, and every wait polls for at most 30 seconds. Isolated runs each
 * form test in a child mono process and turns that process's exit code and output into the test's
 * result.
 */
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Setup.Algo;
using Setup.UI_2;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Setup.Tests
{
    // Runs the program as Program.Main does (AllInOne on its own UI thread) against stubs/server.py.
    sealed class Harness : IDisposable
    {
        /// <summary>
        /// Lets GetField find private and static fields, such as InstallManager.instance and the
        /// form's controls.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// FindRoot walks up from the build folder to the first folder that holds stubs.
        /// </summary>
        static readonly string Stubs = Path.Combine(FindRoot(AppContext.BaseDirectory), "stubs");
        /// <summary>
        /// Ends in a backslash so tests can append a key name, as in StubKey + "Main".
        /// </summary>
        public const string StubKey = @"HKEY_CURRENT_USER\Software\SetupStub\";

        readonly string setups = Path.GetTempFileName();
        /// <summary>
        /// ReportLines parses this file line by line, so it holds one JSON object per line.
        /// </summary>
        public readonly string Reports = Path.GetTempFileName();
        readonly ManualResetEventSlim closed = new ManualResetEventSlim();
        readonly Uri server = new Uri(Properties.Settings.Default.ServerUrl);
        Process serverProcess;
        public AllInOne Form;

        public Harness(bool serverUp = true, Action<JObject> editSetups = null)
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SetupStub", false);
            // The constructor is private, hence nonPublic is true; a fresh instance drops the
            // previous download list, status and event handlers.
            typeof(InstallManager).GetField("instance", Any).SetValue(null, Activator.CreateInstance(typeof(InstallManager), true));
            JObject description = JObject.Parse(File.ReadAllText(Path.Combine(Stubs, "setups.json")));
            editSetups?.Invoke(description);
            File.WriteAllText(setups, description.ToString());
            if (serverUp)
            {
                // The port comes from ServerUrl, so the program and the server agree on it.
                serverProcess = Process.Start(new ProcessStartInfo("python3",
                    $"\"{Path.Combine(Stubs, "server.py")}\" --port {server.Port} --setups \"{setups}\" --reports \"{Reports}\"") { UseShellExecute = false });
                Until(() => { try { new TcpClient(server.Host, server.Port).Close(); return true; } catch (SocketException) { return false; } });
            }
        }

        static string FindRoot(string dir)
        {
            // TrimEnd makes GetDirectoryName return the parent: "/a/b/bin/" becomes "/a/b/bin",
            // whose parent is "/a/b".
            return Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/', '\\')));
        }

        // Starts the form on a UI thread of its own, as Program.Main does; each such test runs in a process of its own.
        public void Start()
        {
            var created = new ManualResetEventSlim();
            var uiThread = new Thread(() =>
            {
                Form = new AllInOne();
                Form.HandleCreated += (s, e) => created.Set();
                Application.Run(Form);
                closed.Set();
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            created.Wait(30000);
        }

        public void StartLoaded()
        {
            Start();
            // The form counts as loaded once it is visible and its header label shows the main
            // product name from setups.json.
            WaitFor(() => Form.Visible && Get<Label>("lblMainProductName").Text == "Stub Main Product");
        }

        public T Get<T>(string field, object owner = null)
        {
            owner = owner ?? Form;
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        public List<SetupInfo> DownloadList => Get<List<SetupInfo>>("downloadList", InstallManager.Instance);

        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Do(Action a) => Form.Invoke(a);

        public void Click(string button) => Do(() => Get<Button>(button).PerformClick());

        static void Until(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, 30000), "timed out");

        /// <summary>
        /// Checks closed first so that no Invoke goes to a closed form; after the form closes, the
        /// wait just times out.
        /// </summary>
        public void WaitFor(Func<bool> condition) => Until(() => !closed.IsSet && Ui(condition));

        public void WaitClosed() => Assert.True(closed.Wait(30000), "the program did not exit");

        public bool IsClosed => closed.IsSet;

        // Presses the button of the message box that the form shows.
        public void Answer(string button)
        {
            Form dialog = null;
            // Any open form other than the main one is taken to be the message box.
            Until(() => (dialog = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form))) != null);
            // Uses BeginInvoke because the box runs its own modal loop; "&" is stripped from
            // mnemonics, so "&No" matches "No".
            dialog.BeginInvoke(new Action(() =>
                dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick()));
        }

        public List<JObject> ReportLines => File.ReadAllLines(Reports).Select(JObject.Parse).ToList();

        public void Dispose()
        {
            if (Form != null && !closed.IsSet)
            {
                // Leaves the Installing status first, because the tests show that closing while
                // installing asks before closing.
                InstallManager.Instance.SetupStatus = SetupStatus.WaitingForExit;
                Form.BeginInvoke(new Action(Form.Close));
                closed.Wait(30000);
            }
            // Kills the server and waits, so its port is free for the next harness.
            if (serverProcess != null && !serverProcess.HasExited)
            {
                serverProcess.Kill();
                serverProcess.WaitForExit();
            }
            File.Delete(setups);
            File.Delete(Reports);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SetupStub", false);
        }
    }

    // Mono recreates AllInOne's handle on Load, and a second Application.Run in the same process then finds
    // its form disposed: so each test that starts the form runs in a process of its own.
    public static class Isolated
    {
        static bool child;

        public static int Main(string[] args)
        {
            child = true;
            MethodInfo test = typeof(SetupTests).GetMethod(args[0]);
            // Converts the string arguments to the test's parameter types, so "False" becomes
            // false for NoDescriptionExits.
            object[] values = test.GetParameters().Select((p, i) => Convert.ChangeType(args[i + 1], p.ParameterType)).ToArray();
            try
            {
                test.Invoke(new SetupTests(), values);
                Environment.Exit(0);
            }
            catch (TargetInvocationException e)
            {
                // Printed so that the runner's assertion message carries the child's failure.
                Console.WriteLine(e.InnerException);
            }
            Environment.Exit(1);
            return 1;
        }

        // In the test runner: runs the test in a child process and returns true; in that child: false.
        public static bool Elsewhere(string test, params object[] args)
        {
            if (child) return false;
            var output = new StringBuilder();
            // Runs this same assembly under mono with the test name and its arguments, joined by
            // spaces.
            var run = new Process { StartInfo = new ProcessStartInfo("mono", $"\"{new Uri(typeof(Isolated).Assembly.CodeBase).LocalPath}\" {test} {string.Join(" ", args)}")
                { UseShellExecute = false, RedirectStandardOutput = true } };
            run.OutputDataReceived += (s, e) => output.AppendLine(e.Data);
            run.Start();
            run.BeginOutputReadLine();
            // Kills a child that is still running after two minutes; the second WaitForExit lets
            // the exit code and redirected output settle.
            if (!run.WaitForExit(120000)) run.Kill();
            run.WaitForExit();
            Assert.True(run.ExitCode == 0, output.ToString());
            return true;
        }
    }
}
