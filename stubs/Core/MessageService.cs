// Stand-in for ICSharpCode.Core's MessageService and ResourceService: message boxes, and the icons
// that the loaded add-ins ship as NAME.ico files beside their .addin file.
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ICSharpCode.Core
{
	public static class MessageService
	{
		/// <summary>A Yes/No box; true when the user answers Yes.</summary>
		public static bool AskQuestion(string question, string caption)
		{
			return MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public static void ShowError(string message)
		{
			MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	public static class ResourceService
	{
		public static Icon GetIcon(string name)
		{
			string file = AddInTree.Directories.Select(d => Path.Combine(d, name + ".ico")).FirstOrDefault(File.Exists);
			return file == null ? null : new Icon(file);
		}
	}
}
