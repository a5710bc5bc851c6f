/*
 * Checks the dictionary classes against files in the data folder beside the test assembly and
 * against files written into new temporary folders. Diccionario and DiccionarioPlus load, look up
 * with placeholders and a fallback, switch language and save. The pack and section loaders return
 * DiccionarioPlus sections. DiccionarioFlash and DiccionarioResource write a dictionary out as
 * flash or resx files and read it back. Translator reads the test assembly's compiled resources.
 * Each round trip is checked by looking a literal up again after loading what was saved.
 */
using System;
using System.IO;
using System.Linq;
using fenvavik.utils.MultiLanguage;
using Xunit;

namespace Fenvavik.Tests.Utils
{
    public class DictionaryTests
    {
        /// <summary>
        /// Resolves data files beside the test assembly, whatever the current directory is, which
        /// matters because one test changes that directory.
        /// </summary>
        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }


        [Fact]
        public void DictionaryLooksUpWithEnglishFallbackAndSavesBack()
        {
            Diccionario dicc = new Diccionario();
            dicc.Load(Data("dictionary.xml"));

            // Lookups use the default language, Spanish here. Arguments fill the text's
            // placeholders, and an unknown ID returns the text undefined.
            Assert.Equal("Aceptar", dicc.Literal("accept"));
            Assert.Equal("2 de 3", dicc.Literal("count", 2, 3));
            Assert.Equal("undefined", dicc.Literal("nothing"));
            dicc.SetLang("en");
            Assert.Equal("Accept", dicc.Literal("accept"));

            string saved = Path.Combine(Temp.NewFolder(), "saved.xml");
            // Saving keeps both languages and the default, so a fresh load answers in Spanish
            // again.
            dicc.Save(saved);
            Diccionario again = new Diccionario();
            again.Load(saved);
            Assert.Equal("Aceptar", again.Literal("accept"));
            Assert.Equal(2, again.AvailableLanguages.Length);
        }

        [Fact]
        public void EachLiteralIsReadByItsOwnLanguageCodesAfterADeclaration()
        {
            string file = Path.Combine(Temp.NewFolder(), "texts.xml");
            // Written by hand to cover several cases: an XML declaration and a comment before the
            // root, the same ID twice, a Spanish-only literal, and entries listed en before es.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><!-- texts --><Diccionario><DefaultLang>es</DefaultLang>"
                + "<Literal ID=\"XmlFileError_NoNodeLiteral\"><Equivalencia lang=\"en\">No literals</Equivalencia><Equivalencia lang=\"es\">Sin literales</Equivalencia></Literal>"
                + "<Literal ID=\"yes\"><Equivalencia lang=\"es\">Sí</Equivalencia><Equivalencia lang=\"en\">Yes</Equivalencia></Literal>"
                + "<Literal ID=\"only\"><Equivalencia lang=\"es\">Solo</Equivalencia></Literal>"
                + "<Literal ID=\"yes\"><Equivalencia lang=\"es\">Sí</Equivalencia><Equivalencia lang=\"en\">Yes</Equivalencia></Literal>"
                + "<Literal ID=\"no\"><Equivalencia lang=\"es\">No</Equivalencia><Equivalencia lang=\"en\">No!</Equivalencia></Literal></Diccionario>");
            // A file whose root holds no literals, used for the error case below.
            string old = Path.Combine(Temp.NewFolder(), "old.xml");
            File.WriteAllText(old, "<Textos/>");

            Diccionario dicc = new Diccionario();
            dicc.Load(file);
            DiccionarioPlus plus = new DiccionarioPlus();
            plus.Load(file);

            // Both classes give every literal its own Spanish text, whatever repeats or order come
            // before it.
            Assert.Equal(new[] { "Sí", "Solo", "No" }, new[] { dicc.Literal("yes"), dicc.Literal("only"), dicc.Literal("no") });
            Assert.Equal(new[] { "Sí", "Solo", "No" }, new[] { plus.Literal("yes"), plus.Literal("only"), plus.Literal("no") });
            // The exception message is the XmlFileError_NoNodeLiteral literal in the current
            // language, Spanish, taken from the loaded dictionary.
            Assert.Equal("Sin literales", Assert.Throws<Exception>(() => dicc.LoadDiccionaryFabrizzi(old)).Message);
            dicc.SetLang("en");
            plus.SetLang("en");
            Assert.Equal(new[] { "Yes", "No!" }, new[] { dicc.Literal("yes"), dicc.Literal("no") });
            Assert.Equal(new[] { "Yes", "No!" }, new[] { plus.Literal("yes"), plus.Literal("no") });
        }

        [Fact]
        public void FabrizziLayoutRoundTrips()
        {
            Diccionario dicc = new Diccionario();
            dicc.Load(Data("dictionary.xml"));
            string old = Path.Combine(Temp.NewFolder(), "old.xml");

            dicc.SaveDiccionaryFabrizzi(old);
            // LoadDiccionaryFabrizzi returns the loaded dictionary, so the call can chain on a new
            // one.
            Diccionario back = new Diccionario().LoadDiccionaryFabrizzi(old);

            Assert.Equal(3, back.Literals.Count);
            // The Fabrizzi layout comes back with en as its default, so es is set explicitly
            // before the Spanish lookup below.
            Assert.Equal("en", back.DefaultLangCode);
            back.Save(old);
            Diccionario loaded = new Diccionario();
            loaded.Load(old);
            loaded.SetLang("es");
            Assert.Equal("Aceptar", loaded.Literal("accept"));
        }

        [Fact]
        public void PlusLoadKeepsTheLanguageDescriptions()
        {
            DiccionarioPlus dicc = new DiccionarioPlus();
            dicc.Load(Data("dictionary.xml"));

            Assert.Equal(new[] { "en", "es" }, dicc.AvailableLanguages.Select(l => l.langCode).OrderBy(c => c));
            Assert.Equal("Aceptar", dicc.Literal("accept"));
            // cancel has no Spanish text, so the Spanish lookup falls back to English.
            Assert.Equal("Cancel", dicc.Literal("cancel"));
        }

        [Fact]
        public void PackSectionsOfBothLayoutsLookUpInTheReturnedSection()
        {
            DiccionarioPlus loader = new DiccionarioPlus();
            DiccionarioPlus[] pack = loader.LoadPack(Data("pack.xml"));

            Assert.Equal("Siguiente", pack[0].Literal("MoreProductsNext"));
            // prev falls back to English within the first section.
            Assert.Equal("Previous", pack[0].Literal("prev"));
            pack = loader.LoadPackDesk(Data("pack.xml"));
            Assert.Equal("Siguiente", pack[0].Literal("MoreProductsNext"));
            // pack[1] holds AlbumTitle and answers in English until SetLang switches it to es.
            Assert.Equal("Album", pack[1].Literal("AlbumTitle"));
            pack[1].SetLang("es");
            Assert.Equal("Álbum", pack[1].Literal("AlbumTitle"));
            Assert.Equal(2, pack[1].AvailableLanguages.Length);

            string bare = Path.Combine(Temp.NewFolder(), "pack.xml");
            // Drops the file's first line, and the pack still loads without it.
            File.WriteAllLines(bare, File.ReadAllLines(Data("pack.xml")).Skip(1));
            Assert.Equal("Siguiente", loader.LoadPack(bare)[0].Literal("MoreProductsNext"));
        }

        [Fact]
        public void SectionLoadersReturnAWorkingSection()
        {
            // The constructor argument names the section. The loaded dictionary holds only that
            // section's literals: two for ImageDesk and one for iDeskAlbum.
            DiccionarioPlus desk = new DiccionarioPlus("ImageDesk").LoadSection(Data("pack.xml"));
            Assert.Equal("Siguiente", desk.Literal("MoreProductsNext"));
            Assert.Equal(new[] { "MoreProductsNext", "prev" }, desk.Literals.Cast<Literal>().Select(l => l.ID));
            DiccionarioPlus album = new DiccionarioPlus("iDeskAlbum").LoadSection(Data("pack.xml"));
            Assert.Equal(new[] { "AlbumTitle" }, album.Literals.Cast<Literal>().Select(l => l.ID));
            Assert.Equal("Album", album.Literal("AlbumTitle"));
            Assert.Equal("Siguiente", new DiccionarioPlus("ImageDesk").LoadSectionDesk(Data("pack.xml")).Literal("MoreProductsNext"));
            // LoadMySection takes the section name as an argument instead.
            Assert.Equal("Album", new DiccionarioPlus().LoadMySection(Data("pack.xml"), "iDeskAlbum").Literal("AlbumTitle"));
            Assert.Equal("Siguiente", new DiccionarioPlus().LoadMySection(Data("pack.xml"), "ImageDesk").Literal("MoreProductsNext"));
        }

        [Fact]
        public void FlashXliffImportsAndRoundTrips()
        {
            // Parse reads all files of the flash folder into one dictionary.
            Diccionario parsed = DiccionarioFlash.Parse(Data("flash"));
            parsed.SetLang("es");
            Assert.Equal("Aceptar", parsed.Literal("accept"));

            Diccionario dicc = new Diccionario();
            dicc.Load(Data("dictionary.xml"));
            string folder = Temp.NewFolder();
            // Writes flash files under the prefix app and reads them back with the same prefix,
            // and all three literals survive.
            Assert.True(DiccionarioFlash.GenerateteXMlFlash(dicc, folder, "app"));
            Diccionario back = DiccionarioFlash.GenerateDiccionario(folder, "app");

            Assert.NotNull(back);
            Assert.Equal(3, back.Literals.Count);
            back.SetLang("es");
            Assert.Equal("Aceptar", back.Literal("accept"));
        }

        [Fact]
        public void ResxFilesImportAndRoundTrip()
        {
            // Imports the Texts resx files, and with no argument given the placeholder stays in
            // the text.
            Diccionario imported = DiccionarioResource.GenerateDiccionario(Data("resx"), "Texts");
            imported.SetLang("es");
            Assert.Equal("Hola {0}", imported.Literal("hello"));

            Diccionario dicc = new Diccionario();
            dicc.Load(Data("dictionary.xml"));
            string folder = Temp.NewFolder();
            Assert.True(DiccionarioResource.GenerateResources(dicc, folder, "Strings"));
            Diccionario back = DiccionarioResource.GenerateDiccionario(folder, "Strings");
            back.SetLang("es");
            Assert.Equal("Aceptar", back.Literal("accept"));
        }

        [Fact]
        public void MarkupCharactersRoundTripThroughXliffAndResx()
        {
            string file = Path.Combine(Temp.NewFolder(), "texts.xml");
            // The ID and both texts carry escaped & and <. Each export must escape them and each
            // import unescape them, so the Spanish text returns as plain x < y & z under ID a&b.
            File.WriteAllText(file, "<Diccionario><DefaultLang>es</DefaultLang><LanguageDescriptions><LangDesc lang=\"es\">Español</LangDesc></LanguageDescriptions><Literal ID=\"a&amp;b\">"
                + "<Equivalencia lang=\"en\">x &lt; y</Equivalencia><Equivalencia lang=\"es\">x &lt; y &amp; z</Equivalencia></Literal></Diccionario>");
            Diccionario dicc = new Diccionario();
            dicc.Load(file);
            string flash = Temp.NewFolder(), resx = Temp.NewFolder(), resx2005 = Temp.NewFolder();

            DiccionarioFlash.GenerateteXMlFlash(dicc, flash, "app");
            DiccionarioResource.GenerateResources(dicc, resx, "T");
            DiccionarioResource.GenerateResources2005(dicc, resx2005, "T");

            foreach (Diccionario back in new[] { DiccionarioFlash.GenerateDiccionario(flash, "app"), DiccionarioResource.GenerateDiccionario(resx, "T"), DiccionarioResource.GenerateDiccionario2005(resx2005, "T") })
            {
                back.SetLang("es");
                Assert.Equal("x < y & z", back.Literal("a&b"));
            }
        }

        [Fact]
        public void ImportsJoinPrefixesReadOnlyValuesAndLeaveOutAnUnreadableFile()
        {
            string flash = Temp.NewFolder(), resx = Temp.NewFolder(), resx2005 = Temp.NewFolder();
            // Two Spanish flash files that differ in one ID, plus an unreadable English file.
            File.Copy(Data(Path.Combine("flash", "app_es.xml")), Path.Combine(flash, "app_es.xml"));
            File.WriteAllText(Path.Combine(flash, "menu_es.xml"), File.ReadAllText(Path.Combine(flash, "app_es.xml")).Replace("\"accept\"", "\"open\""));
            File.WriteAllText(Path.Combine(flash, "app_en.xml"), "not xml");
            string head = "<?xml version=\"1.0\"?><root>";
            // One resx folder gets a Spanish file with a comment and an unreadable English file.
            // The 2005 folder gets a space-preserved value and a second entry.
            File.WriteAllText(Path.Combine(resx, "T.es.resx"), head + "<data name=\"a\"><value>A</value><comment>note</comment></data></root>");
            File.WriteAllText(Path.Combine(resx, "T.en.resx"), "not xml");
            File.WriteAllText(Path.Combine(resx2005, "T.es.resx"), head + "<data name=\"a\" xml:space=\"preserve\"><value> A </value><comment>note</comment></data><data name=\"b\"><value>B</value></data></root>");

            Diccionario parsed = DiccionarioFlash.Parse(flash);
            Diccionario fromResx = DiccionarioResource.GenerateDiccionario(resx, "T");
            Diccionario from2005 = DiccionarioResource.GenerateDiccionario2005(resx2005, "T");

            foreach (Diccionario dicc in new[] { parsed, fromResx, from2005 })
            {
                // Each import leaves out its unreadable file, so only es remains available.
                Assert.Equal(new[] { "es" }, dicc.AvailableLanguages.Select(l => l.langCode));
                dicc.SetLang("es");
            }
            // The two Spanish flash files join into one dictionary.
            Assert.Equal(new[] { "Aceptar", "Aceptar" }, new[] { parsed.Literal("accept"), parsed.Literal("open") });
            Assert.Equal("A", fromResx.Literal("a"));
            // The 2005 reader returns A for the value written with spaces around it.
            Assert.Equal(new[] { "A", "B" }, new[] { from2005.Literal("a"), from2005.Literal("b") });
            string current = Environment.CurrentDirectory;
            // ParseToXML writes plain.xml relative to the current directory. The test therefore
            // runs it in a new folder and restores the directory in finally.
            Environment.CurrentDirectory = Temp.NewFolder();
            try
            {
                Assert.True(DiccionarioFlash.ParseToXML(flash, "plain.xml"));
                Assert.True(File.Exists("plain.xml"));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }
        }

        [Fact]
        public void TranslatorReadsCompiledResourcesByCulture()
        {
            // Uses the base name of the embedded resources. One Translator takes a culture name
            // and the other a CultureInfo.
            Translator es = new Translator("es", "Fenvavik.Tests.data.resx.Texts", typeof(DictionaryTests).Assembly);
            Translator en = new Translator(System.Globalization.CultureInfo.InvariantCulture, "Fenvavik.Tests.data.resx.Texts", typeof(DictionaryTests).Assembly);

            Assert.Equal("Hola Ana", es.getLanguage("hello", "Ana"));
            // The Spanish translator answers bye with the English text.
            Assert.Equal("Bye", es.getLanguage("bye"));
            Assert.Equal("Hello Ana", en.getLanguage("hello", "Ana"));
        }
    }
}
