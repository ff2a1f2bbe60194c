/*
 * Shell page whose content is built from its paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace BridaVel
{
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
