/*
 * Windows Forms window that hosts the designer-built AxCell control.
 */
using System.Windows.Forms;

namespace DalveMex
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
