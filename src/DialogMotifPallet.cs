using System;
using System.Windows.Forms;

namespace MonYo
{
    // Placeholder until this class's issue is done.
    public class DialogMotifPallet : Form
    {
        public void OpenMotif() { }
        public void DisplayPageImages() { }
        public void ClearMotifPallet() { }
    }
}
