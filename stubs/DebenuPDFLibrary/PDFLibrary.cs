// Stand-in for the Debenu Quick PDF Library 10.16 (DLL edition), a commercial library that is
// not to be had here.
using System;

namespace DebenuPDFLibraryDLL1016
{
	public class PDFLibrary
	{
		// TODO: PDF export and import
	}
}
