// Stand-in for Microsoft.Office.Core (office.dll, the Office CommandBars object model): only the
// members the add-ins' Connect classes call. The host (stubs/VSHost) implements them.
using System;

namespace Microsoft.Office.Core
{
	public enum MsoControlType
	{
		msoControlCustom = 0,
		msoControlButton = 1,
		msoControlPopup = 10
	}

	public interface _CommandBars
	{
		/// <summary>The bar of that name; throws when there is none.</summary>
		CommandBar this[object Index] { get; }
	}

	public interface CommandBars : _CommandBars
	{
	}

	public interface CommandBar
	{
		string Name { get; }
		CommandBarControls Controls { get; }
	}

	public interface CommandBarControls
	{
		/// <summary>The control with that caption (or 1-based position); throws when absent.</summary>
		CommandBarControl this[object Index] { get; }
		int Count { get; }
		CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary);
	}

	public interface CommandBarControl
	{
		bool BeginGroup { get; set; }
		string Caption { get; set; }
		bool Visible { get; set; }
		int Priority { get; set; }
		void Delete(object Temporary);
	}

	public interface CommandBarPopup : CommandBarControl
	{
		CommandBar CommandBar { get; }
		CommandBarControls Controls { get; }
	}
}
