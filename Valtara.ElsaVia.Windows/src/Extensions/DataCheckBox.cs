/*
 * A WPF checkbox that carries a settable integer ID and name, and takes the DataCheckBox style
 * from resources when it is constructed.
 */
using Valtara.ElsaVia.Windows.Pages;
using Valtara.ElsaVia.Windows.Helpers;
using System.Windows;
using System.Windows.Controls;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Extensions;

namespace Valtara.ElsaVia.Windows.Extensions
{
    public class DataCheckBox : CheckBox
    {
        public int DataID { get; set; }
        public string DataName { get; set; }

        public DataCheckBox()
        {
            // FindResource throws if no DataCheckBox style can be reached from here.
            Style = (System.Windows.Style)FindResource("DataCheckBox");
        }
    }
}
