using System;
using Xunit;

namespace Lormebex.Tests
{

	public class Page1Tests
	{
		[Fact]
		public void WiekCiazowyWgOstatniejMiesiaczki()
		{
			Lormebex.Ciaza.Page1 page = new Lormebex.Ciaza.Page1();
			page.Opis.DataBadania.Value = new DateTime(2026, 12, 11);
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 10, 1);
			Assert.Equal("10 + 1", page.WiekCiazowy.Text);
		}
	}
}
