using System.IO;
using Xunit;

namespace Fenvavik.Tests.Updater
{
    public class UpdaterTests
    {
        [Fact]
        public void StartWithNothingNewChecksAndClosesTracingEachStep()
        {
            UpdaterLayout layout = new UpdaterLayout();

            Assert.Equal(0, layout.Run("0", "false"));

            string trace = layout.Trace();
            Assert.Contains("Chequeo de ficheros necesarios: True", trace);
            Assert.Contains("Va a empezar el chequeo de actualizacion", trace);
            Assert.Contains("Ya está actualizado. Version: 1.0.0", trace);
            Assert.Contains("Formulario cerrado", trace);
            Assert.Contains("The End", trace);
            Assert.True(File.Exists(layout.UserConfig));
        }
    }
}
