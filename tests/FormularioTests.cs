/*
 * xUnit tests that drive frmPrincipal through its private fields and handlers by reflection,
 * against Config.txt and Itens.txt written next to the test assembly. Each test calls Abre to
 * rewrite those files, clear Log.txt and the Contagem folder and show a fresh form, then usually
 * Inicia to start count 1 at D01, and Le or Enter to feed codes and Enter keys. A WinForms timer
 * started in the constructor answers every open dialog with Yes and stores its text in mensagens,
 * which the assertions read afterwards. Contagem returns the lines of the single count file so
 * rows can be checked field by field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sansanwal.DecimalUpDownCF;
using Symbol.Barcode;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Inventario_Coletor.Tests {
    /// <summary>
    /// Cada teste abre o frmPrincipal como Program.Main, com o Config.txt e o Itens.txt que grava ao
    /// lado do assembly, e chama os controles e eventos privados do formulário por reflexão. Um
    /// Timer responde às MessageBox, que no Mono são formulários em Application.OpenForms.
    /// </summary>
    public class FormularioTests : IDisposable {
        /// <summary>
        /// Includes Public and Static as well, so Campo, Chama and the key-press lookup find a
        /// member whatever its visibility or kind.
        /// </summary>
        const BindingFlags Privado = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Expected result of Funcoes.EncriptaSenha("1234"), as the last test asserts; used as the
        /// stored password for user 7.
        /// </summary>
        const string Senha1234 = "81-DC-9B-DB-52-D0-4D-C2-00-36-DB-D8-31-3E-D0-55";
        /// <summary>
        /// Base configuration, one line per type keyed by the first field; Abre swaps lines of the
        /// same type for the ones a test passes.
        /// </summary>
        const string Configuracao = "10|0\n20|1\n30|Código|1|20\n40|1|1|20\n50|Qtd|0|9999|2|1|1\n60|Validade|0\n70|Lote|1|20|0\n80|Série|1|20|0\n91|D01\n96|1|;\n98|0\n99|0";
        static readonly string pasta = Path.GetDirectoryName(typeof(frmPrincipal).Assembly.Location);
        static readonly string arqLog = Path.Combine(pasta, "Config", "Log.txt");

        frmPrincipal form;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        List<string> mensagens = new List<string>();

        /// <summary>
        /// The invariant culture makes the decimal separator '.', so quantities are written as
        /// "0.50" and DecimalUpDown checks for '.' when limiting digits.
        /// </summary>
        public FormularioTests() {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Being a WinForms timer, it only ticks while messages are pumped: inside a modal
            // dialog's loop, DoEvents or Application.Run.
            timer.Interval = 50;
            timer.Tick += Responde;
            timer.Start();
        }

        public void Dispose() {
            form?.Dispose();
            timer.Dispose();
        }

        void Responde(object sender, EventArgs e) {
            foreach (Form caixa in Application.OpenForms.Cast<Form>().ToList()) {
                // Skips the main form and dialogs already answered, so each dialog is recorded
                // once even if it stays open across ticks.
                if (caixa != form && caixa.DialogResult == DialogResult.None) {
                    // Reads the dialog text from the private field msgbox_text of the message box
                    // form.
                    mensagens.Add((string)caixa.GetType().GetField("msgbox_text", Privado).GetValue(caixa));
                    // Yes also accepts every confirmation, such as proceeding without a location,
                    // overwriting a duplicate or leaving.
                    caixa.DialogResult = DialogResult.Yes;
                }
            }
        }

        /// <summary>
        /// Abre o formulário com a configuração base, cujas linhas do mesmo tipo das dadas são trocadas
        /// por elas; com null, não há Config.txt.
        /// </summary>
        void Abre(params string[] linhas) {
            string config = Path.Combine(pasta, "Config", "Config.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(config));
            File.Delete(config);
            if (linhas != null) {
                // Example: Abre("10|1") drops "10|0" and appends "10|1"; Abre() with no arguments
                // keeps the base unchanged.
                File.WriteAllLines(config, Configuracao.Split('\n').Where(l => !linhas.Any(n => n.Split('|')[0] == l.Split('|')[0])).Concat(linhas));
            }
            // Two items; the second description is longer than the last-item label shows.
            File.WriteAllText(Path.Combine(pasta, "Config", "Itens.txt"), "7891000100103|1001|ARROZ|10\n7891000200206|1002|FEIJAO CARIOCA TIPO 1 PACOTE 1KG|5\n");
            // Deleting the log and the Contagem folder makes the file checks see only rows written
            // by the current form.
            File.Delete(arqLog);
            if (Directory.Exists(Path.Combine(pasta, "Contagem"))) {
                Directory.Delete(Path.Combine(pasta, "Contagem"), true);
            }
            // Disposing the previous form before creating another keeps it out of
            // Application.OpenForms, where Responde would otherwise answer it.
            form?.Dispose();
            mensagens.Clear();
            form = new frmPrincipal();
            form.Show();
        }

        /// <summary>
        /// Espera a base de itens e inicia a contagem 1 na localização D01.
        /// </summary>
        void Inicia() {
            // Waits until the progress panel hides, meaning the item base has loaded.
            Espera(() => !Campo<Panel>("pnlProgressBar").Visible);
            Campo<NumericUpDown>("cmbContagem").Value = 1;
            Campo<ComboBox>("cmbLocalizacao1").Text = "D01";
            // Handlers are invoked with a null sender; only the event arguments matter to them.
            Chama("btnInventariar_Click", null, EventArgs.Empty);
        }

        void Entra(string senha) {
            Campo<TextBox>("txtId").Text = "7";
            Campo<TextBox>("txtSenha").Text = senha;
            Chama("btnLogin_Click", null, EventArgs.Empty);
        }

        void Le(string codigo) {
            Campo<TextBox>("txtCodBarras").Text = codigo;
            Enter("txtCodBarras_KeyDown");
        }

        T Campo<T>(string nome) {
            return (T)typeof(frmPrincipal).GetField(nome, Privado).GetValue(form);
        }

        void Chama(string metodo, params object[] args) {
            typeof(frmPrincipal).GetMethod(metodo, Privado).Invoke(form, args);
        }

        void Enter(string metodo) {
            // Simulates an Enter key on the named KeyDown handler.
            Chama(metodo, null, new KeyEventArgs(Keys.Enter));
        }

        void Espera(Func<bool> condicao) {
            // Up to 1000 rounds of 10 ms, about ten seconds, pumping messages so background work
            // and the timer can run; the final assert fails the test instead of hanging.
            for (int i = 0; i < 1000 && !condicao(); i++) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condicao());
        }

        string[] Contagem() {
            string dir = Path.Combine(pasta, "Contagem");
            // Single throws if more than one count file exists; with no folder nothing has been
            // recorded yet.
            return Directory.Exists(dir) ? File.ReadAllLines(Directory.GetFiles(dir).Single()) : new string[0];
        }

        [Fact]
        public void Inicio_LeDeviceIdSemLicencaEAplicaConfig() {
            Abre("10|1", "30|EAN|1|13", "90|Depósito", "91|D02");
            // With type 10 set to 1 the only dialog is the serial, two hex groups joined by a
            // dash.
            Assert.Matches("Serial:\n[0-9A-F]+-[0-9A-F]+\n", mensagens.Single());
            Assert.True(Campo<bool>("demonstracao"));
            Assert.Equal("EAN", Campo<Label>("lblCodBarras").Text);
            Assert.Equal(13, Campo<TextBox>("txtCodBarras").MaxLength);
            Assert.Equal("Depósito", Campo<Label>("lblLocalizacao1").Text);
            // Type 91 replaced D01, so the list holds an empty entry plus D02.
            Assert.Equal(new object[] { "", "D02" }, Campo<ComboBox>("cmbLocalizacao1").Items.Cast<object>());
            Assert.True(Campo<Panel>("pnlLoginPrincipal").Visible);
        }

        [Fact]
        public void Inicio_SemConfigAvisaEFecha() {
            Abre(null);
            Espera(() => !form.Visible);
            // Index 1 because another dialog is recorded before the not-found warning.
            Assert.Contains("não foi localizado", mensagens[1]);
        }

        [Fact]
        public void Login_SenhaCertaAbreInventarioSemAbaDeItensErradaOuVaziaRecusa() {
            Abre("10|1", "11|7|" + Senha1234, "96|0");
            // Empty ID and password are refused before any check.
            Chama("btnLogin_Click", null, EventArgs.Empty);
            Assert.StartsWith("Informe o ID", mensagens.Last());
            Entra("4321");
            Assert.Contains("incorretos", mensagens.Last());
            Assert.False(Campo<Panel>("pnlInventarioPrincipal").Visible);
            Entra("1234");
            Assert.True(Campo<Panel>("pnlInventarioPrincipal").Visible);
            Campo<TabControl>("tbcInventariar").SelectedIndex = 1;
            // The test expects the item tab to be refused while no count is active.
            Assert.Equal(0, Campo<TabControl>("tbcInventariar").SelectedIndex);
        }

        [Fact]
        public void BaseDeItens_CarregaAposLoginOuNoInicioSemLogin() {
            Abre("10|1", "11|7|" + Senha1234);
            Entra("1234");
            Espera(() => !Campo<Panel>("pnlProgressBar").Visible && Campo<Panel>("pnlInventarioPrincipal").Visible);
            // The panel is read on the test thread after loading finishes, and no invoke is
            // required there.
            Assert.False(Campo<Panel>("pnlInventarioPrincipal").InvokeRequired);
            Assert.Equal(2, Campo<DataTable>("dt").Rows.Count);
            // With type 10 set to 0 the item base loads at start without a login.
            Abre("10|0");
            Espera(() => !Campo<Panel>("pnlProgressBar").Visible && Campo<Panel>("pnlInventarioPrincipal").Visible);
            Assert.Equal(2, Campo<DataTable>("dt").Rows.Count);
        }

        [Fact]
        public void Contagem_ZeroRecusadaUmAbreItensEGravaLog() {
            Abre();
            Espera(() => Campo<Panel>("pnlInventarioPrincipal").Visible);
            TabControl abas = Campo<TabControl>("tbcInventariar");
            Chama("btnInventariar_Click", null, EventArgs.Empty);
            // The first recorded dialog is skipped; the location prompt is answered Yes, then
            // count 0 is refused.
            Assert.Equal(new[] { "Deseja prosseguir sem selecionar uma localização?", "Uma contagem precisa ser selecionada." }, mensagens.Skip(1));
            Assert.Equal(0, abas.SelectedIndex);
            Campo<NumericUpDown>("cmbContagem").Value = 1;
            Chama("btnInventariar_Click", null, EventArgs.Empty);
            Assert.Equal(1, abas.SelectedIndex);
            // One log line: 0, date dd/MM/yyyy and time HH:mm:ss separated by pipes.
            Assert.Matches(@"^0\|\d\d/\d\d/\d{4}\|\d\d:\d\d:\d\d$", File.ReadAllLines(arqLog).Single());
        }

        [Fact]
        public void CodigoDeBarras_BuscaPorCodigoEPorItemEDesconhecidoBloqueadoOuAceito() {
            Abre();
            Inicia();
            Le("");
            Assert.Contains("Um código de barras deve ser informado", mensagens.Last());
            Le("999");
            Assert.Contains("não pode ser coletado", mensagens.Last());
            Le("7891000200206");
            // The label keeps 25 characters: "FEIJAO CARIOCA TIPO 1 PAC".
            Assert.Equal("FEIJAO CARIOCA TIPO 1 PAC", Campo<Label>("txtUltimoItemContado").Text);
            Le("1001");
            // Fields 5 and 6 hold the code read and the item code; reading an item code stores it
            // in both.
            Assert.Equal(new[] { "'7891000200206','1002'", "'1001','1001'" }, Contagem().Select(l => string.Join(",", l.Split(',').Skip(5).Take(2))));
            Abre("98|2");
            Inicia();
            Le("999");
            // With type 98 set to 2 an unknown code is stored with an empty item code.
            Assert.Contains("'999',''", Contagem().Single());
        }

        [Fact]
        public void Quantidade_AutomaticaComDecimaisEDigitadaLimpaAposGravar() {
            Abre("50|Qtd|0|9999|2|1|0.5");
            Inicia();
            DecimalUpDown qtd = Campo<DecimalUpDown>("txtQuantidade");
            Assert.Equal(0.5m, qtd.Increment);
            Le("1001");
            // The last field of type 50 becomes the increment, recorded automatically with two
            // decimals in field 7.
            Assert.Equal("0.50", Contagem().Single().Split(',')[7]);

            Abre("50|Qtd|1|99|0|0|1");
            Inicia();
            qtd = Campo<DecimalUpDown>("txtQuantidade");
            qtd.Text = "5";
            Le("1001");
            MethodInfo tecla = typeof(DecimalUpDown).GetMethod("OnTextBoxKeyPress", Privado);
            // The first key after a read clears the box before the digit is typed.
            tecla.Invoke(qtd, new object[] { null, new KeyPressEventArgs('9') });
            Assert.Equal("", qtd.Text);
            qtd.Text = "99";
            KeyPressEventArgs alemDoMaximo = new KeyPressEventArgs('1');
            tecla.Invoke(qtd, new object[] { null, alemDoMaximo });
            // The test expects a third integer digit to be refused once the box already shows
            // "99".
            Assert.True(alemDoMaximo.Handled);
            Enter("frmPrincipal_KeyDown");
            // Enter on the form records the typed quantity, then the box is emptied for the next
            // item.
            Assert.Equal("99", Contagem().Single().Split(',')[7]);
            Assert.Equal("", qtd.Text);
        }

        [Fact]
        public void Enter_PassaPorLoteSerieEValidadeComLeitorDesligadoEGrava() {
            Abre("60|Validade|1", "70|Lote|1|20|1", "80|Série|1|20|1");
            Inicia();
            Le("1001");
            Campo<TextBox>("txtLote").Text = "L1";
            Enter("txtLote_KeyDown");
            Campo<TextBox>("txtSerie").Text = "S1";
            Enter("txtSerie_KeyDown");
            Application.DoEvents();
            // After the series the reader is disabled while the validity date is entered; DoEvents
            // lets pending messages run first.
            Assert.False(ReaderActions.Habilitado);
            Enter("txtValidade_KeyDown");
            Application.DoEvents();
            Assert.True(ReaderActions.Habilitado);
            // Fields 8 to 10 are lot, validity date (today by default) and series.
            Assert.Equal("'L1','" + DateTime.Now.ToString("dd/MM/yyyy") + "','S1'", string.Join(",", Contagem().Single().Split(',').Skip(8).Take(3)));
        }

        [Fact]
        public void Gravacao_LinhaDe14CamposDuplicidadeELimiteDemo() {
            Abre("99|1");
            Inicia();
            Le("1001");
            Le("1001");
            // A single 14-field row; with type 99 set to 1 the repeated read adds nothing.
            Assert.Matches(@"^0,'\d\d/\d\d/\d{4} \d\d:\d\d:\d\d','D01','','','1001','1001',1.00,'','','',1,1,0$", Contagem().Single());
            Assert.Contains("proibido", mensagens.Last());

            Abre("99|2", "50|Qtd|0|9999|0|0|1");
            Inicia();
            Le("1001");
            Campo<DecimalUpDown>("txtQuantidade").Text = "4";
            Enter("frmPrincipal_KeyDown");
            Le("1001");
            Campo<DecimalUpDown>("txtQuantidade").Text = "6";
            Enter("frmPrincipal_KeyDown");
            // With type 99 set to 2 the overwrite prompt is answered Yes, so 6 replaces 4 in the
            // same row.
            Assert.Contains("subscrever", mensagens.Last());
            Assert.Equal("6", Contagem().Single().Split(',')[7]);
            // Calling GravaItem with no pending read is refused and leaves the file unchanged.
            Chama("GravaItem");
            Assert.Contains("deve ser preenchido", mensagens.Last());
            Assert.Equal("6", Contagem().Single().Split(',')[7]);

            Abre("98|2");
            Inicia();
            for (int i = 1; i <= 11; i++) {
                Le("X" + i);
            }
            // Eleven unknown codes are accepted one by one, but rows stop at 10.
            Assert.Equal(10, Contagem().Length);
            Assert.Contains("apenas 10 itens", mensagens.Last());
        }

        [Fact]
        public void ExcluirUltimo_RemoveSoAUltimaLinha() {
            Abre();
            Inicia();
            Le("1001");
            string primeira = Contagem()[0];
            Le("1002");
            Chama("btnExcluir_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { primeira }, Contagem());
        }

        [Fact]
        public void Sair_ConfirmaEGravaRegistroFinalNoLog() {
            Abre();
            Inicia();
            Le("1001");
            // Posted so the click runs inside Application.Run, which returns once the confirmed
            // exit closes the form.
            form.BeginInvoke((Action)(() => Chama("btnSair_Click", null, EventArgs.Empty)));
            Application.Run(form);
            Assert.Contains("Deseja realmente sair", mensagens.Last());
            // The start of the count and the exit each add one log line.
            Assert.Equal(2, File.ReadAllLines(arqLog).Length);
        }

        [Fact]
        public void Funcoes_EncriptaSenhaEValidaNumero() {
            Type tipo = typeof(frmPrincipal).Assembly.GetType("Inventario_Coletor.Funcoes");
            // Passing true allows a non-public constructor.
            object func = Activator.CreateInstance(tipo, true);
            Assert.Equal(Senha1234, tipo.GetMethod("EncriptaSenha").Invoke(func, new object[] { "1234" }));
            Assert.Equal(false, tipo.GetMethod("ValidaNumero").Invoke(func, new object[] { "abc" }));
            // "1.5" parses as a number under the invariant culture set in the constructor.
            Assert.Equal(true, tipo.GetMethod("ValidaNumero").Invoke(func, new object[] { "1.5" }));
        }
    }
}
