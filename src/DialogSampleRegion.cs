/*
 * A tool window that animates the shared synthesis state held in FormMain's static members, either
 * by rotating its phase or by moving its sample point across the image. Each step, whether from a
 * button or a timer tick, makes a new Bitmap from bmpPrimeMotif and changes synthImg. It then
 * redraws the motif window, rebuilds and places the patterns, and shows the result on the canvas.
 * The Auto buttons start and stop the timers and call dlgAtelier.SetControlEnable before and
 * RefreshSetting after. The Reset buttons return synthImg to phase 0 or point (0,0).
 */
namespace MonYo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class DialogSampleRegion : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox3;
		private Label label10;
		private NumericUpDown num_udScanResolution;
		private Label label9;
		private GroupBox groupBox5;
		private RadioButton rdScanDrcBack;
		private RadioButton rdScanDrcFwd;
		private TrackBar barVarScanSpeed;
		private GroupBox groupBox4;
		private RadioButton rdScanModeV;
		private RadioButton rdScanModeH;
		private Button btnResetScan;
		private Button btnStepScan;
		private Button btnAutoScan;
		private GroupBox groupBox2;
		private Label label13;
		private Label label8;
		private GroupBox groupBox6;
		private RadioButton rdRotateRight;
		private RadioButton rdRotateLeft;
		private TrackBar barVarPhaseSpeed;
		private Label label1;
		private NumericUpDown num_udPhaseStep;
		private Button btnResetRotation;
		private Button btnStepRotation;
		private Button btnAutoRotation;
		private Timer tmrRotation;
		private Timer tmrScan;

		/// <summary>
		/// Owner form that is told when this dialog closes, through CloseDialogSamplingRegion.
		/// </summary>
		private FormMain frmOwner;
		/// <summary>
		/// True while continuous rotation is running. It decides which branch btnAutoRotation_Click
		/// takes, and btnResetRotation_Click clears it.
		/// </summary>
		private bool flagRotation;
		/// <summary>
		/// True while continuous scanning is running. It plays the same role for btnAutoScan_Click
		/// and btnResetScan_Click.
		/// </summary>
		private bool flagScan;

		/// <summary>
		/// Distance of each scan move, passed to MoveHorizontal or MoveVertical. It starts at 10 to
		/// match the control's initial value, and num_udScanResolution_ValueChanged keeps it in
		/// step with the control after that.
		/// </summary>
		public int scanResolution;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.num_udScanResolution = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.rdScanDrcBack = new System.Windows.Forms.RadioButton();
			this.rdScanDrcFwd = new System.Windows.Forms.RadioButton();
			this.barVarScanSpeed = new System.Windows.Forms.TrackBar();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rdScanModeV = new System.Windows.Forms.RadioButton();
			this.rdScanModeH = new System.Windows.Forms.RadioButton();
			this.btnResetScan = new System.Windows.Forms.Button();
			this.btnStepScan = new System.Windows.Forms.Button();
			this.btnAutoScan = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.rdRotateRight = new System.Windows.Forms.RadioButton();
			this.rdRotateLeft = new System.Windows.Forms.RadioButton();
			this.barVarPhaseSpeed = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.num_udPhaseStep = new System.Windows.Forms.NumericUpDown();
			this.btnResetRotation = new System.Windows.Forms.Button();
			this.btnStepRotation = new System.Windows.Forms.Button();
			this.btnAutoRotation = new System.Windows.Forms.Button();
			this.tmrRotation = new System.Windows.Forms.Timer(this.components);
			this.tmrScan = new System.Windows.Forms.Timer(this.components);
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_udScanResolution)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barVarScanSpeed)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barVarPhaseSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_udPhaseStep)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label10,
																					this.num_udScanResolution,
																					this.label9,
																					this.groupBox5,
																					this.barVarScanSpeed,
																					this.groupBox4,
																					this.btnResetScan,
																					this.btnStepScan,
																					this.btnAutoScan});
			this.groupBox3.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox3.Location = new System.Drawing.Point(14, 185);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(224, 201);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "領域走査";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label10.Location = new System.Drawing.Point(18, 128);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(49, 11);
			this.label10.TabIndex = 9;
			this.label10.Text = "走査速度";
			// 
			// num_udScanResolution
			// 
			this.num_udScanResolution.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.num_udScanResolution.Location = new System.Drawing.Point(152, 34);
			this.num_udScanResolution.Minimum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.num_udScanResolution.Name = "num_udScanResolution";
			this.num_udScanResolution.Size = new System.Drawing.Size(52, 18);
			this.num_udScanResolution.TabIndex = 8;
			this.num_udScanResolution.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.num_udScanResolution.Value = new System.Decimal(new int[] {
																			   10,
																			   0,
																			   0,
																			   0});
			this.num_udScanResolution.ValueChanged += new System.EventHandler(this.num_udScanResolution_ValueChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label9.Location = new System.Drawing.Point(150, 18);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(60, 11);
			this.label9.TabIndex = 7;
			this.label9.Text = "走査解像度";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdScanDrcBack,
																					this.rdScanDrcFwd});
			this.groupBox5.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox5.Location = new System.Drawing.Point(16, 67);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(194, 44);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "走査方向";
			// 
			// rdScanDrcBack
			// 
			this.rdScanDrcBack.AutoSize = true;
			this.rdScanDrcBack.Location = new System.Drawing.Point(102, 17);
			this.rdScanDrcBack.Name = "rdScanDrcBack";
			this.rdScanDrcBack.Size = new System.Drawing.Size(56, 15);
			this.rdScanDrcBack.TabIndex = 1;
			this.rdScanDrcBack.Text = "逆方向";
			// 
			// rdScanDrcFwd
			// 
			this.rdScanDrcFwd.AutoSize = true;
			this.rdScanDrcFwd.Checked = true;
			this.rdScanDrcFwd.Location = new System.Drawing.Point(25, 17);
			this.rdScanDrcFwd.Name = "rdScanDrcFwd";
			this.rdScanDrcFwd.Size = new System.Drawing.Size(56, 15);
			this.rdScanDrcFwd.TabIndex = 0;
			this.rdScanDrcFwd.TabStop = true;
			this.rdScanDrcFwd.Text = "順方向";
			// 
			// barVarScanSpeed
			// 
			this.barVarScanSpeed.Location = new System.Drawing.Point(77, 120);
			this.barVarScanSpeed.Maximum = 20;
			this.barVarScanSpeed.Name = "barVarScanSpeed";
			this.barVarScanSpeed.Size = new System.Drawing.Size(141, 45);
			this.barVarScanSpeed.TabIndex = 5;
			this.barVarScanSpeed.Scroll += new System.EventHandler(this.barVarScanSpeed_Scroll);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdScanModeV,
																					this.rdScanModeH});
			this.groupBox4.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox4.Location = new System.Drawing.Point(16, 19);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(126, 42);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "走査モード";
			// 
			// rdScanModeV
			// 
			this.rdScanModeV.AutoSize = true;
			this.rdScanModeV.Location = new System.Drawing.Point(25, 17);
			this.rdScanModeV.Name = "rdScanModeV";
			this.rdScanModeV.Size = new System.Drawing.Size(34, 15);
			this.rdScanModeV.TabIndex = 1;
			this.rdScanModeV.Text = "縦";
			// 
			// rdScanModeH
			// 
			this.rdScanModeH.AutoSize = true;
			this.rdScanModeH.Checked = true;
			this.rdScanModeH.Location = new System.Drawing.Point(80, 17);
			this.rdScanModeH.Name = "rdScanModeH";
			this.rdScanModeH.Size = new System.Drawing.Size(34, 15);
			this.rdScanModeH.TabIndex = 0;
			this.rdScanModeH.TabStop = true;
			this.rdScanModeH.Text = "横";
			// 
			// btnResetScan
			// 
			this.btnResetScan.Location = new System.Drawing.Point(150, 167);
			this.btnResetScan.Name = "btnResetScan";
			this.btnResetScan.Size = new System.Drawing.Size(62, 23);
			this.btnResetScan.TabIndex = 2;
			this.btnResetScan.Text = "リセット";
			this.btnResetScan.Click += new System.EventHandler(this.btnResetScan_Click);
			// 
			// btnStepScan
			// 
			this.btnStepScan.Location = new System.Drawing.Point(82, 167);
			this.btnStepScan.Name = "btnStepScan";
			this.btnStepScan.Size = new System.Drawing.Size(62, 23);
			this.btnStepScan.TabIndex = 1;
			this.btnStepScan.Text = "ｽﾃｯﾌﾟ";
			this.btnStepScan.Click += new System.EventHandler(this.btnStepScan_Click);
			// 
			// btnAutoScan
			// 
			this.btnAutoScan.Location = new System.Drawing.Point(16, 167);
			this.btnAutoScan.Name = "btnAutoScan";
			this.btnAutoScan.Size = new System.Drawing.Size(59, 23);
			this.btnAutoScan.TabIndex = 0;
			this.btnAutoScan.Text = "連続";
			this.btnAutoScan.Click += new System.EventHandler(this.btnAutoScan_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label13,
																					this.label8,
																					this.groupBox6,
																					this.barVarPhaseSpeed,
																					this.label1,
																					this.num_udPhaseStep,
																					this.btnResetRotation,
																					this.btnStepRotation,
																					this.btnAutoRotation});
			this.groupBox2.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox2.Location = new System.Drawing.Point(14, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(224, 167);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "領域回転";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label13.Location = new System.Drawing.Point(148, 73);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(16, 11);
			this.label13.TabIndex = 12;
			this.label13.Text = "度";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label8.Location = new System.Drawing.Point(17, 71);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(56, 11);
			this.label8.TabIndex = 11;
			this.label8.Text = "ｽﾃｯﾌﾟ角度";
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdRotateRight,
																					this.rdRotateLeft});
			this.groupBox6.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox6.Location = new System.Drawing.Point(16, 19);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(194, 42);
			this.groupBox6.TabIndex = 10;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "回転方向";
			// 
			// rdRotateRight
			// 
			this.rdRotateRight.AutoSize = true;
			this.rdRotateRight.Checked = true;
			this.rdRotateRight.Location = new System.Drawing.Point(25, 16);
			this.rdRotateRight.Name = "rdRotateRight";
			this.rdRotateRight.Size = new System.Drawing.Size(56, 15);
			this.rdRotateRight.TabIndex = 3;
			this.rdRotateRight.TabStop = true;
			this.rdRotateRight.Text = "右回転";
			// 
			// rdRotateLeft
			// 
			this.rdRotateLeft.AutoSize = true;
			this.rdRotateLeft.Location = new System.Drawing.Point(102, 16);
			this.rdRotateLeft.Name = "rdRotateLeft";
			this.rdRotateLeft.Size = new System.Drawing.Size(56, 15);
			this.rdRotateLeft.TabIndex = 4;
			this.rdRotateLeft.Text = "左回転";
			// 
			// barVarPhaseSpeed
			// 
			this.barVarPhaseSpeed.Location = new System.Drawing.Point(77, 89);
			this.barVarPhaseSpeed.Maximum = 20;
			this.barVarPhaseSpeed.Name = "barVarPhaseSpeed";
			this.barVarPhaseSpeed.Size = new System.Drawing.Size(141, 45);
			this.barVarPhaseSpeed.TabIndex = 9;
			this.barVarPhaseSpeed.Scroll += new System.EventHandler(this.barVarPhaseSpeed_Scroll);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(17, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(49, 11);
			this.label1.TabIndex = 8;
			this.label1.Text = "回転速度";
			// 
			// num_udPhaseStep
			// 
			this.num_udPhaseStep.Location = new System.Drawing.Point(84, 67);
			this.num_udPhaseStep.Minimum = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			this.num_udPhaseStep.Name = "num_udPhaseStep";
			this.num_udPhaseStep.Size = new System.Drawing.Size(58, 18);
			this.num_udPhaseStep.TabIndex = 7;
			this.num_udPhaseStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.num_udPhaseStep.Value = new System.Decimal(new int[] {
																		  10,
																		  0,
																		  0,
																		  0});
			// 
			// btnResetRotation
			// 
			this.btnResetRotation.Location = new System.Drawing.Point(150, 133);
			this.btnResetRotation.Name = "btnResetRotation";
			this.btnResetRotation.Size = new System.Drawing.Size(62, 23);
			this.btnResetRotation.TabIndex = 2;
			this.btnResetRotation.Text = "リセット";
			this.btnResetRotation.Click += new System.EventHandler(this.btnResetRotation_Click);
			// 
			// btnStepRotation
			// 
			this.btnStepRotation.Location = new System.Drawing.Point(82, 133);
			this.btnStepRotation.Name = "btnStepRotation";
			this.btnStepRotation.Size = new System.Drawing.Size(62, 23);
			this.btnStepRotation.TabIndex = 1;
			this.btnStepRotation.Text = "ｽﾃｯﾌﾟ";
			this.btnStepRotation.Click += new System.EventHandler(this.btnStepRotation_Click);
			// 
			// btnAutoRotation
			// 
			this.btnAutoRotation.Location = new System.Drawing.Point(16, 133);
			this.btnAutoRotation.Name = "btnAutoRotation";
			this.btnAutoRotation.Size = new System.Drawing.Size(59, 23);
			this.btnAutoRotation.TabIndex = 0;
			this.btnAutoRotation.Text = "連続";
			this.btnAutoRotation.Click += new System.EventHandler(this.btnAutoRotation_Click);
			// 
			// tmrRotation
			// 
			this.tmrRotation.Tick += new System.EventHandler(this.tmrRotation_Tick);
			// 
			// tmrScan
			// 
			this.tmrScan.Tick += new System.EventHandler(this.tmrScan_Tick);
			// 
			// DialogSampleRegion
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightSlateGray;
			this.ClientSize = new System.Drawing.Size(250, 395);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox3,
																		  this.groupBox2});
			this.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DialogSampleRegion";
			this.Text = "標本領域に変化をつける";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DialogSampleRegion_FormClosed);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_udScanResolution)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.barVarScanSpeed)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.barVarPhaseSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_udPhaseStep)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public DialogSampleRegion(FormMain frm)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// The speed bars are set in code here, and TrackBar.Scroll fires only when the user
			// moves a bar. So both timer intervals must be set explicitly, or the timers would
			// keep their default interval.
			this.frmOwner = frm;
			//位相変化
			barVarPhaseSpeed.Value = 10;
			barVarScanSpeed.Value = 10;
			scanResolution = 10;
			SetRotationSpeed();
			SetScanSpeed();
		}

		/// <summary>
		/// 唐草模様を回転させてみる
		/// </summary>
		private void btnStepRotation_Click(object sender, System.EventArgs e)
		{
			Bitmap bmpMon = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			RotateMotif(bmpMon);
		}

		private void RotateMotif(Bitmap bmpMon)
		{
			// Direction becomes the sign of the phase change: a step of 10 is passed as +10 for
			// right rotation and -10 for left rotation.
			if( rdRotateRight.Checked == true)
			{
				FormMain.frmMain.synthImg.SetDeltaPhase((double)num_udPhaseStep.Value);
			}
			else
			{
				FormMain.frmMain.synthImg.SetDeltaPhase(-(double)num_udPhaseStep.Value);
			}

			// Redraw order is motif at the view click point, then compose one pattern in the
			// atelier's current style, then place the patterns, then show the same bitmap on the
			// canvas.
			FormMain.frmMotif.DisplayImage(bmpMon, FormMain.frmMain.synthImg.GetViewClickPoint().X, FormMain.frmMain.synthImg.GetViewClickPoint().Y);
			FormMain.frmMotif.ComposeSinglePattern(FormMain.dlgAtelier.patternStyle);
			FormMain.frmMotif.PlacePatterns();
			FormMain.frmCanvas.DisplayImage(bmpMon, 0, 0);
		}

		private void btnAutoRotation_Click(object sender, System.EventArgs e)
		{
			// The button toggles. The first click enables the atelier controls flag and starts the
			// timer; the next click stops the timer and refreshes the atelier settings.
			if(flagRotation == false)
			{
				FormMain.dlgAtelier.SetControlEnable(true);
				flagRotation = true;
				tmrRotation.Enabled = true;
				btnAutoRotation.Text = "停止";
			}
			else
			{
				FormMain.dlgAtelier.SetControlEnable(false);
				flagRotation = false;
				tmrRotation.Enabled = false;
				btnAutoRotation.Text = "連続";
				FormMain.dlgAtelier.RefreshSetting();
			}
		}

		private void btnResetRotation_Click(object sender, System.EventArgs e)
		{
			Bitmap	bmpMon = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			Bitmap	bmpCanvas = new Bitmap(FormMain.frmMain.bmpPrimeCanvas);
		
			FormMain.dlgAtelier.SetControlEnable(false);
			tmrRotation.Enabled = false;
			// Phase goes back to 0 and both windows are redrawn from the prime motif and canvas
			// images. This also re-enables the step and all scan buttons.
			FormMain.frmMain.synthImg.SetPhase(0);
			FormMain.frmMotif.DisplayImage(bmpMon, FormMain.frmMain.synthImg.GetViewClickPoint().X, FormMain.frmMain.synthImg.GetViewClickPoint().Y);
			FormMain.frmMotif.Compose1( FormMain.frmMain.synthImg.Xc, FormMain.frmMain.synthImg.Yc);
			FormMain.frmCanvas.DisplayImage(bmpCanvas, 0, 0);	

			btnStepRotation.Enabled = true;
			btnAutoScan.Enabled = true;
			btnStepScan.Enabled = true;
			btnResetScan.Enabled = true;

			flagRotation = false;
			btnAutoRotation.Text = "連続";
			FormMain.dlgAtelier.RefreshSetting();
		}

		/// <summary>
		/// 一定時間で回転処理タイマー
		/// </summary>
		private void tmrRotation_Tick(object sender, System.EventArgs e)
		{
			Bitmap	bmpMon = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			RotateMotif(bmpMon);
		}

		private void barVarPhaseSpeed_Scroll(object sender, System.EventArgs e)
		{
			SetRotationSpeed();
		}

		private void SetRotationSpeed()
		{
			// Higher bar values give shorter intervals. At 10 the interval is 32*(21-10)=352 ms,
			// at 20 it is 32 ms, and at 0 it is 672 ms.
			tmrRotation.Interval = 32*(21-barVarPhaseSpeed.Value);
		}

		private void btnAutoScan_Click(object sender, System.EventArgs e)
		{
			if(flagScan == false)
			{
				FormMain.dlgAtelier.SetControlEnable(true);
				flagScan = true;
				btnAutoScan.Text = "停止";
				// While scanning runs, manual stepping is disabled, and the else branch enables it
				// again.
				btnStepScan.Enabled = false;
				tmrScan.Enabled = true;
			}
			else
			{
				FormMain.dlgAtelier.SetControlEnable(false);
				flagScan = false;
				btnAutoScan.Text = "連続";
				btnStepScan.Enabled = true;
				tmrScan.Enabled = false;
				FormMain.dlgAtelier.RefreshSetting();
			}
		}

		private void btnStepScan_Click(object sender, System.EventArgs e)
		{
			Bitmap bmpMon = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			ScanMotif(bmpMon);
		}

		private void btnResetScan_Click(object sender, System.EventArgs e)
		{
			Bitmap	bmpMon = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			Bitmap	bmpCanvas = new Bitmap(FormMain.frmMain.bmpPrimeCanvas);

			tmrScan.Enabled = false;
			// The sample point returns to the origin before the motif and canvas are redrawn.
			FormMain.frmMain.synthImg.SetPoint(0, 0);
			FormMain.frmMotif.Compose1( FormMain.frmMain.synthImg.Xc, FormMain.frmMain.synthImg.Yc);
			FormMain.frmMotif.DisplayImage(bmpMon, FormMain.frmMain.synthImg.Xc, FormMain.frmMain.synthImg.Yc);
			FormMain.frmMotif.Compose1( FormMain.frmMain.synthImg.Xc, FormMain.frmMain.synthImg.Yc);
			FormMain.frmCanvas.DisplayImage(bmpCanvas, 0, 0);	

			btnStepScan.Enabled = true;
			flagScan = false;
			btnAutoScan.Text = "連続";
			FormMain.dlgAtelier.SetControlEnable(false);
			FormMain.dlgAtelier.RefreshSetting();
		}

		private void ScanMotif(Bitmap bmpMon)
		{
			// The horizontal radio button picks horizontal moves; any other state moves
			// vertically.
			if(rdScanModeH.Checked == true)
			{
				HorizontalScan(bmpMon);
			}
			else
			{
				VerticalScan(bmpMon);
			}

			FormMain.frmMotif.DisplayImage(bmpMon, FormMain.frmMain.synthImg.GetViewClickPoint().X, FormMain.frmMain.synthImg.GetViewClickPoint().Y);
			FormMain.frmMotif.ComposeSinglePattern(FormMain.dlgAtelier.GetPattrenStyle());
			FormMain.frmMotif.PlacePatterns();
			FormMain.frmCanvas.DisplayImage(bmpMon, 0, 0);
		}

		private void HorizontalScan(Bitmap bmpMon)
		{
			// The forward radio button sets the direction of travel and scanResolution sets how
			// far the point moves.
			FormMain.frmMain.synthImg.MoveHorizontal(rdScanDrcFwd.Checked, scanResolution);
		}

		private void VerticalScan(Bitmap bmpMon)
		{
			FormMain.frmMain.synthImg.MoveVertical(rdScanDrcFwd.Checked, scanResolution);
		}

		private void num_udScanResolution_ValueChanged(object sender, System.EventArgs e)
		{
			// The control's minimum is 1, so the decimal value cast to int here is never below 1.
			scanResolution = (int)num_udScanResolution.Value;
		}
	
		private void tmrScan_Tick(object sender, System.EventArgs e)
		{
			Bitmap bmpMon = new Bitmap(FormMain.frmMain.bmpPrimeMotif);
			ScanMotif(bmpMon);
		}

		private void barVarScanSpeed_Scroll(object sender, System.EventArgs e)
		{
			SetScanSpeed();
		}

		private void SetScanSpeed()
		{
			tmrScan.Interval = 32*(21-barVarScanSpeed.Value);
		}

		private void DialogSampleRegion_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Lets the owner react to this dialog closing.
			frmOwner.CloseDialogSamplingRegion();
		}
	}
}
