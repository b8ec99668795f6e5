/*
 * Lets code read or set any entity's key through one int ID.
 */
namespace Valtara.ElsaVia.Shared.Shared.Data
{
    public interface IBusinessEntity
    {
        int ID { get; set; }
    }
}
