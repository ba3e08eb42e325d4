/*
 * Shows a window defined by its XAML markup, which the constructor loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace WpfApp1
{
    /// <summary>
    /// ProgressWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            InitializeComponent();
        }
	}
}
