/*
 * Serializes an object to bytes with BinaryFormatter, and null gives null.
 * ByteArrayExtensions.ToObjectOfT reads the result back. Types lacking [Serializable] make
 * Serialize throw.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Valtara.ElsaVia.Shared.Shared.Extensions
{
    public static class ObjectExtensions
    {
        public static byte[] ToByteArray(this object obj)
        {
            if (obj == null)
                return null;
            var bf = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {                
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }
    }
}
