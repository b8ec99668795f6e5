/*
 * Pairs a Guid with an int ResponseCode; ResponseCodes members cast to it.
 */
using System;

namespace Valtara.ElsaVia.Common.Models.Views
{
    public class ClientVerifyViewModel
    {
        public int ResponseCode { get; set; }
        public string Guid { get; set; }
    }
}
