/*
 * Bitwise table-creation flags; AllImplicit is ImplicitPK | ImplicitIndex, that is 1 | 2 = 3.
 */
using System;
using System.Linq.Expressions;

namespace Valtara.ElsaVia.Shared.Data.SQLite
{
	[Flags]
    public enum CreateFlags
    {
        None        = 0,
        ImplicitPK  = 1,
        ImplicitIndex = 2,
        AllImplicit = 3,
        AutoIncPK = 4
    }
}
