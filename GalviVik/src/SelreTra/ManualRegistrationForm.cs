/*
 * Shows a manual activation dialog and checks the code the user brings back. Execute puts a
 * registration code from GetCode1 in tbCode1, shows the dialog modally, and on OK passes both
 * trimmed box values to RegisterAppManual. GetCode1 creates a GUID once and stores it in code1.txt
 * in the system directory, so later calls return the same code. RegisterAppManual appends a fixed
 * suffix, hashes the result with MD5, keeps the last eight hex digits and compares them with the
 * activation code. It then reports success or failure through RegisterForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Security.Cryptography;

namespace GalviVik.SelreTra
{
	/// <summary>
	/// Summary description for ManualRegistrationForm.
	/// </summary>
	public class ManualRegistrationForm : BaseDialogForm
	{
        /// <summary>
        /// tbCode1 shows the generated registration code and tbCode2 takes the typed activation
        /// code; Execute reads both after the dialog closes.
        /// </summary>
        private System.Windows.Forms.TextBox tbCode2;
        private System.Windows.Forms.TextBox tbCode1;
        private System.Windows.Forms.Label lbCode2;
        private System.Windows.Forms.Label lbCode1;
        private System.Windows.Forms.RichTextBox richTextBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ManualRegistrationForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose call, not on the
			// finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tbCode2 = new System.Windows.Forms.TextBox();
            this.tbCode1 = new System.Windows.Forms.TextBox();
            this.lbCode2 = new System.Windows.Forms.Label();
            this.lbCode1 = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.Layer22_CenterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Layer22_CenterPanel
            // 
            this.Layer22_CenterPanel.Controls.Add(this.tbCode2);
            this.Layer22_CenterPanel.Controls.Add(this.tbCode1);
            this.Layer22_CenterPanel.Controls.Add(this.lbCode2);
            this.Layer22_CenterPanel.Controls.Add(this.lbCode1);
            this.Layer22_CenterPanel.Name = "Layer22_CenterPanel";
            this.Layer22_CenterPanel.Size = new System.Drawing.Size(446, 251);
            // 
            // tbCode2
            // 
            this.tbCode2.Location = new System.Drawing.Point(108, 200);
            this.tbCode2.Name = "tbCode2";
            this.tbCode2.Size = new System.Drawing.Size(250, 20);
            this.tbCode2.TabIndex = 212;
            this.tbCode2.Text = "";
            // 
            // tbCode1
            // 
            this.tbCode1.Location = new System.Drawing.Point(108, 150);
            this.tbCode1.Name = "tbCode1";
            this.tbCode1.Size = new System.Drawing.Size(250, 20);
            this.tbCode1.TabIndex = 211;
            this.tbCode1.TabStop = false;
            this.tbCode1.Text = "";
            // 
            // lbCode2
            // 
            this.lbCode2.AutoSize = true;
            this.lbCode2.Location = new System.Drawing.Point(12, 200);
            this.lbCode2.Name = "lbCode2";
            this.lbCode2.Size = new System.Drawing.Size(84, 16);
            this.lbCode2.TabIndex = 210;
            this.lbCode2.Text = "Activation Code";
            // 
            // lbCode1
            // 
            this.lbCode1.AutoSize = true;
            this.lbCode1.Location = new System.Drawing.Point(12, 150);
            this.lbCode1.Name = "lbCode1";
            this.lbCode1.Size = new System.Drawing.Size(95, 16);
            this.lbCode1.TabIndex = 209;
            this.lbCode1.Text = "Registration Code";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(24, 16);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(336, 128);
            this.richTextBox1.TabIndex = 205;
            this.richTextBox1.Text = "1. Copy the registration code from \"Registration Code\".\n2. Open http://" +
                "activation.example/registration/reg.html\n3. Paste the registration code in the co" +
                "rrespondable field. Enter your\nselretra account login and password. Submit t" +
                "he page.\n4. You should get the activation code. Copy this code from the site\na" +
                "nd paste in the \"Activation Code\" field in SelreTra programm. Click\nOk button" +
                " to register the application.";
            // 
            // ManualRegistrationForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(456, 267);
            this.Controls.Add(this.richTextBox1);
            this.Name = "ManualRegistrationForm";
            this.Text = "Manual Registration";
            this.Controls.SetChildIndex(this.richTextBox1, 0);
            this.Layer22_CenterPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        protected override void SetBackColor()
        {
            // The labels and the instruction box take the base dialog's default back colour.
            lbCode1.BackColor = GetDefaultBackColor();
            lbCode2.BackColor = GetDefaultBackColor();
            richTextBox1.BackColor = GetDefaultBackColor();
        }

        // get byte array from string
        public static byte[] ConvertStringToByteArray(string s)
        {
            // ASCIIEncoding turns each non-ASCII character into '?', so codes that differ only in
            // such characters give the same bytes and the same hash.
            ASCIIEncoding encoding=new ASCIIEncoding();
            return(encoding.GetBytes(s));
            
        }
        //get md5 sum of proposed registration
        private string Decode(string code)
        {
            byte[] b1 = ConvertStringToByteArray(code);
            MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
            byte[] computedhash = MD5.ComputeHash(b1);
            // BitConverter.ToString writes the 16 hash bytes as hyphen-separated pairs such as
            // "AB-CD-…" (47 characters); the loop below removes the hyphens, leaving 32 hex
            // characters.
            string str1 = System.BitConverter.ToString(computedhash);//to string
            string ss1 = "";
            for (int i = 0; i < str1.Length; i++)//remove lines
            {
                if(str1[i]!=Convert.ToChar("-"))
                    ss1+=str1[i];
            }
            // The last 8 of the 32 characters are the final four hash bytes in uppercase hex.
            return ss1.Substring(ss1.Length - 8);//select last 8 characters
        }
        public string GetCode1()
        {
            // This new GUID is used only when code1.txt does not exist yet.
            string result = Guid.NewGuid().ToString();
            //save to file code1.txt
            string FilePath=(System.Environment.SystemDirectory + "\\code1.txt");
            // The first run writes the code, and later runs read back its first line, so the code
            // stays the same across sessions.
            if (!System.IO.File.Exists(FilePath))
            {

                System.IO.StreamWriter writer = new System.IO.StreamWriter(FilePath);
                try
                {
                    writer.WriteLine(result);
                }
                finally
                {
                    writer.Close(); writer = null;
                }
            }
            else
            {
                System.IO.StreamReader reader = new System.IO.StreamReader(FilePath);
                try
                {
                    result = reader.ReadLine();
                }
                finally
                {
                    reader.Close(); reader = null;
                }
            }
            // Guid.ToString gives lowercase hex with hyphens, so the caller receives the uppercase
            // form.
            return result.ToUpper();
        }
        public bool RegisterAppManual(string code1,string code2)//registration
        {
            // The hash covers the code plus this suffix. For example, code "ABC" is hashed as
            // "ABC90", and the last eight hex digits of that hash are what the user must enter.
            code1 += "90";//special number
            //get md5 checksum
            string user_code = Decode(code1).ToUpper(); 
            // Both sides are uppercased, so the case of the typed activation code does not matter.
            if (user_code == code2.ToUpper())//if equals - register
            {       
                // The return value matches the outcome reported to RegisterForm.
                RegisterForm.RegistrationCompleted();
                return true;
            }
            else
            {
                RegisterForm.RegistrationFailed();
                return false;
            }
        }
        public bool Execute()
        {
            StartPosition = FormStartPosition.CenterParent;
            string code1=GetCode1();
            tbCode1.Text = code1;
            // The code checked is whatever tbCode1 holds when the dialog closes, not the local
            // code1.
            if (ShowDialog() == DialogResult.OK)
                return RegisterAppManual(tbCode1.Text.Trim(), tbCode2.Text.Trim());
            // Cancel or any other result returns false without notifying RegisterForm.
            return false;
        }

        
        protected override void SetButtonPosition()
        {	
            // OK sits 105 pixels plus its own width in from the form's right edge, and Cancel sits
            // directly below it with 10-pixel gaps. For example, with Width 464 and a 75-wide
            // button, Left is 284.
            BtnOk.Left = Width-105-BtnOk.Width;
            BtnOk.Top = 10;
            BtnCancel.Left = BtnOk.Left;
            BtnCancel.Top = 10+BtnOk.Height+10;
        }

	}
}
