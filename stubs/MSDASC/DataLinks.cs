// Stands in for Windows' OLE DB data-link component MSDASC (DataLinks.PromptEdit).
// Compile-ready start only: the dialog is issue 10.
using System;

namespace MSDASC
{
	public interface DataLinks
	{
		bool PromptEdit(ref object connection);
	}

	public class DataLinksClass : DataLinks
	{
		public bool PromptEdit(ref object connection)
		{
			throw new NotImplementedException();
		}
	}
}
