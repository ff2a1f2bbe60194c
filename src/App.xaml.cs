/*
 * Starts the app by loading its XAML resources, then opening a window.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace BridaVel
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

        protected override Window CreateWindow(IActivationState? activationState)
        {
            // Each window created gets its own new shell instance.
            return new Window(new AppShell());
        }
    }
}
