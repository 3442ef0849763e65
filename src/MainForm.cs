/*
 * Shows a small fixed dialog whose buttons change Windows Live Mail settings in the current user's
 * registry, open an about box, open an HTML help page, or quit. Two handlers write the same pair
 * of values: one sets the RFC2646 wrapping flag to 1 and the plain-text line wrap value to 132,
 * and the other sets them to 0 and 76. MainForm_Load stores the executable's folder in exedir, and
 * the help handler builds its path from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace LiveMailTool
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdChange;
		private System.Windows.Forms.Button cmdBack;
		private System.Windows.Forms.Button cmdAbout;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdHelp;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Folder of the running assembly, set in MainForm_Load, so it is null until the form has
		/// loaded.
		/// </summary>
		private string exedir;

		//--------------------------------------------
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//--------------------------------------------
		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.cmdChange = new System.Windows.Forms.Button();
			this.cmdBack = new System.Windows.Forms.Button();
			this.cmdAbout = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdHelp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdChange
			// 
			this.cmdChange.Location = new System.Drawing.Point(12, 12);
			this.cmdChange.Name = "cmdChange";
			this.cmdChange.Size = new System.Drawing.Size(372, 23);
			this.cmdChange.TabIndex = 0;
			this.cmdChange.Text = "Windows Live メールが余計な改行をしない様に設定する";
			this.cmdChange.UseVisualStyleBackColor = true;
			this.cmdChange.Click += new System.EventHandler(this.cmdChange_Click);
			// 
			// cmdBack
			// 
			this.cmdBack.Location = new System.Drawing.Point(12, 44);
			this.cmdBack.Name = "cmdBack";
			this.cmdBack.Size = new System.Drawing.Size(372, 23);
			this.cmdBack.TabIndex = 1;
			this.cmdBack.Text = "元の設定に戻す";
			this.cmdBack.UseVisualStyleBackColor = true;
			this.cmdBack.Click += new System.EventHandler(this.cmdBack_Click);
			// 
			// cmdAbout
			// 
			this.cmdAbout.Location = new System.Drawing.Point(152, 92);
			this.cmdAbout.Name = "cmdAbout";
			this.cmdAbout.Size = new System.Drawing.Size(112, 23);
			this.cmdAbout.TabIndex = 2;
			this.cmdAbout.Text = "バージョン情報";
			this.cmdAbout.UseVisualStyleBackColor = true;
			this.cmdAbout.Click += new System.EventHandler(this.cmdAbout_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(272, 92);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(112, 23);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "終了";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdHelp
			// 
			this.cmdHelp.Location = new System.Drawing.Point(32, 92);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(112, 23);
			this.cmdHelp.TabIndex = 4;
			this.cmdHelp.Text = "使い方";
			this.cmdHelp.UseVisualStyleBackColor = true;
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(398, 128);
			this.Controls.Add(this.cmdHelp);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdAbout);
			this.Controls.Add(this.cmdBack);
			this.Controls.Add(this.cmdChange);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Windows Live メール Tool";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		//--------------------------------------------
		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		//--------------------------------------------
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// The help page is looked up beside the executable, whatever the working directory.
			exedir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
		}

		//--------------------------------------------
		private void cmdChange_Click(object sender, System.EventArgs e)
		{
			// OpenSubKey with writable true returns null when the key is absent, so a missing key
			// is skipped rather than created, and the restart message below still appears.
			RegistryKey regKey1 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows Live Mail", true);
			if (regKey1 != null) 
			{
				regKey1.SetValue("Disable RFC2646 Wrapping",1);
				regKey1.Close();
			}
			// The mail subkey is opened on its own, so one key can be updated even when the other
			// is missing.
			RegistryKey regKey2 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows Live Mail\mail", true);
			if (regKey2 != null)
			{
				regKey2.SetValue("Message Plain Character Line Wrap",132);
				regKey2.Close();
			}
			MessageBox.Show("Windows Live メールを起動していた場合は、\r\n一度終了してから起動し直してください");
		}

		//--------------------------------------------
		private void cmdBack_Click(object sender, System.EventArgs e)
		{
			// Writes 0 and 76 where cmdChange writes 1 and 132, skipping absent keys in the same
			// way.
			RegistryKey regKey1 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows Live Mail", true);
			if (regKey1 != null) 
			{
				regKey1.SetValue("Disable RFC2646 Wrapping",0);
				regKey1.Close();
			}
			RegistryKey regKey2 = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows Live Mail\mail", true);
			if (regKey2 != null)
			{
				regKey2.SetValue("Message Plain Character Line Wrap",76);
				regKey2.Close();
			}
			MessageBox.Show("Windows Live メールを起動していた場合は、\r\n一度終了してから起動し直してください");
		}

		//--------------------------------------------
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Application.Exit closes every form on the message loop, not only this one.
			Application.Exit();
		}

		//--------------------------------------------
		private void cmdAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm af = new AboutForm();
			af.ShowDialog();
			// A form shown with ShowDialog is hidden rather than disposed when it closes, so it is
			// disposed here.
			af.Dispose();
		}

		//--------------------------------------------
		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			string htm;
			// The help page is expected beside the executable under this fixed file name.
			htm = exedir + "\\LiveMailTool.htm";
			Process.Start(htm);
		}
	}
}
