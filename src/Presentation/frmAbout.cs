/*
 * Shows an About dialog whose texts come from branding settings instead of the designer defaults.
 * When the form loads, frmAbout_Load sets the version label from the executing assembly's version,
 * then fills the labels, link labels, window title and close button through nine getters. Each
 * getter calls Globals.LoadGlobals, builds a new CCJsonConfig and reads one field from the
 * Branding object it returns. If that object is null or an exception is thrown, the getter logs
 * through Debug.DebugMessage at level 2 and returns an empty string. The two link labels store
 * their own text as link data, and their click handlers pass that text to Process.Start.
 */
using PriveDex.BusinessLogic;
using PriveDex.Models;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Debug = PriveDex.BusinessLogic.Debug;

namespace PriveDex.Presentation
{
	/// <summary>
	///     simple 'About' form
	/// </summary>
	public class frmAbout : Form
	{
		#region Form controls defination

		/// <summary>
		/// These controls are created in InitializeComponent, and their designer texts ("*", "About
		/// Us", "Close", the example address) are placeholders that frmAbout_Load overwrites.
		/// </summary>
		private Label lblversion;
		private Label lblAboutpageTitleAbout;
		private Button btnclose;
		private Panel panel1;
		private Label lblBrandName;
		private Label lblAboutUsDesc;
		private Label lblAboutpageTitleContact;
		private Label lblContactUsDesc;
		private LinkLabel llSupEmail;
		private LinkLabel llSupAddress;

		/// <summary>
		///     Constructor
		/// </summary>
		public frmAbout()
		{
			// Must run first: it creates every control field and hooks Load, so frmAbout_Load
			// would dereference null fields without it.
			InitializeComponent();
		}

		#endregion Form controls defination

		#region Events

		#region Form Load

		/// <summary>
		///     frmAbout_Load
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmAbout_Load(object sender, EventArgs e)
		{
			// An exception stops the remaining assignments, so later controls keep their designer
			// text while earlier ones keep the new values.
			try
			{
				// Getting values from JSON
				lblversion.Text = "Version : " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
				// Getters never throw, so a missing branding field shows as an empty label here
				// rather than the designer placeholder.
				lblAboutUsDesc.Text = GetAboutPageTextFromJSON();
				lblContactUsDesc.Text = GetAboutPageContactsFromJSON();
				lblBrandName.Text = GetProductNameFromJSON();

				// Links.Add(start, length, object) creates a new link whose LinkData is linkAdd
				// itself, so the data is nested two levels deep; for a 19-character address the
				// link spans characters 0 to 18.
				llSupAddress.Text = GetAboutPageWebAddress();
				var linkAdd = new LinkLabel.Link();              
				linkAdd.LinkData = llSupAddress.Text;
				llSupAddress.Links.Add(0, llSupAddress.Text.Length, linkAdd);

				// Same wrapping as the web address; llSupEmail_LinkClicked unwraps the inner
				// LinkData and adds the mailto: prefix.
				llSupEmail.Text = GetAboutPageSupportEmail();
				var link = new LinkLabel.Link();
				link.LinkData = llSupEmail.Text;
				llSupEmail.Links.Add(0, llSupEmail.Text.Length, link);

				// Assigning values to the controls
				Text = GetAboutTextFromJSON();
				// Button and section titles come last, so a failure above leaves them at "Close",
				// "About Us" and "Contact Us".
				btnclose.Text = GetCloseButtonTextFromJSON();
				lblAboutpageTitleAbout.Text = GetAboutPageTitleAboutFromJSON();
				lblAboutpageTitleContact.Text = GetAboutPageTitleContactFromJSON();
			}
			catch (Exception ex)
			{
				// Failures are only logged; the dialog still opens with whatever was set before
				// the exception.
				Debug.DebugMessage(2, "Error in frmAbout_Load" + ex.Message);
			}
		}

		#endregion Form Load

		#region Closse Button click - Closes the form

		/// <summary>
		/// Closes the dialog; control cleanup happens in Dispose.
		/// </summary>
		private void btnclose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion Closse Button click - Closes the form

		#endregion Events

		#region Functions

		#region Reading values from the JSON data - accessing the UserSettings via Branding objects

		/// <summary>
		///  GetCloseButtonTextFromJSON()
		/// </summary>
		/// <returns>close button text</returns>
		private string GetCloseButtonTextFromJSON()
		{
			// Every getter below repeats this sequence, so one form load runs LoadGlobals and
			// Retriveconfigdata nine times and builds nine CCJsonConfig objects.
			try
			{
				string closebuttontext = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				// A null Branding gives an empty string plus a log entry; a non-null Branding
				// returns its field as stored, including null.
				if (branding != null)
				{
					closebuttontext = branding.settingspagebutton;
				}
				else
				{
					Debug.DebugMessage(2, "GetCloseButtonTextFromJSON()_userSettings is null");
				}

				return closebuttontext;
			}
			catch (Exception ex)
			{
				// Any exception from loading or reading is logged and turned into an empty string,
				// so callers never need their own handling.
				Debug.DebugMessage(2, "Error in GetCloseButtonTextFromJSON() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		///  GetAboutPageTitleAboutFromJSON()
		/// </summary>
		/// <returns>About us label text</returns>
		private string GetAboutPageTitleAboutFromJSON()
		{
			try
			{
				string AboutPageTitleAbout = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Heading placed above the About description.
					AboutPageTitleAbout = branding.aboutpagetitleabout;
				}
				else
				{
					Debug.DebugMessage(2, "GetAboutPageTitleAboutFromJSON()_userSettings is null");
				}

				return AboutPageTitleAbout;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetAboutPageTitleAboutFromJSON() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		///  GetAboutPageTitleContactFromJSON()
		/// </summary>
		///  <returns>Contact us label text</returns>
		private string GetAboutPageTitleContactFromJSON()
		{
			try
			{
				string AboutPageTitleContact = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Heading placed above the contact description.
					AboutPageTitleContact = branding.aboutpagetitlecontact;
				}
				else
				{
					Debug.DebugMessage(2, "GetAboutPageTitleContactFromJSON()_userSettings is null");
				}

				return AboutPageTitleContact;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetAboutPageTitleContactFromJSON() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		///  GetProductNameFromJSON()
		/// </summary>
		/// <returns>Product_name</returns>
		private string GetProductNameFromJSON()
		{
			try
			{
				string productName = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Shown in lblBrandName inside the docked header panel.
					productName = branding.productnametext;
				}
				else
				{
					Debug.DebugMessage(2, "GetProductNameFromJSON()_userSettings is null");
				}

				return productName;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetProductNameFromJSON() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		///  GetAboutPageTextFromJSON()
		/// </summary>
		/// <returns>About us description text</returns>
		private string GetAboutPageTextFromJSON()
		{
			try
			{
				string AboutPageText = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Long description text for lblAboutUsDesc, a fixed 436 by 148 label without
					// AutoSize.
					AboutPageText = branding.aboutpagetext;
				}
				else
				{
					Debug.DebugMessage(2, "GetAboutPageTextFromJSON()_userSettings is null");
				}

				return AboutPageText;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetAboutPageTextFromJSON() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		///  GetAboutTextFromJSON()
		/// </summary>
		///  <returns>Form Title</returns>
		private string GetAboutTextFromJSON()
		{
			try
			{
				string Abouttext = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Becomes the window title, replacing the designer's "About".
					Abouttext = branding.abouttext;
				}
				else
				{
					Debug.DebugMessage(2, "GetAboutTextFromJSON()_userSettings is null");
				}

				return Abouttext;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetAboutTextFromJSON() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		/// GetAboutPageContactsFromJSON()
		/// </summary>
		/// <returns>About page contact address</returns>
		private string GetAboutPageContactsFromJSON()
		{
			try
			{
				string AboutPageContacts = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Shown in lblContactUsDesc, a fixed 276 by 87 label.
					AboutPageContacts = branding.aboutpagecontacts;
				}
				else
				{
					Debug.DebugMessage(2, "GetAboutPageContactsFromJSON()_userSettings is null");
				}

				return AboutPageContacts;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetAboutPageContactsFromJSON() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		///  GetAboutPageSupportEmail()
		/// </summary>
		/// <returns>About page support email</returns>
		private string GetAboutPageSupportEmail()
		{
			try
			{
				string AboutPageSupportEmail = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Used both as the visible link text and, through the link data, as the mailto
					// target.
					AboutPageSupportEmail = branding.aboutpagesupportemail;
				}
				else
				{
					Debug.DebugMessage(2, "GetAboutPageSupportEmail()_userSettings is null");
				}

				return AboutPageSupportEmail;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetAboutPageSupportEmail() : " + ex.Message);
				return string.Empty;
			}
		}

		/// <summary>
		/// GetAboutPageWebAddress()
		/// </summary>
		/// <returns>About page web address</returns>
		private string GetAboutPageWebAddress()
		{
			try
			{
				string AboutPageWebAddress = string.Empty;

				Globals.LoadGlobals();
				var cCJsonConfig = new CCJsonConfig();
				Branding branding = cCJsonConfig.Retriveconfigdata();

				if (branding != null)
				{
					// Used both as the visible link text and as the string handed to
					// Process.Start.
					AboutPageWebAddress = branding.aboutpagesupportwebsite;
				}
				else
				{
					Debug.DebugMessage(2, "GetAboutPageWebAddress()_userSettings is null");
				}

				return AboutPageWebAddress;
			}
			catch (Exception ex)
			{
				Debug.DebugMessage(2, "Error in GetAboutPageWebAddress() : " + ex.Message);
				return string.Empty;
			}
		}

		#endregion #region Reading values from the JSON data - accessing the UserSettings via Branding objects

		#endregion Functions

		/// <summary>
		/// e.Link.LinkData holds the Link object added in frmAbout_Load, whose own LinkData is the
		/// email text. Prefixing "mailto:" lets the shell open the default mail client. Exceptions
		/// are swallowed, so a failed launch leaves the dialog unchanged.
		/// </summary>
		private void llSupEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("mailto:" + (e.Link.LinkData as LinkLabel.Link).LinkData.ToString());
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Unwraps the link data the same way and passes the address unchanged to Process.Start;
		/// any launch failure is silently ignored.
		/// </summary>
		private void llSupAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start((e.Link.LinkData as LinkLabel.Link).LinkData.ToString());
			}
			catch (Exception)
			{
			}
		}

		#region Dispose

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The null check avoids a NullReferenceException when no designer components container
			// was created.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// Base disposal also disposes the child controls added to Controls.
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
			var resources = new ComponentResourceManager(typeof(frmAbout));
			this.lblversion = new System.Windows.Forms.Label();
			this.lblAboutpageTitleAbout = new System.Windows.Forms.Label();
			this.btnclose = new System.Windows.Forms.Button();
			this.lblAboutUsDesc = new System.Windows.Forms.Label();
			this.lblAboutpageTitleContact = new System.Windows.Forms.Label();
			this.lblContactUsDesc = new System.Windows.Forms.Label();
			this.llSupEmail = new System.Windows.Forms.LinkLabel();
			this.llSupAddress = new System.Windows.Forms.LinkLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblBrandName = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblversion
			// 
			this.lblversion.AutoSize = true;
			this.lblversion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblversion.Location = new System.Drawing.Point(19, 483);
			this.lblversion.Name = "lblversion";
			this.lblversion.Size = new System.Drawing.Size(16, 16);
			this.lblversion.TabIndex = 0;
			this.lblversion.Text = "*";
			this.lblversion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAboutpageTitleAbout
			// 
			this.lblAboutpageTitleAbout.AutoSize = true;
			this.lblAboutpageTitleAbout.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAboutpageTitleAbout.Location = new System.Drawing.Point(17, 105);
			this.lblAboutpageTitleAbout.Name = "lblAboutpageTitleAbout";
			this.lblAboutpageTitleAbout.Size = new System.Drawing.Size(85, 23);
			this.lblAboutpageTitleAbout.TabIndex = 1;
			this.lblAboutpageTitleAbout.Text = "About Us";
			// 
			// btnclose
			// 
			this.btnclose.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnclose.Location = new System.Drawing.Point(360, 469);
			this.btnclose.Name = "btnclose";
			this.btnclose.Size = new System.Drawing.Size(100, 35);
			this.btnclose.TabIndex = 2;
			this.btnclose.Text = "Close";
			this.btnclose.UseVisualStyleBackColor = true;
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			// 
			// lblAboutUsDesc
			// 
			this.lblAboutUsDesc.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAboutUsDesc.Location = new System.Drawing.Point(19, 138);
			this.lblAboutUsDesc.Name = "lblAboutUsDesc";
			this.lblAboutUsDesc.Size = new System.Drawing.Size(436, 148);
			this.lblAboutUsDesc.TabIndex = 1;
			this.lblAboutUsDesc.Text = "Privedex Plugin";
			// 
			// lblAboutpageTitleContact
			// 
			this.lblAboutpageTitleContact.AutoSize = true;
			this.lblAboutpageTitleContact.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAboutpageTitleContact.Location = new System.Drawing.Point(17, 304);
			this.lblAboutpageTitleContact.Name = "lblAboutpageTitleContact";
			this.lblAboutpageTitleContact.Size = new System.Drawing.Size(99, 23);
			this.lblAboutpageTitleContact.TabIndex = 11;
			this.lblAboutpageTitleContact.Text = "Contact Us";
			// 
			// lblContactUsDesc
			// 
			this.lblContactUsDesc.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblContactUsDesc.Location = new System.Drawing.Point(19, 337);
			this.lblContactUsDesc.Name = "lblContactUsDesc";
			this.lblContactUsDesc.Size = new System.Drawing.Size(276, 87);
			this.lblContactUsDesc.TabIndex = 1;
			this.lblContactUsDesc.Text = "Privedex Plugin";
			// 
			// llSupEmail
			// 
			this.llSupEmail.AutoSize = true;
			this.llSupEmail.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llSupEmail.Location = new System.Drawing.Point(19, 423);
			this.llSupEmail.Name = "llSupEmail";
			this.llSupEmail.Size = new System.Drawing.Size(179, 16);
			this.llSupEmail.TabIndex = 12;
			this.llSupEmail.TabStop = true;
			this.llSupEmail.Text = "support@vendor.example";
			this.llSupEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupEmail_LinkClicked);
			// 
			// llSupAddress
			// 
			this.llSupAddress.AutoSize = true;
			this.llSupAddress.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llSupAddress.Location = new System.Drawing.Point(19, 447);
			this.llSupAddress.Name = "llSupAddress";
			this.llSupAddress.Size = new System.Drawing.Size(158, 16);
			this.llSupAddress.TabIndex = 13;
			this.llSupAddress.TabStop = true;
			this.llSupAddress.Text = "www.vendor.example";
			this.llSupAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupAddress_LinkClicked);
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
			// frmAbout
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(484, 523);
			this.Controls.Add(this.llSupAddress);
			this.Controls.Add(this.llSupEmail);
			this.Controls.Add(this.lblAboutpageTitleContact);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnclose);
			this.Controls.Add(this.lblContactUsDesc);
			this.Controls.Add(this.lblAboutUsDesc);
			this.Controls.Add(this.lblAboutpageTitleAbout);
			this.Controls.Add(this.lblversion);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAbout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.Load += new System.EventHandler(this.frmAbout_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Windows Form Designer generated code
	}
}
