using System;
using System.Windows.Forms;

namespace OLMConverterWizard
{
    static class Program
    {
        /// <summary>
        /// The main entry point of the wizard.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainWindow());
        }
    }
}
