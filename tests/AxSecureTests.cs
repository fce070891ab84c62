/*
 * xUnit tests for AxSecure: unactivated calls throw naming the member, Initialize normalizes a
 * path and reports existence, and registration, integrity and authentication come back refused.
 */
using System.IO;
using System.Windows.Forms;
using AxCodeLock;
using Xunit;

namespace AxCodeLock.Tests
{
	public class AxSecureTests
	{
		/// <summary>
		/// Every test except the first needs an activated control.
		/// </summary>
		private static AxSecure Activated() {
			var secure = new AxSecure();
			CodeLock.Activation.Activate(secure);
			return secure;
		}

		[Fact]
		public void CallWithoutControlThrowsNamingTheMember() {
			var secure = new AxSecure();
			var ex = Assert.Throws<AxHost.InvalidActiveXStateException>(() => secure.Register());
			Assert.Equal("Invoke:Register", ex.ToString());
		}

		[Fact]
		public void InitializeHandsBackTheFullPathAndWhetherTheFileExists() {
			var secure = Activated();
			string file = Path.GetTempFileName();
			// Detouring through sub and back means equality below proves Initialize writes back
			// the full normalized path.
			string path = Path.Combine(Path.GetDirectoryName(file), "sub", "..", Path.GetFileName(file));
			Assert.True(secure.Initialize(ref path));
			Assert.Equal(file, path);
			File.Delete(file);
			Assert.False(secure.Initialize(ref path));
		}

		[Fact]
		public void RegistrationAndChecksAreRefused() {
			var secure = Activated();
			string name = "Ann", id = "42", key = "KEY-1";
			secure.UserName(ref name);
			secure.UserID(ref id);
			secure.UserKey(ref key);
			Assert.False(secure.Register());
			Assert.Equal("", secure.RegistrationName());
			Assert.False(secure.Integrity());
			string pass = "secret";
			Assert.Equal("", secure.Authenticate(ref pass));
		}
	}
}
