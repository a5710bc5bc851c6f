// Plain stand-in for the wyUpdate updater program (outside code); no network. It reads client.wyc from its
// own folder: line 1 the installed version, line 2 the folder of the offered update (relative to that
// folder). The offered folder holds version.txt (the offered version) and the files of the update.
//   /check     prints "available <version>" or "uptodate <version>"; a missing or bad client.wyc fails
//   /download  copies the offered files to wyUpdate.staging; fails when the offer holds no files
//   /install   copies the staged files into the folder and writes the new version to client.wyc
//   no action  all three in turn, as a user starting the updater by hand
// Exit code 0 on success; 1 with the reason on standard output on failure.
using System;
using System.IO;

static class WyUpdate
{
    static string folder = AppDomain.CurrentDomain.BaseDirectory;
    static string client = Path.Combine(folder, "client.wyc");
    static string staging = Path.Combine(folder, "wyUpdate.staging");

    static int Main(string[] args)
    {
        try
        {
            string action = args.Length > 0 ? args[0] : "";
            string[] lines = File.ReadAllLines(client);
            Version installed = new Version(lines[0].Trim());
            string offer = Path.Combine(folder, lines.Length > 1 ? lines[1].Trim() : "update");
            Version offered = File.Exists(Path.Combine(offer, "version.txt"))
                ? new Version(File.ReadAllText(Path.Combine(offer, "version.txt")).Trim()) : installed;
            if (action == "/check" || offered <= installed)
            {
                Console.WriteLine(offered > installed ? "available " + offered : "uptodate " + installed);
                return 0;
            }
            if (action == "" || action == "/download")
                Copy(offer, staging);
            if (action == "" || action == "/install")
            {
                Copy(staging, folder);
                Directory.Delete(staging, true);
                lines[0] = offered.ToString();
                File.WriteAllLines(client, lines);
            }
            Console.WriteLine((action == "/download" ? "downloaded " : "installed ") + offered);
            return 0;
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
            return 1;
        }
    }

    static void Copy(string from, string to)
    {
        int copied = 0;
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string name = file.Substring(from.Length + 1);
            if (name == "version.txt")
                continue;
            string target = Path.Combine(to, name);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
            copied++;
        }
        if (copied == 0)
            throw new IOException("The update in " + from + " holds no files");
    }
}
