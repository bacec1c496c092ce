namespace Inventario_Coletor {
    partial class frmPrincipal {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnlLoginPrincipal = new System.Windows.Forms.Panel();
            this.pnlBorderLogin = new System.Windows.Forms.Panel();
            this.pnlLoginAcesso = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLogin = new System.Windows.Forms.Button();
            this.txtSenha = new System.Windows.Forms.TextBox();
            this.txtId = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlInventarioPrincipal = new System.Windows.Forms.Panel();
            this.tbcInventariar = new System.Windows.Forms.TabControl();
            this.tbpIdentificacao = new System.Windows.Forms.TabPage();
            this.btnInventariar = new System.Windows.Forms.Button();
            this.cmbContagem = new System.Windows.Forms.NumericUpDown();
            this.lblContagem = new System.Windows.Forms.Label();
            this.cmbLocalizacao3 = new System.Windows.Forms.ComboBox();
            this.cmbLocalizacao2 = new System.Windows.Forms.ComboBox();
            this.cmbLocalizacao1 = new System.Windows.Forms.ComboBox();
            this.lblLocalizacao3 = new System.Windows.Forms.Label();
            this.lblLocalizacao2 = new System.Windows.Forms.Label();
            this.lblLocalizacao1 = new System.Windows.Forms.Label();
            this.tbpPrincipal = new System.Windows.Forms.TabPage();
            this.chkAuditoria = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnExcluir = new System.Windows.Forms.Button();
            this.txtValidade = new System.Windows.Forms.DateTimePicker();
            this.lblValidade = new System.Windows.Forms.Label();
            this.txtSerie = new System.Windows.Forms.TextBox();
            this.lblSerie = new System.Windows.Forms.Label();
            this.txtLote = new System.Windows.Forms.TextBox();
            this.lblLote = new System.Windows.Forms.Label();
            this.txtUltimoItemContado = new System.Windows.Forms.Label();
            this.txtItemAtual = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.txtCodBarras = new System.Windows.Forms.TextBox();
            this.lblCodBarras = new System.Windows.Forms.Label();
            this.lblQtd = new System.Windows.Forms.Label();
            this.pnlProgressBar = new System.Windows.Forms.Panel();
            this.lblMensagem = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnSair = new System.Windows.Forms.Button();
            this.pnlLoginPrincipal.SuspendLayout();
            this.pnlBorderLogin.SuspendLayout();
            this.pnlLoginAcesso.SuspendLayout();
            this.pnlInventarioPrincipal.SuspendLayout();
            this.tbcInventariar.SuspendLayout();
            this.tbpIdentificacao.SuspendLayout();
            this.tbpPrincipal.SuspendLayout();
            this.pnlProgressBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLoginPrincipal
            // 
            this.pnlLoginPrincipal.Controls.Add(this.pnlBorderLogin);
            this.pnlLoginPrincipal.Location = new System.Drawing.Point(4, 5);
            this.pnlLoginPrincipal.Name = "pnlLoginPrincipal";
            this.pnlLoginPrincipal.Size = new System.Drawing.Size(229, 258);
            // 
            // pnlBorderLogin
            // 
            this.pnlBorderLogin.BackColor = System.Drawing.SystemColors.ControlText;
            this.pnlBorderLogin.Controls.Add(this.pnlLoginAcesso);
            this.pnlBorderLogin.Location = new System.Drawing.Point(47, 40);
            this.pnlBorderLogin.Name = "pnlBorderLogin";
            this.pnlBorderLogin.Size = new System.Drawing.Size(222, 129);
            // 
            // pnlLoginAcesso
            // 
            this.pnlLoginAcesso.BackColor = System.Drawing.SystemColors.Control;
            this.pnlLoginAcesso.Controls.Add(this.label3);
            this.pnlLoginAcesso.Controls.Add(this.btnLogin);
            this.pnlLoginAcesso.Controls.Add(this.txtSenha);
            this.pnlLoginAcesso.Controls.Add(this.txtId);
            this.pnlLoginAcesso.Controls.Add(this.label2);
            this.pnlLoginAcesso.Controls.Add(this.label1);
            this.pnlLoginAcesso.Location = new System.Drawing.Point(1, 1);
            this.pnlLoginAcesso.Name = "pnlLoginAcesso";
            this.pnlLoginAcesso.Size = new System.Drawing.Size(220, 127);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(49, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 20);
            this.label3.Text = "Acesso ao sistema";
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(109, 97);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(72, 22);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "Login";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // txtSenha
            // 
            this.txtSenha.Location = new System.Drawing.Point(81, 68);
            this.txtSenha.Name = "txtSenha";
            this.txtSenha.PasswordChar = '*';
            this.txtSenha.Size = new System.Drawing.Size(100, 23);
            this.txtSenha.TabIndex = 1;
            this.txtSenha.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSenha_KeyDown);
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(81, 39);
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(100, 23);
            this.txtId.TabIndex = 0;
            this.txtId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtId_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(23, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 20);
            this.label2.Text = "Senha:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(19, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.Text = "ID:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlInventarioPrincipal
            // 
            this.pnlInventarioPrincipal.Controls.Add(this.tbcInventariar);
            this.pnlInventarioPrincipal.Location = new System.Drawing.Point(4, 5);
            this.pnlInventarioPrincipal.Name = "pnlInventarioPrincipal";
            this.pnlInventarioPrincipal.Size = new System.Drawing.Size(229, 258);
            this.pnlInventarioPrincipal.Visible = false;
            // 
            // tbcInventariar
            // 
            this.tbcInventariar.Controls.Add(this.tbpIdentificacao);
            this.tbcInventariar.Controls.Add(this.tbpPrincipal);
            this.tbcInventariar.Location = new System.Drawing.Point(3, 3);
            this.tbcInventariar.Name = "tbcInventariar";
            this.tbcInventariar.SelectedIndex = 0;
            this.tbcInventariar.Size = new System.Drawing.Size(226, 255);
            this.tbcInventariar.TabIndex = 0;
            this.tbcInventariar.SelectedIndexChanged += new System.EventHandler(this.tbcInventariar_SelectedIndexChanged);
            // 
            // tbpIdentificacao
            // 
            this.tbpIdentificacao.Controls.Add(this.btnSair);
            this.tbpIdentificacao.Controls.Add(this.btnInventariar);
            this.tbpIdentificacao.Controls.Add(this.cmbContagem);
            this.tbpIdentificacao.Controls.Add(this.lblContagem);
            this.tbpIdentificacao.Controls.Add(this.cmbLocalizacao3);
            this.tbpIdentificacao.Controls.Add(this.cmbLocalizacao2);
            this.tbpIdentificacao.Controls.Add(this.cmbLocalizacao1);
            this.tbpIdentificacao.Controls.Add(this.lblLocalizacao3);
            this.tbpIdentificacao.Controls.Add(this.lblLocalizacao2);
            this.tbpIdentificacao.Controls.Add(this.lblLocalizacao1);
            this.tbpIdentificacao.Location = new System.Drawing.Point(4, 25);
            this.tbpIdentificacao.Name = "tbpIdentificacao";
            this.tbpIdentificacao.Size = new System.Drawing.Size(218, 226);
            this.tbpIdentificacao.Text = "Identificação";
            // 
            // btnInventariar
            // 
            this.btnInventariar.Location = new System.Drawing.Point(3, 120);
            this.btnInventariar.Name = "btnInventariar";
            this.btnInventariar.Size = new System.Drawing.Size(211, 33);
            this.btnInventariar.TabIndex = 38;
            this.btnInventariar.Text = "Inventariar >>>";
            this.btnInventariar.Click += new System.EventHandler(this.btnInventariar_Click);
            // 
            // cmbContagem
            // 
            this.cmbContagem.Location = new System.Drawing.Point(101, 6);
            this.cmbContagem.Name = "cmbContagem";
            this.cmbContagem.Size = new System.Drawing.Size(49, 24);
            this.cmbContagem.TabIndex = 33;
            // 
            // lblContagem
            // 
            this.lblContagem.Location = new System.Drawing.Point(3, 6);
            this.lblContagem.Name = "lblContagem";
            this.lblContagem.Size = new System.Drawing.Size(100, 20);
            this.lblContagem.Text = "Contagem";
            // 
            // cmbLocalizacao3
            // 
            this.cmbLocalizacao3.Location = new System.Drawing.Point(101, 86);
            this.cmbLocalizacao3.Name = "cmbLocalizacao3";
            this.cmbLocalizacao3.Size = new System.Drawing.Size(113, 23);
            this.cmbLocalizacao3.TabIndex = 32;
            // 
            // cmbLocalizacao2
            // 
            this.cmbLocalizacao2.Location = new System.Drawing.Point(101, 60);
            this.cmbLocalizacao2.Name = "cmbLocalizacao2";
            this.cmbLocalizacao2.Size = new System.Drawing.Size(113, 23);
            this.cmbLocalizacao2.TabIndex = 31;
            // 
            // cmbLocalizacao1
            // 
            this.cmbLocalizacao1.Location = new System.Drawing.Point(101, 33);
            this.cmbLocalizacao1.Name = "cmbLocalizacao1";
            this.cmbLocalizacao1.Size = new System.Drawing.Size(113, 23);
            this.cmbLocalizacao1.TabIndex = 30;
            // 
            // lblLocalizacao3
            // 
            this.lblLocalizacao3.Location = new System.Drawing.Point(3, 88);
            this.lblLocalizacao3.Name = "lblLocalizacao3";
            this.lblLocalizacao3.Size = new System.Drawing.Size(100, 20);
            this.lblLocalizacao3.Text = "lblLocalizacao3";
            // 
            // lblLocalizacao2
            // 
            this.lblLocalizacao2.Location = new System.Drawing.Point(3, 60);
            this.lblLocalizacao2.Name = "lblLocalizacao2";
            this.lblLocalizacao2.Size = new System.Drawing.Size(100, 20);
            this.lblLocalizacao2.Text = "lblLocalizacao2";
            // 
            // lblLocalizacao1
            // 
            this.lblLocalizacao1.Location = new System.Drawing.Point(3, 33);
            this.lblLocalizacao1.Name = "lblLocalizacao1";
            this.lblLocalizacao1.Size = new System.Drawing.Size(100, 20);
            this.lblLocalizacao1.Text = "lblLocalizacao1";
            // 
            // tbpPrincipal
            // 
            this.tbpPrincipal.Controls.Add(this.chkAuditoria);
            this.tbpPrincipal.Controls.Add(this.label4);
            this.tbpPrincipal.Controls.Add(this.btnExcluir);
            this.tbpPrincipal.Controls.Add(this.txtValidade);
            this.tbpPrincipal.Controls.Add(this.lblValidade);
            this.tbpPrincipal.Controls.Add(this.txtSerie);
            this.tbpPrincipal.Controls.Add(this.lblSerie);
            this.tbpPrincipal.Controls.Add(this.txtLote);
            this.tbpPrincipal.Controls.Add(this.lblLote);
            this.tbpPrincipal.Controls.Add(this.txtUltimoItemContado);
            this.tbpPrincipal.Controls.Add(this.txtItemAtual);
            this.tbpPrincipal.Controls.Add(this.label5);
            this.tbpPrincipal.Controls.Add(this.Label13);
            this.tbpPrincipal.Controls.Add(this.txtCodBarras);
            this.tbpPrincipal.Controls.Add(this.lblCodBarras);
            this.tbpPrincipal.Controls.Add(this.lblQtd);
            this.tbpPrincipal.Location = new System.Drawing.Point(4, 25);
            this.tbpPrincipal.Name = "tbpPrincipal";
            this.tbpPrincipal.Size = new System.Drawing.Size(218, 226);
            this.tbpPrincipal.Text = "Principal";
            // 
            // chkAuditoria
            // 
            this.chkAuditoria.Enabled = false;
            this.chkAuditoria.Location = new System.Drawing.Point(64, 195);
            this.chkAuditoria.Name = "chkAuditoria";
            this.chkAuditoria.Size = new System.Drawing.Size(24, 20);
            this.chkAuditoria.TabIndex = 67;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(4, 195);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 20);
            this.label4.Text = "Auditoria:";
            // 
            // btnExcluir
            // 
            this.btnExcluir.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btnExcluir.Location = new System.Drawing.Point(93, 195);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(121, 27);
            this.btnExcluir.TabIndex = 56;
            this.btnExcluir.Text = "Excluir último";
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // txtValidade
            // 
            this.txtValidade.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtValidade.Location = new System.Drawing.Point(93, 114);
            this.txtValidade.Name = "txtValidade";
            this.txtValidade.Size = new System.Drawing.Size(96, 24);
            this.txtValidade.TabIndex = 5;
            this.txtValidade.Value = new System.DateTime(2015, 7, 9, 0, 0, 0, 0);
            this.txtValidade.GotFocus += new System.EventHandler(this.txtValidade_GotFocus);
            this.txtValidade.LostFocus += new System.EventHandler(this.txtValidade_LostFocus);
            this.txtValidade.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValidade_KeyDown);
            // 
            // lblValidade
            // 
            this.lblValidade.Location = new System.Drawing.Point(4, 118);
            this.lblValidade.Name = "lblValidade";
            this.lblValidade.Size = new System.Drawing.Size(84, 20);
            this.lblValidade.Text = "Validade";
            // 
            // txtSerie
            // 
            this.txtSerie.Location = new System.Drawing.Point(93, 87);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(121, 23);
            this.txtSerie.TabIndex = 4;
            this.txtSerie.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSerie_KeyDown);
            // 
            // lblSerie
            // 
            this.lblSerie.Location = new System.Drawing.Point(4, 90);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(84, 20);
            this.lblSerie.Text = "Série";
            // 
            // txtLote
            // 
            this.txtLote.Location = new System.Drawing.Point(93, 60);
            this.txtLote.Name = "txtLote";
            this.txtLote.Size = new System.Drawing.Size(121, 23);
            this.txtLote.TabIndex = 3;
            this.txtLote.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLote_KeyDown);
            // 
            // lblLote
            // 
            this.lblLote.Location = new System.Drawing.Point(4, 64);
            this.lblLote.Name = "lblLote";
            this.lblLote.Size = new System.Drawing.Size(80, 20);
            this.lblLote.Text = "Lote";
            // 
            // txtUltimoItemContado
            // 
            this.txtUltimoItemContado.BackColor = System.Drawing.Color.Black;
            this.txtUltimoItemContado.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtUltimoItemContado.ForeColor = System.Drawing.Color.White;
            this.txtUltimoItemContado.Location = new System.Drawing.Point(93, 166);
            this.txtUltimoItemContado.Name = "txtUltimoItemContado";
            this.txtUltimoItemContado.Size = new System.Drawing.Size(122, 20);
            // 
            // txtItemAtual
            // 
            this.txtItemAtual.BackColor = System.Drawing.Color.Black;
            this.txtItemAtual.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtItemAtual.ForeColor = System.Drawing.Color.White;
            this.txtItemAtual.Location = new System.Drawing.Point(93, 142);
            this.txtItemAtual.Name = "txtItemAtual";
            this.txtItemAtual.Size = new System.Drawing.Size(121, 20);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 167);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.Text = "Ultimo";
            // 
            // Label13
            // 
            this.Label13.Location = new System.Drawing.Point(4, 143);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(80, 20);
            this.Label13.Text = "Atual";
            // 
            // txtCodBarras
            // 
            this.txtCodBarras.Location = new System.Drawing.Point(93, 5);
            this.txtCodBarras.Name = "txtCodBarras";
            this.txtCodBarras.Size = new System.Drawing.Size(122, 23);
            this.txtCodBarras.TabIndex = 0;
            this.txtCodBarras.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodBarras_KeyDown);
            this.txtCodBarras.LostFocus += new System.EventHandler(this.txtCodBarras_LostFocus);
            // 
            // lblCodBarras
            // 
            this.lblCodBarras.Location = new System.Drawing.Point(4, 9);
            this.lblCodBarras.Name = "lblCodBarras";
            this.lblCodBarras.Size = new System.Drawing.Size(80, 20);
            this.lblCodBarras.Text = "Código";
            // 
            // lblQtd
            // 
            this.lblQtd.Location = new System.Drawing.Point(4, 36);
            this.lblQtd.Name = "lblQtd";
            this.lblQtd.Size = new System.Drawing.Size(80, 20);
            this.lblQtd.Text = "QTD";
            // 
            // pnlProgressBar
            // 
            this.pnlProgressBar.Controls.Add(this.lblMensagem);
            this.pnlProgressBar.Controls.Add(this.progressBar1);
            this.pnlProgressBar.Location = new System.Drawing.Point(4, 5);
            this.pnlProgressBar.Name = "pnlProgressBar";
            this.pnlProgressBar.Size = new System.Drawing.Size(229, 258);
            // 
            // lblMensagem
            // 
            this.lblMensagem.Location = new System.Drawing.Point(29, 80);
            this.lblMensagem.Name = "lblMensagem";
            this.lblMensagem.Size = new System.Drawing.Size(164, 34);
            this.lblMensagem.Text = "Aguarde arquivo de itens sendo carregado";
            this.lblMensagem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(33, 122);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(164, 20);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(4, 187);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new System.Drawing.Size(209, 35);
            this.btnSair.TabIndex = 43;
            this.btnSair.Text = "Sair";
            this.btnSair.Click += new System.EventHandler(this.btnSair_Click);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.pnlInventarioPrincipal);
            this.Controls.Add(this.pnlLoginPrincipal);
            this.Controls.Add(this.pnlProgressBar);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "frmPrincipal";
            this.Text = "Inventário";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPrincipal_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPrincipal_KeyDown);
            this.pnlLoginPrincipal.ResumeLayout(false);
            this.pnlBorderLogin.ResumeLayout(false);
            this.pnlLoginAcesso.ResumeLayout(false);
            this.pnlInventarioPrincipal.ResumeLayout(false);
            this.tbcInventariar.ResumeLayout(false);
            this.tbpIdentificacao.ResumeLayout(false);
            this.tbpPrincipal.ResumeLayout(false);
            this.pnlProgressBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlLoginPrincipal;
        private System.Windows.Forms.Panel pnlBorderLogin;
        private System.Windows.Forms.Panel pnlLoginAcesso;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.TextBox txtSenha;
        private System.Windows.Forms.TextBox txtId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlInventarioPrincipal;
        private System.Windows.Forms.TabControl tbcInventariar;
        private System.Windows.Forms.TabPage tbpPrincipal;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lblQtd;
        private System.Windows.Forms.TextBox txtCodBarras;
        private System.Windows.Forms.Label lblCodBarras;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label Label13;
        private System.Windows.Forms.Label txtItemAtual;
        private System.Windows.Forms.Label txtUltimoItemContado;
        private System.Windows.Forms.TabPage tbpIdentificacao;
        private System.Windows.Forms.NumericUpDown cmbContagem;
        private System.Windows.Forms.Label lblContagem;
        private System.Windows.Forms.ComboBox cmbLocalizacao3;
        private System.Windows.Forms.ComboBox cmbLocalizacao2;
        private System.Windows.Forms.ComboBox cmbLocalizacao1;
        private System.Windows.Forms.Label lblLocalizacao3;
        private System.Windows.Forms.Label lblLocalizacao2;
        private System.Windows.Forms.Label lblLocalizacao1;
        private System.Windows.Forms.DateTimePicker txtValidade;
        private System.Windows.Forms.Label lblValidade;
        private System.Windows.Forms.TextBox txtSerie;
        private System.Windows.Forms.Label lblSerie;
        private System.Windows.Forms.TextBox txtLote;
        private System.Windows.Forms.Label lblLote;
        private System.Windows.Forms.Button btnInventariar;
        private System.Windows.Forms.Button btnExcluir;
        private System.Windows.Forms.Panel pnlProgressBar;
        private System.Windows.Forms.Label lblMensagem;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkAuditoria;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSair;
    }
}
