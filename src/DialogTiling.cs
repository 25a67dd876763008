using System;
using System.Windows.Forms;

namespace MonYo
{
    // Placeholder until this class's issue is done.
    public class DialogTiling : Form
    {
        public bool flagLayer, flagDefaultPos;
        public string patternStyle = "原像";
        public DialogMandalaA dlgMandalaA;
        public DialogMandalaB dlgMandalaB;
        public string GetPattrenStyle() { return patternStyle; }
        public void SetControlEnable(bool flag) { }
        public void RefreshSetting() { }
        public void ChangeCurrentUnit(FormMain.ELMENTUNIT unit) { }
        public void LimitMaxSize(FormMain.ELMENTUNIT unit) { }
    }
}
