/*
 * Declares device queries for the application code, light edition, unique ids, version and account
 * email, plus hiding the keyboard, store updates and a Bluetooth connect that returns a bool.
 */
namespace TalleVio.Interfacce
{
    public interface ISystemDevice
    {
        string GetCodiceApplicativo();
        bool GetIsVersionLight();
        string GetUniqueIDAndroidOld();
        string GetUniqueID();
        string GetVersioneApp();
        string GetAccountEmailDevice();
        void HideKeyboard();
        void DownloadUpdateFromStore();
        bool NotUpdateFromStore();
        bool ConnectBluetooth(string address);
    }
}
