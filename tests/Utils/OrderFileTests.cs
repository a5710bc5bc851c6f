/*
 * Covers the order-file formats: IOF3 orders and IOF2 batches saved plain or with a password,
 * batches converted into orders, image presence, size and CRC checks, image and stream encryption,
 * and date, total and serializer rules. NewOrder and NewBatch build the fixtures: an order with
 * one frame and one job, and a three-frame batch with two 10x15 frames and one 13x18 frame, all
 * with ImageFillFlag 1. IOF3Manager.Load also accepts batch files and converts them, so the
 * conversion rules hold both for ImportIOF2 and for loading a saved batch. Several tests end with
 * Exclusive to show a file handle was released, including after failures.
 */
using System;
using System.IO;
using fenvavik.utils.IOF;
using fenvavik.utils.IOF2;
using fenvavik.utils.IOF3;
using Xunit;
using Frame = fenvavik.utils.IOF.Frame;

namespace Fenvavik.Tests.Utils
{
    public class OrderFileTests
    {

        static IOF3 NewOrder()
        {
            IOF3 order = new IOF3();
            order.DealerData.ID = "D-7";
            order.CustomerData.FirstName = "Ana";
            // AddNewFrame and AddNewJob return the added item, so setting fields on it changes the
            // order.
            Frame frame = order.OrderData.AddNewFrame();
            frame.ImageID = "photo1.jpg";
            Job job = order.OrderData.AddNewJob();
            job.FrameWork.LocalProductCode = "10x15";
            return order;
        }

        static Batch NewBatch()
        {
            // CreateBatch(3) gives a roll whose frames are indexed 0 to 2 below.
            Batch batch = IOF2Manager.CreateBatch(3);
            batch.NumeroCliente = "C-1";
            batch.Roll.CustomerAddressLine1 = "Calle 1";
            batch.Roll.CustomerAddressLine2 = "Piso 2";
            batch.Roll.CustomerAddressLine3 = "Puerta 3";
            for (int i = 0; i < 3; i++)
            {
                batch.Roll.Frame[i].ImageID = "img" + i + ".jpg";
                // Frames 0 and 1 share a product, so grouping yields 10x15 twice and 13x18 once.
                batch.Roll.Frame[i].FrameWork.LocalProductCode = i < 2 ? "10x15" : "13x18";
                batch.Roll.Frame[i].FrameWork.ImageFillFlag = 1;
            }
            return batch;
        }

        [Fact]
        public void OrderSavesAndLoadsPlainAndWithPassword()
        {
            string dir = Temp.NewFolder();
            string plain = Path.Combine(dir, "order.xml"), secret = Path.Combine(dir, "order.iof");

            Assert.True(IOF3Manager.Save(plain, NewOrder()));
            // The password save must also report success, and loading it needs the same password.
            Assert.True(IOF3Manager.Save(secret, "clave", NewOrder()));

            IOF3 loaded = IOF3Manager.Load(plain);
            Assert.Equal("D-7", loaded.DealerData.ID);
            Assert.Equal("photo1.jpg", loaded.OrderData.GetFrames()[0].ImageID);
            Assert.Equal("10x15", IOF3Manager.Load(secret, "clave").OrderData.GetJobs()[0].FrameWork.LocalProductCode);
            // The protected file does not hold the dealer ID as plain text, and a different
            // password throws IOException rather than returning an order.
            Assert.DoesNotContain("D-7", File.ReadAllText(secret));
            Assert.Throws<IOException>(() => IOF3Manager.Load(secret, "otra"));
        }

        [Fact]
        public void BatchFileLoadsAsAConvertedOrder()
        {
            string file = Path.Combine(Temp.NewFolder(), "batch.xml");
            // Saved as a batch, then loaded through IOF3Manager, which converts it.
            IOF2Manager.Save(file, NewBatch());

            IOF3 order = IOF3Manager.Load(file);

            // NumeroCliente becomes the dealer ID, the three address lines are joined with " / ",
            // the creation date is set at conversion time, and the three frames fall into two jobs
            // by product; ImageFillFlag 1 gives BESTFIT.
            Assert.Equal("C-1", order.DealerData.ID);
            Assert.Equal("Calle 1 / Piso 2 / Puerta 3", order.CustomerData.Address);
            Assert.Equal(DateTime.Now.Year, order.OrderData.CreationDateAndTime.Year);
            Job[] jobs = order.OrderData.GetJobs();
            Assert.Equal(2, jobs.Length);
            Assert.Equal("BESTFIT", jobs[0].FrameWork.ProductAdjust);
            Assert.Equal(3, order.OrderData.GetFrames().Length);
        }

        /// <summary>
        /// A known FormatAdjust keyword decides: Recortar gives FILL even with flag 1, while
        /// encajar and ConBandasBlancas_SinMargen give BESTFIT even with flag 0. When it is empty
        /// the flag decides: 1 gives BESTFIT, 0 gives FILL.
        /// </summary>
        [Theory]
        [InlineData("Recortar", 1u, "FILL")]
        [InlineData("encajar", 0u, "BESTFIT")]
        [InlineData("ConBandasBlancas_SinMargen", 0u, "BESTFIT")]
        [InlineData("", 1u, "BESTFIT")]
        [InlineData("", 0u, "FILL")]
        public void FormatAdjustKeywordsAndFillFlagGiveTheProductAdjust(string formatAdjust, uint fillFlag, string adjust)
        {
            Batch batch = NewBatch();
            foreach (fenvavik.utils.IOF2.Frame frame in batch.Roll.Frame)
            {
                frame.FrameWork.FormatAdjust = formatAdjust;
                frame.FrameWork.ImageFillFlag = fillFlag;
            }

            IOF3 order = IOF3Manager.ImportIOF2(batch);

            Assert.Equal(adjust, order.OrderData.GetJobs()[0].FrameWork.ProductAdjust);
            // The same value must reach both the job's FrameWork and its first Print.
            Assert.Equal(adjust, ((Print)order.OrderData.GetJobs()[0].PrintList[0]).ProductAdjust);
        }

        [Fact]
        public void BatchSplitsIntoJobsSavesWithPasswordAndChecksImages()
        {
            Batch batch = NewBatch();
            string dir = Temp.NewFolder();

            // GetJobs groups the frames and CreateJobs builds one batch per group, two frames then
            // one, with NumberOfFrames matching Frame.Length.
            Batch[] jobs = IOF2Manager.CreateJobs(batch, IOF2Manager.GetJobs(batch));
            Assert.Equal(new[] { 2, 1 }, new[] { jobs[0].Roll.Frame.Length, jobs[1].Roll.Frame.Length });
            Assert.Equal(new uint[] { 2, 1 }, new[] { jobs[0].Roll.NumberOfFrames, jobs[1].Roll.NumberOfFrames });

            string file = Path.Combine(dir, "batch.iof");
            IOF2Manager.Save(file, "clave", batch);
            // The protected batch reads back through both managers, the IOF3 one again converting
            // it.
            Assert.Equal("Piso 2", IOF2Manager.Load(file, "clave").Roll.CustomerAddressLine2);
            Assert.Equal("Calle 1 / Piso 2 / Puerta 3", IOF3Manager.Load(file, "clave").CustomerData.Address);

            File.WriteAllText(Path.Combine(dir, "img0.jpg"), "x");
            // CheckImages returns the image IDs with no file in the folder; img0 was just written.
            Assert.Equal(new[] { "img1.jpg", "img2.jpg" }, IOF2Manager.CheckImages(batch, dir));
        }

        [Fact]
        public void OrderImagesAreCheckedForPresenceSizeAndCrc()
        {
            string dir = Temp.NewFolder();
            IOF3 order = NewOrder();
            Frame frame = order.OrderData.GetFrames()[0];
            string name = "";

            // Codes traced in this test: -1 for a missing file, with name set to its ImageID; 0
            // for a match; -3 for a CRC mismatch; -2 for a size mismatch.
            Assert.Equal(-1, IOF3Manager.CheckIOF3OrderImages(order, dir, ref name));
            Assert.Equal("photo1.jpg", name);

            File.WriteAllText(Path.Combine(dir, "photo1.jpg"), "123456789");
            frame.FileSize = 9;
            // CRC32 is stored as the decimal text of the unsigned value.
            frame.CRC32 = CRC32.Crc32FromFile(Path.Combine(dir, "photo1.jpg")).ToString();
            Assert.Equal(0, IOF3Manager.CheckIOF3OrderImages(order, dir, ref name));
            // 0xCBF43926 is the standard CRC-32 check value for the text 123456789.
            Assert.Equal(0xCBF43926u.ToString(), frame.CRC32);

            frame.CRC32 = "1";
            Assert.Equal(-3, IOF3Manager.CheckIOF3OrderImages(order, dir, ref name));
            frame.FileSize = 8;
            // Size 8 against the 9-byte file gives -2 although the CRC is also wrong, so size is
            // compared before CRC.
            Assert.Equal(-2, IOF3Manager.CheckIOF3OrderImages(order, dir, ref name));

            File.Move(Path.Combine(dir, "photo1.jpg"), Path.Combine(dir, "photo1.imx"));
            // After the rename to .imx, the IMX-compatible check still finds the image and reports
            // the size error -2 rather than -1.
            Assert.Equal(-2, IOF3Manager.CheckIOF3OrderImagesIMXCompatible(order, dir, ref name));
        }

        [Fact]
        public void ImagesEncryptAndDecryptBack()
        {
            string dir = Temp.NewFolder();
            // 64 bytes with a fixed header at the start; the rest stay zero.
            byte[] jpeg = new byte[64];
            new byte[] { 0xff, 0xd8, 0xff, 0xe0, 0, 16, 0x4a, 0x46, 0x49, 0x46 }.CopyTo(jpeg, 0);
            string plain = Path.Combine(dir, "a.jpg"), secret = Path.Combine(dir, "a.enc"), back = Path.Combine(dir, "b.jpg");
            File.WriteAllBytes(plain, jpeg);

            // Encrypts to a separate file, and decrypting with the same password restores
            // identical bytes.
            Frame.EncriptaFoto(plain, secret, "clave");
            Assert.NotEqual(jpeg, File.ReadAllBytes(secret));
            Frame.DesencriptaFoto(secret, back, "clave");
            Assert.Equal(jpeg, File.ReadAllBytes(back));

            string error = "";
            // The checked variant decrypts in place, so the encrypted file afterwards holds the
            // plain bytes.
            Assert.True(Frame.DesencriptaFotoYComprueba(secret, "clave", ref error));
            Assert.Equal(jpeg, File.ReadAllBytes(secret));

            Frame frame = new Frame { ImageID = "a.jpg" };
            string copies = Path.Combine(dir, "copies");
            Directory.CreateDirectory(copies);
            Directory.CreateDirectory(Path.Combine(dir, "plain"));
            // CopiaYEncripta reads ImageID from the first folder and writes an encrypted copy into
            // copies; CopiaYDesencripta restores it into plain under the same name, and the source
            // must not stay open.
            frame.CopiaYEncripta(dir, copies, "clave");
            Exclusive(plain);
            frame.CopiaYDesencripta(copies, Path.Combine(dir, "plain"), "clave");
            Assert.Equal(jpeg, File.ReadAllBytes(Path.Combine(dir, "plain", "a.jpg")));

            // b.jpg already exists from the earlier decrypt; this call is expected to throw
            // IOException and still release the encrypted file.
            Frame.EncriptaFoto(plain, secret + "2", "clave");
            Assert.Throws<IOException>(() => Frame.DesencriptaFoto(secret + "2", back, "clave"));
            Exclusive(secret + "2");
            // With the source locked, encrypting throws and no output file is left behind.
            using (File.Open(plain, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.Throws<IOException>(() => Frame.EncriptaFoto(plain, secret + "3", "clave"));
            Assert.False(File.Exists(secret + "3"));

            // A second header variant written from offset 3 must also pass the in-place check.
            new byte[] { 0xe1, 0, 16, 0x45, 0x78, 0x69, 0x66 }.CopyTo(jpeg, 3);
            File.WriteAllBytes(plain, jpeg);
            Frame.EncriptaFoto(plain, secret + "4", "clave");
            Assert.True(Frame.DesencriptaFotoYComprueba(secret + "4", "clave", ref error));
            Assert.Equal(jpeg, File.ReadAllBytes(secret + "4"));
        }

        /// <summary>Fails while any stream still holds the file.</summary>
        static void Exclusive(string file)
        {
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void CryptStreamsWriteOneBlockWhateverTheFlushesAndReadAtAnOffset()
        {
            string file = Path.Combine(Temp.NewFolder(), "data.enc"), file2 = file + "2";
            byte[] abc = { 1, 2, 3 };
            // Each stream gets two three-byte writes with a Flush between them; the readers below
            // must still see one six-byte sequence.
            IOF2CryptStream writer = new IOF2CryptStream(new FileStream(file, FileMode.Create, FileAccess.Write), "clave");
            IOF2CryptStream2 writer2 = new IOF2CryptStream2(new FileStream(file2, FileMode.Create, FileAccess.Write), "clave");
            foreach (Stream stream in new Stream[] { writer, writer2 })
            {
                stream.Write(abc, 0, 3);
                stream.Flush();
                stream.Write(abc, 0, 3);
                stream.Close();
            }

            IOF2CryptStream reader = new IOF2CryptStream(new FileStream(file, FileMode.Open, FileAccess.Read), "clave");
            byte[] buffer = new byte[10];
            // Reads land at offset 7 and then at offset 0, so the buffer ends as 1,2,3, four
            // zeros, 1,2,3.
            Assert.Equal(3, reader.Read(buffer, 7, 3));
            Assert.Equal(3, reader.Read(buffer, 0, 3));
            reader.Close();
            Assert.Equal(new byte[] { 1, 2, 3, 0, 0, 0, 0, 1, 2, 3 }, buffer);
            IOF2CryptStream2 reader2 = new IOF2CryptStream2(new FileStream(file2, FileMode.Open, FileAccess.Read), "clave");
            // ReadBytes(10) returns only the six bytes written, stopping at the end of the stream.
            Assert.Equal(new byte[] { 1, 2, 3, 1, 2, 3 }, new BinaryReader(reader2).ReadBytes(10));
            reader2.Close();
        }

        [Fact]
        public void ProtectedLoadsOfAShortFileFailAndReleaseIt()
        {
            string file = Path.Combine(Temp.NewFolder(), "short.iof");
            // Two bytes are too short for a protected file: both loaders throw IOException and
            // must not keep the file open.
            File.WriteAllBytes(file, new byte[2]);

            Assert.Throws<IOException>(() => IOF2Manager.Load(file, "clave"));
            Exclusive(file);
            Assert.Throws<IOException>(() => IOF3Manager.Load(file, "clave"));
            Exclusive(file);
        }

        [Fact]
        public void BatchRulesForFormatsJobsPrintCountsAndEmptyRolls()
        {
            fenvavik.utils.IOF2.FrameWork fill = new fenvavik.utils.IOF2.FrameWork { LocalProductCode = "10x15" };
            fenvavik.utils.IOF2.FrameWork fit = new fenvavik.utils.IOF2.FrameWork(fill) { ImageFillFlag = 1 };
            // The copy differs only in ImageFillFlag yet is equal and has the same hash, so the
            // flag is not part of FrameWork equality.
            Assert.True(fill.Equals(fit));
            Assert.Equal(fill.GetHashCode(), fit.GetHashCode());

            fill.PrintFormat = "10x15";
            // Validate parses PrintFormat 10x15 into width 10 and height 15.
            fill.Validate();
            Assert.Equal(new uint[] { 10, 15 }, new[] { fill.PrintWidth, fill.PrintHeight });

            Batch batch = NewBatch();
            batch.Roll.Frame[0].FrameWork.PrintsRequested = 0;
            batch.Roll.Frame[1].FrameWork.PrintsRequested = batch.Roll.Frame[2].FrameWork.PrintsRequested = 2;
            // With counts 0, 2 and 2, the common count is expected to be 0.
            Assert.Equal(0u, IOF2Manager.CommonPrintsRequested(batch));

            string file = Path.Combine(Temp.NewFolder(), "empty.xml");
            IOF2Manager.Save(file, IOF2Manager.CreateBatch(1));
            // Singleline lets .* span lines, and the greedy match removes everything from the
            // first <Frame> to the last </Frame>, leaving an empty roll that loads with
            // NumberOfFrames 0.
            File.WriteAllText(file, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(file), "<Frame>.*</Frame>", "", System.Text.RegularExpressions.RegexOptions.Singleline));
            Assert.Equal(0u, IOF2Manager.Load(file).Roll.NumberOfFrames);
        }

        [Fact]
        public void OrderTotalAndDatesFollowTheirRules()
        {
            OrderData data = new OrderData();
            Job first = data.AddNewJob();
            first.JobPriceAmount = 10;
            data.AddNewJob().JobPriceAmount = 5;
            // Validate sums the job prices, 10 + 5 = 15; DeleteJob recomputes the total without
            // another Validate, leaving 5.
            data.Validate();
            Assert.Equal(15f, data.OrderPriceAmount);
            data.DeleteJob(0);
            Assert.Equal(5f, data.OrderPriceAmount);

            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE, whose default date separator is a dot, the text still comes out as
            // 24/06/2005 11:45:36, so the format does not follow the culture; the finally block
            // restores the thread's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                IOFDateTime date = new IOFDateTime(new IOFDateTime(24, 6, 2005, 11, 45, 36).ToString());
                Assert.Equal("24/06/2005 11:45:36", date.ToString());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // A date with no time part is refused; ParseIOF2DateTime reads the dotted form with a
            // colon after the year.
            Assert.Throws<FormatException>(() => new IOFDateTime("24/06/2005"));
            Assert.Equal(24u, IOF3Manager.ParseIOF2DateTime("24.06.2005: 11:45:36").Day);
        }

        [Fact]
        public void DecryptWithTheWrongPasswordIsRefusedAndLeavesTheFile()
        {
            string dir = Temp.NewFolder();
            string plain = Path.Combine(dir, "a.jpg"), secret = Path.Combine(dir, "a.enc");
            // The buffer is all zeros, without the header used in ImagesEncryptAndDecryptBack;
            // even with the same password, the check fails, gives an error starting with Decrypt
            // error, and leaves the encrypted bytes unchanged.
            File.WriteAllBytes(plain, new byte[64]);
            Frame.EncriptaFoto(plain, secret, "clave");
            byte[] before = File.ReadAllBytes(secret);

            string error = "";
            Assert.False(Frame.DesencriptaFotoYComprueba(secret, "clave", ref error));
            Assert.StartsWith("Decrypt error", error);
            Assert.Equal(before, File.ReadAllBytes(secret));
        }

        [Fact]
        public void SerializerReadsXmlTextAndOverwritesALongerFile()
        {
            System.IO.IsolatedStorage.IsolatedStorageFile store = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForAssembly();
            string name = Guid.NewGuid().ToString("N") + ".xml";
            // The store file first holds 5000 x characters, so saving a shorter document over it
            // must not leave the old tail behind.
            using (StreamWriter writer = new StreamWriter(new System.IO.IsolatedStorage.IsolatedStorageFileStream(name, FileMode.Create, store)))
                writer.Write(new string('x', 5000));
            ObjectXMLSerializer serializer = new ObjectXMLSerializer();

            serializer.Save(new IOFDateTime(1, 2, 2003, 4, 5, 6), name, store);
            // Load takes an instance of the type to read; LoadFromString does the same from XML
            // text.
            IOFDateTime stored = (IOFDateTime)serializer.Load(new IOFDateTime(), name, store);
            Assert.Equal(2003, stored.Year);

            string file = Path.Combine(Temp.NewFolder(), "dt.xml");
            serializer.Save(new IOFDateTime(1, 2, 2003, 4, 5, 6), file);
            IOFDateTime loaded = (IOFDateTime)serializer.LoadFromString(new IOFDateTime(), File.ReadAllText(file));
            Assert.Equal(2u, loaded.Month);

            // The same holds for a plain file with the binary format: the file shrinks from 5000
            // bytes to under 100, and the store copy ends up the same length.
            File.WriteAllText(file, new string('x', 5000));
            serializer.Save("short", file, SerializedFormatType.Binary);
            serializer.Save("short", name, SerializedFormatType.Binary, store);
            Assert.True(new FileInfo(file).Length < 100);
            using (Stream stored2 = new System.IO.IsolatedStorage.IsolatedStorageFileStream(name, FileMode.Open, store))
                Assert.Equal(new FileInfo(file).Length, stored2.Length);
        }
    }
}
