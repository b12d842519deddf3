/*
 * Wraps a tab item defined in this control's markup and hands it to callers through the read-only
 * StyledTab property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace NGCustomControls
{
	public partial class CustomTabStyle : UserControl
	{
		public CustomTabStyle()
		{
			this.InitializeComponent();
		}

		public TabItem StyledTab
		{
			get
			{
				return this.tabStyleHolder;
			}
			
		}
	}
}
