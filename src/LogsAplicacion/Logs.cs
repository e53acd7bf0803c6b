namespace LogsAplicacion
{
    /// <summary>
    /// Escribe los logs de la aplicación en la carpeta configurada, un archivo por nombre
    /// </summary>
    public class Logs
    {
        private readonly string _carpeta;
        private readonly object _bloqueo = new();

        public Logs(string carpeta)
        {
            _carpeta = carpeta;
        }

        /// <summary>
        /// Agrega el mensaje, con la fecha y hora, al archivo nombreArchivo.txt
        /// </summary>
        public void GenerarLog(string mensaje, string nombreArchivo)
        {
            lock (_bloqueo)
            {
                Directory.CreateDirectory(_carpeta);
                File.AppendAllText(Path.Combine(_carpeta, nombreArchivo + ".txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + mensaje + Environment.NewLine);
            }
        }
    }
}
