// Stand-in for the COM activation that AxHost does on Windows, which Mono lacks: it creates the class
// of this assembly whose Guid is the host's CLSID, stores it where GetOcx() reads it and attaches it.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CodeLock
{
	public static class Activation
	{
		/// <summary>
		/// No class under the CLSID: nothing is attached. No event sink is connected, since Mono's
		/// ConnectionPointCookie throws.
		/// </summary>
		public static void Activate(AxHost host) {
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			var clsid = (Guid) typeof(AxHost).GetField("clsid", flags).GetValue(host);
			foreach (Type type in typeof(Activation).Assembly.GetTypes()) {
				if (type.IsClass && type.GUID == clsid) {
					typeof(AxHost).GetField("instance", flags).SetValue(host, Activator.CreateInstance(type));
					typeof(AxHost).GetMethod("AttachInterfaces", flags).Invoke(host, null);
					return;
				}
			}
		}
	}
}
