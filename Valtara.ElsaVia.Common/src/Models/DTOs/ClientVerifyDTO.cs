/*
 * Carries a client's login pair and two version numbers; Manager fills and reads only the pair.
 */
namespace Valtara.ElsaVia.Common.Models.DTOs
{
    public class ClientVerifyDTO
    {
        public int DataVersionID { get; set; }
        public int AppVersion { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
