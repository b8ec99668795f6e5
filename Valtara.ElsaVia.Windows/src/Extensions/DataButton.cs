/*
 * A WPF button that also carries a settable integer ID and name; unlike the checkbox and radio
 * button variants, its constructor applies no named style.
 */
using Valtara.ElsaVia.Windows.Pages;
using Valtara.ElsaVia.Windows.Helpers;
using System.Windows;
using System.Windows.Controls;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Valtara.ElsaVia.Shared.Shared.Models.Views;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Shared.Shared.Extensions;

namespace Valtara.ElsaVia.Windows.Extensions
{
    public class DataButton : Button
    {
        public int DataID { get; set; }
        public string DataName { get; set; }

        public DataButton()
        {

        }
    }
}
