/*
 * Hosts a COM ActiveX control on a Windows Forms surface through AxHost and passes calls through
 * to it. AxHost creates the control from the class id, and AttachInterfaces then stores it as
 * CodeLock._Secure in ocx. Each public method checks ocx first and throws
 * InvalidActiveXStateException while it is null; otherwise it forwards the call to the control.
 * CreateSink connects an event sink to the control's __Secure connection point and keeps the
 * cookie, which DetachSink later uses to disconnect.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;


namespace AxCodeLock
{
	/// <summary>
	/// AxHost creates the control from this class id, so it must match the string passed to the
	/// base constructor.
	/// </summary>
	[AxHost.ClsidAttribute("{9a1e9bf1-8190-4491-b33c-f10ba29fe6e6}")]
	[DesignTimeVisibleAttribute(true)]
	public class AxSecure : AxHost
	{
		/// <summary>
		/// Only AttachInterfaces assigns this field, so it stays null until the control is created
		/// or when the cast fails.
		/// </summary>
		private CodeLock._Secure ocx = null;
		private AxSecureEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Kept so that DetachSink disconnects the same connection that CreateSink made.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie = null;

		public AxSecure() : base("9a1e9bf1-8190-4491-b33c-f10ba29fe6e6") {}

		/// <summary>
		/// Arguments are passed by ref so that any value the control writes into them reaches the
		/// caller; the methods below follow the same check-then-forward pattern.
		/// </summary>
		public virtual object UserRoutine(ref string pass) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("UserRoutine", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.UserRoutine(ref pass);
		}
		public virtual object Request(ref string pass) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Request", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.Request(ref pass);
		}
		public virtual string GetString(ref Int16 number) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("GetString", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.GetString(ref number);
		}
		public virtual void Caving(ref bool enable) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Caving", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Caving(ref enable);
		}
		public virtual bool Integrity() {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Integrity", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.Integrity();
		}
		public virtual void EndIt() {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("EndIt", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.EndIt();
		}
		public virtual void UserKey(ref string key) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("UserKey", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.UserKey(ref key);
		}
		public virtual void UserID(ref string iD) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("UserID", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.UserID(ref iD);
		}
		public virtual void UserName(ref string name) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("UserName", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.UserName(ref name);
		}
		public virtual string Auth(ref string text) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Auth", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.Auth(ref text);
		}
		public virtual void prog_data(ref string text) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("prog_data", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.prog_data(ref text);
		}
		public virtual void Title(ref string text) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Title", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Title(ref text);
		}
		public virtual string RegistrationName() {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("RegistrationName", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.RegistrationName();
		}
		public virtual string Authenticate(ref string pass) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Authenticate", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.Authenticate(ref pass);
		}
		/// <summary>
		/// The [Optional] marker mirrors the control's own signature, and the argument is forwarded
		/// by reference like the others.
		/// </summary>
		public virtual bool Initialize([Optional] ref string protected_file) {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Initialize", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.Initialize(ref protected_file);
		}
		public virtual bool Register() {
			if (ocx == null)
				throw new AxHost.InvalidActiveXStateException("Register", AxHost.ActiveXInvokeKind.MethodInvoke);
			return ocx.Register();
		}
		
		/// <summary>
		/// Any failure is swallowed, which leaves cookie null, and the empty catch in DetachSink
		/// then absorbs the resulting error there too.
		/// </summary>
		protected override void CreateSink() {
			try { 
				eventMulticaster = new AxSecureEventMulticaster(this);
				// The connection uses the control held in ocx, so it relies on AttachInterfaces
				// having already run.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(CodeLock.__Secure));
			} catch (Exception) {
			}
		}
		protected override void DetachSink() {
			try { 
				cookie.Disconnect();
			} catch (Exception) {
			}
		}
		protected override void AttachInterfaces() {
			try { 
				// If the created object does not expose _Secure, the cast throws and the catch
				// leaves ocx null, so every wrapper method then throws.
				ocx = (CodeLock._Secure) GetOcx();
			} catch (Exception) {
			}
		}
	}

	/// <summary>
	/// Passed to the control as the sink for its __Secure connection point; it stores its host
	/// control but defines no handlers of its own.
	/// </summary>
	public class AxSecureEventMulticaster : CodeLock.__Secure
	{
		private AxSecure parent;
		public AxSecureEventMulticaster(AxSecure parent) {
			this.parent = parent;
		}
	}
}
