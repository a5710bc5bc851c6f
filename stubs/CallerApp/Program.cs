// Plain stand-in for the program that starts the updater (the caller, CallerAppName in updateConfig.xml):
// it notes each start in callerapp.log beside itself and waits, so the updater can end and restart it.
using System;
using System.IO;
using System.Threading;

static class CallerApp
{
    static void Main()
    {
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "callerapp.log"), DateTime.Now + " started\n");
        Thread.Sleep(TimeSpan.FromMinutes(10));
    }
}
