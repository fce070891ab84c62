// Stand-in for CodeLock, the interop assembly made on Windows from the Secure ActiveX control's
// type library: the interfaces that AxSecure calls, with the members it calls.
using System;
using System.Runtime.InteropServices;

namespace CodeLock
{
	public interface _Secure
	{
		object UserRoutine(ref string pass);
		object Request(ref string pass);
		string GetString(ref Int16 number);
		void Caving(ref bool enable);
		bool Integrity();
		void EndIt();
		void UserKey(ref string key);
		void UserID(ref string iD);
		void UserName(ref string name);
		string Auth(ref string text);
		void prog_data(ref string text);
		void Title(ref string text);
		string RegistrationName();
		string Authenticate(ref string pass);
		bool Initialize([Optional] ref string protected_file);
		bool Register();
	}

	/// <summary>
	/// The control's event interface; the control declares no events.
	/// </summary>
	public interface __Secure
	{
	}
}
