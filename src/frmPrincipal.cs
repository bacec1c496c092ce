/*
 * Drives a handheld inventory-count form. On load it checks the device serial against a licence
 * list, reads Config\Config.txt to set labels, limits, locations and rules, and then shows either
 * the login panel or the count panels. When an item base is used, a worker thread loads
 * Config\Itens.txt into a DataTable behind a progress bar, and each barcode is looked up there
 * before it is counted. Enter moves focus through barcode, quantity, lot, serial and expiry until
 * GravaItem appends or rewrites a comma-separated line in a per-operator, per-count, per-day file
 * under Contagem. GravaLog and the Closing handler keep start and last-activity lines in
 * Config\Log.txt, while shared fields such as idOperador, iniciarInventario, nomeArqContagem and
 * codAlternativo carry state between handlers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Data;
using System.Security.Cryptography;
using Symbol.Barcode;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Inventario_Coletor {
    public partial class frmPrincipal : Form {

        #region DeviceInformation
        /// <summary>
        /// Windows CE kernel call used by GetDeviceID to read the hardware identifier; SetLastError
        /// lets the caller read the failure code through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned);
        static int METHOD_BUFFERED = 0;
        static int FILE_ANY_ACCESS = 0;
        static int FILE_DEVICE_HAL = 0x00000101;
        /// <summary>
        /// CTL_CODE layout: device type in the top 16 bits, access in bits 14-15, function number
        /// from bit 2 and method in the lowest two bits. Here 0x101 &lt;&lt; 16 gives 0x01010000
        /// and 21 &lt;&lt; 2 gives 0x54, so the code is 0x01010054.
        /// </summary>
        static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((21) << 2) | (METHOD_BUFFERED);
        /// <summary>
        /// Win32 error codes handled in GetDeviceID: the call is not available on this device, or
        /// the output buffer was too small for the identifier.
        /// </summary>
        const int ERROR_NOT_SUPPORTED = 50;
        const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Points at Config\Itens.txt while it loads; its byte length is the denominator of the
        /// progress percentage.
        /// </summary>
        static FileInfo fileInfo;
        /// <summary>
        /// length and currentPosition are the total size of Itens.txt and the running sum of the
        /// line lengths read so far; UpdateProgressBar divides one by the other.
        /// </summary>
        long length;
        long currentPosition = 0;
        /// <summary>
        /// Quantity input built in code rather than in the designer; it is placed on the count page
        /// only when Config.txt has a type 50 line, which also sets its limits, decimals and
        /// increment.
        /// </summary>
        Sansanwal.DecimalUpDownCF.DecimalUpDown txtQuantidade = new Sansanwal.DecimalUpDownCF.DecimalUpDown();

        /// <summary>
        /// qtdAutomatico is true when the quantity is prefilled with the configured increment, so
        /// Enter on the barcode skips the quantity field; when false the operator must type it.
        /// </summary>
        bool qtdAutomatico = false;
        /// <summary>
        /// usaBaseItens and separadorItens come from the type 96 line; with the base on, every
        /// barcode must be found in dt, or pass the missing-item policy, before it is counted.
        /// </summary>
        bool usaBaseItens = false;
        string separadorItens = "";
        /// <summary>
        /// coletaAuditoria is written as the last field of every count line, as 0 or 1, and is
        /// mirrored in the read-only audit checkbox.
        /// </summary>
        int coletaAuditoria = 0;
        /// <summary>
        /// usaSKU lets a code that is not found in CodBarra be searched again in CodItProd;
        /// maxLenghtSKU is read from field 3 of the type 40 line.
        /// </summary>
        bool usaSKU = false;
        int maxLenghtSKU = 0;
        /// <summary>
        /// formatoData is the date pattern from the type 20 line, used both by the expiry picker
        /// and for the timestamp written in each count line.
        /// </summary>
        string formatoData = "";
        /// <summary>
        /// demonstracao stays true unless the device serial is found in the licence table on load;
        /// in that mode GravaItem accepts at most 10 items.
        /// </summary>
        bool demonstracao = true;
        /// <summary>
        /// habilitaLogin becomes false when the type 10 line turns login off; then going back to
        /// the identification tab does not relock the count tab.
        /// </summary>
        bool habilitaLogin = true;
        /// <summary>
        /// itensNaoLocalizados is the policy for barcodes missing from the item base: 0 refuses
        /// them, 1 asks the operator, 2 accepts them silently.
        /// </summary>
        int itensNaoLocalizados = 0;
        int duplicidadeItem = 0;   // 0 = SEM VALIDACAO ; 1= PROIBE ; 2= PERGUNTA
        DataTable dt = new DataTable("Itens");  //datatable para indexar itens
        /// <summary>
        /// func supplies the value compared against stored passwords at login and the numeric check
        /// on the quantity before saving.
        /// </summary>
        Funcoes func = new Funcoes();
        /// <summary>
        /// idOperador is 0 when login is off, otherwise the numeric ID that matched a type 11 line;
        /// it prefixes count file names, log lines and count lines.
        /// </summary>
        int idOperador = 0;
        /// <summary>
        /// iniciarInventario gates the count tab: tbcInventariar_SelectedIndexChanged sends the
        /// user back to tab 0 while it is false.
        /// </summary>
        bool iniciarInventario = false;
        /// <summary>
        /// registroInicial becomes true once GravaLog finds a Log.txt line for this operator and
        /// today, and then stays true for the session; registroFinal and horaDataFinal are filled
        /// from the latest matching line.
        /// </summary>
        bool registroInicial = false;
        bool registroFinal = false;
        string horaDataFinal = "";
        /// <summary>
        /// strRegFinal is the last-activity log line held in memory; frmPrincipal_Closing appends
        /// it to Log.txt, so at most one end line is written per session.
        /// </summary>
        string strRegFinal = "";
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// nomeArqContagem names the current count file under Contagem as operator_count_date.txt;
        /// btnExcluir_Click refuses to run while it is empty.
        /// </summary>
        String nomeArqContagem = "";
        /// <summary>
        /// validaContagemDuplicidade is cleared by the duplicate checks in GravaItem when the item
        /// must not be appended, and after mode 2 has already rewritten the file, so the plain
        /// append block skips.
        /// </summary>
        Boolean validaContagemDuplicidade = true;

        /// <summary>
        /// demo counts GravaItem calls in demonstration mode; once it passes 10, validaDemo turns
        /// false and stays false until the program restarts.
        /// </summary>
        int demo = 0;
        bool validaDemo = true;

        /// <summary>
        /// codAlternativo holds the CodItProd value of the item matched in the base; it is written
        /// as field 6 of the count line and cleared after each save.
        /// </summary>
        string codAlternativo = "";
        #endregion

        #region Events
        public frmPrincipal() {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the device identifier through KernelIoControl and returns it as hex of the preset
        /// ID bytes, a dash, then hex of the platform ID bytes; preset bytes 0A FF and platform
        /// byte 01 would give "0AFF-01". The first four bytes of the buffer carry its size. When
        /// the call reports an insufficient buffer, that same slot holds the size required, so a
        /// larger buffer is allocated and the call repeated.
        /// </summary>
        private static string GetDeviceID() {
            byte[] outBuf = new byte[20];
            int bytesReturned = 0;
            bool concluido = false;
            int tamanhoBuf = outBuf.Length;
            // The size goes into the buffer's first field before each call, as the output layout
            // expects.
            BitConverter.GetBytes(tamanhoBuf).CopyTo(outBuf, 0);

            while (concluido == false) {
                if (KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, outBuf, tamanhoBuf, ref bytesReturned)) {
                    concluido = true;
                } else {
                    int erro = Marshal.GetLastWin32Error();
                    switch (erro) {
                        case ERROR_NOT_SUPPORTED:
                            throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device", new Win32Exception(erro));
                        case ERROR_INSUFFICIENT_BUFFER:
                            // On this error the first four bytes hold the size the kernel needs;
                            // the buffer is reallocated to that size, stamped with it, and the
                            // loop calls again.
                            tamanhoBuf = BitConverter.ToInt32(outBuf, 0);
                            outBuf = new byte[tamanhoBuf];
                            BitConverter.GetBytes(tamanhoBuf).CopyTo(outBuf, 0);
                            break;
                        default:
                            throw new Win32Exception(erro, "Unexpected error");
                    }
                }
            }

            // After success the header holds the offset and size of the preset ID at bytes 4 and 8
            // and those of the platform ID at bytes 12 and 16, each pair pointing into this same
            // buffer.
            int presetIdOffset = BitConverter.ToInt32(outBuf, 4);
            int presetIdSize = BitConverter.ToInt32(outBuf, 8);
            int platformIdOffset = BitConverter.ToInt32(outBuf, 12);
            int platformIdSize = BitConverter.ToInt32(outBuf, 16);

            StringBuilder sbId = new StringBuilder();
            // Each byte becomes two uppercase hex digits, so an n-byte ID yields 2n characters.
            for (int i = presetIdOffset; i < presetIdOffset + presetIdSize; i++) {
                sbId.Append(String.Format("{0:X2}", outBuf[i]));
            }
            sbId.Append("-");
            for (int i = platformIdOffset; i < platformIdOffset + platformIdSize; i++) {
                sbId.Append(String.Format("{0:X2}", outBuf[i]));
            }
            return sbId.ToString();
        }

        /// <summary>
        /// Runs the licence check, then reads Config.txt line by line, applying each line by the
        /// type code in its first field, and finally picks the panel to show. Codes that are not
        /// handled are skipped. Any parse error stops the reading, and the message names the type
        /// of the failing line through msgItem.
        /// </summary>
        private void frmPrincipal_Load(object sender, EventArgs e) {

            //VALIDACAO SERIAL/LICENSA //
            DataTable dt = new DataTable("Serie");
            dt.Columns.Add("Serie", typeof(String));

            dt.Rows.Add("LICENSED-DEVICE-ID-PLACEHOLDER");

            // A single matching row is enough to leave demonstration mode; the ID is compared as a
            // quoted literal in the filter expression.
            DataRow[] selectDtAtualiza = dt.Select("serie = '" + GetDeviceID().ToString() + "'");
            foreach (DataRow linha in selectDtAtualiza) {
                demonstracao = false;
                break;
            }

            if (demonstracao == true) {
                MessageBox.Show("Sistema não licenciado para este coletor.\n\nSerial:\n" + GetDeviceID().ToString() + "\nSerá permitida a colete de apenas 10 itens para teste.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }

            mainMenu1.Dispose();
            // Replaces the designer's fixed date with today, the same reset GravaItem applies
            // after each save.
            txtValidade.Value = DateTime.Now.Date;

            String msgItem = "";
            try {
                // An empty first entry lets each location be left blank; btnInventariar_Click
                // treats all three blank as no location chosen.
                cmbLocalizacao1.Items.Add("");
                cmbLocalizacao2.Items.Add("");
                cmbLocalizacao3.Items.Add("");

                // Config.txt is looked up in a Config folder next to the running executable, the
                // same base path used for Itens.txt, Log.txt and the Contagem folder.
                if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Config.txt")) {
                    using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Config.txt", Encoding.Default, true)) {
                        // Peek returns -1 at end of file, which ends the loop; an empty line
                        // splits into one empty field and matches no code.
                        while (sr.Peek() > 0) {
                            msgItem = "";
                            string line = null;
                            string[] split = null;
                            line = sr.ReadLine();
                            split = line.Split('|');

                            // msgItem keeps the code of the line being processed so the catch
                            // below can name it.
                            msgItem = split[0];

                            //habilita login
                            if (split[0] == "10") {
                                // 10|1 shows the login panel; any other value hides it, fixes the
                                // operator as 0 and unlocks the count tab without login.
                                if (split[1] == "1") {
                                    this.pnlLoginPrincipal.Visible = true;
                                } else {
                                    this.pnlLoginPrincipal.Visible = false;
                                    iniciarInventario = true;
                                    idOperador = 0;
                                    habilitaLogin = false;
                                }
                            }

                            //formato de data
                            if (split[0] == "20") {
                                // Field 1 picks day-first (1) or year-first (0); any other value
                                // leaves the format unset.
                                if (split[1] == "1") {
                                    this.txtValidade.CustomFormat = "dd/MM/yyyy";
                                    formatoData = "dd/MM/yyyy";
                                } else if (split[1] == "0") {
                                    this.txtValidade.CustomFormat = "yyyy/MM/dd";
                                    formatoData = "yyyy/MM/dd";
                                }
                            }

                            //código de barras
                            if (split[0] == "30") {
                                // Field 1 is the barcode caption and field 3 the maximum barcode
                                // length.
                                this.lblCodBarras.Text = split[1];
                                this.txtCodBarras.MaxLength = Convert.ToInt16(split[3]);
                            }

                            //SKU/Cod Item
                            if (split[0] == "40") {
                                if (split[1] == "1") {
                                    usaSKU = true;
                                } else {
                                    usaSKU = false;
                                }
                                maxLenghtSKU = Convert.ToInt16(split[3]);
                            }

                            //Quantidade
                            if (split[0] == "50") {
                                //configura casas decimais
                                this.txtQuantidade.CasasDecimais = MontaDecimais(Convert.ToInt16(split[4]));
                                // Type 50 fields: 1 caption, 2 minimum, 3 maximum, 4 decimal
                                // places, 5 automatic flag, 6 increment. MaximoCasas takes the
                                // digit count of the maximum text, so a maximum of 999 gives 3.
                                this.txtQuantidade.Location = new System.Drawing.Point(125, 40);
                                this.txtQuantidade.Size = new System.Drawing.Size(96, 23);
                                this.txtQuantidade.TabIndex = 1;

                                decimal valInc = Convert.ToDecimal(split[6]);

                                this.lblQtd.Text = split[1];
                                this.txtQuantidade.Minimum = Convert.ToInt16(split[2]);
                                this.txtQuantidade.Maximum = Convert.ToInt16(split[3]);
                                this.txtQuantidade.MaximoCasas = Convert.ToInt16(split[3].Length);

                                // Manual mode lowers the minimum to 0. Automatic mode prefills the
                                // value with the increment shaped by the decimals mask; an
                                // increment of 1 with 2 decimals goes through "{0:0.00}" and
                                // becomes 1.00.
                                if (split[5] == "0") {
                                    qtdAutomatico = false;
                                    this.txtQuantidade.Minimum = 0;
                                } else if (split[5] == "1") {
                                    qtdAutomatico = true;
                                    this.txtQuantidade.Value = Convert.ToDecimal(String.Format(MontaDecimais(Convert.ToInt16(split[4])), valInc));
                                }
                                // The increment is the decimal read from field 6 above, so a
                                // fractional increment such as "0.5" is kept.
                                this.txtQuantidade.Increment = valInc;
                                
                                // The quantity control is added to the count page, which is then
                                // removed and appended again; with only two pages it stays at
                                // index 1, the index every handler checks.
                                TabPage p = this.tbcInventariar.TabPages[1];
                                p.Controls.Add(this.txtQuantidade);

                                this.tbcInventariar.TabPages.RemoveAt(1);
                                this.tbcInventariar.TabPages.Add(p);
                            }

                            //validade
                            if (split[0] == "60") {
                                // Type 60: field 1 is the caption and field 2 enables (1) or
                                // disables (0) the expiry picker; a disabled picker is written as
                                // an empty expiry.
                                this.lblValidade.Text = split[1];
                                if (split[2] == "1") {
                                    this.txtValidade.Enabled = true;
                                } else if (split[2] == "0") {
                                    this.txtValidade.Enabled = false;
                                }
                            }

                            //lote
                            if (split[0] == "70") {
                                // Types 70 and 80 read their enable flag from field 4; a disabled
                                // lot or serial box is skipped when Enter moves focus forward.
                                this.lblLote.Text = split[1];
                                if (split[4] == "1") {
                                    this.txtLote.Enabled = true;
                                } else if (split[4] == "0") {
                                    this.txtLote.Enabled = false;
                                }
                            }

                            //série
                            if (split[0] == "80") {
                                this.lblSerie.Text = split[1];
                                if (split[4] == "1") {
                                    this.txtSerie.Enabled = true;
                                } else if (split[4] == "0") {
                                    this.txtSerie.Enabled = false;
                                }
                            }

                            //localizações
                            if (split[0] == "90") {
                                // Types 90, 92 and 94 set the captions of the three locations;
                                // types 91, 93 and 95 below each add one choice, in file order.
                                this.lblLocalizacao1.Text = split[1];
                            }
                            if (split[0] == "92") {
                                this.lblLocalizacao2.Text = split[1];
                            }
                            if (split[0] == "94") {
                                this.lblLocalizacao3.Text = split[1];
                            }

                            //base de itens
                            if (split[0] == "96") {
                                // Type 96: field 1 turns the item base on or off, and field 2 is
                                // stored as the item separator.
                                if (split[1] == "1") {
                                    usaBaseItens = true;
                                } else if (split[1] == "0") {
                                    usaBaseItens = false;
                                }
                                separadorItens = split[2];
                            }

                            //coleta de auditoria
                            if (split[0] == "97") {
                                if (split[1] == "0") {
                                    coletaAuditoria = 0;
                                    this.chkAuditoria.Checked = false;
                                } else if (split[1] == "1") {
                                    coletaAuditoria = 1;
                                    this.chkAuditoria.Checked = true;
                                }
                            }

                            if (split[0] == "98") {
                                // Types 98 and 99 set the policies for items missing from the base
                                // and for duplicate counts.
                                itensNaoLocalizados = Convert.ToInt16(split[1]);
                            }

                            if (split[0] == "99") {
                                duplicidadeItem = Convert.ToInt16(split[1]);
                            }

                            //Localização 1
                            if (split[0] == "91") {
                                this.cmbLocalizacao1.Items.Add(split[1]);
                            }

                            //Localização 2
                            if (split[0] == "93") {
                                this.cmbLocalizacao2.Items.Add(split[1]);
                            }

                            //Localização 3
                            if (split[0] == "95") {
                                this.cmbLocalizacao3.Items.Add(split[1]);
                            }
                        }  // laço while
                    }
                } else {
                    MessageBox.Show("O arquivo de configurações não foi localizado na pasta Config.\nO sistema será encerrado.\n\nGere-o no sistema de retaguarda e copie-o para a pasta Config no coletor de dados e abra o sistema de coleta", "Aviso");
                    // Closed once Load has returned, so the form is not disposed while it is being shown.
                    BeginInvoke((Action)Close);
                }


            } catch (Exception ex) {
                // An empty msgItem means the failure came before any line was split, for example
                // while opening the file.
                if (msgItem == "") {
                    MessageBox.Show("Ocorreu um erro na leirura do arquivo de configuração.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show("Ocorreu um erro na leirura do item tipo " + msgItem + " arquivo de configuração.\\Verifique o arquivo de configuração.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }

            // Only reached with login off, since iniciarInventario and operator 0 are set together
            // by the type 10 branch. With the base on, items load on a worker thread behind the
            // progress panel; otherwise the count panels show at once. With login on,
            // btnLogin_Click makes the same choice.
            if (usaBaseItens == true && idOperador == 0 && iniciarInventario == true) {
                try {
                    this.pnlInventarioPrincipal.Visible = false;
                    this.pnlLoginPrincipal.Visible = false;
                    this.pnlProgressBar.Visible = true;
                    // The thread keeps the form responsive while the file loads; CarregaItens
                    // later starts IndexandoItens, which shows the count panel.
                    Thread carregaItens = new Thread(new ThreadStart(CarregaItens));
                    carregaItens.Start();

                } catch (Exception ex) {
                    if (msgItem == "") {
                        MessageBox.Show("Ocorreu um erro na leirura do arquivo de configuração.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    } else {
                        MessageBox.Show("Ocorreu um erro na leirura do item tipo " + msgItem + " arquivo de configuração.\\Verifique o arquivo de configuração.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    }
                }
            } else if (usaBaseItens == false && idOperador == 0 && iniciarInventario == true) {
                this.pnlInventarioPrincipal.Visible = true;
                this.pnlLoginPrincipal.Visible = false;
                this.pnlProgressBar.Visible = false;
            }
        }

        /// <summary>
        /// Runs on its own thread after CarregaItens has replaced dt, and ends by swapping the
        /// progress panel for the count panel.
        /// </summary>
        private void IndexandoItens() {
            try {
                System.GC.Collect();
                // Every control change goes through Invoke because this method runs off the form's
                // thread.
                this.lblMensagem.Invoke((Action)(() => this.lblMensagem.Text = "Indexando itens"));

                dt.Select("codbarra = '0000000000000'");
                dt.Select("coditprod = '0000000000000'");

                this.Invoke((Action)(() => this.pnlInventarioPrincipal.Visible = true));
                this.pnlProgressBar.Invoke((Action)(() => this.pnlProgressBar.Visible = false));
            } catch (OutOfMemoryException ex) {
                MessageBox.Show("Out of Memory.");
            } catch (Exception ex) {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Worker-thread loader for Config\Itens.txt, one item per line as barcode|item
        /// code|description|quantity. Rows go into a local table that replaces the dt field only
        /// after the whole file is read, so lookups never see a half-filled table, and the progress
        /// bar advances by each line's length. A missing file leaves the base empty and shows the
        /// count panel, where txtCodBarras_KeyDown then reports the missing base.
        /// </summary>
        private void CarregaItens() {
            string msgItem = "";
            try {
                if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Itens.txt")) {
                    fileInfo = new FileInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Itens.txt");
                    length = fileInfo.Length;

                    DataTable dt = new DataTable();
                    dt.Columns.Add("CodBarra", typeof(string));
                    dt.Columns.Add("CodItProd", typeof(string));
                    dt.Columns.Add("Descricao", typeof(string));
                    dt.Columns.Add("Quantidade", typeof(string));

                    using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Itens.txt", Encoding.Default, true)) {
                        while (sr.Peek() > 0) {
                            msgItem = "";
                            string line = null;
                            string[] split = null;
                            line = sr.ReadLine();
                            split = line.Split('|');

                            // Holds the barcode of the line being read, so a failure message shows
                            // the last barcode reached.
                            msgItem = split[0];

                            // A line with fewer than four fields throws here and ends the load
                            // through the catch below.
                            dt.Rows.Add(split[0], split[1], split[2], split[3]);

                            UpdateProgressBar(line.Length);

                        }
                    }

                    // Assigned only after the full read, so a failed load leaves the previous
                    // table in place.
                    this.dt = dt;
                    Thread indexaItens = new Thread(new ThreadStart(IndexandoItens));
                    indexaItens.Start();
                } else {
                    MessageBox.Show("O arquivo Itens.txt não foi identificado na pasta Config.", "Aviso");
                    // Without the item file the count panel is still shown, with an empty base.
                    this.Invoke((Action)(() => this.pnlInventarioPrincipal.Visible = true));
                    this.pnlProgressBar.Invoke((Action)(() => this.pnlProgressBar.Visible = false));
                }
            } catch (Exception ex) {
                if (msgItem == "") {
                    MessageBox.Show("Ocorreu um erro na leirura do arquivo de itens.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show("Ultimo código de barras lido " + msgItem + " arquivo de configuração.\\Verifique o arquivo de itens.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            }
        }


        /// <summary>
        /// Scans the type 11 lines (11|id|stored password) of Config.txt for the typed ID and
        /// compares field 2 with func.EncriptaSenha of the typed password. On a match it stores the
        /// ID as idOperador and either starts the item load or shows the count panels, the same
        /// choice frmPrincipal_Load makes when login is off. The scan reads to the end of the file
        /// even after a match.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e) {

            bool idLocalizado = false;
            if (this.txtId.Text != "" && this.txtSenha.Text != "") {
                using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Config.txt", Encoding.Default, true)) {
                    while (sr.Peek() > 0) {
                        string line = null;
                        string[] split = null;
                        line = sr.ReadLine();
                        split = line.Split('|');
                        //Operador Lista
                        if (split[0] == "11") {
                            if (this.txtId.Text == split[1]) {
                                if (split[2] == func.EncriptaSenha(this.txtSenha.Text)) {
                                    idLocalizado = true;
                                    // The ID must be numeric and fit a 16-bit value; it becomes
                                    // the prefix of count file names and log lines.
                                    idOperador = Convert.ToInt16(this.txtId.Text);

                                    if (usaBaseItens == true && idOperador > 0) {
                                        this.pnlInventarioPrincipal.Visible = false;
                                        this.pnlLoginPrincipal.Visible = false;
                                        this.pnlProgressBar.Visible = true;
                                        Thread carregaItens = new Thread(new ThreadStart(CarregaItens));
                                        carregaItens.Start();
                                    } else if (usaBaseItens == false && idOperador > 0) {
                                        this.pnlInventarioPrincipal.Visible = true;
                                    }
                                }
                            }
                        }
                    }
                }

                if (idLocalizado == false) {
                    MessageBox.Show("O ID ou a senha informados estão incorretos.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                }
            } else {
                MessageBox.Show("Informe o ID do operador e a Senha.", "Avio", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Unlocks the count tab once a count number and, optionally, locations are chosen. With
        /// all three locations blank the operator must confirm first; in both paths a count of 0
        /// keeps the tab locked.
        /// </summary>
        private void btnInventariar_Click(object sender, EventArgs e) {
            if (this.cmbLocalizacao1.Text == "" && this.cmbLocalizacao2.Text == "" && this.cmbLocalizacao3.Text == "") {
                if (MessageBox.Show("Deseja prosseguir sem selecionar uma localização?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {

                    if (this.cmbContagem.Value == 0) {
                        MessageBox.Show("Uma contagem precisa ser selecionada.", "Aviso");
                        iniciarInventario = false;
                    } else {
                        // iniciarInventario is set before the tab changes so
                        // tbcInventariar_SelectedIndexChanged accepts the switch instead of
                        // bouncing back to tab 0; that handler also calls GravaLog.
                        iniciarInventario = true;
                        this.tbcInventariar.SelectedIndex = 1;
                        this.txtCodBarras.Focus();

                        // Operator 5 with count 2 gives "5_2_", then today's short date without
                        // slashes, then ".txt"; GravaItem builds the same name again before each
                        // save.
                        nomeArqContagem = idOperador.ToString() + "_" + this.cmbContagem.Value + "_" + System.DateTime.Now.ToShortDateString().Replace("/", "") + ".txt";
                    }
                }
            } else {
                if (this.cmbContagem.Value == 0) {
                    MessageBox.Show("Uma contagem precisa ser selecionada.", "Aviso");
                    iniciarInventario = false;
                } else {
                    iniciarInventario = true;

                    this.tbcInventariar.SelectedIndex = 1;
                    this.txtCodBarras.Focus();
                }
            }
        }

        /// <summary>
        /// Keeps the count tab at index 1 locked until iniciarInventario is set, and writes a log
        /// entry each time it opens. With login on, going back to the identification tab relocks
        /// it, so Inventariar must be pressed again.
        /// </summary>
        private void tbcInventariar_SelectedIndexChanged(object sender, EventArgs e) {
            if (tbcInventariar.SelectedIndex > 0) {
                if (iniciarInventario == false) {
                    // Setting the index raises this handler again with index 0, which then reaches
                    // the reset below.
                    tbcInventariar.SelectedIndex = 0;
                } else {
                    GravaLog();
                }
            }

            if (tbcInventariar.SelectedIndex == 0) {
                if (habilitaLogin == true) {
                    iniciarInventario = false;
                }
            }

        }
        #endregion
        #region Metodos

        void btnSair_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        /// <summary>
        /// Retorna string com a mascara de decimais conforme configurado
        /// </summary>
        /// <param name="casas"></param>
        /// <returns></returns>
        private string MontaDecimais(int casas) {
            // Builds a composite format string: 0 gives "{0:0}", 3 gives "{0:0.000}", and a
            // negative count falls through to an empty string.
            string itensDec = "";

            if (casas == 0) {
                itensDec = "{0:0}";
            } else if (casas > 0) {
                itensDec = "{0:0.";

                for (int i = 0; i < casas; i++) {
                    itensDec = itensDec + "0";
                }
                itensDec = itensDec + "}";
            }

            return itensDec;
        }

        private void txtQuantidade_ValueChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Keeps a start line and an end line per operator and day in Config\Log.txt, each as
        /// id|dd/MM/yyyy|HH:mm:ss. If no line for this operator and today exists yet, the current
        /// time is appended as the start line; otherwise the current time goes to strRegFinal,
        /// which frmPrincipal_Closing writes on exit. It runs when the count tab opens and after
        /// every save attempt.
        /// </summary>
        private void GravaLog() {
            // An empty file is created first so the reader below can always open it.
            if (!File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Log.txt")) {
                using (FileStream fs = File.Create(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Log.txt")) {
                }
            }

            string lineLog = null;
            using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Log.txt", Encoding.Default, true)) {
                while (sr.Peek() > 0) {
                    string[] split = null;
                    lineLog = sr.ReadLine();
                    split = lineLog.Split('|');
                    if (registroInicial == false) {
                        // A match needs both the operator and today's date, formatted with the
                        // same pattern used when writing.
                        if (split[0] == idOperador.ToString() && split[1] == String.Format("{0:dd/MM/yyyy}", DateTime.Now)) {
                            registroInicial = true;
                        }
                    }

                    if (registroInicial == true) {
                        if (split[0] == idOperador.ToString() && split[1] == String.Format("{0:dd/MM/yyyy}", DateTime.Now)) {
                            registroFinal = true;
                            horaDataFinal = split[0] + "|" + split[1] + "|" + split[2];
                        }
                    }
                }
            }
            using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Log.txt", true)) {
                // The space between date and time becomes a field separator, giving date and time
                // as the second and third fields.
                string dataHora = String.Format("{0:dd/MM/yyyy HH:mm:ss}", DateTime.Now).Replace(" ", "|");

                // registroInicial is a field, so once a match has been found later calls only
                // refresh strRegFinal.
                if (registroInicial == false) {
                    sw.WriteLine(idOperador.ToString() + "|" + dataHora);
                } else {
                    strRegFinal = idOperador.ToString() + "|" + dataHora;
                }
            }
        }

        /// <summary>
        /// Saves the entry fields as one count line of 14 comma-separated fields: operator,
        /// 'timestamp', three 'locations', 'barcode', 'item code', quantity, 'lot', 'expiry',
        /// 'serial', the constant 1, count number and audit flag. Before writing it enforces the
        /// demonstration limit and the duplicate policy, matching barcode, locations, lot, expiry
        /// and serial against lines already saved. After a save or a refused duplicate the fields
        /// are cleared and the description moves from Atual to Ultimo. Any exception is reported
        /// and the item is not counted.
        /// </summary>
        private void GravaItem() {
            // Every call in demonstration mode increments demo whatever its outcome, so the
            // eleventh call turns validaDemo off.
            if (demonstracao == true) {
                demo++;
            }
            if (demo > 10) {
                validaDemo = false;
            }


            if (validaDemo == true) {
                try {
                    validaContagemDuplicidade = true;
                    // Rebuilt on each call, so a new count number or a new day sends the line to a
                    // different file.
                    nomeArqContagem = idOperador.ToString() + "_" + this.cmbContagem.Value + "_" + System.DateTime.Now.ToShortDateString().Replace("/", "") + ".txt";

                    if (!Directory.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem")) {
                        Directory.CreateDirectory(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem");
                    }

                    // The file is created empty so the readers below can open it even for the
                    // first item.
                    if (!File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem)) {
                        using (FileStream fs = File.Create(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem)) {

                        }
                    }

                    // registros stays 0 outside demonstration mode. In that mode it counts lines
                    // up to 11: 11 or more leave it above 10 and block the save, while 10 or fewer
                    // reset it to 0 so saving goes ahead.
                    int registros = 0;
                   if (demonstracao == true) {
                        using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem, Encoding.Default, true)) {
                            while (sr.Peek() > 0) {
                                sr.ReadLine();
                                registros++;
                                if (registros > 10) {
                                    break;
                                }
                            }
                            if (registros <= 10) {
                                registros = 0;
                            }
                        }
                    }

                    if (registros == 0) {
                        if (duplicidadeItem == 1) {
                            using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem, Encoding.Default, true)) {
                                while (sr.Peek() > 0) {

                                    string line = null;
                                    string[] split = null;
                                    line = sr.ReadLine();
                                    // Fields 2 to 4 are the locations, 5 the barcode, 8 the lot, 9
                                    // the expiry and 10 the serial; quotes are stripped from the
                                    // stored side before comparing.
                                    split = line.Split(',');

                                    // A duplicate must match barcode, all three locations, lot,
                                    // expiry and serial with quotes and commas removed, as they
                                    // are written; quantity and time are ignored. Expiry counts as
                                    // empty when its picker is disabled, the same way it is written.
                                    if (split[5].Replace("'", "") == this.txtCodBarras.Text.Replace("'", "").Replace(",", "") && this.cmbLocalizacao1.Text.Replace("'", "").Replace(",", "") == split[2].Replace("'", "") && this.cmbLocalizacao2.Text.Replace("'", "").Replace(",", "") == split[3].Replace("'", "")
                                        && this.cmbLocalizacao3.Text.Replace("'", "").Replace(",", "") == split[4].Replace("'", "") && split[8].Replace("'", "") == this.txtLote.Text.Replace("'", "").Replace(",", "") && split[9].Replace("'", "") == (this.txtValidade.Enabled == false ? "" : this.txtValidade.Text)
                                        && split[10].Replace("'", "") == this.txtSerie.Text.Replace("'", "").Replace(",", "")) {
                                        MessageBox.Show("Este item já foi contado anteriormente.\nEstá proibido a contagem de itens duplicados.", "Aviso");
                                        this.txtCodBarras.Focus();
                                        validaContagemDuplicidade = false;
                                        break;
                                    }
                                }

                                // A forbidden duplicate clears the fields just as a save does, so
                                // the next scan starts clean.
                                if (validaContagemDuplicidade == false) {
                                    this.txtCodBarras.Focus();
                                    this.txtCodBarras.Text = "";
                                    if (qtdAutomatico == true) {
                                        txtQuantidade.Value = txtQuantidade.Minimum;
                                    } else {
                                        if (qtdAutomatico == false) {
                                            txtQuantidade.LimpaTxt();
                                        }
                                    }
                                    this.txtLote.Text = "";
                                    this.txtSerie.Text = "";
                                    this.txtValidade.Value = DateTime.Now.Date;
                                    this.txtUltimoItemContado.Text = this.txtItemAtual.Text;
                                    this.txtItemAtual.Text = "";
                                    codAlternativo = "";
                                }
                            }
                        }
                        if (duplicidadeItem == 2) {
                            // Mode 2 rebuilds the whole file in stringNovo from every line that
                            // does not match the current item. When the operator accepts the
                            // overwrite, the matching line is left out and the new line is added
                            // at the end.
                            StringBuilder stringNovo = new StringBuilder();
                            using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem, Encoding.Default, true)) {
                                while (sr.Peek() > 0) {

                                    string line = null;
                                    string[] split = null;
                                    line = sr.ReadLine();
                                    split = line.Split(',');

                                    if (split[5].Replace("'", "") == this.txtCodBarras.Text.Replace("'", "").Replace(",", "") && this.cmbLocalizacao1.Text.Replace("'", "").Replace(",", "") == split[2].Replace("'", "") && this.cmbLocalizacao2.Text.Replace("'", "").Replace(",", "") == split[3].Replace("'", "")
                                        && this.cmbLocalizacao3.Text.Replace("'", "").Replace(",", "") == split[4].Replace("'", "") && split[8].Replace("'", "") == this.txtLote.Text.Replace("'", "").Replace(",", "") && split[9].Replace("'", "") == (this.txtValidade.Enabled == false ? "" : this.txtValidade.Text)
                                        && split[10].Replace("'", "") == this.txtSerie.Text.Replace("'", "").Replace(",", "")) {

                                        if (MessageBox.Show("Este item já foi contado anteriormente.\n\nDeseja subscrever a contagem anterior por esta atual?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                                            validaContagemDuplicidade = false;
                                            this.txtCodBarras.Focus();
                                            this.txtCodBarras.Text = "";
                                            if (qtdAutomatico == true) {
                                                txtQuantidade.Value = txtQuantidade.Minimum;
                                            } else {
                                                if (qtdAutomatico == false) {
                                                    txtQuantidade.LimpaTxt();
                                                }
                                            }
                                            this.txtLote.Text = "";
                                            this.txtSerie.Text = "";
                                            this.txtValidade.Value = DateTime.Now.Date;
                                            this.txtUltimoItemContado.Text = this.txtItemAtual.Text;
                                            this.txtItemAtual.Text = "";
                                            codAlternativo = "";
                                        } else {
                                            validaContagemDuplicidade = true;
                                        }
                                    } else {
                                        // Each kept line is rebuilt from its 14 fields; a line
                                        // with fewer fields throws and the save is reported as
                                        // failed.
                                        stringNovo.Append(split[0] + "," + split[1] + "," + split[2] + "," + split[3] + "," + split[4] + "," + split[5] + "," + split[6] + "," + split[7] + "," + split[8] + ","
                                            + split[9] + "," + split[10] + "," + split[11] + "," + split[12] + "," + split[13] + "\n");
                                    }
                                }
                            }

                            if (validaContagemDuplicidade == true) {
                                if (this.txtCodBarras.Text != "") {
                                    if (func.ValidaNumero(txtQuantidade.Value.ToString()) == true) {
                                        string dataValidade = "";
                                        // A disabled expiry picker contributes an empty expiry
                                        // field, matching what the duplicate checks expect.
                                        if (this.txtValidade.Enabled == true) {
                                            dataValidade = this.txtValidade.Text;
                                        }
                                        // Quantity is written with a dot as decimal separator
                                        // whatever the culture, and quotes and commas are
                                        // removed from the text fields so they cannot break
                                        // the quoting or the fields.
                                        stringNovo.Append(idOperador.ToString() + ",'" + String.Format("{0:" + formatoData + " HH:mm:ss}", System.DateTime.Now) + "','" + this.cmbLocalizacao1.Text.Replace("'", "").Replace(",", "") + "','" + this.cmbLocalizacao2.Text.Replace("'", "").Replace(",", "") + "','" + this.cmbLocalizacao3.Text.Replace("'", "").Replace(",", "")
                                                + "','" + this.txtCodBarras.Text.Replace("'", "").Replace(",", "") + "','" + codAlternativo.Replace(",", "") + "'," + txtQuantidade.Value.ToString().Replace(",", ".") + ",'" + this.txtLote.Text.Replace("'", "").Replace(",", "") + "','" + dataValidade + "','" + this.txtSerie.Text.Replace("'", "").Replace(",", "") + "',"
                                            + "1," + this.cmbContagem.Value + "," + this.coletaAuditoria + "\n");

                                        // The file is rewritten only once the new line is
                                        // built, so a refused or failed save keeps the
                                        // earlier count.
                                        using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem, false, Encoding.Default)) {
                                            sw.Write(stringNovo.ToString());
                                        }

                                        this.txtCodBarras.Focus();
                                        this.txtCodBarras.Text = "";
                                        if (qtdAutomatico == true) {
                                            txtQuantidade.Value = txtQuantidade.Minimum;
                                        } else {
                                            if (qtdAutomatico == false) {
                                                txtQuantidade.LimpaTxt();
                                            }
                                        }
                                        this.txtLote.Text = "";
                                        this.txtSerie.Text = "";
                                        this.txtValidade.Value = DateTime.Now.Date;
                                        this.txtUltimoItemContado.Text = this.txtItemAtual.Text;
                                        this.txtItemAtual.Text = "";
                                        codAlternativo = "";

                                        // Cleared after the rewrite so the append block below does
                                        // not add the same line a second time.
                                        validaContagemDuplicidade = false;
                                    } else {
                                        MessageBox.Show("O campo Quantidade não pode ser vazio e deve ser numérico.", "Aviso");
                                        validaContagemDuplicidade = false;
                                    }
                                } else {
                                    MessageBox.Show("O campo código de barras deve ser preenchido.", "Aviso");
                                    validaContagemDuplicidade = false;
                                }
                            }
                        }

                        // Plain append, used for every duplicate policy except 2 unless mode 1
                        // refused the item; by this point mode 2 always leaves the flag false.
                        if (validaContagemDuplicidade == true) {
                            using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem, true, Encoding.Default)) {
                                if (this.txtCodBarras.Text != "") {
                                    if (func.ValidaNumero(txtQuantidade.Value.ToString()) == true) {
                                        string dataValidade = "";
                                        if (this.txtValidade.Enabled == true) {
                                            dataValidade = this.txtValidade.Text;
                                        }
                                        // Operator 5, location A1, barcode 7891234567890, item
                                        // code 123, quantity 2.5, lot L1, no expiry or serial,
                                        // count 2 and no audit give
                                        // 5,'<timestamp>','A1','','','7891234567890','123',2.5,'L1','','',1,2,0.
                                        sw.WriteLine(idOperador.ToString() + ",'" + String.Format("{0:" + formatoData + " HH:mm:ss}", System.DateTime.Now) + "','" + this.cmbLocalizacao1.Text.Replace("'", "").Replace(",", "") + "','" + this.cmbLocalizacao2.Text.Replace("'", "").Replace(",", "") + "','" + this.cmbLocalizacao3.Text.Replace("'", "").Replace(",", "")
                                                + "','" + this.txtCodBarras.Text.Replace("'", "").Replace(",", "") + "','" + codAlternativo.Replace(",", "") + "'," + txtQuantidade.Value.ToString().Replace(",", ".") + ",'" + this.txtLote.Text.Replace("'", "").Replace(",", "") + "','" + dataValidade + "','" + this.txtSerie.Text.Replace("'", "").Replace(",", "") + "',"
                                            + "1," + this.cmbContagem.Value + "," + this.coletaAuditoria);


                                        this.txtCodBarras.Focus();
                                        this.txtCodBarras.Text = "";
                                        if (qtdAutomatico == true) {
                                            txtQuantidade.Value = txtQuantidade.Minimum;
                                        } else {
                                            if (qtdAutomatico == false) {
                                                txtQuantidade.LimpaTxt();
                                            }
                                        }
                                        this.txtLote.Text = "";
                                        this.txtSerie.Text = "";
                                        this.txtValidade.Value = DateTime.Now.Date;
                                        this.txtUltimoItemContado.Text = this.txtItemAtual.Text;
                                        this.txtItemAtual.Text = "";
                                        codAlternativo = "";
                                    } else {
                                        MessageBox.Show("O campo Quantidade não pode ser vazio e deve ser numérico.", "Aviso");
                                    }
                                } else {
                                    MessageBox.Show("O campo código de barras deve ser preenchido.", "Aviso");
                                }
                            }
                        }
                        // Runs after every attempt that passed the demonstration check, refreshing
                        // the last-activity time held for Log.txt.
                        GravaLog();
                    } else {
                        // In demonstration mode a file that already holds more than 10 lines
                        // blocks the save even while demo itself is 10 or less.
                        MessageBox.Show("No modo de demonstração é permitido a coleta de apenas 10 itens.");
                    }
                } catch (Exception ex) {
                    MessageBox.Show("Ocorreu um erro na gravação do item no arquivo de contagem.\nO item não foi gravado.", "Aviso");
                }
            } else {
                if (demo > 10) {
                    MessageBox.Show("No modo de demonstração é permitido a coleta de apenas 10 itens.");
                }
            }
        }
        #endregion

        /// <summary>
        /// On Enter, checks the barcode and moves on. With the item base on, it searches CodBarra
        /// and then, when usaSKU is set, CodItProd, applies the missing-item policy and shows the
        /// description. Focus then goes to the quantity when it is typed by hand, or to the first
        /// enabled of lot, serial and expiry, and with none enabled the item is saved at once.
        /// </summary>
        private void txtCodBarras_KeyDown(object sender, KeyEventArgs e) {
            bool valida = true;
            if (e.KeyCode == Keys.Enter) {
                if (this.txtCodBarras.Text == "") {
                    MessageBox.Show("Um código de barras deve ser informado.", "Aviso");
                    txtCodBarras.Focus();
                } else {
                    //VALIDACAO BASE ITENS//
                    if (usaBaseItens == true) {

                        if (dt.Rows.Count > 0) {
                            // Single quotes are doubled so the typed code stays one literal in the
                            // filter expression.
                            DataRow[] select = dt.Select("codbarra = '" + this.txtCodBarras.Text.Replace("'", "''") + "'");

                            if (usaSKU == true && select.Length < 1) {
                                select = dt.Select("CodItProd = '" + this.txtCodBarras.Text.Replace("'", "''") + "'");
                            }

                            if (select.Length < 1) {
                                // Policy 0 refuses the item, policy 1 asks with No as the default,
                                // and policy 2 accepts it.
                                if (itensNaoLocalizados == 0) {
                                    MessageBox.Show("Este item não foi localizado na relação de itens carragadas no coletor.\n\nEste item não pode ser coletado.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                                    valida = false;
                                }
                                if (itensNaoLocalizados == 1) {
                                    if (MessageBox.Show("Item não localizado na relação de itens carragadas no coletor.\n\nDeseja fazer a contagem deste item?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                                        valida = true;
                                    } else {
                                        valida = false;
                                        this.txtCodBarras.Text = "";
                                        this.txtCodBarras.Focus();
                                    }
                                }
                                if (itensNaoLocalizados == 2) {
                                    valida = true;
                                }
                            }

                            if (valida == true) {
                                // With more than one match the last row wins; descriptions over 25
                                // characters are cut to 25 to fit the label.
                                foreach (DataRow linha in select) {
                                    // Column 2 is the description and column 1 the item code, in
                                    // the column order CarregaItens creates.
                                    String desc = linha[2].ToString();

                                    if (desc.Length > 25) {
                                        desc = desc.Substring(0, 25);
                                    }
                                    this.txtItemAtual.Text = desc;
                                    codAlternativo = linha[1].ToString();
                                }

                                if (qtdAutomatico == false) {
                                    this.txtQuantidade.LimpaTXT = true;
                                    this.txtQuantidade.Focus();
                                } else if (qtdAutomatico == true) {
                                    if (this.txtLote.Enabled == true) {
                                        this.txtLote.Focus();
                                    } else if (this.txtSerie.Enabled == true) {
                                        this.txtSerie.Focus();
                                    } else if (this.txtValidade.Enabled == true) {
                                        this.txtValidade.Focus();
                                    } else {
                                        GravaItem();
                                    }
                                }
                            } else {
                                this.txtCodBarras.Text = "";
                                this.txtCodBarras.Focus();
                            }
                        } else {
                            // Reached when the base is on but dt has no rows, as when Itens.txt
                            // was missing or empty.
                            MessageBox.Show("O arquivo de configurações está configurado para utilizar base de itens, porém a mesma não foi localizada.\n\nFeche o sistema, copie a base de dados para o coletor de dados e reinicie o sistema.\nOu desmarque no arquivo de configurações para que não utilize base de dados de itens.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        }
                    } else if (usaBaseItens == false) {
                        if (qtdAutomatico == false) {
                            this.txtQuantidade.Focus();
                        } else if (qtdAutomatico == true) {
                            if (this.txtLote.Enabled == true) {
                                this.txtLote.Focus();
                            } else if (this.txtSerie.Enabled == true) {
                                this.txtSerie.Focus();
                            } else if (this.txtValidade.Enabled == true) {
                                this.txtValidade.Focus();
                            } else {
                                GravaItem();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With KeyPreview on, the form sees each key before the focused control. On the count tab,
        /// Enter from any control but the barcode box moves to the first enabled of lot, serial and
        /// expiry, or saves when none is enabled; this is how Enter in the quantity control moves
        /// on.
        /// </summary>
        private void frmPrincipal_KeyDown(object sender, KeyEventArgs e) {
            if (this.tbcInventariar.SelectedIndex == 1) {
                if (e.KeyCode == Keys.Enter) {
                    if (this.txtCodBarras.Focused == false) {
                        if (this.txtCodBarras.Text != "") {
                            if (this.txtLote.Enabled == true) {
                                this.txtLote.Focus();
                            } else if (this.txtSerie.Enabled == true) {
                                this.txtSerie.Focus();
                            } else if (this.txtValidade.Enabled == true) {
                                this.txtValidade.Focus();
                            } else {
                                GravaItem();
                            }

                        } else {
                            MessageBox.Show("Um código de barras deve ser informado.", "Avsio");
                            this.txtCodBarras.Focus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the lot box moves to serial, then expiry, whichever is enabled first; with
        /// neither enabled, the item is saved when a barcode is present.
        /// </summary>
        private void txtLote_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                if (this.txtSerie.Enabled == true) {
                    this.txtSerie.Focus();
                } else if (this.txtValidade.Enabled == true) {
                    this.txtValidade.Focus();
                } else {
                    if (this.txtCodBarras.Text != "" && txtQuantidade.Value.ToString() != "") {
                        GravaItem();
                    }
                }
            }
        }

        /// <summary>
        /// Enter in the serial box moves to the expiry picker when it is enabled, otherwise saves
        /// when a barcode is present.
        /// </summary>
        private void txtSerie_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                if (this.txtValidade.Enabled == true) {
                    this.txtValidade.Focus();
                } else {
                    if (this.txtCodBarras.Text != "" && txtQuantidade.Value.ToString() != "") {
                        GravaItem();
                    }
                }
            }
        }

        /// <summary>
        /// The expiry picker is the last field in the chain, so Enter here saves when a barcode is
        /// present.
        /// </summary>
        private void txtValidade_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                if (this.txtCodBarras.Text != "" && txtQuantidade.Value.ToString() != "") {
                    GravaItem();
                }
            }
        }

        private void txtCodBarras_LostFocus(object sender, EventArgs e) {

        }

        /// <summary>
        /// Asks for confirmation with No as the default. On Yes it appends the held end line to
        /// Log.txt; when GravaLog ran only once in the session, strRegFinal is still empty and no
        /// end line is added.
        /// </summary>
        private void frmPrincipal_Closing(object sender, CancelEventArgs e) {
            if (MessageBox.Show("Deseja realmente sair do Sistema de Inventario?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) {
                e.Cancel = true;
            } else {
                using (StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Config\\Log.txt", true)) {
                    if (strRegFinal != "") {
                        sw.WriteLine(strRegFinal);
                    }
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// Called from the loader thread with each line's character count; the percentage is the
        /// running total over the file's byte length, so 250 of 1000 gives 25. The bar is changed
        /// only through Invoke, and a call made on the form's own thread changes nothing.
        /// </summary>
        void UpdateProgressBar(int lineLength) {
            currentPosition += lineLength;
            if (this.progressBar1.InvokeRequired) {
                this.progressBar1.Invoke((Action)(() => this.progressBar1.Value = (int)(((decimal)currentPosition / (decimal)length) * 100)));
            }
        }

        /// <summary>
        /// Removes the last line of the current count file after confirmation. It reads the file
        /// twice, first to count lines and then to copy all but the last into sb, and replaces the
        /// file with that text; with three lines the first two are kept. The Ultimo label is
        /// cleared, and the entry fields are left as they are.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e) {
            if(nomeArqContagem != ""){
                if (MessageBox.Show("Deseja realmente excluir o ultimo item registrado no arquivo de contagem?\n\nEsta operação não poderá ser desfeita", "Atenção!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    try {
                        StringBuilder sb = new StringBuilder();
                        int i = 0;
                        int regTotal = 0;
                        string strLine = null;
                        StreamReader objstream = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem);

                        while (objstream.Peek() > 0) {
                            objstream.ReadLine();
                            regTotal++;
                        }
                        objstream.Close();
                        objstream.Dispose();

                        if (regTotal > 0) {
                            objstream = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem);
                            while (objstream.Peek() > 0) {
                                strLine = objstream.ReadLine();
                                i++;
                                if (i < regTotal) {
                                    sb.AppendLine(strLine);
                                }
                            }
                            objstream.Close();
                            objstream.Dispose();

                            // The file is deleted and recreated empty before being written, so a
                            // failure after the delete ends in the catch below.
                            File.Delete(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem);
                            File.Create(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem).Close();
                            StreamWriter strWriter = new StreamWriter(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Contagem\\" + nomeArqContagem);
                            strWriter.Write(sb.ToString());
                            strWriter.Close();
                            strWriter.Dispose();

                            MessageBox.Show("Item apagado com sucesso!!", "Item apagado");
                            this.txtCodBarras.Focus();
                            this.txtUltimoItemContado.Text = "";
                        } else {
                            MessageBox.Show("Não existem registros para serem apagados.", "Arquivo sem registros");
                        }

                    } catch (Exception ex) {
                        MessageBox.Show("Ocorreu um erro na tentativa de apagar o ultimo item do arquivo de contagem.\nInforme este erro ao TI para correção manual do arquivo."); 
                    }
                }
            }else{
                MessageBox.Show("O arquivo de contagem não foi localizado ou não foi identificado um item para ser excluído.\nEfetue uma contagem para utilizar esta funcionalidade.", "Aviso"); 
            }
        }

        /// <summary>
        /// Enter in the ID box moves to the password, and Enter there moves to the Login button.
        /// </summary>
        private void txtId_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.txtSenha.Focus();
            }
        }

        private void txtSenha_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.btnLogin.Focus();
            }
        }

        /// <summary>
        /// While the expiry picker has focus the Symbol reader's actions are disabled, and
        /// LostFocus re-enables them; any error from the reader is ignored.
        /// </summary>
        private void txtValidade_GotFocus(object sender, EventArgs e) {
            try {
                Reader leitor = new Reader();
                leitor.Actions.Disable();
            } catch (Exception ex) { }
        }

        private void txtValidade_LostFocus(object sender, EventArgs e) {
            try {
                Reader leitor = new Reader();
                leitor.Actions.Enable();
            } catch (Exception ex) { }
        }

    }

}
