using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Media;
using SkinLibrary;
using Preview;

namespace Reminders
{
    public partial class Form1 : System.Windows.Forms.Form
    {

    }
}
