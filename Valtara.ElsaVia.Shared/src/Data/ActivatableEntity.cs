/*
 * Entity with a settable active flag, which is false after construction.
 */
namespace Valtara.ElsaVia.Shared.Shared.Data
{
    public class ActivatableEntity
    {
        public bool IsActive { get; set; }

        public ActivatableEntity()
        {
        }
    }
}
