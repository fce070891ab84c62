// Stand-in for the Secure ActiveX control, a copy-protection control that can't be had here. Its
// checks always refuse: nobody is registered, and it holds no strings.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable 414 // what it is given is kept, not read
namespace CodeLock
{
	[Guid("9a1e9bf1-8190-4491-b33c-f10ba29fe6e6")]
	public class Secure : _Secure
	{
		private string title, progData, name, id, key, protectedFile;
		private bool caving;

		public object UserRoutine(ref string pass) { return null; }
		public object Request(ref string pass) { return null; }
		public string GetString(ref Int16 number) { return ""; }
		public void Caving(ref bool enable) { caving = enable; }
		public bool Integrity() { return false; }
		public void EndIt() {
			title = progData = name = id = key = protectedFile = null;
			caving = false;
		}
		public void UserKey(ref string key) { this.key = key; }
		public void UserID(ref string iD) { id = iD; }
		public void UserName(ref string name) { this.name = name; }
		public string Auth(ref string text) { return ""; }
		public void prog_data(ref string text) { progData = text; }
		public void Title(ref string text) { title = text; }
		public string RegistrationName() { return ""; }
		public string Authenticate(ref string pass) { return ""; }
		/// <summary>
		/// A path left out means the running program; the full path comes back through ref.
		/// </summary>
		public bool Initialize([Optional] ref string protected_file) {
			protectedFile = protected_file = Path.GetFullPath(protected_file ?? Application.ExecutablePath);
			return File.Exists(protected_file);
		}
		public bool Register() { return false; }
	}
}
