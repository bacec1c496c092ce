using System;
using System.Globalization;
using System.Windows.Forms;

namespace Sansanwal.DecimalUpDownCF {
    /// <summary>
    /// Caixa de quantidade: um NumericUpDown que mostra o valor com as casas decimais da máscara
    /// configurada, limita os dígitos inteiros digitados e pode ser esvaziada para a próxima leitura.
    /// </summary>
    public class DecimalUpDown : NumericUpDown {
        /// <summary>
        /// Máscara montada por MontaDecimais, como "{0:0.00}": os zeros após o ponto são as casas
        /// decimais mostradas.
        /// </summary>
        public string CasasDecimais {
            set {
                int ponto = value.IndexOf('.');
                this.DecimalPlaces = ponto < 0 ? 0 : value.Length - ponto - 2;
            }
        }

        /// <summary>
        /// Quantidade máxima de dígitos inteiros que podem ser digitados.
        /// </summary>
        public int MaximoCasas { get; set; }

        /// <summary>
        /// Quando verdadeiro, a próxima tecla digitada substitui o que a caixa mostra.
        /// </summary>
        public bool LimpaTXT { get; set; }

        /// <summary>
        /// Esvazia a caixa para a próxima quantidade; até que algo seja digitado o valor é o mínimo.
        /// </summary>
        public void LimpaTxt() {
            this.Value = this.Minimum;
            this.Controls[1].Text = "";
        }

        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e) {
            if (LimpaTXT == true && !Char.IsControl(e.KeyChar)) {
                LimpaTXT = false;
                LimpaTxt();
            }
            if (Char.IsDigit(e.KeyChar) && this.Text.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) < 0 && this.Text.Length >= MaximoCasas) {
                e.Handled = true;
            }
            base.OnTextBoxKeyPress(source, e);
        }
    }
}
