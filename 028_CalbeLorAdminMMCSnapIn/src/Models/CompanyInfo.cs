using System;

namespace CalbeLorAdmin.MMCSnapIn.Models
{
	/// <summary>
	/// One company made by bulk company creation: its name, its key and how long it took.
	/// </summary>
	public class CompanyInfo
	{
		public string Name { get; set; }
		public int DbKey { get; set; }
		public TimeSpan Duration { get; set; }
	}
}
