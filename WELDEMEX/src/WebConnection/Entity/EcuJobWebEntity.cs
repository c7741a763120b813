/*
 * Shapes of JSON data exchanged with the web service. They cover download file entries with name,
 * URL, size and CRC32 as returned by getGALBERAFileURL, per-ECU URL records, and a nested session,
 * VIN and language envelope whose ECUs carry lists of named signal values.
 */
using System.Collections.Generic;
using WELDEMEX;

namespace WebConnection.Entity
{
	public class EcuJobWebEntity
	{

	}

	public class EcuJobWeb_FileUrl_Entity
	{
		public string name { get; set; }
		public string url { get; set; }
		public string fileSize { get; set; }
		public string crc32 { get; set; }
	}
	public class EcuJobWebEntity_A5
	{
		/// <summary>
		/// ECU名称
		/// </summary>
		public string EcuName { get; set; }
		/// <summary>
		/// Part号
		/// </summary>
		public string PartNumber { get; set; }
		/// <summary>
		/// URL类型，如：Key，Download
		/// </summary>
		public string UrlType { get; set; }
		/// <summary>
		/// URL地址
		/// </summary>
		public string Url { get; set; }
		/// <summary>
		/// CRC32地址
		/// </summary>
		public string CRC32 { get; set; }
	}

	public class WebServiceOut
	{
		public string session { get; set; }
		public string VIN { get; set; }
		public string language { get; set; }
		public Ecus ecus { get; set; }
	}
	public class Ecus
	{
		public List<Ecu> ecu { get; set; }
	}
	/// <summary>
	/// Pairs an ECU name with its logistics signals, and each Signal keeps its name and value as
	/// strings.
	/// </summary>
	public class Ecu
	{
		public string ecuName { get; set; }
		public Logistics logistics { get; set; }
	}

	public class Logistics
	{
		public List<Signal> signal { get; set; }
	}

	public class Signal
	{
					public string name { get; set; }
					public string value { get; set; }
	}
}
