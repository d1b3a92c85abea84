/*
 * About dialog that, once its designer layout is built, shows the version of the assembly defining
 * this form.
 */
using System.Windows.Forms;

namespace HydroModUpdater2
{
    public partial class Form_About : Form
    {
        public Form_About()
        {
            InitializeComponent();

            //Show the program's version
            label_Version.Text = "Version " + GetType().Assembly.GetName().Version;
        }
    }
}
