using System;
using System.Globalization;
using System.Windows.Forms;

namespace DiaConvNET
{
	/// <summary>
	/// Number entry box of the screens: takes digits, the editing keys and one decimal point, typed
	/// as dot or comma and entered as the current culture's separator, so Double.Parse reads it.
	/// </summary>
	public class TextBoxNum : System.Windows.Forms.TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if ((e.KeyChar >= '0' && e.KeyChar <= '9') || Char.IsControl(e.KeyChar))
				return;
			e.Handled = true;
			string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// The selected text is replaced, so a separator inside it does not count.
			if ((e.KeyChar == '.' || e.KeyChar == ',')
				&& this.Text.Remove(this.SelectionStart, this.SelectionLength).IndexOf(sep) < 0)
				this.SelectedText = sep;
		}
	}
}
