/*
 * Returns message text for a given ID from the assembly's embedded SqlAssistCtrl.ErrorMsg
 * resources, matching IDs case-insensitively, and never returns null.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;

namespace SqlAssistCtrl
{
	public class ErrorMsg
	{
		ResourceManager LocRM;

		public ErrorMsg()
		{

			Assembly theAssembly = Assembly.GetExecutingAssembly();

			LocRM = new ResourceManager("SqlAssistCtrl.ErrorMsg", theAssembly);
			LocRM.IgnoreCase = true;

		}

		public string GetMessage(String MesgId)
		{
			string MessageTxt;

			// Missing IDs and lookup exceptions both become the returned text instead.
			try {
				MessageTxt = LocRM.GetString(MesgId);

				if (MessageTxt == null) 
				{
					MessageTxt = "Error messsage with ID <" + MesgId + "> could not be found)";
				}
			}
			catch (Exception Ex) 
			{
				MessageTxt = "Exception <" + Ex + "> loading messsage with ID <" + MesgId + ">";
			}

			return MessageTxt;
		}
	}

}
