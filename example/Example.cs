/*
 * Console program that activates an AxSecure control, titles it, initializes it with an optional
 * file, prints integrity and, given four arguments, registers a user before ending.
 */
using System;
using AxCodeLock;

namespace Example
{
	static class Program
	{
		/// <summary>
		/// Usage: Example.exe [FILE [NAME ID KEY]]
		/// </summary>
		static void Main(string[] args) {
			var secure = new AxSecure();
			CodeLock.Activation.Activate(secure);
			string title = "AxCodeLock example";
			secure.Title(ref title);
			string file = args.Length > 0 ? args[0] : null;
			// Arguments run left to right, so the printed file is the value Initialize wrote back
			// through ref.
			Console.WriteLine("Initialize: {0} {1}", secure.Initialize(ref file), file);
			Console.WriteLine("Integrity: {0}", secure.Integrity());
			if (args.Length >= 4) {
				string name = args[1], id = args[2], key = args[3];
				secure.UserName(ref name);
				secure.UserID(ref id);
				secure.UserKey(ref key);
				Console.WriteLine("Register: {0}", secure.Register());
				Console.WriteLine("RegistrationName: '{0}'", secure.RegistrationName());
			}
			secure.EndIt();
		}
	}
}
