/*
 * Drives the main window with NUnit on an STA thread, pressing its buttons and checking the
 * registry values, dialogs and errors that result. Each test gets a freshly shown MainForm, and
 * teardown disposes it and deletes the mail key so the next test starts clean. WhenOpen polls the
 * open forms on a timer while a click runs a modal loop, and a handler closes the dialog so the
 * click can return.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace LiveMailTool.Tests
{
	[TestFixture, RequiresSTA]
	public class MainFormTests
	{
		private const string MailKey = @"Software\Microsoft\Windows Live Mail";

		private MainForm form;

		//--------------------------------------------
		[SetUp]
		public void OpenMainForm()
		{
			form = new MainForm();
			form.Show();
		}

		//--------------------------------------------
		[TearDown]
		public void CloseMainForm()
		{
			form.Dispose();
			// Passing false lets teardown succeed when a test never created the key.
			Registry.CurrentUser.DeleteSubKeyTree(MailKey, false);
		}

		//--------------------------------------------
		// Runs run, and hands the first open form that matches to handle, which must close it.
		// Returns that form, or null when none opened.
		private static Form WhenOpen(Predicate<Form> match, Action<Form> handle, Action run)
		{
			Form found = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			// The ticks fire inside the modal loop that run starts, because a modal dialog keeps
			// pumping the UI thread's messages.
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					// Checking found stops a later tick from handling another form before the
					// first dialog has closed.
					if (match(f) && found == null)
					{
						found = f;
						handle(f);
						return;
					}
				}
			};
			timer.Start();
			run();
			// Disposing stops the timer so that it cannot fire during later tests.
			timer.Dispose();
			return found;
		}

		//--------------------------------------------
		private static void Press(Form owner, string button)
		{
			((Button)owner.Controls[button]).PerformClick();
		}

		//--------------------------------------------
		// Clicks a button of the main window and closes the modal dialog that it opens.
		private Form Click(string button, Action<Form> onDialog)
		{
			return WhenOpen(f => f.Modal, onDialog, () => Press(form, button));
		}

		//--------------------------------------------
		private static void AssertDWord(string key, string name, int expected)
		{
			using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
			{
				Assert.AreEqual(expected, k.GetValue(name), name);
				Assert.AreEqual(RegistryValueKind.DWord, k.GetValueKind(name), name);
			}
		}

		//--------------------------------------------
		[Test]
		public void MainOpensTheWindowAndQuitEndsIt()
		{
			// Calls Main directly, and Application.Run blocks until OK closes the new window, so
			// the match must exclude the fixture's own form.
			Assert.IsNotNull(WhenOpen(f => f is MainForm && f != form, f => Press(f, "cmdOK"),
				() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null)));
		}

		//--------------------------------------------
		[Test]
		public void ChangeTurnsWrappingOffWhereTheKeysExist()
		{
			Registry.CurrentUser.CreateSubKey(MailKey + @"\mail").Close();
			// The dialog shown after the change must be closed for the click to return.
			Assert.IsNotNull(Click("cmdChange", f => f.Close()));
			AssertDWord(MailKey, "Disable RFC2646 Wrapping", 1);
			AssertDWord(MailKey + @"\mail", "Message Plain Character Line Wrap", 132);

			Registry.CurrentUser.DeleteSubKeyTree(MailKey);
			Assert.IsNotNull(Click("cmdChange", f => f.Close()));
			// With the key gone, the click still opens a dialog but leaves no key behind.
			Assert.IsNull(Registry.CurrentUser.OpenSubKey(MailKey));
		}

		//--------------------------------------------
		[Test]
		public void BackRestoresWrapping()
		{
			Registry.CurrentUser.CreateSubKey(MailKey + @"\mail").Close();
			Assert.IsNotNull(Click("cmdBack", f => f.Close()));
			AssertDWord(MailKey, "Disable RFC2646 Wrapping", 0);
			AssertDWord(MailKey + @"\mail", "Message Plain Character Line Wrap", 76);
		}

		//--------------------------------------------
		[Test]
		public void AboutShowsTheVersionAndOkClosesIt()
		{
			string text = null;
			Form about = Click("cmdAbout", delegate(Form f)
			{
				text = f.Controls["lblVersion"].Text;
				Press(f, "cmdOK");
			});
			Assert.IsInstanceOf<AboutForm>(about);
			StringAssert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), text);
			Assert.IsFalse(about.Visible);
		}

		//--------------------------------------------
		// Mono can't hand a document to its opener: the page found ends in error 5 (access denied),
		// an absent one would end in error 2 (file not found).
		[Test]
		public void HelpFindsThePageBesideTheExecutableFromAnyWorkingDirectory()
		{
			string cwd = Directory.GetCurrentDirectory();
			try
			{
				// The temp directory holds no help page, so finding the page shows it is looked up
				// beside the executable.
				Directory.SetCurrentDirectory(Path.GetTempPath());
				Assert.AreEqual(5, HelpError());
			}
			finally
			{
				// Restoring the directory in finally keeps later tests unaffected when the
				// assertion fails.
				Directory.SetCurrentDirectory(cwd);
			}
		}

		//--------------------------------------------
		private static int HelpError()
		{
			using (MainForm f = new MainForm())
			{
				f.Show();
				return Assert.Throws<Win32Exception>(() => Press(f, "cmdHelp")).NativeErrorCode;
			}
		}
	}
}
