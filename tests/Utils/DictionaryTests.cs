using System;
using System.IO;
using System.Linq;
using fenvavik.utils.MultiLanguage;
using Xunit;

namespace Fenvavik.Tests.Utils
{
    public class DictionaryTests
    {
        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }


        [Fact]
        public void DictionaryLooksUpWithEnglishFallbackAndSavesBack()
        {
            Diccionario dicc = new Diccionario();
            dicc.Load(Data("dictionary.xml"));

            Assert.Equal("Aceptar", dicc.Literal("accept"));
            Assert.Equal("2 de 3", dicc.Literal("count", 2, 3));
            Assert.Equal("undefined", dicc.Literal("nothing"));
            dicc.SetLang("en");
            Assert.Equal("Accept", dicc.Literal("accept"));

            string saved = Path.Combine(Temp.NewFolder(), "saved.xml");
            dicc.Save(saved);
            Diccionario again = new Diccionario();
            again.Load(saved);
            Assert.Equal("Aceptar", again.Literal("accept"));
            Assert.Equal(2, again.AvailableLanguages.Length);
        }

        [Fact]
        public void FabrizziLayoutRoundTrips()
        {
            Diccionario dicc = new Diccionario();
            dicc.Load(Data("dictionary.xml"));
            string old = Path.Combine(Temp.NewFolder(), "old.xml");

            dicc.SaveDiccionaryFabrizzi(old);
            Diccionario back = new Diccionario().LoadDiccionaryFabrizzi(old);

            Assert.Equal(3, back.Literals.Count);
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
            Assert.Equal("Cancel", dicc.Literal("cancel"));
        }

        [Fact]
        public void PackSectionsOfBothLayoutsLookUpInTheReturnedSection()
        {
            DiccionarioPlus loader = new DiccionarioPlus();
            DiccionarioPlus[] pack = loader.LoadPack(Data("pack.xml"));

            Assert.Equal("Siguiente", pack[0].Literal("MoreProductsNext"));
            Assert.Equal("Previous", pack[0].Literal("prev"));
            pack = loader.LoadPackDesk(Data("pack.xml"));
            Assert.Equal("Siguiente", pack[0].Literal("MoreProductsNext"));
            Assert.Equal("Album", pack[1].Literal("AlbumTitle"));
            pack[1].SetLang("es");
            Assert.Equal("Álbum", pack[1].Literal("AlbumTitle"));
            Assert.Equal(2, pack[1].AvailableLanguages.Length);
        }

        [Fact]
        public void SectionLoadersReturnAWorkingSection()
        {
            DiccionarioPlus desk = new DiccionarioPlus("ImageDesk").LoadSection(Data("pack.xml"));
            Assert.Equal("Siguiente", desk.Literal("MoreProductsNext"));
            Assert.Equal(new[] { "MoreProductsNext", "prev" }, desk.Literals.Cast<Literal>().Select(l => l.ID));
            DiccionarioPlus album = new DiccionarioPlus("iDeskAlbum").LoadSection(Data("pack.xml"));
            Assert.Equal(new[] { "AlbumTitle" }, album.Literals.Cast<Literal>().Select(l => l.ID));
            Assert.Equal("Album", album.Literal("AlbumTitle"));
            Assert.Equal("Siguiente", new DiccionarioPlus("ImageDesk").LoadSectionDesk(Data("pack.xml")).Literal("MoreProductsNext"));
            Assert.Equal("Album", new DiccionarioPlus().LoadMySection(Data("pack.xml"), "iDeskAlbum").Literal("AlbumTitle"));
            Assert.Equal("Siguiente", new DiccionarioPlus().LoadMySection(Data("pack.xml"), "ImageDesk").Literal("MoreProductsNext"));
        }

        [Fact]
        public void FlashXliffImportsAndRoundTrips()
        {
            Diccionario parsed = DiccionarioFlash.Parse(Data("flash"));
            parsed.SetLang("es");
            Assert.Equal("Aceptar", parsed.Literal("accept"));

            Diccionario dicc = new Diccionario();
            dicc.Load(Data("dictionary.xml"));
            string folder = Temp.NewFolder();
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
        public void TranslatorReadsCompiledResourcesByCulture()
        {
            Translator es = new Translator("es", "Fenvavik.Tests.data.resx.Texts", typeof(DictionaryTests).Assembly);
            Translator en = new Translator(System.Globalization.CultureInfo.InvariantCulture, "Fenvavik.Tests.data.resx.Texts", typeof(DictionaryTests).Assembly);

            Assert.Equal("Hola Ana", es.getLanguage("hello", "Ana"));
            Assert.Equal("Bye", es.getLanguage("bye"));
            Assert.Equal("Hello Ana", en.getLanguage("hello", "Ana"));
        }
    }
}
