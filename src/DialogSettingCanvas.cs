#region Using
using System;
#endregion

namespace MonYo {
    /// <summary>
    /// DialogSettingMotif acting on the canvas: a new white canvas of the size asked for.
    /// </summary>
    public class DialogSettingCanvas : DialogSettingMotif {
        public DialogSettingCanvas(){
            this.Name = "DialogSettingCanvas";
            this.Text = "キャンバスのサイズ設定";
        }

        protected override void SetImageParms( string unit, float reso, int width, int height ){
            FormMain.frmCanvas.SetImageParms( unit, reso, width, height );
            FormMain.frmCanvas.SetScrollBorder( FormMain.frmCanvas.curSizeX, FormMain.frmCanvas.curSizeY );
        }
    }
}
