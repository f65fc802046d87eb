/*
 * Shows a pregnancy page that works out gestational age and due date from the exam date held by
 * the inherited Opis. Age counts days from either the last-period date or the transfer date minus
 * 14 days, and the due date adds a year, subtracts three months and adds seven days. Changes to
 * the exam date, the pickers, the unknown-date box and the mode radios all lead back to ObliczWiek
 * and OstatniaMiesiaczka_ValueChanged. Leaving a picker pulls its year back until it is not after
 * the exam date.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Lormebex.Common;

namespace Lormebex.Ciaza
{

	public class Page1 : Lormebex.Common.Page1
	{
		private System.ComponentModel.Container components = null;
		public System.Windows.Forms.NumericUpDown CiazaNumer;
        public System.Windows.Forms.DateTimePicker OstatniaMiesiaczka;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox WiekCiazowy;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox NaegelTermin;
		public System.Windows.Forms.Label CiazaNumerLabel;
		public System.Windows.Forms.CheckBox DataNieznana;
		/// <summary>
		/// Fractional weeks from the last successful calculation, e.g. 45 days gives 6 + 3 and
		/// 6.4286. It keeps its old value when the date is unknown or the difference is negative.
		/// </summary>
		public double Weeks = 0;
		public System.Windows.Forms.DateTimePicker DataTransferu;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.RadioButton radioButtonMiesiaczka;
		public System.Windows.Forms.RadioButton radioButtonTransfer;
		public System.Windows.Forms.CheckBox checkBoxCiazaMnoga;
		public System.Collections.Hashtable nrCiazy2DataMiesiaczki = new Hashtable();
		public System.Collections.Hashtable nrCiazy2DataTransferu = new Hashtable();

        public event OnObliczWiek OnObliczWiek = null;
        public event CiazaNumerChanged CiazaNumerChanged = null;
        public event PlodIloscChanged PlodIloscChanged = null;
        public event NieznanaDataChanged NieznanaDataChanged = null;

		public Page1()
		{
			InitializeComponent();
            Opis.DataBadaniaChanged += new DataBadaniaChanged(Opis_DataBadaniaChanged);
		    // The transfer picker starts at the current moment instead of the designer's fixed
		    // value.
		    DataTransferu.Value = DateTime.Now;
		}


		/// <summary>
		/// Setting this shows and enables the spinner together with its label. Getting it reports
		/// only the spinner's visibility.
		/// </summary>
		public bool NumerCiazy
		{
			get
			{
				return CiazaNumer.Visible;
			}
			set
			{
				CiazaNumer.Visible = CiazaNumer.Enabled = value;
				CiazaNumerLabel.Visible = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CiazaNumer = new System.Windows.Forms.NumericUpDown();
			this.CiazaNumerLabel = new System.Windows.Forms.Label();
			this.OstatniaMiesiaczka = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.WiekCiazowy = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.NaegelTermin = new System.Windows.Forms.TextBox();
			this.DataNieznana = new System.Windows.Forms.CheckBox();
			this.radioButtonMiesiaczka = new System.Windows.Forms.RadioButton();
			this.radioButtonTransfer = new System.Windows.Forms.RadioButton();
			this.DataTransferu = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxCiazaMnoga = new System.Windows.Forms.CheckBox();
			this.OpisGroup.SuspendLayout();
			this.AparatGroup.SuspendLayout();
			this.groupBoxOpcjeBadania.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CiazaNumer)).BeginInit();
			this.SuspendLayout();
			// 
			// CiazaNumer
			// 
			this.CiazaNumer.Location = new System.Drawing.Point(208, 520);
			this.CiazaNumer.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.CiazaNumer.Name = "CiazaNumer";
			this.CiazaNumer.Size = new System.Drawing.Size(48, 20);
			this.CiazaNumer.TabIndex = 15;
			this.CiazaNumer.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.CiazaNumer.ValueChanged += new System.EventHandler(this.CiazaNumer_ValueChanged);
			// 
			// CiazaNumerLabel
			// 
			this.CiazaNumerLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CiazaNumerLabel.Location = new System.Drawing.Point(160, 520);
			this.CiazaNumerLabel.Name = "CiazaNumerLabel";
			this.CiazaNumerLabel.Size = new System.Drawing.Size(48, 23);
			this.CiazaNumerLabel.TabIndex = 14;
			this.CiazaNumerLabel.Text = "Ciąża";
			this.CiazaNumerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OstatniaMiesiaczka
			// 
			this.OstatniaMiesiaczka.Location = new System.Drawing.Point(288, 392);
			this.OstatniaMiesiaczka.Name = "OstatniaMiesiaczka";
			this.OstatniaMiesiaczka.Size = new System.Drawing.Size(168, 20);
			this.OstatniaMiesiaczka.TabIndex = 4;
			this.OstatniaMiesiaczka.Value = new System.DateTime(2004, 2, 17, 21, 0, 16, 42);
			this.OstatniaMiesiaczka.ValueChanged += new System.EventHandler(this.OstatniaMiesiaczka_ValueChanged);
			this.OstatniaMiesiaczka.Leave += new System.EventHandler(this.OstatniaMiesiaczka_Leave);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(160, 440);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 23);
			this.label2.TabIndex = 8;
			this.label2.Text = "Wiek ciążowy";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WiekCiazowy
			// 
			this.WiekCiazowy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WiekCiazowy.Location = new System.Drawing.Point(408, 456);
			this.WiekCiazowy.Name = "WiekCiazowy";
			this.WiekCiazowy.ReadOnly = true;
			this.WiekCiazowy.Size = new System.Drawing.Size(80, 20);
			this.WiekCiazowy.TabIndex = 11;
			this.WiekCiazowy.TabStop = false;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(160, 392);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "Ostatnia miesiączka";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(160, 488);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 23);
			this.label3.TabIndex = 13;
			this.label3.Text = "Termin porodu wg Naegelego";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NaegelTermin
			// 
			this.NaegelTermin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.NaegelTermin.Location = new System.Drawing.Point(376, 488);
			this.NaegelTermin.Name = "NaegelTermin";
			this.NaegelTermin.ReadOnly = true;
			this.NaegelTermin.Size = new System.Drawing.Size(80, 20);
			this.NaegelTermin.TabIndex = 12;
			this.NaegelTermin.TabStop = false;
			// 
			// DataNieznana
			// 
			this.DataNieznana.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.DataNieznana.Location = new System.Drawing.Point(472, 392);
			this.DataNieznana.Name = "DataNieznana";
			this.DataNieznana.Size = new System.Drawing.Size(104, 24);
			this.DataNieznana.TabIndex = 5;
			this.DataNieznana.Text = "Data nieznana";
			this.DataNieznana.CheckedChanged += new System.EventHandler(this.DataNieznana_CheckedChanged);
			// 
			// radioButtonMiesiaczka
			// 
			this.radioButtonMiesiaczka.Checked = true;
			this.radioButtonMiesiaczka.Location = new System.Drawing.Point(248, 440);
			this.radioButtonMiesiaczka.Name = "radioButtonMiesiaczka";
			this.radioButtonMiesiaczka.Size = new System.Drawing.Size(144, 24);
			this.radioButtonMiesiaczka.TabIndex = 9;
			this.radioButtonMiesiaczka.TabStop = true;
			this.radioButtonMiesiaczka.Text = "wg ostatniej miesiączki";
			this.radioButtonMiesiaczka.CheckedChanged += new System.EventHandler(this.radioButtonMiesiaczka_CheckedChanged);
			// 
			// radioButtonTransfer
			// 
			this.radioButtonTransfer.Location = new System.Drawing.Point(248, 464);
			this.radioButtonTransfer.Name = "radioButtonTransfer";
			this.radioButtonTransfer.Size = new System.Drawing.Size(112, 24);
			this.radioButtonTransfer.TabIndex = 10;
			this.radioButtonTransfer.Text = "wg daty transferu";
			this.radioButtonTransfer.CheckedChanged += new System.EventHandler(this.radioButtonTransfer_CheckedChanged);
			// 
			// DataTransferu
			// 
			this.DataTransferu.Location = new System.Drawing.Point(288, 416);
			this.DataTransferu.Name = "DataTransferu";
			this.DataTransferu.Size = new System.Drawing.Size(168, 20);
			this.DataTransferu.TabIndex = 7;
			this.DataTransferu.Value = new System.DateTime(2004, 2, 17, 21, 0, 16, 42);
			this.DataTransferu.ValueChanged += new System.EventHandler(this.DataTransferu_ValueChanged);
			this.DataTransferu.Leave += new System.EventHandler(this.DataTransferu_Leave);
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(160, 416);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 23);
			this.label4.TabIndex = 6;
			this.label4.Text = "Data transferu";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBoxCiazaMnoga
			// 
			this.checkBoxCiazaMnoga.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxCiazaMnoga.Location = new System.Drawing.Point(163, 546);
			this.checkBoxCiazaMnoga.Name = "checkBoxCiazaMnoga";
			this.checkBoxCiazaMnoga.Size = new System.Drawing.Size(104, 19);
			this.checkBoxCiazaMnoga.TabIndex = 5;
			this.checkBoxCiazaMnoga.Text = "ciąża mnoga";
			this.checkBoxCiazaMnoga.CheckedChanged += new System.EventHandler(this.checkBoxCiazaMnoga_CheckedChanged);
			// 
			// Page1
			// 
			this.Controls.Add(this.DataTransferu);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.radioButtonMiesiaczka);
			this.Controls.Add(this.checkBoxCiazaMnoga);
			this.Controls.Add(this.DataNieznana);
			this.Controls.Add(this.NaegelTermin);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.OstatniaMiesiaczka);
			this.Controls.Add(this.WiekCiazowy);
			this.Controls.Add(this.CiazaNumerLabel);
			this.Controls.Add(this.CiazaNumer);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioButtonTransfer);
			this.Name = "Page1";
			this.Size = new System.Drawing.Size(648, 568);
			this.Controls.SetChildIndex(this.groupBoxOpcjeBadania, 0);
			this.Controls.SetChildIndex(this.radioButtonTransfer, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.CiazaNumer, 0);
			this.Controls.SetChildIndex(this.CiazaNumerLabel, 0);
			this.Controls.SetChildIndex(this.WiekCiazowy, 0);
			this.Controls.SetChildIndex(this.OstatniaMiesiaczka, 0);
			this.Controls.SetChildIndex(this.DaneFirmy, 0);
			this.Controls.SetChildIndex(this.AparatGroup, 0);
			this.Controls.SetChildIndex(this.OpisGroup, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.NaegelTermin, 0);
			this.Controls.SetChildIndex(this.DataNieznana, 0);
			this.Controls.SetChildIndex(this.checkBoxCiazaMnoga, 0);
			this.Controls.SetChildIndex(this.radioButtonMiesiaczka, 0);
			this.Controls.SetChildIndex(this.label4, 0);
			this.Controls.SetChildIndex(this.DataTransferu, 0);
			this.OpisGroup.ResumeLayout(false);
			this.AparatGroup.ResumeLayout(false);
			this.groupBoxOpcjeBadania.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CiazaNumer)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// Only calendar dates are compared, so the time of day never shifts the result. With an
		/// unknown date in last-period mode, both boxes are cleared and OnObliczWiek is not raised.
		/// </summary>
		public void ObliczWiek()
		{		
			if(DataNieznana.Checked && radioButtonMiesiaczka.Checked)
			{
				WiekCiazowy.Text = "";
				NaegelTermin.Text = "";
				return;
			}
			DateTime badanie = Opis.DataBadania.Value.Date;
			DateTime miesiaczka = OstatniaMiesiaczka.Value.Date;
			DateTime transfer = DataTransferu.Value.Date;
			// Moving the transfer date back 14 days lets it be counted like a last-period date.
			transfer = transfer.AddDays(-14);
			TimeSpan roznica  = new TimeSpan(1,0,0);
			if(radioButtonMiesiaczka.Checked == true)
			{
				roznica  = badanie.Subtract(miesiaczka);
				int Days = roznica.Days;
				if( Days >= 0)
				{
					// Example: 45 days gives 45 / 7 = 6 weeks and 45 - 42 = 3 days, shown as "6 +
					// 3".
					int Weeks = Days / 7;
					Days -= Weeks*7;
					WiekCiazowy.Text = Weeks.ToString() + " + " + Days.ToString();
					this.Weeks = Weeks + Days/7.0;
				}
				else
					WiekCiazowy.Text = "";
			}
			else
			{
				roznica  = badanie.Subtract(transfer);
				int Days = roznica.Days;
				if( Days >= 0)
				{
					int Weeks = Days / 7;
					Days -= Weeks*7;
					WiekCiazowy.Text = Weeks.ToString() + " + " + Days.ToString();

					this.Weeks = Weeks + Days/7.0;
				}
				else
					WiekCiazowy.Text = "";
			
			}
			// This event is also raised when a negative difference has just cleared the age text.
			if(OnObliczWiek != null) OnObliczWiek(this);
		}

		/// <summary>
		/// Example: 2004/02/17 becomes 2005/02/17, then 2004/11/17, then 2004/11/24. In transfer
		/// mode the transfer date minus 14 days is used first.
		/// </summary>
		private void OstatniaMiesiaczka_ValueChanged(object sender, System.EventArgs e)
		{

			ObliczWiek();
			// ObliczWiek returning early does not stop this method, so the unknown-date check is
			// made again here before the due date is written.
			if(DataNieznana.Checked && radioButtonMiesiaczka.Checked)
			{
				WiekCiazowy.Text = "";
				NaegelTermin.Text = "";
				return;
			}
			DateTime miesiaczka;
			if(radioButtonMiesiaczka.Checked == true)
				miesiaczka = OstatniaMiesiaczka.Value;
			else
				miesiaczka = DataTransferu.Value.AddDays(-14);
			miesiaczka = miesiaczka.AddYears(1);
			miesiaczka = miesiaczka.AddMonths(-3);
			miesiaczka = miesiaczka.AddDays(7);
			
			NaegelTermin.Text = miesiaczka.ToString("yyyy/MM/dd");
		}

		public void DataBadania_ValueChanged(object sender, System.EventArgs e)
		{
			ObliczWiek();
		}

		private void CiazaNumer_ValueChanged(object sender, System.EventArgs e)
		{
            if (CiazaNumerChanged != null) CiazaNumerChanged(this);
		}

		private void Opis_DataBadaniaChanged(Opis opis)
		{
			DataBadania_ValueChanged(this, null);
		}

		/// <summary>
		/// Unchecking nudges the date forward and back, which raises ValueChanged twice so age and
		/// due date are recalculated.
		/// </summary>
		private void DataNieznana_CheckedChanged(object sender, System.EventArgs e)
		{
			if(DataNieznana.Checked)
			{
				OstatniaMiesiaczka.Enabled = false;
				if(radioButtonMiesiaczka.Checked)
				{
					WiekCiazowy.Text = "";
					NaegelTermin.Text = "";
				}
			}
			else
			{
				 OstatniaMiesiaczka.Enabled = true;
				 OstatniaMiesiaczka.Value = OstatniaMiesiaczka.Value.AddDays(1);
				 OstatniaMiesiaczka.Value = OstatniaMiesiaczka.Value.AddDays(-1);
			}
            if (NieznanaDataChanged != null) NieznanaDataChanged(this);
        }

		private void DataTransferu_ValueChanged(object sender, System.EventArgs e)
		{
			ObliczWiek();
			OstatniaMiesiaczka_ValueChanged(null, null);
		}

		private void radioButtonMiesiaczka_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Both radios sit in the same container, so switching mode raises this handler either way.
		/// It relabels the due date and recomputes both values.
		/// </summary>
		private void radioButtonTransfer_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonTransfer.Checked == true)
			{
				label3.Text = "Termin porodu wg daty transferu";
			}
			else
			{
				label3.Text = "Termin porodu wg Naegelego";
			}
			OstatniaMiesiaczka_ValueChanged(null, null);
			ObliczWiek();
		}

		private void checkBoxCiazaMnoga_CheckedChanged(object sender, System.EventArgs e)
		{
            if (PlodIloscChanged != null) PlodIloscChanged(this);
		}

		private void OstatniaMiesiaczka_Leave(object sender, EventArgs e)
		{
			checkDateAndCorrectFutureDate(OstatniaMiesiaczka);
		}

		private void DataTransferu_Leave(object sender, EventArgs e)
		{
			checkDateAndCorrectFutureDate(DataTransferu);
        }

		/// <summary>
		/// Goes back one year per pass until the date is not after the exam date, and shows one
		/// message if any change was made. Example: exam 2004/02/17 with 2005/06/01 chosen gives
		/// 2004/06/01, then 2003/06/01.
		/// </summary>
		private void checkDateAndCorrectFutureDate(DateTimePicker datePicker)
		{
			bool okdata = true;
			while (datePicker.Value > Opis.DataBadania.Value)
			{
				okdata = false;
				datePicker.Value = datePicker.Value.Date.AddYears(-1);
			}
			if (!okdata)
			{
				MessageBox.Show("Ustawiona data była datą z przyszłości. Rok został ustawiony na datę przeszłą", "Zmieniono datę");
			}
		}
	}
    /// <summary>
    /// Each delegate receives the page that raised the event.
    /// </summary>
    public delegate void CiazaNumerChanged(Page1 page1);
    public delegate void NieznanaDataChanged(Page1 page1);
    public delegate void OnObliczWiek(Page1 page1);
    public delegate void PlodIloscChanged(Page1 page1);
}
