/*
 * Exercises the licensing and activation code end to end: a licence file written by Licenser is
 * read back, LicenserForm and the Activation window are driven through scripted dialogs, and
 * DongleWrapper is probed with no key attached. Each dialog test passes Dialogs.Run an action that
 * opens the modal form, followed by handlers in the order the windows are expected to appear. The
 * assertions then index the returned texts by handler position, so adding or removing a handler
 * shifts every index checked afterwards. Activation tests share state through a fresh folder from
 * Temp.NewFolder, where Registro keeps the licence that ObtenerAutorizacion reads.
 */
using System;
using System.IO;
using System.Windows.Forms;
using fenvavik.utils;
using fenvavik.utils.Activation;
using fenvavik.utils.Licenser;
using Xunit;

namespace Fenvavik.Tests.Utils
{
    public class LicensingTests
    {

        /// <summary>
        /// Searches child controls recursively and takes the first match; an unknown name makes
        /// Find return an empty array, so the index throws instead of yielding null.
        /// </summary>
        static string Text(Form form, string name)
        {
            return form.Controls.Find(name, true)[0].Text;
        }

        [Fact]
        public void LicenseFileRoundTripsNonAsciiNames()
        {
            string file = Path.Combine(Temp.NewFolder(), "license.dat");
            // The client holds accented letters and tel is whitespace only, so the round trip must
            // keep both non-ASCII text and a blank value.
            LicenseEntity entity = new LicenseEntity { name = "App", version = "456", license = "123-456-07-01-0001", client = "Fotografía Núñez", tel = "  ", email = "ana@example.com" };

            Licenser.generateLicenseFile(entity, file);

            // Both sides are compared through ToString, so only what ToString renders is checked.
            Assert.Equal(entity.ToString(), Licenser.readLicenseFile(file).ToString());
        }

        /// <summary>
        /// The form expects product 123 and version 456, and each row is one bad entry: a two-digit
        /// product, a wrong product, a wrong version and an empty company; only the last expects
        /// LocaleError2, the rest LocaleError.
        /// </summary>
        [Theory]
        [InlineData("12", "456", "Lab", false)]
        [InlineData("999", "456", "Lab", false)]
        [InlineData("123", "111", "Lab", false)]
        [InlineData("123", "456", "", true)]
        public void LicenserFormRefusesEachBadEntryWithItsMessageAndStaysOpenForACorrection(string product, string version, string company, bool companyMessage)
        {
            LicenserForm form = new LicenserForm("App", "123", "456");
            // Starts true, so the assertion proves the correcting handler ran and read false after
            // the refusal.
            bool validatedAfterRefusal = true;
            DialogResult result = DialogResult.None;

            // Handlers in order: first entry and accept, dismiss the refusal, then correct. The
            // correction retypes only product, version and Empresa, so year, distributor and num
            // must still be in their boxes after the refusal.
            var said = Dialogs.Run(() => result = form.ShowDialog(),
                f => { Dialogs.Type(f, "product", product, "version", version, "year", "07", "distributor", "01", "num", "0001", "Empresa", company); Dialogs.Click(f, "button1"); },
                Dialogs.Ok,
                f => { validatedAfterRefusal = form.Validated; Dialogs.Type(f, "product", "123", "version", "456", "Empresa", "Lab"); Dialogs.Click(f, "button1"); });

            // said[1] is the text dismissed by Dialogs.Ok, the refusal message.
            Assert.Equal(companyMessage ? form.Locale.LocaleError2 : form.Locale.LocaleError, said[1]);
            Assert.False(validatedAfterRefusal);
            Assert.Equal(DialogResult.OK, result);
            Assert.True(form.Validated);
            // A form closed after ShowDialog is hidden rather than disposed, so the test releases
            // it.
            form.Dispose();
        }

        [Fact]
        public void ActivationShowsTheInstallationKeyAndTheTrialDaysLeft()
        {
            string folder = Temp.NewFolder();
            // The folder is empty, so the first authorisation is expected to report the full
            // DIAS_EVALUACION.
            Activation activation = new Activation(folder, "App", "APPKEY", "123", "456", Path.Combine(folder, "license.dat"), "App", false);

            Autorizacion first = activation.ObtenerAutorizacion();
            Assert.Equal(Registro.DIAS_EVALUACION, first.DiasRestantes);
            // The installation key in nSerie is four dash-separated groups of four uppercase hex
            // digits and equals the stored Matricula.
            Assert.Matches("^[0-9A-F]{4}(-[0-9A-F]{4}){3}$", Text(activation, "nSerie"));
            Assert.Equal(first.Licencia.Matricula, Text(activation, "nSerie"));

            // ObtenerAutorizacion recomputes from what Registro holds in the folder, so
            // back-dating Fecha and storing it again ages the trial: ten days back leaves
            // DIAS_EVALUACION - 10, which labelTiempo shows through LocaleEvaluationPeriod.
            Licencia stored = Registro.RecuperarLicencia(folder);
            stored.Fecha = DateTime.Today.AddDays(-10);
            Registro.AlmacenarLicencia(folder, stored);
            Assert.Equal(Registro.DIAS_EVALUACION - 10, activation.ObtenerAutorizacion().DiasRestantes);
            Assert.Equal(string.Format(activation.Locales.LocaleEvaluationPeriod, Registro.DIAS_EVALUACION - 10), Text(activation, "labelTiempo"));

            // A hundred days back is expected to give exactly 0 days, an authorisation that is not
            // current, and a disabled Continuar.
            stored.Fecha = DateTime.Today.AddDays(-100);
            Registro.AlmacenarLicencia(folder, stored);
            Autorizacion expired = activation.ObtenerAutorizacion();
            Assert.Equal(0, expired.DiasRestantes);
            Assert.False(expired.Vigente);
            Assert.False(activation.Controls.Find("Continuar", true)[0].Enabled);
            // Passing true on a fresh folder with no licence file path is expected to report no
            // days left at once.
            using (Activation forced = new Activation(Temp.NewFolder(), "App", "APPKEY", "123", "456", "", "App", false))
                Assert.Equal(0, forced.ObtenerAutorizacion(true).DiasRestantes);
            activation.Dispose();
        }

        [Fact]
        public void ActivateRefusesBadNumbersDemoNumbersAndTheCounterKey()
        {
            string folder = Temp.NewFolder();
            string licenseFile = Path.Combine(folder, "license.dat");
            Activation activation = new Activation(folder, "App", "APPKEY", "123", "456", licenseFile, "App", false);
            // Fills the window before it is shown, as the previous test shows for nSerie and
            // labelTiempo.
            activation.ObtenerAutorizacion();
            ActivationLocalization texts = activation.Locales;
            Form licenser = null;

            // Handlers in order: a malformed number, dismiss its message, a number ending
            // 99-99-9999 with two activation codes, fill the licenser form that follows, dismiss
            // the next message, continue. The licenser boxes compose the stored number: 123, 456,
            // 07, 01 and 0001 give 123-456-07-01-0001.
            var said = Dialogs.Run(() => activation.ShowDialog(),
                f => { Dialogs.Type(f, "licencia", "abc"); Dialogs.Click(f, "Activar"); },
                Dialogs.Ok,
                f => { Dialogs.Type(f, "licencia", "123-456-99-99-9999", "activa1", "111", "activa5", "22"); Dialogs.Click(f, "Activar"); },
                f => { licenser = f; Dialogs.Type(f, "product", "123", "version", "456", "year", "07", "distributor", "01", "num", "0001", "Empresa", "Lab Núñez"); Dialogs.Click(f, "button1"); },
                Dialogs.Ok,
                f => Dialogs.Click(f, "Continuar"));

            Assert.Equal(texts.LocaleActivationLicenseError, said[1]);
            Assert.Equal(texts.LocaleActivationError, said[4]);
            // The refused activation codes are expected to be cleared from both boxes.
            Assert.Equal("", Text(activation, "activa1") + Text(activation, "activa5"));
            Assert.Equal("123-456-07-01-0001", Licenser.readLicenseFile(licenseFile).license);
            Assert.Equal("Lab Núñez", Licenser.readLicenseFile(licenseFile).client);
            Assert.False(activation.Activado);
            // A direct EstablecerLicencia call with this key is refused, and Registro keeps an
            // empty Clave.
            Assert.False(activation.EstablecerLicencia("111-222-333-444-55"));
            Assert.Equal("", Registro.RecuperarLicencia(folder).Clave);
            // Both forms are released by hand after their dialogs have closed.
            licenser.Dispose();
            activation.Dispose();
        }

        [Fact]
        public void LabDemoNumberIsAskedAgainAndCancelStopsTheActivation()
        {
            string folder = Temp.NewFolder();
            // Here the last argument is true and no licence file path is given; with
            // NombreLabCatalog set, the demo number is expected to open a lab form whose text,
            // said[1], reads License of Lab.
            Activation activation = new Activation(folder, "App", "APPKEY", "123", "456", "", "App", true);
            activation.NombreLabCatalog = "Lab";
            activation.ObtenerAutorizacion();
            Form lab = null;
            ActivationLocalization texts = activation.Locales;

            // Lab form rounds: 99 and 9999 draw LocaleActivationError2; year 7 with code 0001
            // draws the licenser's LocaleError; year 07 with the kept code 0001 and empresa Lab is
            // accepted, after which activation still fails with LocaleActivationError. Each retry
            // retypes only the boxes it changes.
            var said = Dialogs.Run(() => activation.ShowDialog(),
                f => { Dialogs.Type(f, "licencia", "123-456-99-99-9999"); Dialogs.Click(f, "Activar"); },
                f => { lab = f; Dialogs.Type(f, "year", "99", "code", "9999", "empresa", "Lab"); Dialogs.Click(f, "button1"); },
                Dialogs.Ok,
                f => { Dialogs.Type(f, "year", "7", "code", "0001"); Dialogs.Click(f, "button1"); },
                Dialogs.Ok,
                f => { Dialogs.Type(f, "year", "07"); Dialogs.Click(f, "button1"); },
                Dialogs.Ok,
                f => { Dialogs.Type(f, "activa1", "111"); Dialogs.Click(f, "button1"); Dialogs.Click(f, "Continuar"); });

            Assert.Equal("License of Lab", said[1]);
            Assert.Equal(texts.LocaleActivationError2, said[2]);
            Assert.Equal(new LicenserLocalization().LocaleError, said[4]);
            Assert.Equal(texts.LocaleActivationError, said[6]);
            // The accepted lab values stay on the Activation object even though activation did not
            // succeed.
            Assert.Equal(new[] { "07", "0001", "Lab" }, new[] { activation.Year, activation.Number, activation.Nombre });
            Assert.Equal("", Text(activation, "activa1"));
            Assert.False(activation.Activado);
            lab.Dispose();
            activation.Dispose();
        }

        [Fact]
        public void DongleChecksAnswerAsWithNoKeyPresent()
        {
            // Preset only so a value can be passed by ref; the test checks the return value, not
            // the text.
            string info = "x";

            // With no key attached every check fails: both feature overloads, the status for
            // either vendor code, the info query and the key lookup.
            Assert.False(DongleWrapper.IsStatusOkFromFeature(DongleWrapper.VendorCode.Fenvavik, DongleWrapper.FeatureName.PhotobookMaker));
            Assert.False(DongleWrapper.IsStatusOkFromFeature(DongleWrapper.VendorCode.Fenvavik, new[] { DongleWrapper.FeatureName.KioskOperative }));
            Assert.NotEqual("StatusOk", DongleWrapper.GetStatus(DongleWrapper.VendorCode.Draveza));
            Assert.False(DongleWrapper.GetInfoDongle(DongleWrapper.VendorCode.Fenvavik, ref info));
            Assert.Null(DongleWrapper.GetHaspDongle(DongleWrapper.VendorCode.Fenvavik));
        }
    }
}
