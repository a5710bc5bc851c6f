/*
 * Checks machine-level helpers against the real host: file filters on temporary files, mounted
 * units, HTTP downloads from a loopback server, network and OS identification, browser launch
 * through the registry, single-instance detection, CPU data, string formatting, XML settings and
 * the confirmation button. Some expectations depend on the host: the first unit is the root mount
 * / listed as C:\, CPU data is compared with /proc/cpuinfo, and the registered browser is
 * /usr/bin/touch or a copy of it. Download tests get a URL from Serve, which answers exactly one
 * request on a background thread, so each download needs its own Serve call.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using fenvavik.utils;
using fenvavik.utils.FileManagement;
using fenvavik.utils.Web;
using fenvavik.utils.WebDownload;
using Xunit;
using DriveType = fenvavik.utils.FileManagement.DriveType;

namespace Fenvavik.Tests.Utils
{
    public class MachineTests
    {

        [Fact]
        public void FiltersPassFilesAndFoldersByExtensionAndSize()
        {
            string dir = Temp.NewFolder();
            string jpg = Path.Combine(dir, "a.JPG"), txt = Path.Combine(dir, "b.txt");
            // The jpg is 100 bytes and the txt 10, so the size bounds below can sit exactly on or
            // beside 100.
            File.WriteAllBytes(jpg, new byte[100]);
            File.WriteAllBytes(txt, new byte[10]);

            // The upper-case .JPG still matches the lower-case jpg entry; Avoid inverts the
            // result, * accepts any extension, and a file that does not exist throws
            // ArgumentException.
            Assert.True(new ExtensionFilter(new[] { "jpg" }).Check(jpg));
            Assert.False(new ExtensionFilter(new[] { "jpg" }).Check(txt));
            Assert.False(new ExtensionFilter(new[] { "jpg" }, FilterPolicy.Avoid).Check(jpg));
            Assert.True(new ExtensionFilter(new[] { "*" }).Check(txt));
            Assert.Throws<ArgumentException>(() => new ExtensionFilter(new[] { "jpg" }).Check(Path.Combine(dir, "none.jpg")));

            // Bounds are inclusive: min 100 passes the 100-byte file, while min 101 or max 99
            // rejects it.
            Assert.True(new ExtensionAndSizeFilter(new[] { "jpg" }, FilterPolicy.Permit, 100, 200).Check(jpg));
            Assert.False(new ExtensionAndSizeFilter(new[] { "jpg" }, FilterPolicy.Permit, 101, 200).Check(jpg));
            Assert.False(new ExtensionAndSizeFilter(new[] { "jpg" }, FilterPolicy.Permit, 0, 99).Check(jpg));

            // With only a 100-byte jpg in the folder, the 1000 to 2000 filter rejects the folder
            // and a txt filter accepts it; adding a subfolder is then enough for the size filter
            // to accept.
            ExtensionAndSizeFilter big = new ExtensionAndSizeFilter(new[] { "jpg" }, FilterPolicy.Permit, 1000, 2000);
            Assert.False(new ExtensionAndSizeInFolderFilter(big).Check(dir));
            Assert.True(new ExtensionInFolderFilter(new ExtensionFilter(new[] { "txt" })).Check(dir));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Assert.True(new ExtensionAndSizeInFolderFilter(big).Check(dir));
        }

        [Fact]
        public void UnitsListThisMachinesMounts()
        {
            Unit[] units = Unit.GetAvailableUnits();

            Assert.NotEmpty(units);
            // The first unit is expected to be the root mount /, listed under C:\ with the total
            // size DriveInfo reports for /.
            Assert.Equal("C:\\", units[0].DriveLetter);
            Assert.Equal("/", units[0].Description);
            Assert.Equal((ulong)new DriveInfo("/").TotalSize, units[0].Size);
            Assert.True(units[0].FreeSpace > 0 && units[0].MaxCharsPerFile > 0);
            // A full path resolves to the unit of its drive letter; a letter with no unit still
            // returns a unit, of type Invalid.
            Assert.Equal(units[0].Size, Unit.GetUnitByDriveLetter("C:\\dir\\file.txt").Size);
            // Filtering by the first unit's type returns only units of that type.
            Assert.All(Unit.GetAvailableUnits(units[0].Type), u => Assert.Equal(units[0].Type, u.Type));
            Assert.Equal(DriveType.Invalid, Unit.GetUnitByDriveLetter("Z:\\").Type);
        }

        static int FreePort()
        {
            // Binding port 0 lets the system choose a free port, which is read back and released
            // before it is returned, so the caller binds it afresh.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Serves the body on loopback, with or without Content-Length, until the test ends.</summary>
        static string Serve(byte[] body, bool chunked)
        {
            string prefix = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            // GetContext is called once, so each URL answers a single request; IsBackground keeps
            // the thread from holding the test process open if no request arrives.
            new Thread(() =>
            {
                HttpListenerContext context = listener.GetContext();
                // Chunked replies carry no Content-Length, which is why the download sees a total
                // of -1.
                context.Response.SendChunked = chunked;
                if (!chunked)
                    context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }) { IsBackground = true }.Start();
            // Any path under the prefix reaches the listener; file.bin only gives the URL a file
            // name.
            return prefix + "file.bin";
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DownloadReadsTheWholeBodyAndReportsProgress(bool chunked)
        {
            // 5000 bytes cycling through 0 to 255, so dropped or misplaced bytes show up in the
            // comparison.
            byte[] body = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            int lastRead = 0, lastTotal = 0;

            // The callback keeps only its latest arguments: read must end at 5000, and total is
            // 5000 with Content-Length and -1 when chunked.
            byte[] data = new WebDownload().Download(Serve(body, chunked), (read, total) => { lastRead = read; lastTotal = total; });

            Assert.Equal(body, data);
            Assert.Equal(5000, lastRead);
            Assert.Equal(chunked ? -1 : 5000, lastTotal);
        }

        [Fact]
        public void DownloadThreadWritesTheFileOrHandsTheBytesOn()
        {
            byte[] body = new byte[3000];
            // A fixed seed gives the same body on every run.
            new Random(1).NextBytes(body);
            string file = Path.Combine(Temp.NewFolder(), "out.bin");

            DownloadThread thread = new DownloadThread { DownloadUrl = Serve(body, false), TargetFileName = file };
            // With only TargetFileName set, the body is written to that file.
            thread.Download();
            Assert.Equal(body, File.ReadAllBytes(file));

            byte[] handed = null;
            // A new Serve call is needed because each server answers once; with CompleteCallback
            // attached, the bytes are expected to reach the callback.
            thread.DownloadUrl = Serve(body, true);
            thread.CompleteCallback += (target, data) => handed = data;
            thread.Download();
            Assert.Equal(body, handed);
            // The exclusive open shows the download left no handle on the target file.
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void DownloadFailuresReachTheCaller()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            // Probed while the server holds its own port, so the two cannot meet.
            string refused = "http://127.0.0.1:" + FreePort() + "/file.bin";
            // Accepts one connection, reads the request, announces 5000 bytes but sends 100 and
            // closes, so the body arrives cut short.
            new Thread(() =>
            {
                using (Socket client = server.AcceptSocket())
                {
                    client.Receive(new byte[4096]);
                    client.Send(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 5000\r\n\r\n" + new string('x', 100)));
                }
            }) { IsBackground = true }.Start();
            string cut = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/file.bin";
            string file = Path.Combine(Temp.NewFolder(), "out.bin");

            // Nothing listens on refused, so the connection fails with WebException; the cut body
            // fails with an exception whose type is not pinned; DownloadThread passes the refusal
            // on as WebException and must release the target file.
            Assert.Throws<WebException>(() => new WebDownload().Download(refused, null));
            Assert.ThrowsAny<Exception>(() => new WebDownload().Download(cut, null));
            Assert.Throws<WebException>(() => new DownloadThread { DownloadUrl = refused, TargetFileName = file }.Download());
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void MachineNameMacAndOs()
        {
            Assert.Equal(Dns.GetHostName(), MachineUtils.GetMachineName());
            // The first non-loopback interface with an IPv4 address; on a host with none, the ARP
            // check is skipped.
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork));
            if (nic != null)
            {
                IPAddress ip = nic.GetIPProperties().UnicastAddresses.First(a => a.Address.AddressFamily == AddressFamily.InterNetwork).Address;
                byte[] mac = new byte[6];
                int length = 6;
                // The address goes in as an Int32 built from its bytes in order; 0 means success,
                // and the six returned bytes must equal the interface's own physical address.
                Assert.Equal(0, MachineUtils.SendARP(BitConverter.ToInt32(ip.GetAddressBytes(), 0), 0, mac, ref length));
                Assert.Equal(nic.GetPhysicalAddress().GetAddressBytes(), mac);
            }
            // A name under the reserved .invalid domain does not resolve, and the all-zero MAC
            // text is expected.
            Assert.Equal("00-00-00-00-00-00", MachineUtils.GetMacAddress("no-such-host.invalid"));
            // Eight uppercase hex digits.
            Assert.Matches("^[0-9A-F]{8}$", MachineUtils.GetUniqueNumber());
            // GetOS maps platform and version: NT 5.1 to Windows XP, and the Win32Windows platform
            // at 4.10 to Windows 98.
            Assert.Equal("Windows XP", MachineUtils.GetOS(new OperatingSystem(PlatformID.Win32NT, new Version(5, 1))));
            Assert.Equal("Windows 98", MachineUtils.GetOS(new OperatingSystem(PlatformID.Win32Windows, new Version(4, 10))));
        }

        [Theory]
        [InlineData("/usr/bin/touch")]
        [InlineData("my browser")]
        public void ShowExplorerStartsTheRegisteredBrowser(string browser)
        {
            string dir = Temp.NewFolder();
            // The second row copies touch under a name with a space into the temp folder and makes
            // it executable, so the command must be quoted.
            if (browser != "/usr/bin/touch")
            {
                File.Copy("/usr/bin/touch", browser = Path.Combine(dir, browser));
                Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
            }
            // The default value of HTTP\shell\open\command becomes the browser, quoted when it has
            // a space, followed by the temp path prefix opened and %1; the test expects
            // ShowExplorer("_page") to put its argument in place of %1, so touch creates
            // opened_page.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("HTTP\\shell\\open\\command"))
                key.SetValue("", (browser.Contains(" ") ? "\"" + browser + "\"" : browser) + " " + Path.Combine(dir, "opened") + "%1");

            MachineUtils.ShowExplorer("_page");

            // Polls up to 50 times at 100 ms, about five seconds, because the launched process
            // runs on its own.
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, "opened_page")); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(dir, "opened_page")));
        }

        [Fact]
        public void RunningInstanceDoesNotTakeThisProcessForAnotherCopy()
        {
            RunningInstance instance = new RunningInstance();

            // Null means this process was not taken for another running copy; isMutex(true) is
            // expected to succeed here.
            Assert.Null(instance.IsRunningInstance(false));
            Assert.True(instance.isMutex(true));
        }

        [Fact]
        public void CpuInfoComesFromThisMachineAndTheModelListStartsAtZero()
        {
            CPUInfo info = CPUInfo.GetInfo();
            string cpuinfo = File.ReadAllText("/proc/cpuinfo");

            Assert.False(string.IsNullOrEmpty(info.CpuVendor));
            // The vendor text must appear in /proc/cpuinfo, so it comes from this host rather than
            // a fixed table.
            Assert.Contains(info.CpuVendor, cpuinfo);
            Assert.True(info.CpuFamily > 0);

            ArrayList models = CPUInfo.GetListCPUModels();
            // The model list is expected to hold an entry with CpuModel 0 and its fixed
            // description.
            Assert.Contains(models.Cast<CPUInfo>(), m => m.CpuModel == 0 && m.ModelDescription == "Intel P5-core P5 A-step");
        }

        [Fact]
        public void StringHelpers()
        {
            // 1,500,000 at one decimal gives 1.5MB, so sizes are divided by powers of 1000; with
            // the last flag true, 1,000,000 is expected as 1000 KB with a space.
            Assert.Equal("1.5MB", Strings.FormatSize(1500000, null, 1, false));
            Assert.Equal("1000 KB", Strings.FormatSize(1000000, null, 0, true));
            // 12,000,000 pixels at one decimal shows as 12MPix, with no trailing .0.
            Assert.Equal("12MPix", Strings.FormatMpixels(12000000, 1, false));
            // Single and double quotes are doubled; ClearFileChars drops / : * ? and keeps the
            // rest.
            Assert.Equal("it''s \"\"x\"\"", Strings.ClearText("it's \"x\""));
            Assert.Equal("ab.txt", Strings.ClearFileChars("a/b:*?.txt"));
        }

        [Fact]
        public void KeyboardSettingsLoadFromXml()
        {
            string file = Path.Combine(Temp.NewFolder(), "keyboard.xml");
            // LeftWriting is absent from the XML, so it keeps its default false.
            File.WriteAllText(file, "<Keyboard><KeyboardBehaviour><Lang><LangCode>ja</LangCode><Activated>true</Activated><ActivateIME>true</ActivateIME></Lang></KeyboardBehaviour></Keyboard>");

            fenvavik.ImageCounter.Keyboard keyboard = (fenvavik.ImageCounter.Keyboard)ConfigManager.Load(file, typeof(fenvavik.ImageCounter.Keyboard));

            Assert.Equal("ja", keyboard.KeyboardBehaviour[0].LangCode);
            Assert.True(keyboard.KeyboardBehaviour[0].ActivateIME);
            Assert.False(keyboard.KeyboardBehaviour[0].LeftWriting);
        }

        [Fact]
        public void ConfirmationButtonAsksBeforeTheClickGoesOn()
        {
            // The confirmation box is found by its title, which the timer expects to match the
            // button's Text.
            ConfirmationButton button = new ConfirmationButton { Text = "Borrar", ConfirmationText = "¿Seguro?" };
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            DialogResult answer = DialogResult.No;
            // A Forms timer ticks on the UI thread, and the modal box keeps pumping messages, so a
            // tick can answer the box by setting DialogResult, which closes it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Borrar");
                if (box != null) box.DialogResult = answer;
            };
            timer.Start();

            // Answered No, the click is swallowed; answered Yes, Click is raised once.
            button.PerformClick();
            Assert.Equal(0, clicks);
            answer = DialogResult.Yes;
            button.PerformClick();
            Assert.Equal(1, clicks);
            timer.Stop();
        }
    }
}
