/*
 * Converts text between formats by piping UTF-8 source into a pandoc process and reading its whole
 * output back, and opens web links through the shell.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace PandocWrapper {
	public class PandocWrapper {
		public PandocWrapper() {}
		
		public void ShellExecuteBrowser(string href) {
			Uri uri;
			// Only absolute http or https URIs pass; anything else throws before any process
			// starts.
			if (!Uri.TryCreate(href, UriKind.Absolute, out uri) ||
				(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)) {
				throw new ArgumentException("Only absolute http or https links can be opened in the browser.", "href");
			}
			Process.Start(uri.AbsoluteUri);
		}
		
		public string Convert(string source, string input, string output) {
			string pandocExec = @"C:\Program Files\Pandoc\bin\pandoc.exe";
			// Falls back to finding pandoc on the search path when the fixed install path is
			// absent.
			if (!File.Exists(pandocExec)) pandocExec = "pandoc";
			string pandocArgs = string.Format("-r {0} -t {1}", QuoteArgument(input), QuoteArgument(output));
			
			ProcessStartInfo pandocStartInfo = new ProcessStartInfo(pandocExec, pandocArgs);
			pandocStartInfo.RedirectStandardOutput = true;
			pandocStartInfo.RedirectStandardInput = true;
			
			Process pandoc = new Process();
			pandoc.StartInfo = pandocStartInfo;
			// Redirection requires this to be false before Start.
			pandocStartInfo.UseShellExecute = false;
			pandoc.Start();
			
			string result = "";
			
			byte[] buffer = Encoding.UTF8.GetBytes(source);
			pandoc.StandardInput.BaseStream.Write(buffer, 0 , buffer.Length);
			// Closing stdin ends the input so pandoc can finish and write its output.
			pandoc.StandardInput.Close();
			
			using (StreamReader outputReader = new StreamReader(pandoc.StandardOutput.BaseStream)) {
				result = outputReader.ReadToEnd();
			}
			pandoc.WaitForExit();
			pandoc.Dispose();
			
			return result;
		}
		
		private static string QuoteArgument(string value) {
			if (value == null) value = "";
			// Dropping quotes and trailing backslashes keeps the value from breaking out of its
			// surrounding quotes.
			value = value.Replace("\"", "").TrimEnd('\\');
			return "\"" + value + "\"";
		}
	}
}
