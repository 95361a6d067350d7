using System.Net.NetworkInformation;

namespace Com.CalvaZa.Windows.Forms
{
	/// <summary>
	/// Tells whether the machine has a working network connection.
	/// </summary>
	public class InternetCS
	{
		public static bool IsConnectedToInternet()
		{
			return NetworkInterface.GetIsNetworkAvailable();
		}
	}
}
