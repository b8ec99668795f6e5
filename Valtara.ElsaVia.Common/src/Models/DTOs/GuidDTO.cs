/*
 * Base request carrying a Guid string; subclasses add IDs or other fields.
 */
using System;

namespace Valtara.ElsaVia.Common.Models.DTOs
{
    [Serializable]
    public class GuidDTO
    {
        public string Guid { get; set; }
    }

    public class GuidNotSerializableDTO : GuidDTO
    {

    }
}
