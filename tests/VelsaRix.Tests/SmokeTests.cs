using System.Reflection;
using System.Windows.Forms;
using VelsaRix;
using Xunit;

public class SmokeTests
{
	[Fact]
	public void Start()
	{
		var form = new MainForm();
		var txt = (TextBox)typeof(MainForm).GetField("txtNumeroPanielli", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		Assert.Equal("4", txt.Text);
	}
}
