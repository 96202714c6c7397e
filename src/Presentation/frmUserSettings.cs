/*
 * Shows a settings window that, on load, fills its captions from the branding config and its email
 * box from the saved user settings. The button is also the form's AcceptButton, so Enter triggers
 * it too. It asks APIManager for the user's PIN and call details, passing the typed email and the
 * branding's country. The branding object read at load is kept in a field for the click handler.
 * The returned status sets the status label's text and colour, and a green status also shows the
 * branding's success text. Both handlers catch every exception and only log it.
 */
using PriveDex.BusinessLogic;
using PriveDex.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Debug = PriveDex.BusinessLogic.Debug;

namespace PriveDex.Presentation
{
	/// <summary>
	///     'Settings' form: fetches the user's PIN and dial-in texts and saves them
	/// </summary>
	public class frmUserSettings : Form
	{
		#region Form controls defination

		private Panel panel1;
		private Label lblBrandName;
		private Label lblSettingsPageText;
		private Label lblEmail;
		private TextBox txtEmail;
		private Button btnSave;
		private Label lblStatus;
		private Label lblSuccess;

		/// <summary>
		/// Null until the load handler reads it; if it stays null, the click passes a null country
		/// and shows no success text.
		/// </summary>
		private Branding branding;

		/// <summary>
		///     Constructor
		/// </summary>
		public frmUserSettings()
		{
			InitializeComponent();
		}

		#endregion Form controls defination

		#region Events

		#region Form Load

		/// <summary>
		///     frmUserSettings_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmUserSettings_Load(object sender, EventArgs e)
		{
			try
			{
				// Getting values from JSON
				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				branding = cCJsonConfig.Retriveconfigdata();

				// Assigning values to the controls
				if (branding != null)
				{
					Text = branding.settingstext;
					lblBrandName.Text = branding.productnametext;
					lblSettingsPageText.Text = branding.settingspagetext;
					lblEmail.Text = branding.settingspageemail;
					btnSave.Text = branding.settingspagebutton;
				}
				else
				{
					Debug.DebugMessage(2, "frmUserSettings_Load()_branding is null");
				}

				// Read apart from branding, so the email is still filled in when branding is null,
				// but skipped when anything before it throws.
				UserSettings userSettings = cCJsonConfig.RetriveUserSettings();
				if (userSettings != null)
				{
					txtEmail.Text = userSettings.email;
				}
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in frmUserSettings_Load" + ex.Message);
			}
		}

		#endregion Form Load

		#region Save Button click - Fetches and saves the PIN and call texts

		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				APICallStatus apiStatus = new APIManager().GetUserPinAndCallDetails(txtEmail.Text, branding?.country);

				lblStatus.ForeColor = apiStatus.labelColor;
				lblStatus.Text = apiStatus.message;
				// Exact Color comparison: a colour with the same ARGB values that is not the named
				// Color.Green does not count as success. Any other status clears an earlier
				// success text.
				lblSuccess.Text = apiStatus.labelColor == Color.Green ? branding?.settingspagesuccess : string.Empty;
			}
			catch (Exception ex)
			{
				// After an exception the labels keep what the previous click set.
				Debug.DebugMessage(2, "Error in btnSave_Click" + ex.Message);
			}
		}

		#endregion Save Button click - Fetches and saves the PIN and call texts

		#endregion Events

		#region Dispose

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary>
		///     Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblBrandName = new System.Windows.Forms.Label();
			this.lblSettingsPageText = new System.Windows.Forms.Label();
			this.lblEmail = new System.Windows.Forms.Label();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblSuccess = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(129)))), ((int)(((byte)(22)))));
			this.panel1.BackgroundImage = global::PriveDex.Properties.Resources.header_panels1;
			this.panel1.Controls.Add(this.lblBrandName);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(484, 75);
			this.panel1.TabIndex = 10;
			// 
			// lblBrandName
			// 
			this.lblBrandName.AutoSize = true;
			this.lblBrandName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(101)))), ((int)(((byte)(118)))));
			this.lblBrandName.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBrandName.ForeColor = System.Drawing.Color.White;
			this.lblBrandName.Location = new System.Drawing.Point(68, 21);
			this.lblBrandName.Name = "lblBrandName";
			this.lblBrandName.Size = new System.Drawing.Size(203, 35);
			this.lblBrandName.TabIndex = 6;
			this.lblBrandName.Text = "PriveDex";
			// 
			// lblSettingsPageText
			// 
			this.lblSettingsPageText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSettingsPageText.Location = new System.Drawing.Point(19, 95);
			this.lblSettingsPageText.Name = "lblSettingsPageText";
			this.lblSettingsPageText.Size = new System.Drawing.Size(436, 40);
			this.lblSettingsPageText.TabIndex = 1;
			this.lblSettingsPageText.Text = "Settings";
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEmail.Location = new System.Drawing.Point(19, 148);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(40, 16);
			this.lblEmail.TabIndex = 2;
			this.lblEmail.Text = "Email";
			// 
			// txtEmail
			// 
			this.txtEmail.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtEmail.Location = new System.Drawing.Point(22, 170);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(330, 23);
			this.txtEmail.TabIndex = 3;
			// 
			// btnSave
			// 
			this.btnSave.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(360, 164);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 35);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "OK";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.Location = new System.Drawing.Point(19, 212);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(436, 20);
			this.lblStatus.TabIndex = 5;
			// 
			// lblSuccess
			// 
			this.lblSuccess.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSuccess.Location = new System.Drawing.Point(19, 240);
			this.lblSuccess.Name = "lblSuccess";
			this.lblSuccess.Size = new System.Drawing.Size(436, 40);
			this.lblSuccess.TabIndex = 6;
			// 
			// frmUserSettings
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 300);
			this.Controls.Add(this.lblSuccess);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.txtEmail);
			this.Controls.Add(this.lblEmail);
			this.Controls.Add(this.lblSettingsPageText);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUserSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.frmUserSettings_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Form Designer generated code
	}
}
