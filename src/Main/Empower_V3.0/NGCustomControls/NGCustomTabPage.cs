/*
 * Defines a tab page whose header shows a text label and, by default, a close button, all built in
 * code when the tab loads rather than at construction. Constructors only record the label and an
 * optional prefix. The Loaded handler then builds the header, which needs the "NGCloseTabButton"
 * and "TabHeaderStyle" resources and the template part "Bd". Clicking the close button selects the
 * tab and raises TabConfig.TabCloseRequestedEvent for handlers further up the tree. After the
 * first layout pass, a label wider than 198 pixels gets its full text as a tooltip.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using NGConfigTabContent;

namespace NGCustomControls
{
    public class NGCustomCloseTabPage : TabItem
    {
        Guid _tabGUID = Guid.Empty;
        string _displayValue = string.Empty;
        string _displayValuePrefix;
        Button _TabCloseButton;
        TextBlock _TabHeaderTextBlock;
        bool _IsPrefixed;
        Border _HeaderBorder;
        /// <summary>
        /// One-shot flag: the width check in HeaderPanel_LayoutUpdated runs only while this is
        /// false.
        /// </summary>
        Boolean _IsLayoutUpdated = false;
        /// <summary>
        /// Read only in BuildHeader, so it must be set before the header is built.
        /// </summary>
        Boolean _IsCloseButtonVisible = true;

        public NGCustomCloseTabPage()
            : base()
        {
            this.Loaded += new RoutedEventHandler(NGCustomCloseTabPage_Loaded);
            // The header itself is not created here, since resources and the template are only
            // reliably found once the tab is loaded.
            _displayValue = "Untitled";
        }

        public NGCustomCloseTabPage(string header)
            : base()
        {
            this.Loaded += new RoutedEventHandler(NGCustomCloseTabPage_Loaded);
            _displayValue = header;
        }

        public NGCustomCloseTabPage(string header, string prefix)
            : this(header)
        {
            _displayValuePrefix = prefix;
            // The prefix is shown in front of the header text, but it is left out of the tooltip.
            _IsPrefixed = true;
        }

        /// <summary>
        /// The tab close icon is hidden if required
        /// </summary>
        public void HideCloseButton()
        {
           
            // Has no effect once Loaded has fired, because the button is already in the header by
            // then.
            _IsCloseButtonVisible = false;
        }
        void NGCustomCloseTabPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the tab re-enters the visual tree, and each time a new
            // header panel replaces the old one.
            BuildHeader();
        }
        void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.CallTabCloseRequestedEvent(this.TabGUID);
        }
        public void CallTabCloseRequestedEvent(Guid TabGuid)
        {
            // Selecting the tab first makes the tab being closed the current one while handlers
            // run; the GUID is passed as the event's source.
            this.IsSelected = true;
            this.RaiseEvent(new RoutedEventArgs(TabConfig.TabCloseRequestedEvent, TabGuid));
        }

        public Guid TabGUID
        {
            get { return _tabGUID; }
            set { _tabGUID = value; }
        }
        public string DisplayValue
        {
            get { return _displayValue; }
            // Setting this does not refresh the visible text; use UpdateHeaderText for that.
            set { _displayValue = value; }
        }
        public string DispayvaluePrefix
        {
            get { return _displayValuePrefix; }
            set { _displayValuePrefix = value; }
        }
        public Button TabCloseButton
        {
            get { return _TabCloseButton; }
            set { _TabCloseButton = value; }
        }

        public TextBlock TabHeaderTextBlock
        {
            get { return _TabHeaderTextBlock; }
            set { _TabHeaderTextBlock = value; }
        }
        void CreateTabCloseButton()
        {
            _TabCloseButton = new Button();
            if (_TabCloseButton != null)
            {
                _TabCloseButton.Click += new RoutedEventHandler(CloseButton_Click);
            }
            _TabCloseButton.Content = "X";
            // FindResource throws if the style key cannot be resolved from this element.
            _TabCloseButton.Style = this.FindResource("NGCloseTabButton") as Style;

        }

        void CreateTabHeaderTextBlock()
        {
            _TabHeaderTextBlock = new TextBlock();
            _TabHeaderTextBlock.Background = Brushes.Transparent;
            this.UpdateHeaderText(_displayValue);
            
            _TabHeaderTextBlock.Style = this.FindResource("TabHeaderStyle") as Style;
            _TabHeaderTextBlock.TextTrimming = TextTrimming.CharacterEllipsis;
            _TabHeaderTextBlock.MouseDown += new MouseButtonEventHandler(Header_MouseDown);
            _TabHeaderTextBlock.MinWidth = 40;
        }

        /// <summary>
        /// Must be called only after BuildHeader has created the text block. Example: "Statistics:
        /// Run 4" is shown as-is (plus any prefix), with a tooltip of "Run 4".
        /// </summary>
        public void UpdateHeaderText(string header_text)
        {
            _TabHeaderTextBlock.Text =  _IsPrefixed ?  _displayValuePrefix + header_text : header_text;
            if (header_text.Contains("Statistics: "))            
                _TabHeaderTextBlock.ToolTip = header_text.Replace("Statistics: ", "");
            else
                _TabHeaderTextBlock.ToolTip = header_text;
                        
        }
        void Header_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.IsSelected = true;
            this.BringIntoView();
           
        }

        void BuildHeader()
        {
            StackPanel panel = new StackPanel();
            Rectangle separator = new Rectangle();
            panel.Background = Brushes.Transparent;
            panel.Orientation = Orientation.Horizontal;
            panel.MouseDown += new MouseButtonEventHandler(Header_MouseDown);
            separator.Height = 16;
            separator.Width = 2;
            separator.Stroke= Brushes.Silver;
            separator.VerticalAlignment = VerticalAlignment.Bottom;
            separator.Margin = new Thickness(0, 0, 0, 2);
            // Hidden, not Collapsed, so the separator still takes its 2-pixel width in the layout.
            separator.Visibility = Visibility.Hidden;
            CreateTabHeaderTextBlock();
            panel.Children.Add(separator);
          
            panel.Children.Add(_TabHeaderTextBlock);

            if (_IsCloseButtonVisible)
            {
                CreateTabCloseButton();
                panel.Children.Add(_TabCloseButton);
            }
            


            this._TabHeaderTextBlock.LayoutUpdated += new EventHandler(HeaderPanel_LayoutUpdated);
            this.Header = panel;
            this.FocusVisualStyle = null;

            // FindName returns null when the template has no part named "Bd", and in that case the
            // border hookup is skipped.
            _HeaderBorder = (Border)this.Template.FindName("Bd", this);
            if (_HeaderBorder != null)
            {
                _HeaderBorder.MouseDown += new MouseButtonEventHandler(Header_MouseDown);
            }
            separator = null;
            
        }

        /// <summary>
        /// LayoutUpdated fires after every layout pass of the whole tree, so the flag keeps this to
        /// a single width check. If the label measures, say, 250 pixels, the unprefixed display
        /// value becomes the tooltip of the text, the tab and the panel, replacing the tooltip set
        /// by UpdateHeaderText.
        /// </summary>
        void HeaderPanel_LayoutUpdated(object sender, EventArgs e)
        {
            if (!this._IsLayoutUpdated)
            {
                _TabHeaderTextBlock.UpdateLayout();
                if (_TabHeaderTextBlock.ActualWidth > 198.0)
                {
                    _TabHeaderTextBlock.ToolTip = _displayValue;
                    this.ToolTip = _displayValue;
                    (this.Header as StackPanel).ToolTip = _displayValue;
                }
                this._IsLayoutUpdated = true;
            }
        }
    }
}
