using System;
using System.Windows.Forms;

namespace DiaConvNET
{
	/// <summary>
	/// Start of the program: opens FormC3 when the first argument is C3, FormC2 otherwise.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(args.Length > 0 && args[0] == "C3" ? (Form)new FormC3() : new FormC2());
		}
	}
}
