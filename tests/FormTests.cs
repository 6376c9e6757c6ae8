/*
 * Tests that open FormC2 and FormC3 as real windows, reach their private controls by field name
 * through reflection, and check conversions, rounding, the plasma switch, clearing, help and
 * number entry. Open sets the thread culture and shows each form before a test drives it. Toggle
 * and Type go through OnClick and WndProc, so the controls' own handlers run as they would for
 * user input. Each form is disposed by a using block when its test ends.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DiaConvNET;
using Xunit;

namespace DiaConvNET.Tests
{
	/// <summary>
	/// Opens the real screens, shown so that Load runs, and drives their private controls by name.
	/// </summary>
	public class FormTests
	{
		static T Get<T>(Form form, string name)
		{
			// A field name that does not exist makes GetField return null, so a renamed control
			// fails the test with a NullReferenceException.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static string Box(Form form, string name) { return Get<TextBox>(form, name).Text; }

		static void Set(Form form, string name, string text) { Get<TextBox>(form, name).Text = text; }

		static void Click(Form form, string name) { Get<Button>(form, name).PerformClick(); }

		/// <summary>Clicks a check box through OnClick, as a mouse click does.</summary>
		static void Toggle(Form form, string name)
		{
			// CheckBox.OnClick flips Checked and raises Click, so handlers tied to either event
			// run; setting Checked alone would not raise Click.
			typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Get<CheckBox>(form, name), new object[] { EventArgs.Empty });
		}

		static T Open<T>(string culture = "en-US") where T : Form, new()
		{
			// The culture is set before the form is built, so TextBoxNum reads this culture's
			// decimal separator.
			Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
			T form = new T();
			// Showing the form also creates the control handles that Type needs for box.Handle.
			form.Show();
			return form;
		}

		/// <summary>Types each character into the box as a WM_CHAR message, as a key press does.</summary>
		static void Type(TextBox box, string keys)
		{
			MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (char c in keys)
				wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
		}

		[Fact]
		public void C2_BloodToPlasma()
		{
			using (FormC2 form = Open<FormC2>())
			{
				Set(form, "textC2_tm1", "100");
				Click(form, "cmdxConv1");
				// 100 times 1.12 gives 112, shown with one decimal.
				Assert.Equal("112.0", Box(form, "textC2_tm2"));
				Assert.Equal("C2", AppState.sFormID);
			}
		}

		[Fact]
		public void C2_PlasmaToBlood()
		{
			using (FormC2 form = Open<FormC2>())
			{
				Set(form, "textC2_tm2", "112");
				Click(form, "cmdxConv2");
				Assert.Equal("100.0", Box(form, "textC2_tm1"));
			}
		}

		[Fact]
		public void C2_RoundRedoesLastConversion()
		{
			using (FormC2 form = Open<FormC2>())
			{
				Set(form, "textC2_tm1", "100");
				Click(form, "cmdxConv1");
				Toggle(form, "cbRound");
				// Toggling cbRound redoes the last conversion without another click: checked shows
				// five decimals, unchecked goes back to one.
				Assert.Equal("112.00000", Box(form, "textC2_tm2"));
				Toggle(form, "cbRound");
				Assert.Equal("112.0", Box(form, "textC2_tm2"));
			}
		}

		[Fact]
		public void C3_RoundRedoesLastConversion()
		{
			using (FormC3 form = Open<FormC3>())
			{
				Set(form, "textC3_tm3", "8");
				Click(form, "cmdxConv3");
				Toggle(form, "cbRound");
				Assert.Equal("144.00000", Box(form, "textC3_tm2"));
				// 8 mmol/L gives 144 mg/dL, a factor of 18.
				Assert.Equal("6.77778", Box(form, "textC3_tm1"));
			}
		}

		[Fact]
		public void Clear_EmptiesEveryBox()
		{
			using (FormC2 form = Open<FormC2>())
			{
				Set(form, "textC2_tm1", "100");
				Click(form, "cmdxConv1");
				Click(form, "cmdxClear");
				Assert.Equal("", Box(form, "textC2_tm1") + Box(form, "textC2_tm2"));
			}
			using (FormC3 form = Open<FormC3>())
			{
				Set(form, "textC3_tm1", "7");
				Click(form, "cmdxConv1");
				Click(form, "cmdxClear");
				Assert.Equal("", Box(form, "textC3_tm1") + Box(form, "textC3_tm2") + Box(form, "textC3_tm3"));
			}
		}

		[Fact]
		public void C3_HbA1cToGlucose_AndPlasmaRedoesIt()
		{
			using (FormC3 form = Open<FormC3>())
			{
				Set(form, "textC3_tm1", "7");
				Click(form, "cmdxConv1");
				// 7 gives 152.0 mg/dL, and 152 / 18 = 8.44 gives 8.4.
				Assert.Equal("152.0", Box(form, "textC3_tm2"));
				Assert.Equal("8.4", Box(form, "textC3_tm3"));
				Assert.Equal("C3", AppState.sFormID);
				Toggle(form, "cbPlasma");
				// With plasma, 152 x 1.12 = 170.24 gives 170.2, and 170.24 / 18 = 9.46 gives 9.5.
				Assert.Equal("170.2", Box(form, "textC3_tm2"));
				Assert.Equal("9.5", Box(form, "textC3_tm3"));
			}
		}

		[Fact]
		public void C3_MgToHbA1c_AndPlasmaRedoesIt()
		{
			using (FormC3 form = Open<FormC3>())
			{
				Set(form, "textC3_tm2", "152");
				Click(form, "cmdxConv2");
				Assert.Equal("7.0", Box(form, "textC3_tm1"));
				Assert.Equal("8.4", Box(form, "textC3_tm3"));
				// Plasma divides the entered mg/dL by 1.12 for HbA1c only; mmol/L stays.
				Toggle(form, "cbPlasma");
				Assert.Equal("6.5", Box(form, "textC3_tm1"));
				Assert.Equal("8.4", Box(form, "textC3_tm3"));
				// The entered box keeps its text exactly as typed.
				Assert.Equal("152", Box(form, "textC3_tm2"));
			}
		}

		[Fact]
		public void C3_MmolToGlucoseAndHbA1c_AndPlasmaRedoesIt()
		{
			using (FormC3 form = Open<FormC3>())
			{
				Set(form, "textC3_tm3", "8");
				Click(form, "cmdxConv3");
				Assert.Equal("144.0", Box(form, "textC3_tm2"));
				Assert.Equal("6.8", Box(form, "textC3_tm1"));
				Toggle(form, "cbPlasma");
				// 8 gives 144 mg/dL, and 144 / 1.12 = 128.6 gives HbA1c 6.3, while the entered "8"
				// stays.
				Assert.Equal("6.3", Box(form, "textC3_tm1"));
				Assert.Equal("8", Box(form, "textC3_tm3"));
			}
		}

		[Fact]
		public void Help_FirstClickShowsSecondHides()
		{
			// Both forms are opened before the loop, and each is disposed as its turn ends.
			foreach (Form form in new Form[] { Open<FormC2>(), Open<FormC3>() })
				using (form)
				{
					MenuItem help = Get<MenuItem>(form, "menuItemHelp");
					TextBox text = Get<TextBox>(form, "txtHelp");
					help.PerformClick();
					Assert.True(text.Visible);
					Assert.Contains("Enter a value to convert.", text.Text);
					help.PerformClick();
					Assert.False(text.Visible);
				}
		}

		[Theory]
		[InlineData("en-US", "2.5", "2.8")]
		[InlineData("de-DE", "2,5", "2,8")]
		public void NumberBox_TakesDigitsAndOneSeparator(string culture, string shown, string result)
		{
			using (FormC2 form = Open<FormC2>(culture))
			{
				TextBox box = Get<TextBox>(form, "textC2_tm1");
				// '2' is kept, ',' becomes the culture's separator, 'x' is dropped, '5' is kept,
				// and the last '.' and ',' are dropped because a separator is already there.
				Type(box, "2,x5.,");
				Assert.Equal(shown, box.Text);
				Click(form, "cmdxConv1");
				// 2.5 x 1.12 = 2.8, shown with the culture's separator.
				Assert.Equal(result, Box(form, "textC2_tm2"));
				// A separator typed over the selected one replaces it.
				box.Text = "";
				Type(box, "2.");
				// The selected separator is removed before the check, so the typed ',' replaces
				// it.
				box.Select(1, 1);
				Type(box, ",5");
				Assert.Equal(shown, box.Text);
			}
		}

		[Fact]
		public void EmptyBox_LeavesOtherBoxes()
		{
			using (FormC2 form = Open<FormC2>())
			{
				Set(form, "textC2_tm2", "5");
				Click(form, "cmdxConv1");
				// With textC2_tm1 empty, the conversion leaves textC2_tm2 as it was.
				Assert.Equal("5", Box(form, "textC2_tm2"));
			}
			using (FormC3 form = Open<FormC3>())
			{
				Set(form, "textC3_tm1", "5");
				Set(form, "textC3_tm2", "6");
				Click(form, "cmdxConv3");
				// With textC3_tm3 empty, both other boxes keep "5" and "6".
				Assert.Equal("56", Box(form, "textC3_tm1") + Box(form, "textC3_tm2"));
			}
		}
	}
}
