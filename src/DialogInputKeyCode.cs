using System;
using System.Windows.Forms;

namespace MonYo
{
    // Placeholder until this class's issue is done.
    public class DialogInputKeyCode : Form
    {

    }
}
