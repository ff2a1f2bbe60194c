using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace BridaVel
{
    public partial class App : Microsoft.Maui.Controls.Application
    {
        public App()
        {
            // Must run first, since it loads the merged Colors and Styles dictionaries.
            InitializeComponent();
        }

        protected override Microsoft.Maui.Controls.Window CreateWindow(IActivationState? activationState)
        {
            return new Microsoft.Maui.Controls.Window(new BridaVel.AppShell());
        }
    }
}
