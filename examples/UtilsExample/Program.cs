// The utils library used as a caller would: a trace written through IxTrace and shown, a dictionary lookup,
// an order saved with a password and loaded back.
using System;
using System.IO;
using System.Text;
using fenvavik.utils.Diagnostic;
using fenvavik.utils.IOF;
using fenvavik.utils.IOF3;
using fenvavik.utils.MultiLanguage;

static class UtilsExample
{
    static void Main()
    {
        string folder = Path.Combine(Path.GetTempPath(), "UtilsExample");
        // Set before the first write, because IxTrace creates its Tracer on the first write with
        // the BasePath in effect at that moment; the files then go to folder\Trazas.
        IxTrace.BasePath = folder;
        IxTrace.WriteLog("Ejemplo iniciado", TraceLevel.High, TraceType.Init, "Program.cs", "Main", "UtilsExample");
        try { File.ReadAllText(Path.Combine(folder, "no-existe.txt")); }
        catch (Exception ex) { IxTrace.WriteException("Leyendo un fichero", ex, false); }
        // The trace files are closed before traza.log is read back below.
        IxTrace.Close();

        Console.WriteLine(File.ReadAllText(Path.Combine(folder, "Trazas", "traza.log"), Encoding.Unicode));

        Diccionario dicc = new Diccionario();
        dicc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dictionary.xml"));
        Console.WriteLine(dicc.Literal("hello", "mundo"));
        dicc.SetLang("en");
        Console.WriteLine(dicc.Literal("hello", "world"));

        IOF3 order = new IOF3();
        order.CustomerData.FirstName = "Ana";
        order.OrderData.AddNewFrame().ImageID = "photo1.jpg";
        order.OrderData.AddNewJob().FrameWork.LocalProductCode = "10x15";
        string file = Path.Combine(folder, "order.iof");
        // The same password, "clave", has to be given to Load for the order to be read back.
        IOF3Manager.Save(file, "clave", order);
        IOF3 loaded = IOF3Manager.Load(file, "clave");
        Console.WriteLine("Pedido de {0}: {1} foto(s), producto {2}", loaded.CustomerData.FirstName,
            loaded.OrderData.GetFrames().Length, loaded.OrderData.GetJobs()[0].FrameWork.LocalProductCode);
    }
}
