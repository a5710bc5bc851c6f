/*
 * Exercises the tracing and logging utilities end to end: each test builds a real tracer over a
 * fresh folder, writes entries, closes it and reads back the file it produced. The tracer tests go
 * through Read, which captures FilePath before Close so the file is complete before it is read.
 * Other tests cover exception parsing, the exception dialog driven by a WinForms timer, a
 * config-driven Logger that mirrors lines into a RichTextBox, and a listener writing to a
 * StringWriter.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using fenvavik.utils;
using fenvavik.utils.Diagnostic;
using Xunit;

namespace Fenvavik.Tests.Utils
{
    public class TracingTests
    {

        /// <summary>
        /// FilePath is taken before Close because the read happens after closing. Decoding with
        /// Encoding.Unicode is the same decoding the roll-over test uses to find the byte-order
        /// mark.
        /// </summary>
        static string Read(Tracer tracer)
        {
            string path = tracer.FilePath;
            tracer.Close();
            return File.ReadAllText(path, Encoding.Unicode);
        }

        [Fact]
        public void ExcelLayoutWritesOneRowOfEightColumnsPerEntry()
        {
            Tracer tracer = new Tracer(Temp.NewFolder(), "Trazas", "t.log", 100000, 2, TraceLevel.Verbose, TraceFormat.Excel, false);

            Assert.True(tracer.Write("hola", TraceLevel.Error, TraceType.Warning, "A.cs", "Run", "A"));

            // The trailing CR/LF is trimmed so the last column compares equal. The first two
            // columns are skipped because their content is not asserted, which leaves six of the
            // eight columns checked.
            string[] columns = Read(tracer).TrimEnd('\r', '\n').Split('\t');
            Assert.Equal(new[] { "hola", TraceLevel.Error.ToString(), TraceType.Warning.ToString(), "A.cs", "Run", "A" }, columns.Skip(2));
        }

        [Fact]
        public void TextLayoutNamesFileFunctionClassAndLevel()
        {
            Tracer tracer = new Tracer(Temp.NewFolder(), "Trazas", "t.log", 100000, 2, TraceLevel.Verbose, TraceFormat.Text, false);

            tracer.Write("hola", TraceLevel.Warning, TraceType.Normal, "A.cs", "Run", "A");

            string text = Read(tracer);
            // The header, the level line and the message must appear in this order, each ending in
            // CRLF.
            Assert.Contains("Fichero: A.cs Función: Run Clase: A\r\nNivel: " + TraceLevel.Warning + " Tipo: " + TraceType.Normal + "\r\nhola\r\n", text);
        }

        [Fact]
        public void LevelFilterPassesErrorsAndDropsRoutineLines()
        {
            // With a Warning threshold, the assertions below require High to be rejected while
            // Medium and IxLOG_IMPORTANT pass. A rejected Write returns false and writes nothing.
            Tracer tracer = new Tracer(Temp.NewFolder(), "Trazas", "t.log", 100000, 2, TraceLevel.Warning, TraceFormat.Excel, false);

            Assert.False(tracer.Write("routine", TraceLevel.High));
            Assert.True(tracer.Write("warning", TraceLevel.Medium));
            Assert.True(tracer.Write("error", TraceLevel.IxLOG_IMPORTANT));

            string text = Read(tracer);
            Assert.DoesNotContain("routine", text);
            Assert.Contains("warning", text);
            Assert.Contains("error", text);
        }

        /// <summary>
        /// NoInlining keeps Fail as its own stack frame, so the parsed exception reports Fail as
        /// the method and TracingTests as the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Fail()
        {
            throw new InvalidOperationException("boom");
        }

        [Fact]
        public void ExceptionEntryNamesModuleMethodClassAndLine()
        {
            Tracer tracer = new Tracer(Temp.NewFolder(), "Trazas", "t.log", 100000, 2, TraceLevel.Verbose, TraceFormat.Excel, false);
            Exception error = null;
            try { Fail(); } catch (Exception ex) { error = ex; }

            tracer.WriteException("al cargar", error, TraceLevel.Exception, TraceType.Exception);

            // Columns 2 to 6 hold the context text, the exception message, the module with
            // [line,column], the method and the class.
            string[] columns = Read(tracer).Split('\t');
            Assert.Equal("al cargar", columns[2]);
            // The line number must be positive, which keeps the module-column check below from
            // passing on a missing value.
            Assert.True(ExceptionParser.FileLineNumber(error) > 0);
            Assert.Equal("boom", columns[3]);
            Assert.Equal("Fenvavik.Tests[" + ExceptionParser.FileLineNumber(error) + "," + ExceptionParser.FileColumnNumber(error) + "]", columns[4]);
            Assert.Equal("Fail", columns[5]);
            Assert.Equal("TracingTests", columns[6]);
            Assert.Equal("Fenvavik.Tests.Utils", ExceptionParser.Namespace(error));
        }

        [Fact]
        public void RollOverKeepsAtMostMaxFilesEachWithOneByteOrderMark()
        {
            string dir = Temp.NewFolder();
            // With a 600 limit and three files, 18 entries overflow repeatedly. The tracer must
            // rotate into t.log.1 and t.log.2 and must not create a fourth file.
            Tracer tracer = new Tracer(dir, "Trazas", "t.log", 600, 3, TraceLevel.Verbose, TraceFormat.Excel, false);

            for (int i = 0; i < 18; i++)
                tracer.Write("entrada " + i, TraceLevel.Error);
            Read(tracer);
            // Reopening over the same folder checks that appending keeps the earlier entries
            // (entrada 17) and does not add a second byte-order mark.
            tracer = new Tracer(dir, "Trazas", "t.log", 600, 3, TraceLevel.Verbose, TraceFormat.Excel, false);
            tracer.Write("reabierto", TraceLevel.Error);
            string last = Read(tracer);

            string[] files = Directory.GetFiles(Path.Combine(dir, "Trazas")).Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.Equal(new[] { "t.log", "t.log.1", "t.log.2" }, files);
            Assert.Contains("entrada 17", last);
            Assert.Contains("reabierto", last);
            Assert.True(new FileInfo(Path.Combine(dir, "Trazas", "t.log.1")).Length <= 600);
            foreach (string file in files)
            {
                string text = Encoding.Unicode.GetString(File.ReadAllBytes(Path.Combine(dir, "Trazas", file)));
                // The mark must sit at index 0 and occur exactly once per file, so neither
                // rotation nor reopening may write another.
                Assert.Equal(0, text.IndexOf('\uFEFF'));
                Assert.Equal(1, text.Count(c => c == '\uFEFF'));
            }
        }

        [Fact]
        public void EncryptedTraceReadsBackWithTheSameKey()
        {
            // The final true argument makes the tracer write encrypted bytes instead of plain
            // text.
            Tracer tracer = new Tracer(Temp.NewFolder(), "Trazas", "t.log", 100000, 2, TraceLevel.Verbose, TraceFormat.Excel, true);
            tracer.Write("secreto", TraceLevel.Error);
            string path = tracer.FilePath;
            tracer.Close();

            byte[] bytes = File.ReadAllBytes(path);
            // The message must not be readable in the raw bytes.
            Assert.DoesNotContain("secreto", Encoding.UTF8.GetString(bytes));
            DES des = new DESCryptoServiceProvider();
            // The same eight ASCII bytes serve as both DES key and IV. Successful decryption shows
            // the tracer encrypts with this pair.
            des.Key = des.IV = Encoding.ASCII.GetBytes("CHANGEME");
            using (StreamReader reader = new StreamReader(new CryptoStream(new MemoryStream(bytes), des.CreateDecryptor(), CryptoStreamMode.Read)))
                Assert.Contains("secreto", reader.ReadToEnd());
        }

        [Fact]
        public void ExceptionFormShowsTheExceptionAndContinueCloses()
        {
            Exception error = null;
            try { Fail(); } catch (Exception ex) { error = ex; }
            string message = null;
            Form shown = null;
            // The assertions after Show rely on it returning only once the dialog has closed. For
            // that reason, a 200 ms timer ticking inside the dialog's message loop polls until the
            // form is open, records its title, message and method name, and then clicks Continue.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = shown = Application.OpenForms.OfType<ExceptionForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                message = form.Text + "|" + form.Controls.Find("tbxMessage", true)[0].Text + "|" + form.Controls.Find("tbxMethodName", true)[0].Text;
                ((Button)form.Controls.Find("btnContinue", true)[0]).PerformClick();
            };
            timer.Start();

            ExceptionForm.Show(error, "Fallo");

            Assert.Equal("Fallo|boom|Fail", message);
            // Continue must both close and dispose the form.
            Assert.True(shown.IsDisposed);
        }

        [Fact]
        public void LoggerWritesOnlyTheLevelsItsConfigNamesAndMirrorsThemInTheBox()
        {
            string dir = Temp.NewFolder();
            string config = Path.Combine(dir, "log.xml");
            // Only Info and Trace are activated, so Debug and Trace2 output must be dropped from
            // both the file and the box.
            File.WriteAllText(config, "<LogConfig><DebugLevels><Activate>Info</Activate><Activate>Trace</Activate></DebugLevels></LogConfig>");
            string path = Path.Combine(dir, "logs", "app.log");
            Logger logger = new Logger(config, path);
            // Opening the config with FileShare.None succeeds only if Logger released the file
            // after reading it. Disposing at once frees it again.
            File.Open(config, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            // The box is assigned after construction, and only lines written from here on can be
            // mirrored into it.
            logger.Box = new RichTextBox();

            logger.Info("info line");
            logger.Debug("debug line");
            logger.Trace("trace line");
            logger.Trace2("trace2 line");

            string text = File.ReadAllText(path);
            Assert.Contains("info line", text);
            Assert.Contains("trace line", text);
            Assert.DoesNotContain("debug line", text);
            Assert.DoesNotContain("trace2 line", text);
            Assert.Contains("trace line", logger.Box.Text);
            Assert.DoesNotContain("debug line", logger.Box.Text);
        }

        [Fact]
        public void TextLoggerListenerStampsObjectsOnce()
        {
            StringWriter writer = new StringWriter();
            TextLoggerListener listener = new TextLoggerListener();
            listener.Writer = writer;

            listener.WriteLine((object)42);

            string line = writer.ToString().Trim();
            // The expected length is the length of the current timestamp string plus three for "
            // 42", which means exactly one stamp. This assumes the formatted length does not
            // change between the write and the check.
            Assert.Equal(DateTime.Now.ToString().Length + 3, line.Length);
            Assert.EndsWith(" 42", line);
        }
    }
}
