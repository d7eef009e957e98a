// Stand-in for Evernote's libraries ENLib and ENGui, which are not to be had here.
using System;
using System.Collections.Generic;

namespace ENLib
{
	public class ENUser
	{
		public string Username { get; set; }
		public string Name { get; set; }
	}

	public class ENConnect
	{
		public bool CanUseAPI()
		{
			throw new NotImplementedException("Evernote: sign-in, notebook choice, send to Evernote");
		}

		public ENUser GetUserInfo()
		{
			throw new NotImplementedException("Evernote: sign-in, notebook choice, send to Evernote");
		}

		public bool VerifyUser()
		{
			throw new NotImplementedException("Evernote: sign-in, notebook choice, send to Evernote");
		}

		public Dictionary<string, string> GetNoteList(out string outDefaultNotebookGuid)
		{
			throw new NotImplementedException("Evernote: sign-in, notebook choice, send to Evernote");
		}
	}
}

namespace ENGui
{
	// The namespace exists for SatsuMemo's using directive; nothing of it is called yet.
	internal static class NamespaceMarker { }
}
