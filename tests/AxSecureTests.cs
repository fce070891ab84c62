using System.Windows.Forms;
using AxCodeLock;
using Xunit;

namespace AxCodeLock.Tests
{
	public class AxSecureTests
	{
		[Fact]
		public void CallWithoutControlThrowsNamingTheMember() {
			var secure = new AxSecure();
			var ex = Assert.Throws<AxHost.InvalidActiveXStateException>(() => secure.Register());
			Assert.Equal("Invoke:Register", ex.ToString());
		}
	}
}
