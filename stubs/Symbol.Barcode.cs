// Stand-in do SDK do leitor de código de barras do coletor (Symbol.Barcode): no desktop não
// há leitor; Enable/Disable só guardam se o gatilho do leitor está ligado.
namespace Symbol.Barcode {
    public class Reader {
        public ReaderActions Actions = new ReaderActions();
    }

    public class ReaderActions {
        /// <summary>
        /// Estado do único leitor do aparelho, comum a todo Reader criado.
        /// </summary>
        public static bool Habilitado = true;

        public void Enable() {
            Habilitado = true;
        }

        public void Disable() {
            Habilitado = false;
        }
    }
}
