/*
 * Holds a new data version ID, a confirm-required flag, a Guid and a text message.
 */
using System;

namespace Valtara.ElsaVia.Common.Models.Views
{
    public class ClientVerifyDetailsViewModel
    {
        public int NewDataVersionID { get; set; }
        public bool ConfirmRequired { get; set; }
        public string Guid { get; set; }
        public string Message { get; set; }
    }
}
