/*
 * Converts a glucose value between whole blood and plasma mg/dL in both directions with a fixed
 * factor of 1.12. Each arrow button reads one numeric box, multiplies or divides, writes the other
 * box, and records in m_idn which direction ran. Toggling the rounding check box replays that
 * direction so the shown result follows the new setting. The Help menu item shows or hides a
 * read-only help box that starts hidden.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DiaConvNET
{
	public class FormC2 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mnuC2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox cbRound;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private OpenNETCF.Windows.Forms.ButtonEx cmdxConv1;
		private OpenNETCF.Windows.Forms.ButtonEx cmdxConv2;
		private OpenNETCF.Windows.Forms.ButtonEx cmdxClear;
		private TextBoxNum textC2_tm1;
		private TextBoxNum textC2_tm2;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.TextBox txtHelp;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;

		double f1;
		double f2;
		/// <summary>
		/// Last conversion direction: 1 means blood to plasma, which is also the value after load
		/// and clear; any other value means plasma to blood. cbRound_CheckStateChanged reads it.
		/// </summary>
		int m_idn;
		/// <summary>
		/// Mirrors whether txtHelp is visible, so the Help menu item can toggle it.
		/// </summary>
		bool m_help = false;

		public FormC2()
		{
			InitializeComponent();

			// numeric box 1
			this.textC2_tm1 = new TextBoxNum();                                  
			this.textC2_tm1.Left = 8;     
			this.textC2_tm1.Top = 64;
			this.textC2_tm1.Width = 88;   
			this.textC2_tm1.Height = 26;   
			this.textC2_tm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Regular);
			// numeric box 2
			this.textC2_tm2 = new TextBoxNum();                                  
			this.textC2_tm2.Left = 8;     
			this.textC2_tm2.Top = 128;
			this.textC2_tm2.Width = 88;   
			this.textC2_tm2.Height = 26;   
			this.textC2_tm2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Regular);

			this.Controls.Add(this.textC2_tm1);
			this.Controls.Add(this.textC2_tm2);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormC2));
			this.mnuC2 = new System.Windows.Forms.MainMenu();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.cbRound = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdxConv1 = new OpenNETCF.Windows.Forms.ButtonEx();
			this.cmdxConv2 = new OpenNETCF.Windows.Forms.ButtonEx();
			this.cmdxClear = new OpenNETCF.Windows.Forms.ButtonEx();
			this.txtHelp = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			// 
			// mnuC2
			// 
			this.mnuC2.MenuItems.Add(this.menuItemHelp);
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
			this.label1.Text = "Convert  Blood mg  <->  Plasma mg";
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
			this.label2.Location = new System.Drawing.Point(104, 66);
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.Text = "mg/dL";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(104, 130);
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.Text = "mg/dL";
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
			// cmdxClear
			// 
			this.cmdxClear.ActiveBackColor = System.Drawing.SystemColors.ControlText;
			this.cmdxClear.ActiveForeColor = System.Drawing.Color.FromArgb(255, 192, 192);
			this.cmdxClear.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
			this.cmdxClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cmdxClear.DisabledBackColor = System.Drawing.Color.FromArgb(255, 192, 192);
			this.cmdxClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
			this.cmdxClear.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdxClear.Image = ((System.Drawing.Image)(resources.GetObject("cmdxClear.Image")));
			this.cmdxClear.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
			this.cmdxClear.Location = new System.Drawing.Point(104, 95);
			this.cmdxClear.Size = new System.Drawing.Size(80, 28);
			this.cmdxClear.Click += new System.EventHandler(this.cmdxClear_Click);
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
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 48);
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.Text = "Whole blood value";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 156);
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.Text = "Plasma value";
			// 
			// FormC2
			// 
			this.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtHelp);
			this.Controls.Add(this.cmdxClear);
			this.Controls.Add(this.cmdxConv2);
			this.Controls.Add(this.cmdxConv1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cbRound);
			this.Controls.Add(this.label1);
			this.Menu = this.mnuC2;
			this.Text = "Dia.Conv.NET";
			this.Load += new System.EventHandler(this.FormC2_Load);
		}

		private void cmdxConv1_Click(object sender, System.EventArgs e)
		{
			if (this.textC2_tm1.Text != "")
			{
				f1 = Double.Parse(this.textC2_tm1.Text);
				// Blood to plasma: for example 100 gives 112, shown as 112.0 when rounding and
				// with five decimals otherwise.
				f2 = f1 * 1.12;
				if (cbRound.Checked)
					textC2_tm2.Text = f2.ToString("N1");
				else
					textC2_tm2.Text = f2.ToString("N5");
			}
			textC2_tm1.Focus();
			m_idn = 1;
		}

		private void cmdxConv2_Click(object sender, System.EventArgs e)
		{
			if (this.textC2_tm2.Text != "")
			{
				f2 = Double.Parse(this.textC2_tm2.Text);
				// Inverse of cmdxConv1_Click: 112 gives 100.0.
				f1 = f2 / 1.12;
				if (cbRound.Checked)
					textC2_tm1.Text = f1.ToString("N1");
				else
					textC2_tm1.Text = f1.ToString("N5");
			}
			textC2_tm2.Focus();
			m_idn = 0;
		}

		private void cmdxClear_Click(object sender, System.EventArgs e)
		{
			textC2_tm1.Text = "";
			textC2_tm2.Text = "";
			textC2_tm1.Focus();
			m_idn = 1;
		}

		private void FormC2_Load(object sender, System.EventArgs e)
		{
			AppState.sFormID = "C2";
			this.textC2_tm1.Focus();
			m_idn = 1;
			m_help = false;
			txtHelp.Text = "Convert the equivalent plasma blood glucose lab value from the whole blood value. Both directions. "
				+ "Enter a value to convert. For decimal values, you may enter dot or comma according your region. "
				+ "Tap arrow button for conversion. Tap [X] button to clear fields.";
		}

		private void cbRound_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Replays the last conversion from its source box, which still holds the user's entry,
			// so the result is reformatted without a rounded value being read back. An empty
			// source box only moves focus.
			switch(m_idn)
			{
				case 1:
					cmdxConv1_Click(sender, e);
					break;
				default:
					cmdxConv2_Click(sender, e);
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
