/*
 * Registers the application either online, by posting the login and password to a registration
 * server, or manually through ManualRegistrationForm opened from the link label. Execute shows the
 * form and, on OK, returns true at once if a manual registration already succeeded, otherwise runs
 * the online check; on Cancel it returns the manual result alone. A successful online check calls
 * RegistrationCompleted, which writes the registration file and reports success.
 */
using System;
using System.Net;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using System.IO;
using System.Security.Cryptography;




namespace GalviVik.SelreTra
{
	/// <summary>
	/// Summary description for RegisterForm.
	/// </summary>
	public class RegisterForm : BaseDialogForm
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lbLogin;
		private System.Windows.Forms.TextBox tbLogin;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.LinkLabel lbHere;
		private System.Windows.Forms.Label lbOther1;
		private System.Windows.Forms.Label lbOther2;
		
		/// <summary>
		/// Every click on the link overwrites this, so only the latest manual attempt counts.
		/// </summary>
		private bool ManualRegisteringSuccess = false;

		private System.ComponentModel.IContainer components = null;

		public RegisterForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lbLogin = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbLogin = new System.Windows.Forms.TextBox();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.lbHere = new System.Windows.Forms.LinkLabel();
			this.lbOther1 = new System.Windows.Forms.Label();
			this.lbOther2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Layer22_CenterPanel
			// 
			this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
			this.Layer22_CenterPanel.Size = new System.Drawing.Size(360, 197);
			// 
			// lbLogin
			// 
			this.lbLogin.AutoSize = true;
			this.lbLogin.Location = new System.Drawing.Point(40, 40);
			this.lbLogin.Name = "lbLogin";
			this.lbLogin.Size = new System.Drawing.Size(32, 16);
			this.lbLogin.TabIndex = 205;
			this.lbLogin.Text = "Login";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(40, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 16);
			this.label2.TabIndex = 206;
			this.label2.Text = "Password";
			// 
			// tbLogin
			// 
			this.tbLogin.Location = new System.Drawing.Point(120, 40);
			this.tbLogin.Name = "tbLogin";
			this.tbLogin.TabIndex = 207;
			this.tbLogin.Text = "";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(120, 80);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.TabIndex = 208;
			this.tbPassword.Text = "";
			// 
			// lbHere
			// 
			this.lbHere.Location = new System.Drawing.Point(24, 144);
			this.lbHere.Name = "lbHere";
			this.lbHere.Size = new System.Drawing.Size(40, 23);
			this.lbHere.TabIndex = 210;
			this.lbHere.TabStop = true;
			this.lbHere.Text = "here";
			this.lbHere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbHere_LinkClicked);
			// 
			// lbOther1
			// 
			this.lbOther1.Location = new System.Drawing.Point(24, 120);
			this.lbOther1.Name = "lbOther1";
			this.lbOther1.Size = new System.Drawing.Size(336, 24);
			this.lbOther1.TabIndex = 211;
			this.lbOther1.Text = "If you computer is behind firewall or Internet is not available click";
			// 
			// lbOther2
			// 
			this.lbOther2.Location = new System.Drawing.Point(64, 144);
			this.lbOther2.Name = "lbOther2";
			this.lbOther2.Size = new System.Drawing.Size(136, 24);
			this.lbOther2.TabIndex = 212;
			this.lbOther2.Text = "to get the registartion key";
			// 
			// RegisterForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(370, 213);
			this.Controls.Add(this.lbOther2);
			this.Controls.Add(this.lbOther1);
			this.Controls.Add(this.lbHere);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.tbLogin);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lbLogin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "RegisterForm";
			this.Text = "Register application";
			this.Controls.SetChildIndex(this.lbLogin, 0);
			this.Controls.SetChildIndex(this.label2, 0);
			this.Controls.SetChildIndex(this.tbLogin, 0);
			this.Controls.SetChildIndex(this.tbPassword, 0);
			this.Controls.SetChildIndex(this.lbHere, 0);
			this.Controls.SetChildIndex(this.lbOther1, 0);
			this.Controls.SetChildIndex(this.lbOther2, 0);
			this.ResumeLayout(false);

		}
		#region supporting

		/// <summary>
		/// Only a response body of exactly "1" counts as success, and any other body is appended to
		/// the error text. Only WebException is caught, so other exceptions reach the caller of
		/// Execute.
		/// </summary>
		private bool RegisterApp()
		{
			try
			{
				WebClient Client = new WebClient();
				string url ="http://www.registration-server.example/registration/check.php";

				byte[] PostData = null;
				Client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
				byte[] login = System.Text.Encoding.ASCII.GetBytes("login=" + this.tbLogin.Text.Trim());
				byte[] password= System.Text.Encoding.ASCII.GetBytes("&password=" + this.tbPassword.Text.Trim());
				byte[] Type = null;
			
				Type = System.Text.Encoding.ASCII.GetBytes("&type=21");
		
				// The body is the three ASCII fragments placed back to back; login bob with
				// password pw gives login=bob&password=pw&type=21.
				byte[] PostArray = new byte[login.Length + password.Length + Type.Length];
				login.CopyTo(PostArray, 0);
				password.CopyTo(PostArray, login.Length);
				Type.CopyTo(PostArray, login.Length + password.Length);

				PostData = Client.UploadData(url , "POST", PostArray);

				string returnCode = System.Text.Encoding.ASCII.GetString(PostData);

				if(returnCode == "1")
				{
					RegistrationCompleted();
					return true;
				}
				else
				{
					MessageBox.Show("Registration failed. " + returnCode, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			catch(WebException we)
			{
				MessageBox.Show("Registration failed. Error: " + we.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}



		#endregion

		public bool Execute()
		{
			this.StartPosition = FormStartPosition.CenterParent;
			
			if(this.ShowDialog() == DialogResult.OK)
			{
				if(ManualRegisteringSuccess)
					return true;
				else
					return RegisterApp();
			}
			else
				return ManualRegisteringSuccess;
		}

		

		/// <summary>
		/// The writer overwrites any existing file, storing the MAC address or, when none is found,
		/// a fixed three-character string.
		/// </summary>
		private static void AddFileWithRegistration()
		{
			string MACAddress = RegisterClass.GetMACAddress();

			if(MACAddress != null && MACAddress != string.Empty)
			{
				using(StreamWriter sw = new StreamWriter(RegisterClass.RegisterFileName))
				{ 
					sw.Write(MACAddress);
				}
			}
			else
			{
				using(StreamWriter sw = new StreamWriter(RegisterClass.RegisterFileName))
				{ 
					sw.Write("***");
				}
			}
		}
			
		



		public static void RegistrationCompleted()
		{
				AddFileWithRegistration();
				MessageBox.Show("Registration completed.");
		}

		public static void RegistrationFailed()
		{
			MessageBox.Show("Registration failed.");
		}

		#region events

		/// <summary>
		/// This makes no base call; only these five labels are recolored here.
		/// </summary>
		protected override void SetBackColor()
		{
			label2.BackColor = GetDefaultBackColor();
			lbLogin.BackColor = GetDefaultBackColor();
			lbOther1.BackColor = GetDefaultBackColor();
			lbOther2.BackColor = GetDefaultBackColor();
			lbHere.BackColor = GetDefaultBackColor();
		}

		/// <summary>
		/// The manual form runs modally on top of this one and is disposed once its result is
		/// stored.
		/// </summary>
		private void lbHere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ManualRegistrationForm form = new ManualRegistrationForm();
			ManualRegisteringSuccess = form.Execute();
			form.Dispose();
		}
		#endregion
	}



}
