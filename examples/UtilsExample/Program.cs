// The utils library used as a caller would: a trace written through IxTrace and shown, a dictionary lookup.
using System;
using System.IO;
using System.Text;
using fenvavik.utils.Diagnostic;
using fenvavik.utils.MultiLanguage;

static class UtilsExample
{
    static void Main()
    {
        string folder = Path.Combine(Path.GetTempPath(), "UtilsExample");
        IxTrace.BasePath = folder;
        IxTrace.WriteLog("Ejemplo iniciado", TraceLevel.High, TraceType.Init, "Program.cs", "Main", "UtilsExample");
        try { File.ReadAllText(Path.Combine(folder, "no-existe.txt")); }
        catch (Exception ex) { IxTrace.WriteException("Leyendo un fichero", ex, false); }
        IxTrace.Close();

        Console.WriteLine(File.ReadAllText(Path.Combine(folder, "Trazas", "traza.log"), Encoding.Unicode));

        Diccionario dicc = new Diccionario();
        dicc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dictionary.xml"));
        Console.WriteLine(dicc.Literal("hello", "mundo"));
        dicc.SetLang("en");
        Console.WriteLine(dicc.Literal("hello", "world"));
    }
}
