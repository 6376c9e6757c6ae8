/*
 * Converts between HbA1c, mean glucose in mg/dL and mean glucose in mmol/L, with one button per
 * box that fills the other two. HbA1c maps to mg/dL by 36 × HbA1c − 100, and mg/dL maps to mmol/L
 * by dividing by 18. With the plasma check box on, the mg/dL and mmol/L values carry an extra
 * factor of 1.12. Each converter records in m_idn which box it read, and toggling either check box
 * replays that conversion. The Help menu item toggles a hidden help box whose text is filled at
 * load.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DiaConvNET
{
	public class FormC3 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cbRound;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.MainMenu mnuC3;
		private TextBoxNum textC3_tm1;
		private TextBoxNum textC3_tm2;
		private OpenNETCF.Windows.Forms.ButtonEx cmdxClear;
		private OpenNETCF.Windows.Forms.ButtonEx cmdxConv1;
		private OpenNETCF.Windows.Forms.ButtonEx cmdxConv2;
		private OpenNETCF.Windows.Forms.ButtonEx cmdxConv3;
		private System.Windows.Forms.CheckBox cbPlasma;
		private System.Windows.Forms.TextBox txtHelp;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private TextBoxNum textC3_tm3;

		double f1;
		double f2;
		/// <summary>
		/// From the mg/dL and mmol/L boxes, f2x is the glucose in mg/dL as shown or entered and f2 the
		/// same value without the plasma factor, which the HbA1c formula uses; from the HbA1c box,
		/// f2x is the formula's value and f2 the one shown.
		/// </summary>
		double f2x;
		double f3;
		/// <summary>
		/// Source box of the last conversion: 0 for mg/dL, 1 for HbA1c (also the value after load
		/// and clear), and 2 for mmol/L.
		/// </summary>
		int m_idn;
		/// <summary>
		/// Tracks txtHelp visibility for menuItemHelp_Click.
		/// </summary>
		bool m_help = false;

		public FormC3()
		{
			InitializeComponent();

			// numeric box 1
			this.textC3_tm1 = new TextBoxNum();                                  
			this.textC3_tm1.Left = 8;     
			this.textC3_tm1.Top = 64;
			this.textC3_tm1.Width = 88;   
			this.textC3_tm1.Height = 26;    
			this.textC3_tm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
			// numeric box 2
			this.textC3_tm2 = new TextBoxNum();                                  
			this.textC3_tm2.Left = 8;     
			this.textC3_tm2.Top = 128;
			this.textC3_tm2.Width = 88;   
			this.textC3_tm2.Height = 26;   
			this.textC3_tm2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
			// numeric box 3
			this.textC3_tm3 = new TextBoxNum();                                  
			this.textC3_tm3.Left = 8;     
			this.textC3_tm3.Top = 160;
			this.textC3_tm3.Width = 88;   
			this.textC3_tm3.Height = 26;   
			this.textC3_tm3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);

			this.Controls.Add(this.textC3_tm1);
			this.Controls.Add(this.textC3_tm2);
			this.Controls.Add(this.textC3_tm3);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormC3));
			this.mnuC3 = new System.Windows.Forms.MainMenu();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.cbRound = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdxClear = new OpenNETCF.Windows.Forms.ButtonEx();
			this.cmdxConv1 = new OpenNETCF.Windows.Forms.ButtonEx();
			this.cmdxConv2 = new OpenNETCF.Windows.Forms.ButtonEx();
			this.cmdxConv3 = new OpenNETCF.Windows.Forms.ButtonEx();
			this.cbPlasma = new System.Windows.Forms.CheckBox();
			this.txtHelp = new System.Windows.Forms.TextBox();
			// 
			// mnuC3
			// 
			this.mnuC3.MenuItems.Add(this.menuItemHelp);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Text = "Help";
			this.menuItemHelp.Click += new System.EventHandler(this.menuItemHelp_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(224, 20);
			this.label1.Text = "Convert  HbA1c  <->  mg, mmol/L";
			// 
			// cbRound
			// 
			this.cbRound.Checked = true;
			this.cbRound.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbRound.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
			this.cbRound.Location = new System.Drawing.Point(136, 32);
			this.cbRound.Size = new System.Drawing.Size(104, 20);
			this.cbRound.Text = "Round result";
			this.cbRound.CheckStateChanged += new System.EventHandler(this.cbRound_CheckStateChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(104, 130);
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.Text = "mg/dL";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(104, 162);
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.Text = "mmol/L";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(104, 66);
			this.label4.Size = new System.Drawing.Size(88, 20);
			this.label4.Text = "HbA1C";
			// 
			// cmdxClear
			// 
			this.cmdxClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cmdxClear.Image = ((System.Drawing.Image)(resources.GetObject("cmdxClear.Image")));
			this.cmdxClear.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
			this.cmdxClear.Location = new System.Drawing.Point(104, 95);
			this.cmdxClear.Size = new System.Drawing.Size(80, 28);
			this.cmdxClear.Click += new System.EventHandler(this.cmdxClear_Click);
			// 
			// cmdxConv1
			// 
			this.cmdxConv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.cmdxConv1.Image = ((System.Drawing.Image)(resources.GetObject("cmdxConv1.Image")));
			this.cmdxConv1.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
			this.cmdxConv1.Location = new System.Drawing.Point(200, 64);
			this.cmdxConv1.Size = new System.Drawing.Size(33, 33);
			this.cmdxConv1.Click += new System.EventHandler(this.cmdxConv1_Click);
			// 
			// cmdxConv2
			// 
			this.cmdxConv2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.cmdxConv2.Image = ((System.Drawing.Image)(resources.GetObject("cmdxConv2.Image")));
			this.cmdxConv2.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
			this.cmdxConv2.Location = new System.Drawing.Point(200, 120);
			this.cmdxConv2.Size = new System.Drawing.Size(33, 33);
			this.cmdxConv2.Click += new System.EventHandler(this.cmdxConv2_Click);
			// 
			// cmdxConv3
			// 
			this.cmdxConv3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.cmdxConv3.Image = ((System.Drawing.Image)(resources.GetObject("cmdxConv3.Image")));
			this.cmdxConv3.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
			this.cmdxConv3.Location = new System.Drawing.Point(200, 152);
			this.cmdxConv3.Size = new System.Drawing.Size(33, 33);
			this.cmdxConv3.Click += new System.EventHandler(this.cmdxConv3_Click);
			// 
			// cbPlasma
			// 
			this.cbPlasma.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
			this.cbPlasma.Location = new System.Drawing.Point(8, 32);
			this.cbPlasma.Size = new System.Drawing.Size(112, 16);
			this.cbPlasma.Text = "Plasma m. vals";
			this.cbPlasma.CheckStateChanged += new System.EventHandler(this.cbPlasma_CheckStateChanged);
			// 
			// txtHelp
			// 
			this.txtHelp.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
			this.txtHelp.Location = new System.Drawing.Point(8, 200);
			this.txtHelp.Multiline = true;
			this.txtHelp.ReadOnly = true;
			this.txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtHelp.Size = new System.Drawing.Size(224, 64);
			this.txtHelp.Text = "";
			this.txtHelp.Visible = false;
			// 
			// FormC3
			// 
			this.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
			this.Controls.Add(this.txtHelp);
			this.Controls.Add(this.cbPlasma);
			this.Controls.Add(this.cmdxConv3);
			this.Controls.Add(this.cmdxConv2);
			this.Controls.Add(this.cmdxConv1);
			this.Controls.Add(this.cmdxClear);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbRound);
			this.Controls.Add(this.label1);
			this.Menu = this.mnuC3;
			this.Text = "Dia.Conv.NET";
			this.Load += new System.EventHandler(this.FormC3_Load);
		}

		private void FormC3_Load(object sender, System.EventArgs e)
		{
			AppState.sFormID = "C3";
			this.textC3_tm1.Focus();
			m_idn = 1;
			m_help = false;
			txtHelp.Text = "Calculate the daily mean plasma blood glucose level averages from the quarterly measured hemoglobin HbA1c value. "
				+ "Results are in mg/dL and mmol/L, switchable as normal or plasma lab values. Both directions. "
				+ "Enter a value to convert. For decimal values, you may enter dot or comma according your region. "
				+ "Tap arrow button for conversion. Tap [X] button to clear fields. "
				+ "             Switch: Plasma m.vals (HbA1c conversion)  On: mg,mmol as plasma values, Off: mg,mmol as normal values; "
				+ " (mg/dL and mmol/L values are or are not handled as Plasma values, HbA1c is always treated as normal value)";
		}

		private void cmdxConv1_Click(object sender, System.EventArgs e)
		{
			if (this.textC3_tm1.Text != "")
			{
				f1 = Double.Parse(this.textC3_tm1.Text);
				// Example: HbA1c 7 gives 36 × 7 − 100 = 152 mg/dL. With plasma on this becomes
				// 170.24, shown as 170.2 when rounding.
				f2x = 36.0 * f1 - 100.0;
				if (cbPlasma.Checked == true)
					f2 = f2x * 1.12;
				else
					f2 = f2x;

				if (cbRound.Checked)
					textC3_tm2.Text = f2.ToString("N1");
				else
					textC3_tm2.Text = f2.ToString("N5");
				// mmol/L is derived from the plasma-adjusted f2, so both result boxes use the same
				// scale: 170.24 / 18 ≈ 9.46, shown as 9.5.
				f3 = f2 / 18.0;
				if (cbRound.Checked)
					textC3_tm3.Text = f3.ToString("N1");
				else
					textC3_tm3.Text = f3.ToString("N5");

			}
			this.textC3_tm1.Focus();
			m_idn = 1;
		}

		private void cmdxConv2_Click(object sender, System.EventArgs e)
		{
			if (this.textC3_tm2.Text != "")
			{
				f2x = Double.Parse(this.textC3_tm2.Text);
				// Removes the plasma factor before the inverse formula: 170.24 becomes 152, and
				// (100 + 152) / 36 = 7.0.
				if (cbPlasma.Checked == true)
					f2 = f2x / 1.12;
				else
					f2 = f2x;
				f1 = (100.0 + f2) / 36.0 ;
				if (cbRound.Checked)
					textC3_tm1.Text = f1.ToString("N1");
				else
					textC3_tm1.Text = f1.ToString("N5");
				// mmol/L uses the entered f2x rather than the adjusted f2, so it stays in the same
				// plasma or normal scale as the mg/dL box.
				f3 = f2x / 18.0;
				if (cbRound.Checked)
					textC3_tm3.Text = f3.ToString("N1");
				else
					textC3_tm3.Text = f3.ToString("N5");
			}
			textC3_tm2.Focus();
			m_idn = 0;
		}

		private void cmdxConv3_Click(object sender, System.EventArgs e)
		{
			if (this.textC3_tm3.Text != "")
			{
				f3 = Double.Parse(this.textC3_tm3.Text);
				// mg/dL is written in the same scale as the entered mmol/L, then adjusted as in
				// cmdxConv2_Click. For example, 9.0 gives 162.0, and with plasma off (100 + 162) /
				// 36 ≈ 7.28, shown as 7.3.
				f2x = f3 * 18.0;
				if (cbRound.Checked)
					textC3_tm2.Text = f2x.ToString("N1");
				else
					textC3_tm2.Text = f2x.ToString("N5");
				if(cbPlasma.Checked)
					f2 = f2x / 1.12;
				else
					f2 = f2x;
				f1 = (100.0 + f2) / 36.0 ;
				if (cbRound.Checked)
					textC3_tm1.Text = f1.ToString("N1");
				else
					textC3_tm1.Text = f1.ToString("N5");
			}
			textC3_tm3.Focus();
			m_idn = 2;
		}


		private void cmdxClear_Click(object sender, System.EventArgs e)
		{
			textC3_tm1.Text = "";
			textC3_tm2.Text = "";
			textC3_tm3.Text = "";
			textC3_tm1.Focus();
			m_idn = 1;
		}

		private void cbRound_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Reruns the last conversion from its source box, which still holds the user's entry,
			// so results are reformatted without rounded values being read back. An empty source
			// box only regains focus.
			switch(m_idn)
			{
				case 0:
					cmdxConv2_Click(sender, e);
					break;
				case 1:
					cmdxConv1_Click(sender, e);
					break;
				case 2:
					cmdxConv3_Click(sender, e);
					break;
			}
		}
		private void cbPlasma_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Changing the plasma scale changes the computed values and not just their format, so
			// the same replay recomputes both result boxes.
			switch(m_idn)
			{
				case 0:
					cmdxConv2_Click(sender, e);
					break;
				case 1:
					cmdxConv1_Click(sender, e);
					break;
				case 2:
					cmdxConv3_Click(sender, e);
					break;
			}
		}

		private void menuItemHelp_Click(object sender, System.EventArgs e)
		{
			if(m_help)
			{
				txtHelp.Hide();
				m_help = false;
			}
			else
			{
				txtHelp.Show();
				m_help = true;
			}
		}

	}
}
