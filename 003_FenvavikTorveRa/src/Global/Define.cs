/*
 * Declares four constant file names for the updater: an update marker, the wyUpdate executable, a
 * client file and an XML config.
 */
namespace Fenvavik.TorveRa.Global
{    
    class Define
    {
        public const string UPDATE_AVAILABLE_FILE = "wyupdateavailable.upd";
        public const string WYUPDATE_EXE = "wyUpdate.exe";
        public const string WYUPDATE_CLIENT = "client.wyc";
        public const string CONFIG_PATH = "updateConfig.xml";
    }
}
