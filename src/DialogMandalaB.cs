#region Using
using System;
#endregion

namespace MonYo {
    /// <summary>
    /// The same dialog for 曼荼羅B; it differs from DialogMandalaA only in its title.
    /// </summary>
    public class DialogMandalaB : DialogMandalaA {
        public DialogMandalaB(){
            this.Name = "DialogMandalaB";
            this.Text = "曼荼羅Bの設定";
        }
    }
}
