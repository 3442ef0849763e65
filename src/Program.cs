/*
 * Enables visual styles, then runs the main window's message loop until that window closes.
 */
using System;
using System.Windows.Forms;

namespace LiveMailTool
{
	static class Program
	{
		//--------------------------------------------
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
