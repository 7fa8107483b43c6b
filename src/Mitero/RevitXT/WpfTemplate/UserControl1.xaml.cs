namespace Mitero.RevitXT.WpfTemplate
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        public UserControl1()
        {
            // InitializeComponent
            this.InitializeComponent();
        }
    }
}
