/*
 * Reuses the sample-image print-settings dialog for the canvas by retitling it and redirecting
 * where the chosen resolution is stored.
 */
#region Using
using System;
#endregion

namespace MonYo {
    /// <summary>
    /// DialogMotifPrintParms acting on the canvas.
    /// </summary>
    public class DialogCanvasPrintParms : DialogMotifPrintParms {
        public DialogCanvasPrintParms(){
            this.Name = "DialogCanvasPrintParms";
            this.Text = "キャンバスの印刷設定";
        }

        protected override void SetPrintReso( float resoH, float resoV ){
            // Keeps the resolution on the canvas window and also stamps it on the prime canvas
            // bitmap, so the two agree.
            FormMain.frmCanvas.prnResoH = resoH;
            FormMain.frmCanvas.prnResoV = resoV;
            FormMain.frmMain.bmpPrimeCanvas.SetResolution( resoH, resoV );
        }
    }
}
