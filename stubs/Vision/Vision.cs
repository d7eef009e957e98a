// Stand-in for Google Cloud Vision's client (NuGet Google.Cloud.Vision.V1), which is not served
// here.
namespace Google.Cloud.Vision.V1
{
	// TODO: OCR: read the text of a capture
	internal static class NamespaceMarker { }
}
