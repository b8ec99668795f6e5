/*
 * Bitwise options for opening a database, combined with |; for example, ReadWrite | Create gives 2
 * | 4 = 6.
 */
using System;

namespace Valtara.ElsaVia.Shared.Data.SQLite
{
	[Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 0x00000001,
        ReadWrite = 0x00000002,
        Create = 0x00000004,

        NoMutex = 0x00008000,
        FullMutex = 0x00010000,
        SharedCache = 0x00020000,
        PrivateCache = 0x00040000,
        ProtectionComplete = 0x00100000,
        ProtectionCompleteUnlessOpen = 0x00200000,
        /// <summary>
        /// Equals ProtectionComplete | ProtectionCompleteUnlessOpen (0x100000 | 0x200000), so a
        /// HasFlag test for either of those also matches this value.
        /// </summary>
        ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
        ProtectionNone = 0x00400000
    }
}
