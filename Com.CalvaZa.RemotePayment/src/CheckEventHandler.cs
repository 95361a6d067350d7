/*
 * Declares the callback signature for check events, which carry CheckEventArgs.
 */
namespace Com.CalvaZa.RemotePayment
{
	public delegate void CheckEventHandler(object sender, CheckEventArgs e);
}
