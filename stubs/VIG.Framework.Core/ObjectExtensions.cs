// Stand-in for the outside VIG.Framework.Core library, which can't be had here. It holds only
// the member the Windows program calls: Map<T>(), used to copy a BaseRequestDTO onto a
// RepVisitRequestDTO or SampleRequestDTO.
using System.Linq;

namespace VIG.Framework.Core.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Builds a new T through its parameterless constructor, then gives each writable property
        /// the value of the source's readable property of the same name and type.
        /// </summary>
        public static T Map<T>(this object source) where T : new()
        {
            var target = new T();
            var sourceProperties = source.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0);
            foreach (var sourceProperty in sourceProperties)
            {
                var targetProperty = typeof(T).GetProperty(sourceProperty.Name);
                if (targetProperty != null && targetProperty.CanWrite && targetProperty.PropertyType == sourceProperty.PropertyType)
                    targetProperty.SetValue(target, sourceProperty.GetValue(source));
            }
            return target;
        }
    }
}
