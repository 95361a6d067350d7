using System;
using System.Data;
using System.IO;

namespace Com.CalvaZa.RemotePayment.Common
{
	/// <summary>
	/// A serializable stand-in for a DataSet: its schema and data kept as XML
	/// </summary>
	[Serializable]
	public class DataSetSurrogate
	{
		private string xml;

		public DataSetSurrogate(DataSet ds)
		{
			StringWriter writer = new StringWriter();
			ds.WriteXml(writer, XmlWriteMode.WriteSchema);
			this.xml = writer.ToString();
		}

		public DataSet ConvertToDataSet()
		{
			DataSet ds = new DataSet();
			ds.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
			return ds;
		}
	}
}
