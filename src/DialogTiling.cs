/*
 * Keeps FormMain.frmMain.synthImg in step with this window. Every control change runs
 * RefreshSetting, which converts sizes, offsets and intervals from the display unit to pixels,
 * pushes them with the repeat counts into synthImg, and rebuilds the canvas. ChangeCurrentUnit
 * works the other way: it reads synthImg's pixels back into the controls while flagShowUnit stops
 * Setting_Changed from writing them again. The free-tiling box switches a mode on the main window
 * instead, and closing the window calls CloseDialogAtelier.
 */
#region Using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace MonYo {
    /// <summary>
    /// Tiling window. Its controls set the single pattern's style, size, repeats, offsets and
    /// intervals on FormMain.frmMain.synthImg; sizes are shown in the current element unit.
    /// </summary>
    public class DialogTiling : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.ComboBox cmbPatternStyle;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.NumericUpDown nudSizeX;
        private System.Windows.Forms.NumericUpDown nudSizeY;
        private System.Windows.Forms.Label lblNum;
        private System.Windows.Forms.NumericUpDown nudNumX;
        private System.Windows.Forms.NumericUpDown nudNumY;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.NumericUpDown nudOffsetX;
        private System.Windows.Forms.NumericUpDown nudOffsetY;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.NumericUpDown nudIntervalX;
        private System.Windows.Forms.NumericUpDown nudIntervalY;
        private System.Windows.Forms.CheckBox chkLayer;
        private System.Windows.Forms.CheckBox chkDefaultPos;
        private System.Windows.Forms.CheckBox chkFreeTiling;

        /// <summary>
        /// These are copied from the check boxes on each RefreshSetting, so they hold the state
        /// that was last pushed.
        /// </summary>
        public bool flagLayer, flagDefaultPos;
        private bool flagShowUnit = false;
        /// <summary>
        /// Holds the display text of the chosen style, for example "4面鏡映"; RefreshSetting matches
        /// it by exact string.
        /// </summary>
        public string patternStyle;
        public DialogMandalaA dlgMandalaA;
        public DialogMandalaB dlgMandalaB;

        public DialogTiling(){
            InitializeComponent();

            // It is created here if absent because the RefreshSetting call below writes into it.
            if( FormMain.frmMain.synthImg == null ){
                FormMain.frmMain.synthImg = new SynthImage();
            }
            FormMain.ELMENTUNIT unit = FormMain.frmMain.GetCurrentUnit();
            lblUnit.Text = "単位: " + unit;
            LimitMaxSize( unit );
            // Pushes the starting values (30 by 30 in the current unit and 10 by 8 repeats) so
            // that synthImg matches the window from the start.
            RefreshSetting();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent(){
            this.lblStyle = new System.Windows.Forms.Label();
            this.cmbPatternStyle = new System.Windows.Forms.ComboBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.lblSize = new System.Windows.Forms.Label();
            this.nudSizeX = new System.Windows.Forms.NumericUpDown();
            this.nudSizeY = new System.Windows.Forms.NumericUpDown();
            this.lblNum = new System.Windows.Forms.Label();
            this.nudNumX = new System.Windows.Forms.NumericUpDown();
            this.nudNumY = new System.Windows.Forms.NumericUpDown();
            this.lblOffset = new System.Windows.Forms.Label();
            this.nudOffsetX = new System.Windows.Forms.NumericUpDown();
            this.nudOffsetY = new System.Windows.Forms.NumericUpDown();
            this.lblInterval = new System.Windows.Forms.Label();
            this.nudIntervalX = new System.Windows.Forms.NumericUpDown();
            this.nudIntervalY = new System.Windows.Forms.NumericUpDown();
            this.chkLayer = new System.Windows.Forms.CheckBox();
            this.chkDefaultPos = new System.Windows.Forms.CheckBox();
            this.chkFreeTiling = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.Location = new System.Drawing.Point( 8, 13 );
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Text = "パターン";
            // 
            // cmbPatternStyle
            // 
            this.cmbPatternStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPatternStyle.Items.AddRange( new object[] {
            "原像", "原像左右反転", "原像上下反転", "2面鏡映", "2面対角軸鏡映A", "2面対角軸鏡映B",
            "4面鏡映", "4面回転対称", "4面鏡映C", "4面鏡映D", "6面鏡映", "6面回転対称",
            "8面鏡映", "12面鏡映", "16面鏡映", "曼荼羅A", "曼荼羅B"} );
            this.cmbPatternStyle.Location = new System.Drawing.Point( 84, 10 );
            this.cmbPatternStyle.MaxDropDownItems = 17;
            this.cmbPatternStyle.Name = "cmbPatternStyle";
            this.cmbPatternStyle.Size = new System.Drawing.Size( 140, 20 );
            this.cmbPatternStyle.TabIndex = 0;
            this.cmbPatternStyle.SelectedIndex = 0;
            this.cmbPatternStyle.SelectedIndexChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point( 8, 42 );
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "単位: mm";
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point( 84, 42 );
            this.lblX.Name = "lblX";
            this.lblX.Text = "横";
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point( 156, 42 );
            this.lblY.Name = "lblY";
            this.lblY.Text = "縦";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point( 8, 64 );
            this.lblSize.Name = "lblSize";
            this.lblSize.Text = "寸法";
            // 
            // nudSizeX
            // 
            this.nudSizeX.Location = new System.Drawing.Point( 84, 62 );
            this.nudSizeX.Minimum = new decimal( 1 );
            this.nudSizeX.Name = "nudSizeX";
            this.nudSizeX.Size = new System.Drawing.Size( 66, 19 );
            this.nudSizeX.TabIndex = 1;
            this.nudSizeX.Value = new decimal( 30 );
            this.nudSizeX.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // nudSizeY
            // 
            this.nudSizeY.Location = new System.Drawing.Point( 156, 62 );
            this.nudSizeY.Minimum = new decimal( 1 );
            this.nudSizeY.Name = "nudSizeY";
            this.nudSizeY.Size = new System.Drawing.Size( 66, 19 );
            this.nudSizeY.TabIndex = 2;
            this.nudSizeY.Value = new decimal( 30 );
            this.nudSizeY.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point( 8, 90 );
            this.lblNum.Name = "lblNum";
            this.lblNum.Text = "繰返し数";
            // 
            // nudNumX
            // 
            this.nudNumX.Location = new System.Drawing.Point( 84, 88 );
            this.nudNumX.Maximum = new decimal( 1000 );
            this.nudNumX.Minimum = new decimal( 1 );
            this.nudNumX.Name = "nudNumX";
            this.nudNumX.Size = new System.Drawing.Size( 66, 19 );
            this.nudNumX.TabIndex = 3;
            this.nudNumX.Value = new decimal( 10 );
            this.nudNumX.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // nudNumY
            // 
            this.nudNumY.Location = new System.Drawing.Point( 156, 88 );
            this.nudNumY.Maximum = new decimal( 1000 );
            this.nudNumY.Minimum = new decimal( 1 );
            this.nudNumY.Name = "nudNumY";
            this.nudNumY.Size = new System.Drawing.Size( 66, 19 );
            this.nudNumY.TabIndex = 4;
            this.nudNumY.Value = new decimal( 8 );
            this.nudNumY.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new System.Drawing.Point( 8, 116 );
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Text = "ずらし";
            // 
            // nudOffsetX
            // 
            this.nudOffsetX.Location = new System.Drawing.Point( 84, 114 );
            this.nudOffsetX.Name = "nudOffsetX";
            this.nudOffsetX.Size = new System.Drawing.Size( 66, 19 );
            this.nudOffsetX.TabIndex = 5;
            this.nudOffsetX.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // nudOffsetY
            // 
            this.nudOffsetY.Location = new System.Drawing.Point( 156, 114 );
            this.nudOffsetY.Name = "nudOffsetY";
            this.nudOffsetY.Size = new System.Drawing.Size( 66, 19 );
            this.nudOffsetY.TabIndex = 6;
            this.nudOffsetY.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point( 8, 142 );
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Text = "間隔";
            // 
            // nudIntervalX
            // 
            this.nudIntervalX.Location = new System.Drawing.Point( 84, 140 );
            this.nudIntervalX.Name = "nudIntervalX";
            this.nudIntervalX.Size = new System.Drawing.Size( 66, 19 );
            this.nudIntervalX.TabIndex = 7;
            this.nudIntervalX.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // nudIntervalY
            // 
            this.nudIntervalY.Location = new System.Drawing.Point( 156, 140 );
            this.nudIntervalY.Name = "nudIntervalY";
            this.nudIntervalY.Size = new System.Drawing.Size( 66, 19 );
            this.nudIntervalY.TabIndex = 8;
            this.nudIntervalY.ValueChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // chkLayer
            // 
            this.chkLayer.Location = new System.Drawing.Point( 8, 168 );
            this.chkLayer.Name = "chkLayer";
            this.chkLayer.Size = new System.Drawing.Size( 214, 20 );
            this.chkLayer.TabIndex = 9;
            this.chkLayer.Text = "重ね描き";
            this.chkLayer.CheckedChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // chkDefaultPos
            // 
            this.chkDefaultPos.Location = new System.Drawing.Point( 8, 190 );
            this.chkDefaultPos.Name = "chkDefaultPos";
            this.chkDefaultPos.Size = new System.Drawing.Size( 214, 20 );
            this.chkDefaultPos.TabIndex = 10;
            this.chkDefaultPos.Text = "既定位置から敷き詰める";
            this.chkDefaultPos.CheckedChanged += new System.EventHandler( this.Setting_Changed );
            // 
            // chkFreeTiling
            // 
            this.chkFreeTiling.Location = new System.Drawing.Point( 8, 212 );
            this.chkFreeTiling.Name = "chkFreeTiling";
            this.chkFreeTiling.Size = new System.Drawing.Size( 214, 20 );
            this.chkFreeTiling.TabIndex = 11;
            this.chkFreeTiling.Text = "フリータイリング";
            this.chkFreeTiling.CheckedChanged += new System.EventHandler( this.chkFreeTiling_CheckedChanged );
            // 
            // DialogTiling
            // 
            this.ClientSize = new System.Drawing.Size( 232, 240 );
            this.Controls.Add( this.lblStyle );
            this.Controls.Add( this.cmbPatternStyle );
            this.Controls.Add( this.lblUnit );
            this.Controls.Add( this.lblX );
            this.Controls.Add( this.lblY );
            this.Controls.Add( this.lblSize );
            this.Controls.Add( this.nudSizeX );
            this.Controls.Add( this.nudSizeY );
            this.Controls.Add( this.lblNum );
            this.Controls.Add( this.nudNumX );
            this.Controls.Add( this.nudNumY );
            this.Controls.Add( this.lblOffset );
            this.Controls.Add( this.nudOffsetX );
            this.Controls.Add( this.nudOffsetY );
            this.Controls.Add( this.lblInterval );
            this.Controls.Add( this.nudIntervalX );
            this.Controls.Add( this.nudIntervalY );
            this.Controls.Add( this.chkLayer );
            this.Controls.Add( this.chkDefaultPos );
            this.Controls.Add( this.chkFreeTiling );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DialogTiling";
            this.Text = "タイリング";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.DialogTiling_FormClosed );
            this.ResumeLayout( false );
        }
        #endregion

        public string GetPattrenStyle(){
            return patternStyle;
        }

        //----------------　設定をsynthImgに渡す　----------------//
        public void RefreshSetting(){
            FormMain frmMain = FormMain.frmMain;
            SynthImage synthImg = frmMain.synthImg;
            // The list is a DropDownList, so this is always one of the seventeen listed names.
            patternStyle = cmbPatternStyle.Text;
            flagLayer = chkLayer.Checked;
            flagDefaultPos = chkDefaultPos.Checked;
            // These five styles build a square tile: 縦 takes the size of 横.
            bool square = Array.IndexOf( new string[]{ "2面対角軸鏡映A", "2面対角軸鏡映B", "4面回転対称", "8面鏡映", "16面鏡映" }, patternStyle ) >= 0;
            // Example: with 4面回転対称, 横 30 and 縦 20, both sizes passed are the pixel count of 30
            // units, while nudSizeY still shows 20.
            synthImg.SetSizeRepeat( frmMain.ConvertElemenUnitToPix( ( int )nudSizeX.Value ), frmMain.ConvertElemenUnitToPix( ( int )( square ? nudSizeX : nudSizeY ).Value ) );
            // Repeat counts are plain counts and are passed without unit conversion.
            synthImg.SetNumRepeat( ( int )nudNumX.Value, ( int )nudNumY.Value );
            synthImg.SetOffset( frmMain.ConvertElemenUnitToPix( ( int )nudOffsetX.Value ), frmMain.ConvertElemenUnitToPix( ( int )nudOffsetY.Value ) );
            synthImg.SetInterval( frmMain.ConvertElemenUnitToPix( ( int )nudIntervalX.Value ), frmMain.ConvertElemenUnitToPix( ( int )nudIntervalY.Value ) );
            // bmpSinglePattern takes the new size, which ComposeTiling's pitch is read from.
            frmMain.BuidCanvas();
        }

        private void Setting_Changed( object sender, EventArgs e ){
            // Outside a unit change, every edit runs RefreshSetting at once, including changes to
            // a check box or the style list, and each run rebuilds the canvas.
            if( !flagShowUnit ){
                RefreshSetting();
            }
        }

        //----------------　タイマー動作中は設定を受け付けない　----------------//
        public void SetControlEnable( bool flag ){
            // Passing true disables every control, the free-tiling box included; passing false
            // enables them all again.
            foreach( Control c in Controls ){
                c.Enabled = !flag;
            }
        }

        //----------------　単位の変更（寸法を新しい単位で表示）　----------------//
        public void ChangeCurrentUnit( FormMain.ELMENTUNIT unit ){
            SynthImage synthImg = FormMain.frmMain.synthImg;
            lblUnit.Text = "単位: " + unit;
            // Only the shown values change: synthImg keeps its exact pixels, which the truncated
            // values would shrink (118 px shows as 29 mm, and 29 mm is 114 px).
            flagShowUnit = true;
            // The maximum goes first, so a value that grows in the new unit is never above it.
            LimitMaxSize( unit );
            SetUnitValue( nudSizeX, synthImg.sizeRepeatX );
            SetUnitValue( nudSizeY, synthImg.sizeRepeatY );
            SetUnitValue( nudOffsetX, synthImg.OffsetX );
            SetUnitValue( nudOffsetY, synthImg.OffsetY );
            SetUnitValue( nudIntervalX, synthImg.IntervalX );
            SetUnitValue( nudIntervalY, synthImg.IntervalY );
            // Cleared after the last value is set, so later user edits push to synthImg again.
            flagShowUnit = false;
        }

        // Shows pix in the current unit, kept within the control's range (a size under one unit
        // shows as the minimum 1).
        private void SetUnitValue( NumericUpDown nud, int pix ){
            decimal val = FormMain.frmMain.ConvertPixToUnit( pix );
            // Offsets and intervals keep NumericUpDown's default minimum of 0, so only the two
            // sizes are ever raised to 1.
            nud.Value = Math.Min( nud.Maximum, Math.Max( nud.Minimum, val ) );
        }

        //----------------　寸法の上限をキャンバスの最大寸法にする　----------------//
        public void LimitMaxSize( FormMain.ELMENTUNIT unit ){
            // The caps are the canvas maxima converted through the main window's current unit, so
            // they change whenever the unit changes.
            decimal maxW = FormMain.frmMain.ConvertPixToUnit( FormCanvas.WIDTH_MAXCANVAS );
            decimal maxH = FormMain.frmMain.ConvertPixToUnit( FormCanvas.HEIGHT_MAXCANVAS );
            // When a new Maximum is below a control's value, NumericUpDown lowers the value and
            // raises ValueChanged, which runs RefreshSetting unless flagShowUnit is set.
            nudSizeX.Maximum = maxW;
            nudOffsetX.Maximum = maxW;
            nudIntervalX.Maximum = maxW;
            nudSizeY.Maximum = maxH;
            nudOffsetY.Maximum = maxH;
            nudIntervalY.Maximum = maxH;
        }

        private void chkFreeTiling_CheckedChanged( object sender, EventArgs e ){
            // The box switches the main window's mode only; it does not go through RefreshSetting.
            if( chkFreeTiling.Checked ){
                FormMain.frmMain.SetFreeTilingMode();
            } else {
                FormMain.frmMain.ReleaseFreeTilingMode();
            }
        }

        private void DialogTiling_FormClosed( object sender, FormClosedEventArgs e ){
            // This runs however the window was closed, so the main window always learns that the
            // tiling window is gone.
            FormMain.frmMain.CloseDialogAtelier();
        }
    }
}
