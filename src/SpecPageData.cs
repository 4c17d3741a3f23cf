/*
 * Holds one page of SpecData items together with its page index and a close flag.
 */
using System.Collections.Generic;
using ViceController;

namespace ViceDisplay{
	public class SpecPageData{
		public List<SpecData> SpecList { get; set; }
		public int PageIndex { get; set; }
		public bool IsClose { get; set; }
	}
}
