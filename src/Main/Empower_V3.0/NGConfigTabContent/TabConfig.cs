using System.Windows;

namespace NGConfigTabContent
{
    public static class TabConfig
    {
        /// <summary>
        /// Raised by a tab that asks to be closed; the tab's GUID is the event's original source
        /// </summary>
        public static readonly RoutedEvent TabCloseRequestedEvent = EventManager.RegisterRoutedEvent(
            "TabCloseRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TabConfig));
    }
}
