/*
 * Downloads a newline-separated version list over HTTP when the window opens or Refresh is
 * clicked, then fills the Versions combo box with one item per line and tags entries equal to the
 * first line as the latest. Install maps the selected index back into that stored list to build a
 * download URL, then replaces any open progress window with a new one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http;
using System.Threading.Tasks;

namespace WpfApp1
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
		Window progressWindow;
		string[] versionList;
        public MainWindow()
        {
            InitializeComponent();
			RefreshVersions();
        }

		async void RefreshVersions()
		{
			using HttpClient httpClient = new HttpClient();
			string content;
			try
			{
				using HttpResponseMessage response = await httpClient.GetAsync("https://game-downloads.example/GameWebsite/download/index.txt");
				if (!response.IsSuccessStatusCode)
				{
					Console.WriteLine($"Failed to get version info. Status code: {response.StatusCode}");
					// On a failed status or a network error the method returns before touching the
					// combo box, so the previous list and versionList stay as they were.
					return;
				}

				content = await response.Content.ReadAsStringAsync();
			}
			catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
			{
				Console.WriteLine($"Failed to get version info. {ex.Message}");
				return;
			}

			Console.WriteLine(content);

			// Items are added in array order, which Install relies on to map SelectedIndex back to
			// a version string.
			versionList = content.Split('\n');

			Versions.Items.Clear();
			foreach (string version in versionList)
			{
				ComboBoxItem item = new ComboBoxItem();
				item.Content = version;
				if (version == versionList[0])
				{
					item.Content = version + "（最新版）";
					Versions.SelectedValue = item;
				}
				Versions.Items.Add(item);
			}
		}

		private void ProgressBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
		{

		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{

		}

		private void Install(object sender, RoutedEventArgs e)
		{
			// Skips clicks made before any list has loaded or with nothing selected.
			if (versionList == null || Versions.SelectedIndex < 0 || Versions.SelectedIndex >= versionList.Length)
			{
				return;
			}
			string url = $"https://game-downloads.example/GameWebsite/download/Game-{versionList[Versions.SelectedIndex]}.zip";
			Console.WriteLine("Installing: " + url);

			// Closes the previous progress window so only one stays open.
			if (progressWindow != null)
			{
				progressWindow.Close();
			}
			progressWindow = new ProgressWindow();
			progressWindow.Show();
		}

		private void ExitButton_Click(object sender, RoutedEventArgs e)
		{
			Application.Current.Shutdown();
		}

		private void RefreshButton_Click(object sender, RoutedEventArgs e)
		{
			RefreshVersions();
		}

		private void BrowseButton_Click(object sender, RoutedEventArgs e)
		{

		}
	}
}
