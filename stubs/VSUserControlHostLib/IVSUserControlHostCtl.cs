// Stand-in for VSUserControlHostLib (the development environment's host of managed user controls
// in tool windows): the member the SQL assistant's Connect calls. The host (stubs/VSHost) implements it.
using System;

namespace VSUserControlHostLib
{
	public interface IVSUserControlHostCtl
	{
		/// <summary>Loads the assembly at the path, creates the user control of that type name,
		/// shows it in the tool window and returns it.</summary>
		object HostUserControl(string Assembly, string TypeName);
	}
}
