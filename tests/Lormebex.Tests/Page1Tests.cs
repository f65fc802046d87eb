/*
 * Tests the pregnancy page only through its public controls and events. Each test builds a fresh
 * page, sets dates on the pickers, and checks the gestational age shown as "weeks + days" and the
 * due date shown as yyyy/MM/dd. Other tests check which events fire and which controls are shown,
 * hidden or disabled.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Lormebex.Tests
{

	public class Page1Tests
	{
		/// <summary>
		/// Sets the exam date before any other date, so that every later change is measured against
		/// it.
		/// </summary>
		private static Lormebex.Ciaza.Page1 Strona(DateTime badanie)
		{
			Lormebex.Ciaza.Page1 page = new Lormebex.Ciaza.Page1();
			page.Opis.DataBadania.Value = badanie;
			return page;
		}

		[Fact]
		public void WiekCiazowyWgOstatniejMiesiaczki()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 11, 9, 0, 0));
			int obliczenia = 0;
			page.OnObliczWiek += delegate { obliczenia++; };
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 10, 1, 21, 0, 16);
			// Oct 1 to Dec 11 is 71 days, or 10 weeks and 1 day. The start is 21:00 and the exam
			// is 9:00, so the elapsed time is only 70.5 days; the expected text shows that the age
			// counts calendar days.
			Assert.Equal("10 + 1", page.WiekCiazowy.Text);
			// Weeks carries the same 71 days as a fraction, 71/7.
			Assert.Equal(10 + 1 / 7.0, page.Weeks);
			Assert.True(obliczenia > 0);
		}

		[Fact]
		public void TerminPoroduWgNaegelego()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 11));
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 3, 10);
			// Naegele's rule adds one year, takes off three months and adds seven days: Mar 10
			// becomes Dec 17.
			Assert.Equal(new DateTime(2026, 12, 17).ToString("yyyy/MM/dd"), page.NaegelTermin.Text);
		}

		[Fact]
		public void WiekITerminWgDatyTransferu()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 11, 9, 0, 0));
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 9, 1);
			page.radioButtonTransfer.Checked = true;
			page.DataTransferu.Value = new DateTime(2026, 10, 15, 21, 0, 16);
			// Transfer Oct 15 to Dec 11 is 57 days, yet 71 days (10 + 1) are expected, so 14 days
			// are added; Naegele's rule from the matching Oct 1 gives Jul 8 2027.
			Assert.Equal("10 + 1", page.WiekCiazowy.Text);
			Assert.Equal(new DateTime(2027, 7, 8).ToString("yyyy/MM/dd"), page.NaegelTermin.Text);
			Assert.Equal("Termin porodu wg daty transferu", page.Controls["label3"].Text);
			page.radioButtonMiesiaczka.Checked = true;
			// Switching back counts from Sep 1 again: 101 days, or 14 + 3.
			Assert.Equal("14 + 3", page.WiekCiazowy.Text);
			Assert.Equal("Termin porodu wg Naegelego", page.Controls["label3"].Text);
		}

		[Fact]
		public void NowaDataBadaniaPrzeliczaWiek()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 4));
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 10, 1);
			Assert.Equal("9 + 1", page.WiekCiazowy.Text);
			page.Opis.DataBadania.Value = new DateTime(2026, 12, 11);
			// Dec 4 gave 64 days (9 + 1), and a new exam date alone recalculates the age.
			Assert.Equal("10 + 1", page.WiekCiazowy.Text);
		}

		[Fact]
		public void DataNieznana()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 11));
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 10, 1);
			int zmiany = 0;
			page.NieznanaDataChanged += delegate { zmiany++; };
			page.DataNieznana.Checked = true;
			Assert.False(page.OstatniaMiesiaczka.Enabled);
			// While the date is unknown, both outputs are blank and the event fires once.
			Assert.Equal("", page.WiekCiazowy.Text);
			Assert.Equal("", page.NaegelTermin.Text);
			Assert.Equal(1, zmiany);
			page.DataNieznana.Checked = false;
			Assert.True(page.OstatniaMiesiaczka.Enabled);
			Assert.Equal("10 + 1", page.WiekCiazowy.Text);
			Assert.Equal(new DateTime(2027, 7, 8).ToString("yyyy/MM/dd"), page.NaegelTermin.Text);
		}

		[Fact]
		public void DataNieznanaWgTransferuLiczyOdTransferu()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 11));
			page.radioButtonTransfer.Checked = true;
			page.DataNieznana.Checked = true;
			// In transfer mode the transfer date still yields an age while the unknown flag is
			// set.
			page.DataTransferu.Value = new DateTime(2026, 10, 15);
			Assert.Equal("10 + 1", page.WiekCiazowy.Text);
			Assert.Equal(new DateTime(2027, 7, 8).ToString("yyyy/MM/dd"), page.NaegelTermin.Text);
		}

		[Fact]
		public void BadaniePrzedMiesiaczkaBezWieku()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 11));
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 10, 1);
			// A last period after the exam date leaves the age blank.
			page.OstatniaMiesiaczka.Value = new DateTime(2026, 12, 12);
			Assert.Equal("", page.WiekCiazowy.Text);
		}

		[Fact]
		public void DataZPrzyszlosciCofnietaORok()
		{
			Lormebex.Ciaza.Page1 page = Strona(new DateTime(2026, 12, 11, 9, 0, 0));
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			form.Controls.Add(page);
			form.Show();
			int komunikaty = 0;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			// A modal window shown during the focus change runs its own message loop, where this
			// timer still ticks; the timer finds the window by its title, counts it and closes it.
			timer.Tick += delegate
			{
				foreach (Form okno in Application.OpenForms)
					if (okno.Text == "Zmieniono datę") { komunikaty++; okno.Close(); break; }
			};
			timer.Start();
			page.OstatniaMiesiaczka.Value = new DateTime(2028, 1, 5);
			page.OstatniaMiesiaczka.Focus();
			page.CiazaNumer.Focus();
			// Leaving the picker pulls the future date back into 2026, the exam's year, with one
			// notice.
			Assert.Equal(new DateTime(2026, 1, 5), page.OstatniaMiesiaczka.Value);
			Assert.Equal(1, komunikaty);
			page.DataTransferu.Value = new DateTime(2027, 3, 1);
			page.DataTransferu.Focus();
			page.CiazaNumer.Focus();
			Assert.Equal(new DateTime(2026, 3, 1), page.DataTransferu.Value);
			Assert.Equal(2, komunikaty);
			timer.Dispose();
			form.Dispose();
		}

		[Fact]
		public void NumerCiazy()
		{
			Lormebex.Ciaza.Page1 page = new Lormebex.Ciaza.Page1();
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			form.Controls.Add(page);
			// The form is shown because Visible reads false for any control whose parent is not
			// shown.
			form.Show();
			int zmiany = 0;
			page.CiazaNumerChanged += delegate { zmiany++; };
			page.CiazaNumer.Value = 2;
			Assert.Equal(1, zmiany);
			Assert.True(page.CiazaNumerLabel.Visible);
			page.NumerCiazy = false;
			Assert.False(page.CiazaNumer.Visible);
			Assert.False(page.CiazaNumerLabel.Visible);
			form.Dispose();
		}

		[Fact]
		public void CiazaMnoga()
		{
			Lormebex.Ciaza.Page1 page = new Lormebex.Ciaza.Page1();
			int zmiany = 0;
			page.PlodIloscChanged += delegate { zmiany++; };
			// No shown form is needed here; the event fires once.
			page.checkBoxCiazaMnoga.Checked = true;
			Assert.Equal(1, zmiany);
		}
	}
}
