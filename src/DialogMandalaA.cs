using System;
using System.Windows.Forms;

namespace MonYo
{
    // Placeholder until this class's issue is done.
    public class DialogMandalaA : Form
    {
        public int division = 6;
    }
}
