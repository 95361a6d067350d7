using System;
using System.Runtime.Serialization;

namespace Com.CalvaZa.RemotePayment.Common
{
	/// <summary>
	/// Thrown by the service while it is down for maintenance
	/// </summary>
	[Serializable]
	public class SystemMaintenanceException : Exception
	{
		public SystemMaintenanceException(string message) : base(message)
		{
		}

		protected SystemMaintenanceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
