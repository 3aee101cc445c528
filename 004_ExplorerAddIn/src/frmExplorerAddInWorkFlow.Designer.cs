namespace ExplorerAddIn
{
    partial class frmExplorerAddInWorkFlow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExplorerAddInWorkFlow));
            this.tableLayoutMaster = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutActionBouton = new System.Windows.Forms.TableLayoutPanel();
            this.cmdAnnuler = new System.Windows.Forms.Button();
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
            this.lvwDocuments = new System.Windows.Forms.ListView();
            this.colDocument = new System.Windows.Forms.ColumnHeader();
            this.ckCheckAll = new System.Windows.Forms.CheckBox();
            this.tableLayoutMaster.SuspendLayout();
            this.tableLayoutActionBouton.SuspendLayout();
            this.panelDocNaming.SuspendLayout();
            this.panelFoderNaming.SuspendLayout();
            this.tableLayoutRegle.SuspendLayout();
            this.tableLayoutPanelDocName.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutMaster
            // 
            this.tableLayoutMaster.ColumnCount = 1;
            this.tableLayoutMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutMaster.Controls.Add(this.tableLayoutActionBouton, 0, 7);
            this.tableLayoutMaster.Controls.Add(this.panelDocNaming, 0, 6);
            this.tableLayoutMaster.Controls.Add(this.panelFoderNaming, 0, 5);
            this.tableLayoutMaster.Controls.Add(this.pnlIndexes, 0, 4);
            this.tableLayoutMaster.Controls.Add(this.tableLayoutRegle, 0, 3);
            this.tableLayoutMaster.Controls.Add(this.tableLayoutPanelDocName, 0, 2);
            this.tableLayoutMaster.Controls.Add(this.lvwDocuments, 0, 1);
            this.tableLayoutMaster.Controls.Add(this.ckCheckAll, 0, 0);
            this.tableLayoutMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutMaster.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutMaster.Name = "tableLayoutMaster";
            this.tableLayoutMaster.RowCount = 8;
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutMaster.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutMaster.Size = new System.Drawing.Size(594, 587);
            this.tableLayoutMaster.TabIndex = 6;
            // 
            // tableLayoutActionBouton
            // 
            this.tableLayoutActionBouton.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutActionBouton.ColumnCount = 2;
            this.tableLayoutActionBouton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutActionBouton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.tableLayoutActionBouton.Controls.Add(this.cmdAnnuler, 1, 0);
            this.tableLayoutActionBouton.Controls.Add(this.cmdClassement, 0, 0);
            this.tableLayoutActionBouton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutActionBouton.Location = new System.Drawing.Point(3, 550);
            this.tableLayoutActionBouton.Name = "tableLayoutActionBouton";
            this.tableLayoutActionBouton.RowCount = 1;
            this.tableLayoutActionBouton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutActionBouton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutActionBouton.Size = new System.Drawing.Size(588, 34);
            this.tableLayoutActionBouton.TabIndex = 17;
            // 
            // cmdAnnuler
            // 
            this.cmdAnnuler.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmdAnnuler.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnuler.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdAnnuler.FlatAppearance.BorderSize = 0;
            this.cmdAnnuler.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdAnnuler.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cmdAnnuler.ForeColor = System.Drawing.Color.White;
            this.cmdAnnuler.Location = new System.Drawing.Point(470, 3);
            this.cmdAnnuler.Name = "cmdAnnuler";
            this.cmdAnnuler.Size = new System.Drawing.Size(115, 28);
            this.cmdAnnuler.TabIndex = 1;
            this.cmdAnnuler.Text = "Annuler";
            this.cmdAnnuler.UseVisualStyleBackColor = false;
            this.cmdAnnuler.Click += new System.EventHandler(this.cmdAnnuler_Click);
            this.cmdAnnuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdAnnuler_MouseDown);
            this.cmdAnnuler.MouseLeave += new System.EventHandler(this.cmdAnnuler_MouseLeave);
            this.cmdAnnuler.MouseHover += new System.EventHandler(this.cmdAnnuler_MouseHover);
            // 
            // cmdClassement
            // 
            this.cmdClassement.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmdClassement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdClassement.FlatAppearance.BorderSize = 0;
            this.cmdClassement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClassement.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.cmdClassement.ForeColor = System.Drawing.Color.White;
            this.cmdClassement.Location = new System.Drawing.Point(349, 3);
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
            this.panelDocNaming.Location = new System.Drawing.Point(3, 464);
            this.panelDocNaming.Name = "panelDocNaming";
            this.panelDocNaming.Size = new System.Drawing.Size(588, 57);
            this.panelDocNaming.TabIndex = 16;
            // 
            // labelDocNamingValue
            // 
            this.labelDocNamingValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDocNamingValue.Location = new System.Drawing.Point(3, 22);
            this.labelDocNamingValue.Name = "labelDocNamingValue";
            this.labelDocNamingValue.Size = new System.Drawing.Size(480, 35);
            this.labelDocNamingValue.TabIndex = 8;
            // 
            // labelDocNaming
            // 
            this.labelDocNaming.AutoSize = true;
            this.labelDocNaming.Location = new System.Drawing.Point(0, 6);
            this.labelDocNaming.Name = "labelDocNaming";
            this.labelDocNaming.Size = new System.Drawing.Size(274, 19);
            this.labelDocNaming.TabIndex = 6;
            this.labelDocNaming.Text = "Votre document sera classé dans le dossier:";
            // 
            // panelFoderNaming
            // 
            this.panelFoderNaming.Controls.Add(this.labelFolderNamingValue);
            this.panelFoderNaming.Controls.Add(this.labelFolderNaming);
            this.panelFoderNaming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFoderNaming.Location = new System.Drawing.Point(3, 401);
            this.panelFoderNaming.Name = "panelFoderNaming";
            this.panelFoderNaming.Size = new System.Drawing.Size(588, 57);
            this.panelFoderNaming.TabIndex = 15;
            // 
            // labelFolderNamingValue
            // 
            this.labelFolderNamingValue.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFolderNamingValue.Location = new System.Drawing.Point(3, 21);
            this.labelFolderNamingValue.Name = "labelFolderNamingValue";
            this.labelFolderNamingValue.Size = new System.Drawing.Size(480, 36);
            this.labelFolderNamingValue.TabIndex = 8;
            this.labelFolderNamingValue.Text = "labelFolderNamingValue";
            // 
            // labelFolderNaming
            // 
            this.labelFolderNaming.AutoSize = true;
            this.labelFolderNaming.Location = new System.Drawing.Point(3, 6);
            this.labelFolderNaming.Name = "labelFolderNaming";
            this.labelFolderNaming.Size = new System.Drawing.Size(274, 19);
            this.labelFolderNaming.TabIndex = 6;
            this.labelFolderNaming.Text = "Votre document sera classé dans le dossier:";
            // 
            // pnlIndexes
            // 
            this.pnlIndexes.AutoScroll = true;
            this.pnlIndexes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndexes.Location = new System.Drawing.Point(3, 210);
            this.pnlIndexes.Name = "pnlIndexes";
            this.pnlIndexes.Size = new System.Drawing.Size(588, 185);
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
            this.tableLayoutRegle.Location = new System.Drawing.Point(3, 172);
            this.tableLayoutRegle.Name = "tableLayoutRegle";
            this.tableLayoutRegle.RowCount = 1;
            this.tableLayoutRegle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutRegle.Size = new System.Drawing.Size(588, 32);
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
            this.btnRefreshTypeDoc.Location = new System.Drawing.Point(551, 4);
            this.btnRefreshTypeDoc.Name = "btnRefreshTypeDoc";
            this.btnRefreshTypeDoc.Size = new System.Drawing.Size(24, 24);
            this.btnRefreshTypeDoc.TabIndex = 8;
            this.btnRefreshTypeDoc.UseVisualStyleBackColor = false;
            this.btnRefreshTypeDoc.Click += new System.EventHandler(this.btnRefreshTypeDoc_Click);
            this.btnRefreshTypeDoc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnRefreshTypeDoc_MouseDown);
            this.btnRefreshTypeDoc.MouseLeave += new System.EventHandler(this.btnRefreshTypeDoc_MouseLeave);
            this.btnRefreshTypeDoc.MouseHover += new System.EventHandler(this.btnRefreshTypeDoc_MouseHover);
            // 
            // cmbWorkFlow
            // 
            this.cmbWorkFlow.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbWorkFlow.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbWorkFlow.DropDownWidth = 280;
            this.cmbWorkFlow.FormattingEnabled = true;
            this.cmbWorkFlow.Location = new System.Drawing.Point(145, 3);
            this.cmbWorkFlow.Name = "cmbWorkFlow";
            this.cmbWorkFlow.Size = new System.Drawing.Size(400, 27);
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
            this.tableLayoutPanelDocName.Location = new System.Drawing.Point(3, 134);
            this.tableLayoutPanelDocName.Name = "tableLayoutPanelDocName";
            this.tableLayoutPanelDocName.RowCount = 1;
            this.tableLayoutPanelDocName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDocName.Size = new System.Drawing.Size(588, 32);
            this.tableLayoutPanelDocName.TabIndex = 9;
            // 
            // txtDocumentName
            // 
            this.txtDocumentName.Location = new System.Drawing.Point(145, 3);
            this.txtDocumentName.Name = "txtDocumentName";
            this.txtDocumentName.Size = new System.Drawing.Size(400, 26);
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
            // lvwDocuments
            // 
            this.lvwDocuments.CheckBoxes = true;
            this.lvwDocuments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDocument});
            this.lvwDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwDocuments.FullRowSelect = true;
            this.lvwDocuments.HideSelection = false;
            this.lvwDocuments.Location = new System.Drawing.Point(3, 28);
            this.lvwDocuments.Name = "lvwDocuments";
            this.lvwDocuments.Size = new System.Drawing.Size(588, 100);
            this.lvwDocuments.TabIndex = 3;
            this.lvwDocuments.UseCompatibleStateImageBehavior = false;
            this.lvwDocuments.View = System.Windows.Forms.View.Details;
            this.lvwDocuments.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvwDocuments_ItemChecked);
            this.lvwDocuments.Resize += new System.EventHandler(this.lvwDocuments_Resize);
            // 
            // colDocument
            // 
            this.colDocument.Text = "Document";
            this.colDocument.Width = 293;
            // 
            // ckCheckAll
            // 
            this.ckCheckAll.AutoSize = true;
            this.ckCheckAll.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckCheckAll.Location = new System.Drawing.Point(3, 3);
            this.ckCheckAll.Name = "ckCheckAll";
            this.ckCheckAll.Size = new System.Drawing.Size(109, 19);
            this.ckCheckAll.TabIndex = 0;
            this.ckCheckAll.Text = "Tout cocher";
            this.ckCheckAll.UseVisualStyleBackColor = true;
            this.ckCheckAll.CheckedChanged += new System.EventHandler(this.ckCheckAll_CheckedChanged);
            // 
            // frmExplorerAddInWorkFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 587);
            this.Controls.Add(this.tableLayoutMaster);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmExplorerAddInWorkFlow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExplorerAddInWorkFlow_FormClosing);
            this.Load += new System.EventHandler(this.frmExplorerAddInWorkFlow_Load);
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
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutMaster;
        private System.Windows.Forms.Panel panelDocNaming;
        private System.Windows.Forms.Label labelDocNamingValue;
        private System.Windows.Forms.Label labelDocNaming;
        private System.Windows.Forms.Panel panelFoderNaming;
        private System.Windows.Forms.Label labelFolderNamingValue;
        private System.Windows.Forms.Label labelFolderNaming;
        private System.Windows.Forms.Panel pnlIndexes;
        private System.Windows.Forms.TableLayoutPanel tableLayoutRegle;
        private System.Windows.Forms.ComboBox cmbWorkFlow;
        private System.Windows.Forms.Label labelRule;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDocName;
        private System.Windows.Forms.TextBox txtDocumentName;
        private System.Windows.Forms.Label labelNameDoc;
        private System.Windows.Forms.CheckBox ckCheckAll;
        private System.Windows.Forms.ListView lvwDocuments;
        private System.Windows.Forms.ColumnHeader colDocument;
        private System.Windows.Forms.TableLayoutPanel tableLayoutActionBouton;
        private System.Windows.Forms.Button cmdAnnuler;
        private System.Windows.Forms.Button cmdClassement;
        private System.Windows.Forms.Button btnRefreshTypeDoc;
    }
}
