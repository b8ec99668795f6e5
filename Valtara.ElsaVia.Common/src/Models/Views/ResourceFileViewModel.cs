/*
 * Holds file content as a Base64 string, plus an int size.
 */
namespace Valtara.ElsaVia.Common.Models.Views
{
    public class ResourceFileViewModel
    {
        public string ImageAsBase64String { get; set; }
        public int Size { get; set; }
    }
}
