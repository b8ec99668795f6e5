/*
 * Adds a Guid, a profession and details to the shared contact fields. Validate only defers to the
 * base, so Profession and Details are never checked.
 */
using System;
using System.Collections.Generic;

namespace Valtara.ElsaVia.Common.Models.DTOs
{
    [Serializable]
    public class RepVisitRequestDTO : BaseRequestDTO
    {
        public string Guid { get; set; }
        public string Profession { get; set; }
        public string Details { get; set; }
        public override List<string> Validate()
        {
            return base.Validate();
        }
    }

    public class RepVisitRequestNotSerializableDTO : RepVisitRequestDTO
    {

    }
}
