/*
 * Static helpers that show standard message boxes and move the main window's frame to a page,
 * back, or forward. Each navigation call re-registers the LoadCompleted handler before navigating.
 * That handler, through ResolveNavigation, enables or dims the back button based on the frame's
 * history. It also copies the new page's title into the header and resizes the header to fit.
 */
using System;
using System.Windows;
using System.Windows.Navigation;
using System.Windows.Controls;

using Valtara.ElsaVia.Windows.Pages;
using Valtara.ElsaVia.Windows.Core;
using Valtara.ElsaVia.Shared.Shared.Managers;

namespace Valtara.ElsaVia.Windows.Helpers
{
    /// <summary>
    /// Message boxes and navigation of the main window's frame. After each load, the back button
    /// state and the page title are refreshed once; the load handler is never attached twice.
    /// </summary>
    public class Utility
    {
        public static void ShowGenericException(Exception e)
        {
                // Shows only the top exception's message and one level of inner exception; deeper
                // inner exceptions are not shown.
                string display = "The application has thrown an exception: ";
                display = display + "\nMessage: " + e.Message;
                display = display + "\nException: " + e.Message;
                if (e.InnerException != null)
                {
                    display = display + "\nInner Exception: " + e.InnerException.Message;
                }
            
                MessageBox.Show(display);
        }

        public static void NoConnectionMessage()
        {
            MessageBox.Show("You do not currently have an active session with the remote server." +
                "\nIf you believe this is in error, try restarting the application.");
        }

        public static void Navigate(object root)
        {
            var mainFrame = App.mainWindow.MainFrame;
            // Removing first does nothing when no handler is attached, and it keeps the handler
            // from running more than once per load.
            mainFrame.NavigationService.LoadCompleted -= NavigationService_LoadCompleted;
            mainFrame.NavigationService.LoadCompleted += NavigationService_LoadCompleted;
            mainFrame.NavigationService.Navigate(root);
        }

        public static void NavigateBack()
        {
            var mainFrame = App.mainWindow.MainFrame;

            // With no history, the call returns without touching the handler or the frame.
            if (!mainFrame.NavigationService.CanGoBack)
                return;

            mainFrame.NavigationService.LoadCompleted -= NavigationService_LoadCompleted;
            mainFrame.NavigationService.LoadCompleted += NavigationService_LoadCompleted;
            mainFrame.NavigationService.GoBack();
        }

        public static void NavigateForward()
        {
            var mainFrame = App.mainWindow.MainFrame;

            if (!mainFrame.NavigationService.CanGoForward)
                return;

            mainFrame.NavigationService.LoadCompleted -= NavigationService_LoadCompleted;
            mainFrame.NavigationService.LoadCompleted += NavigationService_LoadCompleted;
            mainFrame.NavigationService.GoForward();
        }

        public static void NavigationService_LoadCompleted(object sender, NavigationEventArgs e)
        {
            ResolveNavigation(e);
        }

        public static void ResolveNavigation(NavigationEventArgs e)
        {
            if (!App.mainWindow.MainFrame.NavigationService.CanGoBack)
            {
                DisableBackNavigation();
            }
            else
            {
                EnableBackNavigation();
            }

            // The content must be a Page; navigating to any other object makes this cast throw
            // after the load.
            var page = (Page)e.Content;
            App.mainWindow.CurrentPageTitle.Text = page.Title;
            // Resizing after setting the text lets a long title grow to as many lines as
            // AutoAdjustHeight computes.
            App.mainWindow.CurrentPageTitle.AutoAdjustHeight();
        }

        private static void EnableBackNavigation()
        {
            var button = App.mainWindow.BackNavigationButton;
            button.Opacity = 1.0;
            button.IsEnabled = true;
        }

        private static void DisableBackNavigation()
        {
            var button = App.mainWindow.BackNavigationButton;
            // Half opacity is the visual cue for the disabled state.
            button.Opacity = 0.5;
            button.IsEnabled = false;
        }
    }
}
