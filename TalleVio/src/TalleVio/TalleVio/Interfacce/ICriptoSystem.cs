/*
 * Declares string encryption and decryption, each taking input, key and IV strings.
 */
namespace TalleVio.Interfacce
{
    public interface ICriptoSystem
    {
        string TDES_encrypt(string Input, string AES_Key, string AES_IV);
        string TDES_decrypt(string Input, string AES_Key, string AES_IV);
    }
}
