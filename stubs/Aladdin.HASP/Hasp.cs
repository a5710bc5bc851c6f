// Stand-in for the Aladdin.HASP dongle SDK (a device's outside code), with only the members DongleWrapper
// calls. No dongle is ever present here: every login and every information query answers that no key was
// found.
namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk = 0,
        HaspNotFound = 7
    }

    public class HaspFeature
    {
        readonly int feature;

        HaspFeature(int feature)
        {
            this.feature = feature;
        }

        public static HaspFeature Default
        {
            get { return new HaspFeature(0); }
        }

        public static HaspFeature FromFeature(int feature)
        {
            return new HaspFeature(feature);
        }

        public int Feature
        {
            get { return feature; }
        }
    }

    public class Hasp
    {
        public Hasp(HaspFeature feature)
        {
        }

        public HaspStatus Login(string vendorCode)
        {
            return HaspStatus.HaspNotFound;
        }

        public HaspStatus Logout()
        {
            return HaspStatus.HaspNotFound;
        }

        public static HaspStatus GetInfo(string scope, string format, string vendorCode, ref string info)
        {
            info = "";
            return HaspStatus.HaspNotFound;
        }
    }
}
