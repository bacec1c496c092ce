using System;
using System.Windows.Forms;

namespace Inventario_Coletor
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Blocks until the main form closes, which ends the application.
            Application.Run(new frmPrincipal());
        }
    }
}
