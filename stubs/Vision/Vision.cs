// Stand-in for Google Cloud Vision's client (NuGet Google.Cloud.Vision.V1), which is not served
// here, and for the Vision service it calls. It holds only what frmMain.ExecuteOCR calls: the
// client builder with the service-account key, Image.FromFile and DetectDocumentText. No request
// leaves the machine: the text is read by Debian's `tesseract` (tesseract-ocr with its Japanese
// and English data, found on PATH), which is handed the image on its standard input. The key is
// kept but not checked here (the options dialog checks it when it is registered).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Google.Protobuf;
using Grpc.Core;

namespace Google.Cloud.Vision.V1
{
	// 解析する画像（PNG/JPEG のバイト列）
	public sealed class Image
	{
		public ByteString Content { get; set; }

		public static Image FromFile(string path)
		{
			return new Image { Content = ByteString.CopyFrom(File.ReadAllBytes(path)) };
		}
	}

	// 文書の文字検出の結果
	public sealed class TextAnnotation
	{
		public string Text { get; set; }
	}

	public sealed class ImageAnnotatorClientBuilder
	{
		// サービスアカウントの JSON
		public string JsonCredentials { get; set; }

		public ImageAnnotatorClient Build()
		{
			if (string.IsNullOrEmpty(JsonCredentials)) throw new InvalidOperationException("No credentials were given.");
			return new ImageAnnotatorClient();
		}
	}

	public class ImageAnnotatorClient
	{
		internal ImageAnnotatorClient() { }

		// 画像の文字を読む。文字が見つからなければ null。失敗は RpcException。
		public virtual TextAnnotation DetectDocumentText(Image image)
		{
			var info = new ProcessStartInfo("tesseract", "stdin stdout -l jpn+eng")
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				StandardOutputEncoding = Encoding.UTF8,
				CreateNoWindow = true,
			};
			Process process;
			try {
				process = Process.Start(info);
			}
			catch (Exception ex) {
				throw new RpcException(new Status(StatusCode.Unavailable, "tesseract: " + ex.Message));
			}
			using (process) {
				var error = process.StandardError.ReadToEndAsync();
				var output = process.StandardOutput.ReadToEndAsync();
				image.Content.WriteTo(process.StandardInput.BaseStream);
				process.StandardInput.Close();
				process.WaitForExit();
				if (process.ExitCode != 0) {
					throw new RpcException(new Status(StatusCode.InvalidArgument, error.Result.Trim()));
				}
				string text = output.Result.TrimEnd('\f', '\n', '\r', ' ');
				return text.Length == 0 ? null : new TextAnnotation { Text = text + "\n" };
			}
		}
	}
}
