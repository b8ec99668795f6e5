/*
 * Event arguments for a finished data update: an optional data version ID, a client verification
 * response, a BusinessEntityType and any exception. ThrewException is true exactly when Exception
 * is non-null.
 */
using System;
using Valtara.ElsaVia.Common.Models.Views;
using Valtara.ElsaVia.Shared.Shared.Data;

namespace Valtara.ElsaVia.Shared.Shared
{
    public class DataUpdateFinishedEventArgs : EventArgs
    {
        public int? DataVersionID { get; set; }
        public ClientVerifyDetailsViewModel Response { get; set; }
        public BusinessEntityType LastBusinessEntityType { get; set; }
        public Exception Exception { get; set; }

        public bool ThrewException
        {
            get { return Exception != null; }
        }
    }
}
