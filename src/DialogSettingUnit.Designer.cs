#region Using
using System;
#endregion

namespace MonYo
{
    partial class DialogSettingUnit
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Windows Form デザイナでサポートされている
        /// メソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEnterElemUnit = new System.Windows.Forms.Button();
            this.cmbElementUnit = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnEnterElemUnit
            // 
            this.btnEnterElemUnit.Location = new System.Drawing.Point(58, 68);
            this.btnEnterElemUnit.Name = "btnEnterElemUnit";
            this.btnEnterElemUnit.Size = new System.Drawing.Size(91, 23);
            this.btnEnterElemUnit.TabIndex = 0;
            this.btnEnterElemUnit.Text = "確定";
            this.btnEnterElemUnit.UseVisualStyleBackColor = true;
            this.btnEnterElemUnit.Click += new System.EventHandler(this.btnEnterElemUnit_Click);
            // 
            // cmbElementUnit
            // 
            this.cmbElementUnit.FormattingEnabled = true;
            this.cmbElementUnit.Items.AddRange(new object[] {
            "pix(ピクセル)",
            "mm(ミリ)",
            "cm(センチ)",
            "inch(インチ)"});
            this.cmbElementUnit.Location = new System.Drawing.Point(58, 24);
            this.cmbElementUnit.Name = "cmbElementUnit";
            this.cmbElementUnit.Size = new System.Drawing.Size(91, 20);
            this.cmbElementUnit.TabIndex = 4;
            this.cmbElementUnit.Text = "mm(ミリ)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "単位";
            // 
            // DialogSettingUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(203, 114);
            this.Controls.Add(this.cmbElementUnit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEnterElemUnit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogSettingUnit";
            this.Text = "エレメントの単位設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnEnterElemUnit;
        private System.Windows.Forms.ComboBox cmbElementUnit;
        private System.Windows.Forms.Label label1;
    }
}
