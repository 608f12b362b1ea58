using System.Windows.Forms;
using System.IO.Ports;
using Normevio;

namespace GPRSControl
{
    public partial class MainForm : Form
    {
    }
}
