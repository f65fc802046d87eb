/*
 * Lays out a fixed 648 by 568 page: a bordered company-data label, a device group, an
 * exam-description group holding one Opis, and an exam-options group, the last two groups getting
 * no controls here.
 */
namespace Lormebex.Common
{

	public class Page1 : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.Label DaneFirmy;
		protected System.Windows.Forms.GroupBox AparatGroup;
		protected System.Windows.Forms.GroupBox OpisGroup;
		protected System.Windows.Forms.GroupBox groupBoxOpcjeBadania;
		public Lormebex.Common.Opis Opis;

		public Page1()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.DaneFirmy = new System.Windows.Forms.Label();
			this.AparatGroup = new System.Windows.Forms.GroupBox();
			this.OpisGroup = new System.Windows.Forms.GroupBox();
			this.Opis = new Lormebex.Common.Opis();
			this.groupBoxOpcjeBadania = new System.Windows.Forms.GroupBox();
			this.OpisGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// DaneFirmy
			// 
			this.DaneFirmy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DaneFirmy.Location = new System.Drawing.Point(8, 8);
			this.DaneFirmy.Name = "DaneFirmy";
			this.DaneFirmy.Size = new System.Drawing.Size(632, 48);
			this.DaneFirmy.TabIndex = 0;
			this.DaneFirmy.Text = "Dane firmy";
			// 
			// AparatGroup
			// 
			this.AparatGroup.Location = new System.Drawing.Point(8, 64);
			this.AparatGroup.Name = "AparatGroup";
			this.AparatGroup.Size = new System.Drawing.Size(632, 56);
			this.AparatGroup.TabIndex = 1;
			this.AparatGroup.TabStop = false;
			this.AparatGroup.Text = "Aparat";
			// 
			// OpisGroup
			// 
			this.OpisGroup.Controls.Add(this.Opis);
			this.OpisGroup.Location = new System.Drawing.Point(8, 128);
			this.OpisGroup.Name = "OpisGroup";
			this.OpisGroup.Size = new System.Drawing.Size(632, 256);
			this.OpisGroup.TabIndex = 2;
			this.OpisGroup.TabStop = false;
			this.OpisGroup.Text = "Opis badania";
			// 
			// Opis
			// 
			this.Opis.Location = new System.Drawing.Point(8, 16);
			this.Opis.Name = "Opis";
			this.Opis.Size = new System.Drawing.Size(616, 40);
			this.Opis.TabIndex = 0;
			// 
			// groupBoxOpcjeBadania
			// 
			this.groupBoxOpcjeBadania.Location = new System.Drawing.Point(8, 392);
			this.groupBoxOpcjeBadania.Name = "groupBoxOpcjeBadania";
			this.groupBoxOpcjeBadania.Size = new System.Drawing.Size(144, 168);
			this.groupBoxOpcjeBadania.TabIndex = 3;
			this.groupBoxOpcjeBadania.TabStop = false;
			this.groupBoxOpcjeBadania.Text = "Opcje badania";
			// 
			// Page1
			// 
			this.Controls.Add(this.groupBoxOpcjeBadania);
			this.Controls.Add(this.OpisGroup);
			this.Controls.Add(this.AparatGroup);
			this.Controls.Add(this.DaneFirmy);
			this.Name = "Page1";
			this.Size = new System.Drawing.Size(648, 568);
			this.OpisGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
