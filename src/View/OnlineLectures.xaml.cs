/*
 * User control whose content comes entirely from the XAML loaded by InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Elrivik.View
{
	public partial class OnlineLectures : UserControl
	{
		public OnlineLectures()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
