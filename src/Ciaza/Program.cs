/*
 * Starts the application with one window sized 648 by 568 that holds a Ciaza Page1 and runs its
 * message loop.
 */
using System;
using System.Windows.Forms;

namespace Lormebex.Ciaza
{

	public class Program
	{
		[STAThread]
		static void Main()
		{
			System.Windows.Forms.Form form = new System.Windows.Forms.Form();
			form.Text = "Ciąża";
			form.ClientSize = new System.Drawing.Size(648, 568);
			form.Controls.Add(new Lormebex.Ciaza.Page1());
			Application.Run(form);
		}
	}
}
