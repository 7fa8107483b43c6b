/*
 * Code-behind that builds this window from its XAML markup when constructed.
 */
using System.Windows;

namespace Mitero.RevitXT.WPF.ActivateView
{
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();
        }
    }
}
