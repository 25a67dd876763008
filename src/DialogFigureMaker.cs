using System;
using System.Windows.Forms;

namespace MonYo
{
    // Placeholder until this class's issue is done.
    public class DialogFigureMaker : Form
    {
        public void ChangeCurrentUnit(FormMain.ELMENTUNIT unit) { }
        public void LimitMaxSize(FormMain.ELMENTUNIT unit) { }
        public void DrawFigure(int X, int Y) { }
    }
}
