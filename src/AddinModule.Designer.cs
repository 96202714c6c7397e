using System ;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using AddinExpress.MSO ;
using PriveDex;

namespace PriveDex {
	public partial class AddinModule : AddinExpress.MSO.ADXAddinModule {
		private System.ComponentModel.IContainer components;
		private AddinExpress.MSO.ADXRibbonTab adxRibTabExpl ;
		private AddinExpress.MSO.ADXRibbonGroup adxRibGrpMain ;
		private AddinExpress.MSO.ADXRibbonButton adxRibBtnAbout ;
		private AddinExpress.MSO.ADXRibbonButton adxRibBtnSettings ;
		private AddinExpress.MSO.ADXRibbonButton adxRibBtnNewInternationalCall ;
		private AddinExpress.MSO.ADXRibbonButton adxRibBtnNewNationalCall ;
		private AddinExpress.MSO.ADXRibbonTab adxRibTabInsp;
		private AddinExpress.MSO.ADXRibbonGroup adxRibGrpMain_Insp ;
		private AddinExpress.MSO.ADXRibbonButton adxRibBtnNewNationalCall_Insp;
		private AddinExpress.MSO.ADXRibbonButton adxRibBtnNewInternationalCall_Insp;
		private ImageList imageList1;
		private ImageList imageList2;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ADXRibbonMenu adxRibbonMenuSettings;
        private ADXOlExplorerCommandBar adxOlExplorerCmdBarCC;
        private ADXCommandBarButton adxCmdBarBtnNewNationalCall;
        private ADXCommandBarButton adxCmdBarBtnNewInternationalCall;
        private ADXCommandBarButton adxCmdBarBtnSettings;
        private ADXCommandBarButton adxCmdBarBtnAbt;
        private ADXRibbonMenu adxRibbonMenuInvite;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.adxRibTabExpl = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibGrpMain = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibbonMenuInvite = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibBtnNewNationalCall = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.adxRibBtnNewInternationalCall = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.adxRibbonMenuSettings = new AddinExpress.MSO.ADXRibbonMenu(this.components);
            this.adxRibBtnSettings = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibBtnAbout = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibTabInsp = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibGrpMain_Insp = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibBtnNewNationalCall_Insp = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibBtnNewInternationalCall_Insp = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.adxOlExplorerCmdBarCC = new AddinExpress.MSO.ADXOlExplorerCommandBar(this.components);
            this.adxCmdBarBtnNewNationalCall = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCmdBarBtnNewInternationalCall = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCmdBarBtnSettings = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCmdBarBtnAbt = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxRibTabInspMail = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxRibGrpMain_Insp_mail = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxRibBtnNewNationalCall_Insp_mail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibBtnNewInternationalCall_Insp_mail = new AddinExpress.MSO.ADXRibbonButton(this.components);
            // 
            // adxRibTabExpl
            // 
            this.adxRibTabExpl.Caption = "PriveDex";
            this.adxRibTabExpl.Controls.Add(this.adxRibGrpMain);
            this.adxRibTabExpl.Id = "adxRibbonTab_59dfedb179ec4eb5b9c8e0ebaabff8dd";
            this.adxRibTabExpl.IdMso = "TabMail";
            this.adxRibTabExpl.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibGrpMain
            // 
            this.adxRibGrpMain.Caption = "PriveDex";
            this.adxRibGrpMain.Controls.Add(this.adxRibbonMenuInvite);
            this.adxRibGrpMain.Controls.Add(this.adxRibbonMenuSettings);
            this.adxRibGrpMain.Id = "adxRibbonGroup_4d6c644da5314725b30dd9f8be42f748";
            this.adxRibGrpMain.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibGrpMain.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibbonMenuInvite
            // 
            this.adxRibbonMenuInvite.Caption = "Invite Participants";
            this.adxRibbonMenuInvite.Controls.Add(this.adxRibBtnNewNationalCall);
            this.adxRibbonMenuInvite.Controls.Add(this.adxRibBtnNewInternationalCall);
            this.adxRibbonMenuInvite.Id = "adxRibbonMenu_94b67143195440df9b6d20882fb36ce1";
            this.adxRibbonMenuInvite.Image = 2;
            this.adxRibbonMenuInvite.ImageList = this.imageList2;
            this.adxRibbonMenuInvite.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuInvite.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonMenuInvite.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            // 
            // adxRibBtnNewNationalCall
            // 
            this.adxRibBtnNewNationalCall.Caption = "New National Call";
            this.adxRibBtnNewNationalCall.Id = "adxRibbonButton_5b7e079b48a2463282dfad4c2a10fa26";
            this.adxRibBtnNewNationalCall.Image = 3;
            this.adxRibBtnNewNationalCall.ImageList = this.imageList1;
            this.adxRibBtnNewNationalCall.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnNewNationalCall.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnNewNationalCall_OnClick);
            this.adxRibBtnNewNationalCall.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Gear-icon.png");
            this.imageList1.Images.SetKeyName(1, "Info-icon.png");
            this.imageList1.Images.SetKeyName(2, "international-16.png");
            this.imageList1.Images.SetKeyName(3, "local-16.png");
            // 
            // adxRibBtnNewInternationalCall
            // 
            this.adxRibBtnNewInternationalCall.Caption = "New International Call";
            this.adxRibBtnNewInternationalCall.Id = "adxRibbonButton_f9be9ff8caf24037a88fa193086bd2a6";
            this.adxRibBtnNewInternationalCall.Image = 2;
            this.adxRibBtnNewInternationalCall.ImageList = this.imageList1;
            this.adxRibBtnNewInternationalCall.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnNewInternationalCall.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnNewInternationalCall_OnClick);
            this.adxRibBtnNewInternationalCall.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "Gear-icon (1).png");
            this.imageList2.Images.SetKeyName(1, "international-32.png");
            this.imageList2.Images.SetKeyName(2, "local-32.png");
            // 
            // adxRibbonMenuSettings
            // 
            this.adxRibbonMenuSettings.Caption = "Settings";
            this.adxRibbonMenuSettings.Controls.Add(this.adxRibBtnSettings);
            this.adxRibbonMenuSettings.Controls.Add(this.adxRibBtnAbout);
            this.adxRibbonMenuSettings.Id = "adxRibbonMenu_c7adc252326b4c5681f93d8f90b75e1c";
            this.adxRibbonMenuSettings.Image = 0;
            this.adxRibbonMenuSettings.ImageList = this.imageList2;
            this.adxRibbonMenuSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibbonMenuSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            this.adxRibbonMenuSettings.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            // 
            // adxRibBtnSettings
            // 
            this.adxRibBtnSettings.Caption = "Settings";
            this.adxRibBtnSettings.Id = "adxRibbonButton_5ad239688ad34f75ba422dcc3ff29703";
            this.adxRibBtnSettings.Image = 0;
            this.adxRibBtnSettings.ImageList = this.imageList1;
            this.adxRibBtnSettings.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnSettings.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnSettings_OnClick);
            this.adxRibBtnSettings.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibBtnAbout
            // 
            this.adxRibBtnAbout.Caption = "About";
            this.adxRibBtnAbout.Id = "adxRibbonButton_f20f57b564204dd38a67eff8d96834d5";
            this.adxRibBtnAbout.Image = 1;
            this.adxRibBtnAbout.ImageList = this.imageList1;
            this.adxRibBtnAbout.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnAbout.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnAbout_OnClick);
            this.adxRibBtnAbout.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookExplorer;
            // 
            // adxRibTabInsp
            // 
            this.adxRibTabInsp.Caption = "PriveDex";
            this.adxRibTabInsp.Controls.Add(this.adxRibGrpMain_Insp);
            this.adxRibTabInsp.Id = "adxRibbonTab_59dfedb179ec4eb5b9c8e0ebaabff8dd";
            this.adxRibTabInsp.IdMso = "TabAppointment";
            this.adxRibTabInsp.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookAppointment;
            // 
            // adxRibGrpMain_Insp
            // 
            this.adxRibGrpMain_Insp.Caption = "PriveDex";
            this.adxRibGrpMain_Insp.Controls.Add(this.adxRibBtnNewNationalCall_Insp);
            this.adxRibGrpMain_Insp.Controls.Add(this.adxRibBtnNewInternationalCall_Insp);
            this.adxRibGrpMain_Insp.Id = "adxRibbonGroup_15076702184440b2b302e07f5c0a58db";
            this.adxRibGrpMain_Insp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibGrpMain_Insp.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose)));
            // 
            // adxRibBtnNewNationalCall_Insp
            // 
            this.adxRibBtnNewNationalCall_Insp.Caption = "New National Call";
            this.adxRibBtnNewNationalCall_Insp.Id = "adxRibbonButton_a8594cef4e634b6bbbcf48ac1f84c8e7";
            this.adxRibBtnNewNationalCall_Insp.Image = 2;
            this.adxRibBtnNewNationalCall_Insp.ImageList = this.imageList2;
            this.adxRibBtnNewNationalCall_Insp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnNewNationalCall_Insp.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnNewNationalCall_Insp_OnClick);
            this.adxRibBtnNewNationalCall_Insp.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose)));
            this.adxRibBtnNewNationalCall_Insp.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            // 
            // adxRibBtnNewInternationalCall_Insp
            // 
            this.adxRibBtnNewInternationalCall_Insp.Caption = "New International Call";
            this.adxRibBtnNewInternationalCall_Insp.Id = "adxRibbonButton_0750240e52ce404bac73fa35b4648aad";
            this.adxRibBtnNewInternationalCall_Insp.Image = 1;
            this.adxRibBtnNewInternationalCall_Insp.ImageList = this.imageList2;
            this.adxRibBtnNewInternationalCall_Insp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnNewInternationalCall_Insp.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnNewInternationalCall_Insp_OnClick);
            this.adxRibBtnNewInternationalCall_Insp.Ribbons = ((AddinExpress.MSO.ADXRibbons)((AddinExpress.MSO.ADXRibbons.msrOutlookAppointment | AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose)));
            this.adxRibBtnNewInternationalCall_Insp.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            // 
            // timer1
            // 
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // adxOlExplorerCmdBarCC
            // 
            this.adxOlExplorerCmdBarCC.CommandBarName = "adxOlExplorerCmdBarCC";
            this.adxOlExplorerCmdBarCC.CommandBarTag = "75e10880-bced-4d46-bb41-b1dfeb0e5882";
            this.adxOlExplorerCmdBarCC.Controls.Add(this.adxCmdBarBtnNewNationalCall);
            this.adxOlExplorerCmdBarCC.Controls.Add(this.adxCmdBarBtnNewInternationalCall);
            this.adxOlExplorerCmdBarCC.Controls.Add(this.adxCmdBarBtnSettings);
            this.adxOlExplorerCmdBarCC.Controls.Add(this.adxCmdBarBtnAbt);
            this.adxOlExplorerCmdBarCC.Temporary = true;
            this.adxOlExplorerCmdBarCC.UpdateCounter = 5;
            // 
            // adxCmdBarBtnNewNationalCall
            // 
            this.adxCmdBarBtnNewNationalCall.Caption = "New National Call";
            this.adxCmdBarBtnNewNationalCall.ControlTag = "84411fb6-a336-408e-a713-394ed7c06eee";
            this.adxCmdBarBtnNewNationalCall.Image = 3;
            this.adxCmdBarBtnNewNationalCall.ImageList = this.imageList1;
            this.adxCmdBarBtnNewNationalCall.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.adxCmdBarBtnNewNationalCall.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCmdBarBtnNewNationalCall.Temporary = true;
            this.adxCmdBarBtnNewNationalCall.UpdateCounter = 28;
            this.adxCmdBarBtnNewNationalCall.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCmdBarBtnNewNationalCall_Click);
            // 
            // adxCmdBarBtnNewInternationalCall
            // 
            this.adxCmdBarBtnNewInternationalCall.BeginGroup = true;
            this.adxCmdBarBtnNewInternationalCall.Caption = "New International Call";
            this.adxCmdBarBtnNewInternationalCall.ControlTag = "50562268-3fa9-438d-8f3b-aa133026d727";
            this.adxCmdBarBtnNewInternationalCall.Image = 2;
            this.adxCmdBarBtnNewInternationalCall.ImageList = this.imageList1;
            this.adxCmdBarBtnNewInternationalCall.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.adxCmdBarBtnNewInternationalCall.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCmdBarBtnNewInternationalCall.Temporary = true;
            this.adxCmdBarBtnNewInternationalCall.UpdateCounter = 18;
            this.adxCmdBarBtnNewInternationalCall.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCmdBarBtnNewInternationalCall_Click);
            // 
            // adxCmdBarBtnSettings
            // 
            this.adxCmdBarBtnSettings.BeginGroup = true;
            this.adxCmdBarBtnSettings.Caption = "Settings";
            this.adxCmdBarBtnSettings.ControlTag = "d72e714a-76b4-4783-9cbb-de2f445336a7";
            this.adxCmdBarBtnSettings.Image = 0;
            this.adxCmdBarBtnSettings.ImageList = this.imageList1;
            this.adxCmdBarBtnSettings.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.adxCmdBarBtnSettings.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCmdBarBtnSettings.Temporary = true;
            this.adxCmdBarBtnSettings.UpdateCounter = 18;
            this.adxCmdBarBtnSettings.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCmdBarBtnSettings_Click);
            // 
            // adxCmdBarBtnAbt
            // 
            this.adxCmdBarBtnAbt.BeginGroup = true;
            this.adxCmdBarBtnAbt.Caption = "About";
            this.adxCmdBarBtnAbt.ControlTag = "54b11af0-1390-4848-ae98-3e1fac4d7278";
            this.adxCmdBarBtnAbt.Image = 1;
            this.adxCmdBarBtnAbt.ImageList = this.imageList1;
            this.adxCmdBarBtnAbt.ImageTransparentColor = System.Drawing.Color.LightGray;
            this.adxCmdBarBtnAbt.Style = AddinExpress.MSO.ADXMsoButtonStyle.adxMsoButtonIconAndCaption;
            this.adxCmdBarBtnAbt.Temporary = true;
            this.adxCmdBarBtnAbt.UpdateCounter = 14;
            this.adxCmdBarBtnAbt.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCmdBarBtnAbt_Click);
            // 
            // adxRibTabInspMail
            // 
            this.adxRibTabInspMail.Caption = "PriveDex";
            this.adxRibTabInspMail.Controls.Add(this.adxRibGrpMain_Insp_mail);
            this.adxRibTabInspMail.Id = "adxRibbonTab_5bd434a19e3e40db8c8e01a801ac0e14";
            this.adxRibTabInspMail.IdMso = "TabNewMailMessage";
            this.adxRibTabInspMail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
            // 
            // adxRibGrpMain_Insp_mail
            // 
            this.adxRibGrpMain_Insp_mail.Caption = "PriveDex";
            this.adxRibGrpMain_Insp_mail.Controls.Add(this.adxRibBtnNewNationalCall_Insp_mail);
            this.adxRibGrpMain_Insp_mail.Controls.Add(this.adxRibBtnNewInternationalCall_Insp_mail);
            this.adxRibGrpMain_Insp_mail.Id = "adxRibbonGroup_255a84f8ab8e47fa8babc687fc0de225";
            this.adxRibGrpMain_Insp_mail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibGrpMain_Insp_mail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
            // 
            // adxRibBtnNewNationalCall_Insp_mail
            // 
            this.adxRibBtnNewNationalCall_Insp_mail.Caption = "New national call";
            this.adxRibBtnNewNationalCall_Insp_mail.Id = "adxRibbonButton_88330e9dff6d4167bfb0e08c4694896d";
            this.adxRibBtnNewNationalCall_Insp_mail.Image = 2;
            this.adxRibBtnNewNationalCall_Insp_mail.ImageList = this.imageList2;
            this.adxRibBtnNewNationalCall_Insp_mail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnNewNationalCall_Insp_mail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnNewNationalCall_Insp_mail_OnClick);
            this.adxRibBtnNewNationalCall_Insp_mail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
            this.adxRibBtnNewNationalCall_Insp_mail.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            // 
            // adxRibBtnNewInternationalCall_Insp_mail
            // 
            this.adxRibBtnNewInternationalCall_Insp_mail.Caption = "New international call";
            this.adxRibBtnNewInternationalCall_Insp_mail.Id = "adxRibbonButton_b6934a51861e497ab00d305831e7ac89";
            this.adxRibBtnNewInternationalCall_Insp_mail.Image = 1;
            this.adxRibBtnNewInternationalCall_Insp_mail.ImageList = this.imageList2;
            this.adxRibBtnNewInternationalCall_Insp_mail.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxRibBtnNewInternationalCall_Insp_mail.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxRibBtnNewInternationalCall_Insp_mail_OnClick);
            this.adxRibBtnNewInternationalCall_Insp_mail.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
            this.adxRibBtnNewInternationalCall_Insp_mail.Size = AddinExpress.MSO.ADXRibbonXControlSize.Large;
            // 
            // AddinModule
            // 
            this.AddinName = "PriveDex";
            this.RegisterForAllUsers = true;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.AddinInitialize += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinInitialize);
            this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);

		}

        private ADXRibbonTab adxRibTabInspMail;
        private ADXRibbonGroup adxRibGrpMain_Insp_mail;
        private ADXRibbonButton adxRibBtnNewNationalCall_Insp_mail;
        private ADXRibbonButton adxRibBtnNewInternationalCall_Insp_mail;

    }
}
