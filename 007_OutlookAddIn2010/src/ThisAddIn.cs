namespace OutlookAddIn2010
{
	using Microsoft.Office.Interop.Outlook;
	using Microsoft.VisualStudio.Tools.Applications.Runtime;
	using OfficeAPI;
	using OPI;
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using Microsoft.Win32;
	using System.Diagnostics;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using Microsoft.CSharp;
	using System.CodeDom.Compiler;
	using Microsoft.Office.Tools.Outlook;
	using Microsoft.Office.Tools;
	using Exception = System.Exception;


	[StartupObject(0), PermissionSet(SecurityAction.Demand, Name="FullTrust")]
	public sealed partial class ThisAddIn : OutlookAddInBase
	{
		private void ThisAddIn_Startup(object sender, System.EventArgs e)
		{
			try
			{

				Utilities.InitLogForAddins();
				Utilities.InitEnvironment();
                Utilities.InitConfigSettings();
                InitEnvironnement();
				StartThreadClassement();

				frmCustomMessage = new CustomMessageBox();
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
			}
		
		}





		private void thisFolder_BeforeFolderMove(Microsoft.Office.Interop.Outlook.MAPIFolder MoveTo, ref bool Cancel)
		{
			try
			{
				String localDmsRootFolder = MyMasterFolder.FullFolderPath + "\\" + _dmsRootFolder;

				if ( MoveTo.FolderPath == localDmsRootFolder || 
						MoveTo.FolderPath.StartsWith(localDmsRootFolder + @"\") )
				{
					Cancel = true;
					MessageBox.Show(I18n._("OutlookAddin.msg.MoveFolderDisallowed"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);

				}
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",typeof(ThisAddIn), ex);
			}

		}
        private string GetDmsRootFolder()
        {
            string racineD = I18n._("RootFolder");
            try
            {
                if (OfficeConst.LogFileName.ToLower().StartsWith(OfficeConst.KMClient))
                {
                    racineD = I18n._("RootFolder-outlook-KM");
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Info("Une erreur est survenue lors de la récupération du nom du dossier racine.", GetType(), ex);
            }

            return racineD;
        }
		private void AddDmsFolder(Boolean fromRibbon)
		{
			try
			{

                LogFileManager.Info("Delete SyviRio DMS Folder From Inbox", GetType(), null);
				DeleteSyviRioDMSFolderFromInbox();
                LogFileManager.Info("Add SyviRio Portal Folder ", GetType(), null);
                AddSyviRioPortalFolder(fromRibbon);
                LogFileManager.Info("Purge Deleted Items From SyviRio DMS ", GetType(), null);
                PurgeDeletedItemsFromSyviRioDMS();
			
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",GetType(), ex);
			}

		}

		private static void Application_FolderContextMenuDisplay(Microsoft.Office.Core.CommandBar commandBar, Microsoft.Office.Interop.Outlook.MAPIFolder folder)
		{
			try
			{

                commandBar.Enabled = (!folder.FullFolderPath.Contains(MyMasterFolder.FolderPath + "\\" + ThisAddIn._dmsRootFolder));
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",typeof(ThisAddIn),ex);
			}
		}

		private void CmdButtonClassToPortalClick(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
                _mails = new List<MailItem>();
				if (Application.ActiveExplorer().Selection.Count > 0)
				{
					IEnumerator items = Application.ActiveExplorer().Selection.GetEnumerator();
                    Cursor.Current = Cursors.WaitCursor;
					while (items.MoveNext())
					{
						if (items.Current is MailItem)
						{
							_mailitem = (MailItem)items.Current;



							_mails.Add(_mailitem);
						}
					}

				}
				if (_mails.Count > 0)
				{
					DisplayClassToPortalForm();
				}


			}
			catch (Exception ex)
			{
				LogFileManager.Error("",GetType(), ex);
			}

		}

		public static void showHistoric()
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (oFrmhistory == null)
				{
					oFrmhistory = new frmHistory();
				}
				oFrmhistory.WindowState = System.Windows.Forms.FormWindowState.Normal;
				oFrmhistory.Activate();
				oFrmhistory.Show();
			}
			catch (Exception ex)
			{
				oFrmhistory = new frmHistory();
				oFrmhistory.WindowState = System.Windows.Forms.FormWindowState.Normal;
				oFrmhistory.Show();
				oFrmhistory.Activate();
				LogFileManager.Fatal("",typeof(ThisAddIn), ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}



		}

        private void CmdButtonHistoryClick(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{


			showHistoric();
		}

        
		private void DisplayClassToPortalForm()
		{
			try
			{
				if (!Utilities.IsPortalConfigured(ref ObpSettings))
				{
					Utilities.ShowInfoBull(I18n._("ExplorerAddin.msg.ConfigureDMS"), true);
                }
				else
				{
					frmWait myForm = new frmWait(ObpSettings, OfficeConst.LoadAction.WFPropToClassIt, true, true, null, null);
					myForm.ShowDialog();
					if (myForm.PortalSynchro)
					{
                        frmWorkFlow formWorkFlow = new frmWorkFlow(_mails, null, false, myForm.Workflows, true);
                        formWorkFlow.AskToStartCreateMailFilesCallback = CreateMailFilesCallbackFn;

                        formWorkFlow.Show();

					}
				}
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",GetType(), ex);
			}
		}
        private void StartThreadClassement()
        {
            CreateFilesFromMailItemThread = new System.Threading.Thread(delegate() { CreateFilesFromMailItemFn();  });
            SendToDmsThread = new System.Threading.Thread(delegate() { SendToPortalCallbackFn(); });
        }
        /// <summary>
        /// Taken under the queue's lock, as the consumer's Pending: true when no thread is working
        /// through the queue, even one that has just found it empty and is still ending, so a new
        /// one must start.
        /// </summary>
        private static bool StartNeeded(Queue queue, ref bool running)
        {
            lock (queue.SyncRoot)
            {
                bool start = !running;
                running = true;
                return start;
            }
        }
        /// <summary>
        /// The consumer's loop test: once it finds the queue empty, the next item starts a new
        /// thread.
        /// </summary>
        private static bool Pending(Queue queue, ref bool running)
        {
            lock (queue.SyncRoot)
            {
                running = queue.Count > 0;
                return running;
            }
        }
        public static void CreateMailFilesCallbackFn()
        {
            bool start = StartNeeded(mailQueue, ref _creatingFiles);
            if (start && CreateFilesFromMailItemThread.ThreadState == System.Threading.ThreadState.Unstarted)
            {
                CreateFilesFromMailItemThread.Start();
            }
            else if (start)
            {
                CreateFilesFromMailItemThread = new System.Threading.Thread(delegate() { CreateFilesFromMailItemFn(); });
                CreateFilesFromMailItemThread.Start();
            }
        }
        private static void CreateFilesFromMailItemFn()
        {
            try
            {

                while (Pending(mailQueue, ref _creatingFiles))
                {
                    UploadMailData umdTemp = mailQueue.Dequeue() as UploadMailData;
                    try
                    {
                        using (System.Threading.ManualResetEvent resetEvent = new System.Threading.ManualResetEvent(false))
                        {

                            System.Threading.ThreadPool.QueueUserWorkItem(x =>
                            {
                                Utilities.CreateFilesToArchive(umdTemp);

                                resetEvent.Set();
                            });
                            resetEvent.WaitOne();
                        }


                    }
                    catch (Exception ex)
                    {
                        LogFileManager.Error("",typeof(ThisAddIn),ex);
                        throw ex;
                    }
                    umdTemp.ReadyToArchive = true;
                    mailReadyToArchiveQueue.Enqueue(umdTemp);


                    bool start = StartNeeded(mailReadyToArchiveQueue, ref _sendingToDms);
                    if (start && SendToDmsThread.ThreadState == System.Threading.ThreadState.Unstarted)
                    {
                        SendToDmsThread.Start();
                    }
                    else if (start)
                    {
                        SendToDmsThread = new System.Threading.Thread(delegate() { SendToPortalCallbackFn(); });
                        SendToDmsThread.Start();
                    }

                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(ThisAddIn), ex);
                // This thread ends here, so the next batch starts a new one.
                lock (mailQueue.SyncRoot) _creatingFiles = false;
            }

        }

        private static void SendToPortalCallbackFn()
        {
            Int32 nbDocsArchived = 0;
            Int32 nbDocsErronedArchived = 0;

            try
            {

                while (Pending(mailReadyToArchiveQueue, ref _sendingToDms))
                {
                    UploadMailData umdTemp = mailReadyToArchiveQueue.Dequeue() as UploadMailData;
                    frmWorkFlow WorkFlow = umdTemp.Mywindow as frmWorkFlow;
                    Utilities.UploadRest(umdTemp, out nbDocsArchived, out nbDocsErronedArchived);
                    if (WorkFlow != null)
                    {
                        WorkFlow.DocsErronedCounter += nbDocsErronedArchived ;
                        WorkFlow.DocsArchivedCounter += nbDocsArchived;
                        WorkFlow.DocsInprogressCounter = WorkFlow.DocsInprogressCounter - (nbDocsErronedArchived + nbDocsArchived);
                    }
                  
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("",typeof(ThisAddIn), ex);
                lock (mailReadyToArchiveQueue.SyncRoot) _sendingToDms = false;
            }

        }

		private void MyExplorer_BeforeItemPaste(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel)
		{
			try
			{
                _versionPro = "1";
                if (_versionPro == "1")
                {
                    MyExplorer_BeforeItemPaste_vPro(ref ClipboardContent, Target, ref Cancel);
                }
			

			}
			catch (Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
			}

		}

        private void MyExplorer_BeforeItemPaste_vPro(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel)
        {
            try
            {
                if (ClipboardContent.ToString().Trim() == "")
                { return; }
                if (!Target.FolderPath.Contains(_dmsRootFolder) )
                { return; }
                Cancel = true;

                IEnumerator items = ((Selection)ClipboardContent).GetEnumerator();


                Cursor.Current = Cursors.WaitCursor;
                _mails = new List<MailItem>();
                while (items.MoveNext())
                {
                    if (items.Current is MailItem)
                    {
                        _mailitem = (MailItem)items.Current;

                        if (Target.FullFolderPath.ToLower().Contains(_mySyviRioDmsFolder.FullFolderPath.ToLower()))
                        {
                            _mails.Add(_mailitem);
                        }

                    }
                }
                if (_mails.Count > 0 && _portalIsConfigured)
                {
                    Int32 folderIdInSyviRio = SyviRioDMSFolderItemManager.GetIdBySubSyviRioDMSFolderItem(Target.FolderPath);
                    frmWait myForm = new frmWait(ObpSettings, OfficeConst.LoadAction.WFPropToClassIt, true, true, null, null);
                    myForm.ShowDialog();
                    if (myForm.PortalSynchro)
                    {
                        frmWorkFlow formWorkFlow = new frmWorkFlow(_mails, folderIdInSyviRio.ToString(), true, myForm.Workflows, true);
                        formWorkFlow.AskToStartCreateMailFilesCallback = CreateMailFilesCallbackFn;

                        formWorkFlow.Show();
                    }
                }
                            
                
            }
            catch (Exception ex)
            {

                LogFileManager.Error("",this.GetType(), ex);
            }
        }

		private void DeleteSyviRioDMSFolderFromInbox()
		{
			try
			{
                if (MyMasterFolder == null) { return; }
				foreach (Folder childFolder in MyMasterFolder.Folders.Cast<Folder>().ToList())
				{
					if (childFolder.Name.ToLower() == _dmsRootFolder.ToLower() || childFolder.Name.ToLower() == oldDmsFolder.ToLower())
					{

                        childFolder.MoveTo(_myDeletedItemsFolder);
						FoldersToDelete.Add(childFolder);

					}


					foreach (Folder subChildFolder in childFolder.Folders.Cast<Folder>().ToList())
					{
						if (subChildFolder.Name.ToLower().StartsWith(_dmsRootFolder.ToLower()) || subChildFolder.Name.ToLower().StartsWith(oldDmsFolder.ToLower()))
						{
							subChildFolder.MoveTo(_myDeletedItemsFolder);
                            FoldersToDelete.Add(subChildFolder);

						}

					}
				}
			}
			catch (System.Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
			}
		}

        private void AddSyviRioPortalFolder(bool fromRibbon)
		{
			try
			{
                if (Utilities.IsPortalConfigured(ref ObpSettings))
				{
					_portalIsConfigured = true;
                    if (IsExistFolderInSubFolder(MyMasterFolder, I18n._("RootFolder")))
					{ return; }

					LogFileManager.Info("_dmsRootFolder : " + _dmsRootFolder , this.GetType(), null);
                    if(fromRibbon)
                        _mySyviRioDmsFolder = MyMasterFolder.Folders.Add(_dmsRootFolder, missing) as Folder;
                    SyviRioDMSFolderItemManager.AddItem(1, _mySyviRioDmsFolder, _mySyviRioDmsFolder.FullFolderPath);
                    frmWait formWait = new frmWait(ObpSettings, OfficeConst.LoadAction.DmsLoad, true, false, null, null);
                    formWait.ShowDialog();
				
					if (_isTvBusy == false && formWait.PortalSynchro)
					{
						_isTvBusy = true;

                        OutlookAddIn2010.ThisAddIn.RefreshNodeCaller refreshCaller = new OutlookAddIn2010.ThisAddIn.RefreshNodeCaller(SynchronizeFolderWithSyviRioPortal);

                        LogFileManager.Info("Begin Invoke SynchronizeFolderWithSyviRioPortal " , this.GetType(), null);
                        refreshCaller.BeginInvoke("1:RootFolder", _mySyviRioDmsFolder,formWait.RootFolderWithSubfolders, null, null);
					}

				}
				else
				{
					_portalIsConfigured = false;
					Utilities.ShowInfoBull(I18n._("ExplorerAddin.msg.ConfigureDMS"), true);
				}
			}
			catch (System.Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
			}

		}

        private void PurgeDeletedItemsFromSyviRioDMS()
        {
            try
            {
                LogFileManager.Info("FoldersToDelete count: " + FoldersToDelete.Count, this.GetType(), null);
                foreach (Folder folderToDelete in FoldersToDelete)
                {
                    DeleteOutlookFolder(folderToDelete);
                }
                LogFileManager.Info("_myDeletedItemsFolder.Folders count: " + _myDeletedItemsFolder.Folders.Count, this.GetType(), null);
                foreach (Folder deletedFolder in _myDeletedItemsFolder.Folders.Cast<Folder>().ToList())
                {
                    if (deletedFolder.Name.ToLower().Contains(_dmsRootFolder.ToLower()) || deletedFolder.Name.ToLower().Contains(oldDmsFolder.ToLower()))
                    {
                        DeleteOutlookFolder(deletedFolder);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

		public void Application_AttachmentContextMenuDisplay(Microsoft.Office.Core.CommandBar CommandBar, AttachmentSelection Selection)
		{
			try
			{
				if (Selection.Count > 0)
				{
					CreateCommandBarToAttachmentContextMenuDisplay(CommandBar, Selection);
				}
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
			}
		}

		private void cmdClassementSyviRioPortal_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
		{
		}

		private void InMyMaster_BeforeFolderSwitch(Object NewFolder, ref bool Cancel)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();
				
				Folder tmpFolder = (Folder)NewFolder;
                Int32 folderIdInSyviRio = SyviRioDMSFolderItemManager.GetIdBySubSyviRioDMSFolderItem(tmpFolder.FullFolderPath);
				Cursor.Current = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();

                if (folderIdInSyviRio != -1 && _isTvBusy == false)
				{
					_isTvBusy = true;

					OutlookAddIn2010.ThisAddIn.RefreshNodeCaller refreshCaller = new OutlookAddIn2010.ThisAddIn.RefreshNodeCaller(SynchronizeFolderWithSyviRioPortal);
					refreshCaller.BeginInvoke(folderIdInSyviRio + ":" + tmpFolder.Name, tmpFolder, null, null, null);
				}

				Cursor.Current = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();
                if (tmpFolder.FullFolderPath.ToLower() == _myDeletedItemsFolder.FullFolderPath.ToLower())
				{
					PurgeDeletedItemsFromSyviRioDMS();
				}

				Cursor.Current = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
				Cursor.Current = Cursors.Arrow;
				System.Windows.Forms.Application.DoEvents();
			}
			Cursor.Current = Cursors.Arrow;
			System.Windows.Forms.Application.DoEvents();
		}

        private void SynchronizeFolderWithSyviRioPortal(string idRacine, Folder rootfolder, OfficeAPI.Models.Folder rootWithSubFolders)
		{
			try
			{
                Cursor.Current = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();
				LogFileManager.Debug("begin SynchronizeFolderWithSyviRioPortal avec " + idRacine + " : " + rootfolder.Name, this.GetType(), null);
				Cursor.Current = Cursors.WaitCursor;
				
                LogFileManager.Debug("GetSubFolderFromWebservice idRacine:"+idRacine+" rootWithSubFolders:  " + rootWithSubFolders, this.GetType(), null);
                List<string> SubFoldersFromSyviRioDMS = GetSubFolderFromWebservice(idRacine, rootWithSubFolders);
				LogFileManager.Debug("Number of SubFoldersFromSyviRioDMS " + SubFoldersFromSyviRioDMS.Count  , this.GetType(), null);

				LogFileManager.Debug("Synchronise local list % DMS (1)", this.GetType(), null);
				foreach (Folder subFolder in rootfolder.Folders.Cast<Folder>().ToList())
				{
					Cursor.Current = Cursors.WaitCursor;
					System.Windows.Forms.Application.DoEvents();
					var foundFolder = false;
					foreach (string folder in SubFoldersFromSyviRioDMS)
					{
						Cursor.Current = Cursors.WaitCursor;
						System.Windows.Forms.Application.DoEvents();
						if (subFolder.Name.ToLower() == folder.Split(':')[1].ToLower())
						{
							foundFolder = true;
							break;
						}

					}
					if (foundFolder == false)
					{
						SyviRioDMSFolderItemManager.DeleteItem(subFolder);
						subFolder.MoveTo(this._myDeletedItemsFolder);
						FoldersToDelete.Add(subFolder);
					}
				}
				LogFileManager.Debug("FoldersToDelete count: " + FoldersToDelete.Count, this.GetType(), null);
				Cursor.Current = Cursors.WaitCursor;
				System.Windows.Forms.Application.DoEvents();
				//Compare folders from Portal API with List
				bool hasFolderWasAdded = true;
				string nameOfFolderMessage = string.Empty;


				LogFileManager.Debug("Synchronise local list % DMS (2)", this.GetType(), null);
				foreach (string rootFolderFromDms in SubFoldersFromSyviRioDMS)
				{
					var foundFolder = false;
					foreach (Folder localOutlookFolder in rootfolder.Folders)
					{
						if (localOutlookFolder.Name.ToLower() == rootFolderFromDms.Split(':')[1].ToLower())
						{
							foundFolder = true;
							break;
						}

					}

					int folderIdInSyviRio;

					if (foundFolder == false && int.TryParse(rootFolderFromDms.Split(':')[0], out folderIdInSyviRio))
					{
						try
						{
							Folder tmpFolder = rootfolder.Folders.Add(rootFolderFromDms.Split(':')[1], OlDefaultFolders.olFolderInbox) as Folder;
							
						
							SyviRioDMSFolderItemManager.AddItem(folderIdInSyviRio, tmpFolder, tmpFolder.FullFolderPath);
						}
						catch (Exception ex)
						{
							hasFolderWasAdded = false;
							if (string.IsNullOrEmpty(nameOfFolderMessage))
							{
								nameOfFolderMessage = rootFolderFromDms.Split(':')[1];
							}
							else
							{
								nameOfFolderMessage = nameOfFolderMessage + " , " + rootFolderFromDms.Split(':')[1];
							}
							LogFileManager.Error("",this.GetType(), ex);

						}

					}
				}

				if (hasFolderWasAdded == false)
				{
					System.Windows.Forms.MessageBox.Show(string.Format(I18n._("OutlookAddin.ErrorDisplayOutlookFolder"), nameOfFolderMessage), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				
				LogFileManager.Debug("End SynchronizeFolderWithSyviRioPortal avec " + idRacine + " : " + rootfolder.Name, this.GetType(), null);
	
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
			}
			finally
			{
				_isTvBusy = false;
				LogFileManager.Info("_isTvBusy = " + _isTvBusy.ToString(), this.GetType(), null);
                System.Windows.Forms.Application.DoEvents();
                Cursor.Current = Cursors.Default;
			}
		}

        private List<string> GetSubFolderFromWebservice(string idRacine, OfficeAPI.Models.Folder rootWithSubFolders)
		{
			try
			{
				List<string> folderList = new List<string>();
                OfficeAPI.Models.Folder myFolder = new OfficeAPI.Models.Folder();
               
                if (rootWithSubFolders != null && idRacine == "1:RootFolder")
                {
                    myFolder = rootWithSubFolders;
                }
                else
                {
                    LogFileManager.Debug("ExplorerRest idRacine:" + idRacine, this.GetType(), null);

                    string[] tmpIdRac = idRacine.Split(':');
                    myFolder = SyviRioApi.ExplorerRest(tmpIdRac[0], tmpIdRac[1], false);
                }
			

				if (myFolder != null)
				{
					LogFileManager.Debug("MyFolder: " + myFolder.Name , this.GetType(), null);
                    LogFileManager.Debug("SubFolders count: " + myFolder.SubFolders.Count, this.GetType(), null);
                    if (myFolder.SubFolders.Count > 0)
					{
                        foreach (OfficeAPI.Models.Folder subFolder in myFolder.SubFolders)
						{
							folderList.Add(subFolder.ID + ":" + subFolder.Name);
						}
					}
				}
				return folderList;
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
                return new List<string>();
			}
		}



		private static bool IsExistFolderInSubFolder(Folder ParentFolder, string ChildSearched)
		{
			try
			{
				foreach (Folder folder in ParentFolder.Folders)
				{
					if (folder.Name.ToLower() == ChildSearched.ToLower())
					{
						return true;

					}

				}
				return false;
			}
			catch (Exception ex)
			{
				LogFileManager.Error("",typeof(ThisAddIn),ex);
				return false;
			}
		}


		private bool DeleteOutlookFolder(Folder oFolder)
		{
			try
			{
				oFolder.Delete();
				return true;
			}

			catch (Exception ex)
			{
				LogFileManager.Error("",this.GetType(), ex);
				return false;
			}
		}



		private void EnumerateFoldersInDefaultStore()
		{
			Folder folder = Application.Session.DefaultStore.GetRootFolder() as Folder;
			EnumerateFolders(folder);
		}
        private void ThisAddIn_Quit()
		{
			mailQueue.Clear();
            if (SendToDmsThread != null && SendToDmsThread.IsAlive ||
                    CreateFilesFromMailItemThread != null && CreateFilesFromMailItemThread.IsAlive)
            {
                System.Windows.Forms.Application.DoEvents();
				if (MessageBox.Show(I18n._("ThisAddin.CloseOutlook"), I18n._("Question"), MessageBoxButtons.YesNo) == DialogResult.No)
				{
                    System.Windows.Forms.Application.DoEvents();
					frmEmailsInProgress frmemailsInproc = new frmEmailsInProgress();
                    frmemailsInproc.ShowDialog();
				}
                
			}
			if (_dmsOutlookVersionOk)
			{
				DeleteSyviRioDMSFolderFromInbox();
				PurgeDeletedItemsFromSyviRioDMS();
			}
			mailReadyToArchiveQueue.Clear();
			_notifyIcon.Dispose();
            LogFileManager.Info("Begin quitInprogress" , this.GetType(), null);
            Utilities.quitInprogress();
		}

		#region VSTO Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public ThisAddIn(Microsoft.Office.Tools.Outlook.Factory factory, IServiceProvider serviceProvider)
			: base(factory, serviceProvider, "AddIn", "ThisAddIn")
		{
            _portalIsConfigured = true;
            FoldersToDelete = new List<Folder>();
			oldDmsFolder = "SyviRio DMS";
			missing = System.Type.Missing;
			Globals.Factory = factory;
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Initialize()
		{
			base.Initialize();
			Application = this.GetHostItem<Microsoft.Office.Interop.Outlook.Application>(typeof(Microsoft.Office.Interop.Outlook.Application), "Application");
			Globals.ThisAddIn = this;
			System.Windows.Forms.Application.EnableVisualStyles();
			this.InitializeCachedData();
			this.InitializeControls();
			this.InitializeComponents();
			this.InitializeData();
		}

		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		protected override void FinishInitialization()
		{
			this.InternalStartup();
			this.OnStartup();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		protected override void InitializeDataBindings()
		{
			this.BeginInitialization();
			this.BindToData();
			this.EndInitialization();
		}

		[DebuggerNonUserCode()]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitializeCachedData()
		{
			if (this.DataHost == null)
			{
				return;
			}
			if (this.DataHost.IsCacheInitialized)
			{
				this.DataHost.FillCachedData(this);
			}
		}

		[DebuggerNonUserCode()]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitializeData()
		{
		}

		[DebuggerNonUserCode()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		private void BindToData()
		{
		}

		[DebuggerNonUserCode()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private void StartCaching(string MemberName)
		{
			this.DataHost.StartCaching(this, MemberName);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DebuggerNonUserCode()]
		private void StopCaching(string MemberName)
		{
			this.DataHost.StopCaching(this, MemberName);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DebuggerNonUserCode()]
		private bool IsCached(string MemberName)
		{
			return this.DataHost.IsCached(this, MemberName);
		}

		[DebuggerNonUserCode()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		private void BeginInitialization()
		{
			this.BeginInit();
			this.CustomTaskPanes.BeginInit();
		}

		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[DebuggerNonUserCode()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void EndInitialization()
		{
			this.CustomTaskPanes.EndInit();
			this.EndInit();
		}

		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[DebuggerNonUserCode()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void InitializeControls()
        {
            this.CustomTaskPanes = ((Microsoft.Office.Tools.Factory)(OutlookAddIn2010.Globals.Factory)).CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
        }

        [DebuggerNonUserCode()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		private void InitializeComponents()
		{
		}

		[DebuggerNonUserCode()]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private bool NeedsFill(string MemberName)
		{
			return this.DataHost.NeedsFill(this, MemberName);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
		[DebuggerNonUserCode()]
		protected override void OnShutdown()
		{
			CustomTaskPanes.Dispose();
			base.OnShutdown();
		}

		#endregion

        static ThisAddIn()
        {
            ObpSettings = new SyviRioPortalSetting();
            registeredFolders = new List<Folder>();
            // The form's thread enqueues while the filing threads dequeue.
            mailQueue = Queue.Synchronized(new Queue());
            mailReadyToArchiveQueue = Queue.Synchronized(new Queue());
            _errorMessages = null;
        }
    }
}
