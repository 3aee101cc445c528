namespace OutlookAddIn2010
{
    partial class frmWorkFlow
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkFlow));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutMaster = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutActionBouton = new System.Windows.Forms.TableLayoutPanel();
            this.cmdFermer = new System.Windows.Forms.Button();
            this.cmdClassement = new System.Windows.Forms.Button();
            this.panelDocNaming = new System.Windows.Forms.Panel();
            this.labelDocNamingValue = new System.Windows.Forms.Label();
            this.labelDocNaming = new System.Windows.Forms.Label();
            this.panelFoderNaming = new System.Windows.Forms.Panel();
            this.labelFolderNamingValue = new System.Windows.Forms.Label();
            this.labelFolderNaming = new System.Windows.Forms.Label();
            this.pnlIndexes = new System.Windows.Forms.Panel();
            this.tableLayoutRegle = new System.Windows.Forms.TableLayoutPanel();
            this.btnRefreshTypeDoc = new System.Windows.Forms.Button();
            this.cmbWorkFlow = new System.Windows.Forms.ComboBox();
            this.labelRule = new System.Windows.Forms.Label();
            this.tableLayoutPanelDocName = new System.Windows.Forms.TableLayoutPanel();
            this.txtDocumentName = new System.Windows.Forms.TextBox();
            this.labelNameDoc = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tvwMail = new OfficeAPI.CustomTreeView();
            this.gpbFilingStatus = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDocsArchived = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDocsInProgress = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblDocsErroned = new System.Windows.Forms.Label();
            this.btnDetails = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutMaster.SuspendLayout();
            this.tableLayoutActionBouton.SuspendLayout();
            this.panelDocNaming.SuspendLayout();
            this.panelFoderNaming.SuspendLayout();
            this.tableLayoutRegle.SuspendLayout();
            this.tableLayoutPanelDocName.SuspendLayout();
            this.gpbFilingStatus.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.Images.AddRange(new System.Drawing.Image[] { ((System.Drawing.Image)(resources.GetObject("imageList1.Mail"))), ((System.Drawing.Image)(resources.GetObject("imageList1.Open"))), ((System.Drawing.Image)(resources.GetObject("imageList1.Attachment"))), ((System.Drawing.Image)(resources.GetObject("imageList1.Archive"))) });
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Mail_16x16.gif");
            this.imageList1.Images.SetKeyName(1, "i.png");
            this.imageList1.Images.SetKeyName(2, "piece-jointe-un-trombone-16x16.png");
            this.imageList1.Images.SetKeyName(3, "archive.png");
            // 
            // tableLayoutMaster
            // 
            this.tableLayoutMaster.ColumnCount = 1;
            this.tableLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMaster.Controls.Add(this.tableLayoutActionBouton, 0, 8);
            this.tableLayoutMaster.Controls.Add(this.panelDocNaming, 0, 6);
            this.tableLayoutMaster.Controls.Add(this.panelFoderNaming, 0, 5);
            this.tableLayoutMaster.Controls.Add(this.pnlIndexes, 0, 4);
            this.tableLayoutMaster.Controls.Add(this.tableLayoutRegle, 0, 3);
            this.tableLayoutMaster.Controls.Add(this.tableLayoutPanelDocName, 0, 2);
            this.tableLayoutMaster.Controls.Add(this.label1, 0, 0);
            this.tableLayoutMaster.Controls.Add(this.tvwMail, 0, 1);
            this.tableLayoutMaster.Controls.Add(this.gpbFilingStatus, 0, 7);
            this.tableLayoutMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMaster.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMaster.Name = "tableLayoutMaster";
            this.tableLayoutMaster.RowCount = 10;
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 28.57143F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.85713F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28572F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutMaster.Size = new System.Drawing.Size(736, 650);
            this.tableLayoutMaster.TabIndex = 7;
            // 
            // tableLayoutActionBouton
            // 
            this.tableLayoutActionBouton.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutActionBouton.ColumnCount = 2;
            this.tableLayoutActionBouton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutActionBouton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.tableLayoutActionBouton.Controls.Add(this.cmdFermer, 1, 0);
            this.tableLayoutActionBouton.Controls.Add(this.cmdClassement, 0, 0);
            this.tableLayoutActionBouton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutActionBouton.Location = new System.Drawing.Point(3, 606);
            this.tableLayoutActionBouton.Name = "tableLayoutActionBouton";
            this.tableLayoutActionBouton.RowCount = 1;
            this.tableLayoutActionBouton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutActionBouton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutActionBouton.Size = new System.Drawing.Size(730, 34);
            this.tableLayoutActionBouton.TabIndex = 17;
            // 
            // cmdFermer
            // 
            this.cmdFermer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmdFermer.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdFermer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdFermer.FlatAppearance.BorderSize = 0;
            this.cmdFermer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdFermer.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cmdFermer.ForeColor = System.Drawing.Color.White;
            this.cmdFermer.Location = new System.Drawing.Point(612, 3);
            this.cmdFermer.Name = "cmdFermer";
            this.cmdFermer.Size = new System.Drawing.Size(115, 28);
            this.cmdFermer.TabIndex = 1;
            this.cmdFermer.Text = "Fermer";
            this.cmdFermer.UseVisualStyleBackColor = false;
            this.cmdFermer.Click += new System.EventHandler(this.cmdFermer_Click);
            this.cmdFermer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdFermer_MouseDown);
            this.cmdFermer.MouseLeave += new System.EventHandler(this.cmdFermer_MouseLeave);
            this.cmdFermer.MouseHover += new System.EventHandler(this.cmdFermer_MouseHover);
            // 
            // cmdClassement
            // 
            this.cmdClassement.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmdClassement.BackColor = System.Drawing.Color.Gainsboro;
            this.cmdClassement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdClassement.FlatAppearance.BorderSize = 0;
            this.cmdClassement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClassement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cmdClassement.ForeColor = System.Drawing.Color.White;
            this.cmdClassement.Location = new System.Drawing.Point(491, 3);
            this.cmdClassement.Name = "cmdClassement";
            this.cmdClassement.Size = new System.Drawing.Size(115, 28);
            this.cmdClassement.TabIndex = 1;
            this.cmdClassement.Text = "Classer";
            this.cmdClassement.UseVisualStyleBackColor = false;
            this.cmdClassement.Click += new System.EventHandler(this.cmdClassement_Click);
            this.cmdClassement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdClassement_MouseDown);
            this.cmdClassement.MouseLeave += new System.EventHandler(this.cmdClassement_MouseLeave);
            this.cmdClassement.MouseHover += new System.EventHandler(this.cmdClassement_MouseHover);
            // 
            // panelDocNaming
            // 
            this.panelDocNaming.Controls.Add(this.labelDocNamingValue);
            this.panelDocNaming.Controls.Add(this.labelDocNaming);
            this.panelDocNaming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDocNaming.Location = new System.Drawing.Point(3, 448);
            this.panelDocNaming.Name = "panelDocNaming";
            this.panelDocNaming.Size = new System.Drawing.Size(730, 52);
            this.panelDocNaming.TabIndex = 16;
            // 
            // labelDocNamingValue
            // 
            this.labelDocNamingValue.AutoSize = true;
            this.labelDocNamingValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDocNamingValue.Location = new System.Drawing.Point(3, 24);
            this.labelDocNamingValue.MaximumSize = new System.Drawing.Size(550, 60);
            this.labelDocNamingValue.Name = "labelDocNamingValue";
            this.labelDocNamingValue.UseMnemonic = false;
            this.labelDocNamingValue.Size = new System.Drawing.Size(0, 19);
            this.labelDocNamingValue.TabIndex = 8;
            // 
            // labelDocNaming
            // 
            this.labelDocNaming.AutoSize = true;
            this.labelDocNaming.Location = new System.Drawing.Point(3, 6);
            this.labelDocNaming.Name = "labelDocNaming";
            this.labelDocNaming.Size = new System.Drawing.Size(273, 19);
            this.labelDocNaming.TabIndex = 6;
            this.labelDocNaming.Text = "Votre document sera classé dans le dossier:";
            // 
            // panelFoderNaming
            // 
            this.panelFoderNaming.Controls.Add(this.labelFolderNamingValue);
            this.panelFoderNaming.Controls.Add(this.labelFolderNaming);
            this.panelFoderNaming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFoderNaming.Location = new System.Drawing.Point(3, 390);
            this.panelFoderNaming.Name = "panelFoderNaming";
            this.panelFoderNaming.Size = new System.Drawing.Size(730, 52);
            this.panelFoderNaming.TabIndex = 15;
            // 
            // labelFolderNamingValue
            // 
            this.labelFolderNamingValue.AutoSize = true;
            this.labelFolderNamingValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFolderNamingValue.Location = new System.Drawing.Point(3, 24);
            this.labelFolderNamingValue.MaximumSize = new System.Drawing.Size(550, 60);
            this.labelFolderNamingValue.Name = "labelFolderNamingValue";
            this.labelFolderNamingValue.UseMnemonic = false;
            this.labelFolderNamingValue.Size = new System.Drawing.Size(0, 19);
            this.labelFolderNamingValue.TabIndex = 8;
            // 
            // labelFolderNaming
            // 
            this.labelFolderNaming.AutoSize = true;
            this.labelFolderNaming.Location = new System.Drawing.Point(3, 6);
            this.labelFolderNaming.Name = "labelFolderNaming";
            this.labelFolderNaming.Size = new System.Drawing.Size(273, 19);
            this.labelFolderNaming.TabIndex = 6;
            this.labelFolderNaming.Text = "Votre document sera classé dans le dossier:";
            // 
            // pnlIndexes
            // 
            this.pnlIndexes.AutoScroll = true;
            this.pnlIndexes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndexes.Location = new System.Drawing.Point(3, 216);
            this.pnlIndexes.Name = "pnlIndexes";
            this.pnlIndexes.Size = new System.Drawing.Size(730, 168);
            this.pnlIndexes.TabIndex = 14;
            // 
            // tableLayoutRegle
            // 
            this.tableLayoutRegle.ColumnCount = 3;
            this.tableLayoutRegle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            this.tableLayoutRegle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutRegle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutRegle.Controls.Add(this.btnRefreshTypeDoc, 2, 0);
            this.tableLayoutRegle.Controls.Add(this.cmbWorkFlow, 1, 0);
            this.tableLayoutRegle.Controls.Add(this.labelRule, 0, 0);
            this.tableLayoutRegle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutRegle.Location = new System.Drawing.Point(3, 178);
            this.tableLayoutRegle.Name = "tableLayoutRegle";
            this.tableLayoutRegle.RowCount = 1;
            this.tableLayoutRegle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutRegle.Size = new System.Drawing.Size(730, 32);
            this.tableLayoutRegle.TabIndex = 10;
            // 
            // btnRefreshTypeDoc
            // 
            this.btnRefreshTypeDoc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnRefreshTypeDoc.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshTypeDoc.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnRefreshTypeDoc.FlatAppearance.BorderSize = 0;
            this.btnRefreshTypeDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefreshTypeDoc.ForeColor = System.Drawing.Color.White;
            this.btnRefreshTypeDoc.Location = new System.Drawing.Point(693, 4);
            this.btnRefreshTypeDoc.Name = "btnRefreshTypeDoc";
            this.btnRefreshTypeDoc.Size = new System.Drawing.Size(24, 24);
            this.btnRefreshTypeDoc.TabIndex = 7;
            this.btnRefreshTypeDoc.UseVisualStyleBackColor = false;
            this.btnRefreshTypeDoc.Click += new System.EventHandler(this.btnRefreshTypeDoc_Click);
            this.btnRefreshTypeDoc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRefreshTypeDoc_MouseDown);
            this.btnRefreshTypeDoc.MouseLeave += new System.EventHandler(this.btnRefreshTypeDoc_MouseLeave);
            this.btnRefreshTypeDoc.MouseHover += new System.EventHandler(this.btnRefreshTypeDoc_MouseHover);
            // 
            // cmbWorkFlow
            // 
            this.cmbWorkFlow.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbWorkFlow.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbWorkFlow.DropDownWidth = 280;
            this.cmbWorkFlow.FormattingEnabled = true;
            this.cmbWorkFlow.Location = new System.Drawing.Point(145, 3);
            this.cmbWorkFlow.Name = "cmbWorkFlow";
            this.cmbWorkFlow.Size = new System.Drawing.Size(542, 27);
            this.cmbWorkFlow.TabIndex = 4;
            this.cmbWorkFlow.SelectedIndexChanged += new System.EventHandler(this.cmbWorkFlow_SelectedIndexChanged);
            this.cmbWorkFlow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbWorkFlow_KeyPress);
            this.cmbWorkFlow.Leave += new System.EventHandler(this.cmbWorkFlow_Leave);
            // 
            // labelRule
            // 
            this.labelRule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRule.Location = new System.Drawing.Point(3, 0);
            this.labelRule.Name = "labelRule";
            this.labelRule.Size = new System.Drawing.Size(136, 32);
            this.labelRule.TabIndex = 2;
            this.labelRule.Text = "Règle";
            this.labelRule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelDocName
            // 
            this.tableLayoutPanelDocName.ColumnCount = 2;
            this.tableLayoutPanelDocName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 142F));
            this.tableLayoutPanelDocName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDocName.Controls.Add(this.txtDocumentName, 1, 0);
            this.tableLayoutPanelDocName.Controls.Add(this.labelNameDoc, 0, 0);
            this.tableLayoutPanelDocName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDocName.Location = new System.Drawing.Point(3, 140);
            this.tableLayoutPanelDocName.Name = "tableLayoutPanelDocName";
            this.tableLayoutPanelDocName.RowCount = 1;
            this.tableLayoutPanelDocName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDocName.Size = new System.Drawing.Size(730, 32);
            this.tableLayoutPanelDocName.TabIndex = 9;
            // 
            // txtDocumentName
            // 
            this.txtDocumentName.Location = new System.Drawing.Point(145, 3);
            this.txtDocumentName.Name = "txtDocumentName";
            this.txtDocumentName.Size = new System.Drawing.Size(542, 26);
            this.txtDocumentName.TabIndex = 5;
            this.txtDocumentName.TextChanged += new System.EventHandler(this.txtDocumentName_TextChanged);
            // 
            // labelNameDoc
            // 
            this.labelNameDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNameDoc.Location = new System.Drawing.Point(3, 0);
            this.labelNameDoc.Name = "labelNameDoc";
            this.labelNameDoc.Size = new System.Drawing.Size(136, 32);
            this.labelNameDoc.TabIndex = 2;
            this.labelNameDoc.Text = "Titre du document";
            this.labelNameDoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(730, 21);
            this.label1.TabIndex = 21;
            this.label1.Text = "Titre du mail";
            // 
            // tvwMail
            // 
            this.tvwMail.CheckBoxes = true;
            this.tvwMail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwMail.Location = new System.Drawing.Point(3, 24);
            this.tvwMail.Name = "tvwMail";
            this.tvwMail.Size = new System.Drawing.Size(730, 110);
            this.tvwMail.TabIndex = 20;
            this.tvwMail.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvwMail_AfterCheck);
            this.tvwMail.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvwMail_AfterCollapse);
            this.tvwMail.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvwMail_AfterExpand);
            // 
            // gpbFilingStatus
            // 
            this.gpbFilingStatus.Controls.Add(this.tableLayoutPanel1);
            this.gpbFilingStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbFilingStatus.Font = new System.Drawing.Font("Segoe UI", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpbFilingStatus.Location = new System.Drawing.Point(3, 506);
            this.gpbFilingStatus.Name = "gpbFilingStatus";
            this.gpbFilingStatus.Size = new System.Drawing.Size(730, 94);
            this.gpbFilingStatus.TabIndex = 22;
            this.gpbFilingStatus.TabStop = false;
            this.gpbFilingStatus.Text = "Etat de classement";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 304F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 211F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 209F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDetails, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(724, 67);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblDocsArchived);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(307, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(205, 27);
            this.panel2.TabIndex = 2;
            // 
            // lblDocsArchived
            // 
            this.lblDocsArchived.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocsArchived.AutoSize = true;
            this.lblDocsArchived.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocsArchived.Location = new System.Drawing.Point(1, 5);
            this.lblDocsArchived.Name = "lblDocsArchived";
            this.lblDocsArchived.Size = new System.Drawing.Size(147, 19);
            this.lblDocsArchived.TabIndex = 2;
            this.lblDocsArchived.Text = "Document(s) classé(s) :";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDocsInProgress);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(298, 27);
            this.panel1.TabIndex = 0;
            // 
            // lblDocsInProgress
            // 
            this.lblDocsInProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocsInProgress.AutoSize = true;
            this.lblDocsInProgress.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocsInProgress.Location = new System.Drawing.Point(6, 5);
            this.lblDocsInProgress.Name = "lblDocsInProgress";
            this.lblDocsInProgress.Size = new System.Drawing.Size(240, 19);
            this.lblDocsInProgress.TabIndex = 4;
            this.lblDocsInProgress.Text = "Document(s) en cours de classement :";
            this.lblDocsInProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblDocsErroned);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(518, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(203, 27);
            this.panel3.TabIndex = 3;
            // 
            // lblDocsErroned
            // 
            this.lblDocsErroned.AutoSize = true;
            this.lblDocsErroned.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocsErroned.Location = new System.Drawing.Point(1, 5);
            this.lblDocsErroned.Name = "lblDocsErroned";
            this.lblDocsErroned.Size = new System.Drawing.Size(154, 19);
            this.lblDocsErroned.TabIndex = 0;
            this.lblDocsErroned.Text = "Document(s) en erreur :";
            // 
            // btnDetails
            // 
            this.btnDetails.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDetails.BackColor = System.Drawing.Color.Gainsboro;
            this.btnDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDetails.FlatAppearance.BorderSize = 0;
            this.btnDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDetails.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnDetails.ForeColor = System.Drawing.Color.White;
            this.btnDetails.Location = new System.Drawing.Point(606, 36);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(115, 28);
            this.btnDetails.TabIndex = 4;
            this.btnDetails.Text = "Détails";
            this.btnDetails.UseVisualStyleBackColor = false;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            this.btnDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDetails_MouseDown);
            this.btnDetails.MouseLeave += new System.EventHandler(this.btnDetails_MouseLeave);
            this.btnDetails.MouseHover += new System.EventHandler(this.btnDetails_MouseHover);
            // 
            // panel4
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel4, 2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 36);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(509, 28);
            this.panel4.TabIndex = 5;
            // 
            // frmWorkFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 650);
            this.Controls.Add(this.tableLayoutMaster);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmWorkFlow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWorkFlow_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWorkFlow_FormClosed);
            this.tableLayoutMaster.ResumeLayout(false);
            this.tableLayoutMaster.PerformLayout();
            this.tableLayoutActionBouton.ResumeLayout(false);
            this.panelDocNaming.ResumeLayout(false);
            this.panelDocNaming.PerformLayout();
            this.panelFoderNaming.ResumeLayout(false);
            this.panelFoderNaming.PerformLayout();
            this.tableLayoutRegle.ResumeLayout(false);
            this.tableLayoutPanelDocName.ResumeLayout(false);
            this.tableLayoutPanelDocName.PerformLayout();
            this.gpbFilingStatus.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMaster;
        private System.Windows.Forms.TableLayoutPanel tableLayoutActionBouton;
        private System.Windows.Forms.Button cmdFermer;
        private System.Windows.Forms.Button cmdClassement;
        private System.Windows.Forms.Panel panelFoderNaming;
        private System.Windows.Forms.Label labelFolderNamingValue;
        private System.Windows.Forms.Label labelFolderNaming;
        private System.Windows.Forms.Panel pnlIndexes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutRegle;
        private System.Windows.Forms.ComboBox cmbWorkFlow;
        private System.Windows.Forms.Label labelRule;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDocName;
        private System.Windows.Forms.Label labelNameDoc;
        private OfficeAPI.CustomTreeView tvwMail;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDocumentName;
        private System.Windows.Forms.Button btnRefreshTypeDoc;
        private System.Windows.Forms.Panel panelDocNaming;
        private System.Windows.Forms.Label labelDocNamingValue;
        private System.Windows.Forms.Label labelDocNaming;
        private System.Windows.Forms.GroupBox gpbFilingStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblDocsArchived;
        private System.Windows.Forms.Label lblDocsInProgress;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblDocsErroned;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblDocsErronedLastOperation;
    }
}
