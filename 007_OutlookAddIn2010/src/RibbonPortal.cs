/*
 * Adds an Outlook ribbon tab whose single button sends the mail open in the current inspector to a
 * portal workflow window. The constructor runs designer setup, draws the button icon, then
 * initialises logging, environment and configuration; the Load event then applies translated
 * labels. On click, it checks the portal configuration held in ThisAddIn.ObpSettings and shows a
 * modal wait form that loads workflows. Only when that form reports synchronisation does it open
 * the workflow form with the mail. Each step catches and logs its own exceptions so none reach
 * Outlook.
 */
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using OfficeAPI;
using OfficeAPI.Fonts;
using OPI;
using System;
using System.Drawing;
using System.Windows.Forms;
using Exception = System.Exception;
using FontManager = OfficeAPI.Fonts.FontManager;

namespace OutlookAddIn2010
{
    public partial class RibbonPortal : RibbonBase
    {
        public RibbonPortal()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
            // InitResources must follow InitializeComponent, because btnClass only exists once the
            // designer code has built it.
            InitResources();
            // Init failures are logged as errors rather than fatal, and construction still
            // completes.
            Init();
        }

        /// <summary>
        /// Load Event of the Ribbon component
        /// </summary>
        private void Ribbon1_Load(object sender,
                                  RibbonUIEventArgs e)
        {
            try
            {
                this.Traduction();
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("",
                                     this.GetType(),
                                     ex);
            }
        }

        private void Init()
        {
            try
            {
                // log for addins
                Utilities.InitLogForAddins();
                // init environment
                Utilities.InitEnvironment();
                // apply config from webservice
                Utilities.InitConfigSettings();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("",
                                     this.GetType(),
                                     ex);
            }
        }
        private void InitResources()
        {
            try
            {
                // The icon is a font glyph drawn in the add-in's principal colour and rendered to
                // a bitmap.
                this.btnClass.Image = (new FontManager.Properties(FontIcon.SyviRioMenu)
                                                    {
                                                        ForeColor = OfficeConst.PrincipalColor
                                                    }).AsImage();
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("",
                                     this.GetType(),
                                     ex);
            }
        }

        private void Traduction()
        {
            try
            {
                this.btnClass.Label = I18n._("BtnClass.lbl");
                this.groupPortal.Label = I18n._("Classement");
                this.RibbonTabPortal.Label = I18n._("MenuSyviRio");
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("",
                                     this.GetType(),
                                     ex);
            }
        }

        private void btnClass_Click(object sender, RibbonControlEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The settings are passed by ref, so this call may replace ThisAddIn.ObpSettings,
                // and frmWait below then receives the updated object.
                if (Utilities.IsPortalConfigured(ref ThisAddIn.ObpSettings))
                {
                    // Context is the window hosting this ribbon instance; the cast yields null for
                    // a non-Inspector window such as an Explorer, and only an info log is written.
                    Inspector currentItemInspector = this.Context as Inspector;

                    if (null == currentItemInspector)
                    {
                        LogFileManager.Info("currentInspector is Null",
                                            this.GetType());

                        return;
                    }
                    else
                    {
						// Items that are not mail, such as appointments, give null here and the
						// click does nothing further.
						MailItem mailItem = currentItemInspector.CurrentItem as MailItem;
						if (mailItem != null)
						{
							// A list holding one mail is built because frmWorkFlow takes a
							// collection of mails.
							var listMails = new System.Collections.Generic.List<MailItem>();

							listMails.Add(mailItem);

							frmWait waitForm = new frmWait(ThisAddIn.ObpSettings,
                                                           OfficeConst.LoadAction.LdAp_Wf,
                                                           true,
                                                           true);

							// ShowDialog blocks until the wait form closes, so PortalSynchro and
							// Workflows are read only after loading has finished.
							waitForm.ShowDialog();

							if (waitForm.PortalSynchro)
							{
								frmWorkFlow wff = new frmWorkFlow(listMails,
                                                                  null,
                                                                  false,
                                                                  waitForm.Workflows,
                                                                  true)
																	  {
                                                                          AskToStartCreateMailFilesCallback = ThisAddIn.CreateMailFilesCallbackFn
                                                                      };

								// Show is non-modal, so Outlook stays usable while the workflow
								// form is open.
								wff.Show();
							}
							waitForm.Dispose();
						}
                    }
                }
                else
                {
                    Utilities.ShowInfoBull(I18n._("ExplorerAddin.msg.ConfigureDMS"),
                                           true);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("",
                                     this.GetType(),
                                     ex);
            }
            finally
            {
                // Runs on every exit, including the early return and caught exceptions, so the
                // wait cursor is always restored.
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
