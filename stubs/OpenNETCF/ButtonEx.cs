// Stand-in for the ButtonEx control of the OpenNETCF library (an add-on of the .NET Compact
// Framework), which no package registry here serves. It holds only the members the screens use.
using System.Drawing;
using System.Windows.Forms;

namespace OpenNETCF.Drawing
{
	/// <summary>
	/// Where a ButtonEx places its image; the screens use only MiddleCenter.
	/// </summary>
	public enum ContentAlignment
	{
		MiddleCenter
	}
}

namespace OpenNETCF.Windows.Forms
{
	/// <summary>
	/// A button that draws its own face: its Image, no border or a one-pixel one, and the active
	/// colours while pressed or the disabled back colour while disabled.
	/// </summary>
	public class ButtonEx : System.Windows.Forms.Button
	{
		bool m_pressed;

		public BorderStyle BorderStyle = BorderStyle.FixedSingle;
		public new OpenNETCF.Drawing.ContentAlignment ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
		public Color ActiveBackColor = SystemColors.Highlight;
		public Color ActiveForeColor = SystemColors.HighlightText;
		public Color DisabledBackColor = SystemColors.Control;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_pressed = e.Button == MouseButtons.Left;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Color back = !Enabled ? DisabledBackColor : m_pressed ? ActiveBackColor : BackColor;
			Color fore = m_pressed ? ActiveForeColor : ForeColor;
			e.Graphics.Clear(back);
			// MiddleCenter, the only alignment there is, centres the image.
			if (Image != null)
				e.Graphics.DrawImage(Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, fore);
			if (BorderStyle == BorderStyle.FixedSingle)
				using (Pen pen = new Pen(fore))
					e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
		}
	}
}
