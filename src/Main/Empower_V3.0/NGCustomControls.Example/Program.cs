/*
 * Builds a WPF window whose TabControl holds three custom close tabs, each given a fresh GUID,
 * after merging the tab styles into application resources. A handler on the TabControl catches the
 * bubbling close request and removes the tab whose GUID matches the event's original source.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NGConfigTabContent;

namespace NGCustomControls.Example
{
    static class Program
    {
        /// <summary>
        /// WPF requires the UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application app = new Application();
            app.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("/NGCustomControls;component/TabStyles.xaml", UriKind.Relative)
            });

            TabControl tabs = new TabControl();
            tabs.Items.Add(new NGCustomCloseTabPage("Results") { TabGUID = Guid.NewGuid() });
            tabs.Items.Add(new NGCustomCloseTabPage("Default", "Project: ") { TabGUID = Guid.NewGuid() });
            NGCustomCloseTabPage pinnedTab = new NGCustomCloseTabPage("Home") { TabGUID = Guid.NewGuid() };
            // Only this tab calls HideCloseButton.
            pinnedTab.HideCloseButton();
            tabs.Items.Add(pinnedTab);

            // The closing tab passes its GUID as the event's source; the route keeps it as OriginalSource
            tabs.AddHandler(TabConfig.TabCloseRequestedEvent, new RoutedEventHandler((sender, e) =>
                tabs.Items.Remove(tabs.Items.OfType<NGCustomCloseTabPage>()
                    .First(tab => tab.TabGUID == (Guid)e.OriginalSource))));

            // Run shows the window and blocks until it closes.
            app.Run(new Window { Title = "NGCustomControls Example", Width = 640, Height = 400, Content = tabs });
        }
    }
}
