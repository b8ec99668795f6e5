/*
 * Rebuilds an object of the requested type from BinaryFormatter bytes, using a binder that limits
 * which types may appear. Every type named in the stream is resolved and checked by IsAllowed. A
 * type that fails the check or cannot be resolved ends deserialization with a
 * SerializationException.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Valtara.ElsaVia.Shared.Shared.Extensions
{
    public static class ByteArrayExtensions
    {
        public static T ToObjectOfT<T>(this byte[] byteArray)
        {
            var formatter = new BinaryFormatter { Binder = new AllowedTypesBinder() };
            using (var ms = new MemoryStream())
            {
                ms.Write(byteArray, 0, byteArray.Length);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                // Throws InvalidCastException when the stored object is not a T.
                return (T)formatter.Deserialize(ms);
            }
        }

        private sealed class AllowedTypesBinder : SerializationBinder
        {
            /// <summary>
            /// Assemblies whose names start with this assembly's first dotted segment plus a dot
            /// count as the application's own.
            /// </summary>
            private static readonly string applicationPrefix =
                typeof(ByteArrayExtensions).Assembly.GetName().Name.Split('.')[0] + ".";

            public override Type BindToType(string assemblyName, string typeName)
            {
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("The type " + typeName + " may not be deserialized.");
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generics by every type argument, so
            /// List&lt;int&gt; passes while a Dictionary with a delegate value fails. From the core
            /// library, only primitives, enums, the few listed value types and collection types
            /// pass.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                while (type.IsArray)
                    type = type.GetElementType();
                if (typeof(Delegate).IsAssignableFrom(type))
                    return false;
                if (type.IsGenericType && !type.GetGenericArguments().All(IsAllowed))
                    return false;
                if (type.Assembly.GetName().Name.StartsWith(applicationPrefix, StringComparison.Ordinal))
                    return true;
                if (type.Assembly != typeof(object).Assembly)
                    return false;
                return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid)
                    || type.Namespace == "System.Collections.Generic" || type.Namespace == "System.Collections";
            }
        }
    }
}
