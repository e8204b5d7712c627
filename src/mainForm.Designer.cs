using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BUSDOWN {
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class mainForm {
        // Form은 Dispose를 재정의하여 구성 요소 목록을 정리합니다.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && components != null) {
                    components.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        // Windows Form 디자이너에 필요합니다.
        private System.ComponentModel.IContainer components;

        // 참고: 다음 프로시저는 Windows Form 디자이너에 필요합니다.
        // Windows Form 디자이너를 사용하여 수정할 수 있습니다.  
        // 코드 편집기에서는 수정하지 마세요.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.Label1 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Label2 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.Button2 = new System.Windows.Forms.Button();
            this.CheckedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.Button3 = new System.Windows.Forms.Button();
            this.CheckBox1 = new System.Windows.Forms.CheckBox();
            this.Button4 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.LinkLabel1 = new System.Windows.Forms.LinkLabel();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label9 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.RadioButton2 = new System.Windows.Forms.RadioButton();
            this.RadioButton1 = new System.Windows.Forms.RadioButton();
            this.Button6 = new System.Windows.Forms.Button();
            this.Button7 = new System.Windows.Forms.Button();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.CheckBox2 = new System.Windows.Forms.CheckBox();
            this.CheckBox3 = new System.Windows.Forms.CheckBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.TextBox3 = new System.Windows.Forms.TextBox();
            this.TextBox2 = new System.Windows.Forms.TextBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.CheckBox4 = new System.Windows.Forms.CheckBox();
            this.NotifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(3, 17);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(76, 12);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "다운받을URL";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(14, 147);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(57, 12);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "File size:";
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Location = new System.Drawing.Point(14, 164);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(577, 21);
            this.ProgressBar1.Step = 1;
            this.ProgressBar1.TabIndex = 3;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(85, 14);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(329, 21);
            this.txtFileName.TabIndex = 4;
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(486, 378);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(108, 74);
            this.btnDownload.TabIndex = 5;
            this.btnDownload.Text = "다운시작(&G)";
            this.btnDownload.UseVisualStyleBackColor = true;
            // 
            // BackgroundWorker1
            // 
            this.BackgroundWorker1.WorkerReportsProgress = true;
            this.BackgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(14, 188);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(29, 12);
            this.Label4.TabIndex = 6;
            this.Label4.Text = "상황";
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(14, 78);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(577, 30);
            this.Label5.TabIndex = 7;
            this.Label5.Text = "Downloading:";
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(14, 109);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(577, 38);
            this.Label6.TabIndex = 8;
            this.Label6.Text = "Save to:";
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(132, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 39);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "취소(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(10, 354);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(57, 12);
            this.Label2.TabIndex = 10;
            this.Label2.Text = "저장 위치";
            // 
            // TextBox1
            // 
            this.TextBox1.Location = new System.Drawing.Point(73, 351);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(276, 21);
            this.TextBox1.TabIndex = 11;
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(360, 345);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(113, 31);
            this.Button1.TabIndex = 12;
            this.Button1.Text = "저장폴더찾기(&F)";
            this.Button1.UseVisualStyleBackColor = true;
            // 
            // FolderBrowserDialog1
            // 
            this.FolderBrowserDialog1.Description = "\"저장할 폴더를 골라주삼~";
            // 
            // Button2
            // 
            this.Button2.Location = new System.Drawing.Point(420, 13);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(183, 56);
            this.Button2.TabIndex = 13;
            this.Button2.Text = "대기열에 추가(&A)";
            this.Button2.UseVisualStyleBackColor = true;
            // 
            // CheckedListBox1
            // 
            this.CheckedListBox1.CheckOnClick = true;
            this.CheckedListBox1.FormattingEnabled = true;
            this.CheckedListBox1.HorizontalScrollbar = true;
            this.CheckedListBox1.Location = new System.Drawing.Point(13, 208);
            this.CheckedListBox1.Name = "CheckedListBox1";
            this.CheckedListBox1.Size = new System.Drawing.Size(460, 132);
            this.CheckedListBox1.TabIndex = 14;
            // 
            // Button3
            // 
            this.Button3.Location = new System.Drawing.Point(487, 319);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(108, 53);
            this.Button3.TabIndex = 15;
            this.Button3.Text = "대기열 삭제하기(&E)";
            this.Button3.UseVisualStyleBackColor = true;
            // 
            // CheckBox1
            // 
            this.CheckBox1.AutoSize = true;
            this.CheckBox1.Location = new System.Drawing.Point(486, 147);
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.Size = new System.Drawing.Size(113, 16);
            this.CheckBox1.TabIndex = 16;
            this.CheckBox1.Text = "취소시 삭제하기";
            this.CheckBox1.UseVisualStyleBackColor = true;
            // 
            // Button4
            // 
            this.Button4.Location = new System.Drawing.Point(12, 458);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(114, 40);
            this.Button4.TabIndex = 17;
            this.Button4.Text = "설정저장(&S)";
            this.Button4.UseVisualStyleBackColor = true;
            // 
            // Button5
            // 
            this.Button5.Location = new System.Drawing.Point(218, 41);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(117, 28);
            this.Button5.TabIndex = 18;
            this.Button5.Text = "입력창 지움(&D)";
            this.Button5.UseVisualStyleBackColor = true;
            // 
            // LinkLabel1
            // 
            this.LinkLabel1.AutoSize = true;
            this.LinkLabel1.Location = new System.Drawing.Point(260, 484);
            this.LinkLabel1.Name = "LinkLabel1";
            this.LinkLabel1.Size = new System.Drawing.Size(109, 12);
            this.LinkLabel1.TabIndex = 19;
            this.LinkLabel1.TabStop = true;
            this.LinkLabel1.Text = "Visit Bratalor\'s Blog";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(260, 463);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(109, 12);
            this.Label7.TabIndex = 20;
            this.Label7.Text = "2008.1.26. Updated";
            // 
            // Label8
            // 
            this.Label8.Location = new System.Drawing.Point(387, 142);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(86, 21);
            this.Label8.TabIndex = 21;
            this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(307, 193);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(0, 12);
            this.Label9.TabIndex = 22;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.Label10);
            this.GroupBox1.Controls.Add(this.RadioButton2);
            this.GroupBox1.Controls.Add(this.RadioButton1);
            this.GroupBox1.Location = new System.Drawing.Point(12, 378);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(452, 74);
            this.GroupBox1.TabIndex = 23;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "파일 존재시";
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(6, 44);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(343, 12);
            this.Label10.TabIndex = 2;
            this.Label10.Text = "※ 이어받기는 서버에따라 지원됩니다.(대용량첨부일경우불가)";
            // 
            // RadioButton2
            // 
            this.RadioButton2.AutoSize = true;
            this.RadioButton2.Location = new System.Drawing.Point(146, 20);
            this.RadioButton2.Name = "RadioButton2";
            this.RadioButton2.Size = new System.Drawing.Size(71, 16);
            this.RadioButton2.TabIndex = 1;
            this.RadioButton2.Text = "다시받기";
            this.RadioButton2.UseVisualStyleBackColor = true;
            // 
            // RadioButton1
            // 
            this.RadioButton1.AutoSize = true;
            this.RadioButton1.Checked = true;
            this.RadioButton1.Location = new System.Drawing.Point(58, 20);
            this.RadioButton1.Name = "RadioButton1";
            this.RadioButton1.Size = new System.Drawing.Size(71, 16);
            this.RadioButton1.TabIndex = 0;
            this.RadioButton1.TabStop = true;
            this.RadioButton1.Text = "이어받기";
            this.RadioButton1.UseVisualStyleBackColor = true;
            // 
            // Button6
            // 
            this.Button6.Location = new System.Drawing.Point(486, 209);
            this.Button6.Name = "Button6";
            this.Button6.Size = new System.Drawing.Size(108, 48);
            this.Button6.TabIndex = 24;
            this.Button6.Text = "대기열 불러오기 (&L)";
            this.Button6.UseVisualStyleBackColor = true;
            // 
            // Button7
            // 
            this.Button7.Location = new System.Drawing.Point(486, 263);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(108, 50);
            this.Button7.TabIndex = 25;
            this.Button7.Text = "대기열 저장하기(&Q)";
            this.Button7.UseVisualStyleBackColor = true;
            // 
            // CheckBox2
            // 
            this.CheckBox2.AutoSize = true;
            this.CheckBox2.Location = new System.Drawing.Point(442, 188);
            this.CheckBox2.Name = "CheckBox2";
            this.CheckBox2.Size = new System.Drawing.Size(153, 16);
            this.CheckBox2.TabIndex = 26;
            this.CheckBox2.Text = "다운완료후 시스템 종료";
            this.CheckBox2.UseVisualStyleBackColor = true;
            // 
            // CheckBox3
            // 
            this.CheckBox3.AutoSize = true;
            this.CheckBox3.Location = new System.Drawing.Point(341, 48);
            this.CheckBox3.Name = "CheckBox3";
            this.CheckBox3.Size = new System.Drawing.Size(73, 16);
            this.CheckBox3.TabIndex = 27;
            this.CheckBox3.Text = "자동지움";
            this.CheckBox3.UseVisualStyleBackColor = true;
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(469, 486);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(23, 12);
            this.Label12.TabIndex = 35;
            this.Label12.Text = "PW";
            // 
            // TextBox3
            // 
            this.TextBox3.Location = new System.Drawing.Point(498, 483);
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.PasswordChar = '●';
            this.TextBox3.Size = new System.Drawing.Size(97, 21);
            this.TextBox3.TabIndex = 34;
            // 
            // TextBox2
            // 
            this.TextBox2.Location = new System.Drawing.Point(498, 460);
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Size = new System.Drawing.Size(96, 21);
            this.TextBox2.TabIndex = 33;
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(440, 463);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(52, 12);
            this.Label11.TabIndex = 32;
            this.Label11.Text = "베리즈ID";
            // 
            // CheckBox4
            // 
            this.CheckBox4.AutoSize = true;
            this.CheckBox4.Location = new System.Drawing.Point(389, 483);
            this.CheckBox4.Name = "CheckBox4";
            this.CheckBox4.Size = new System.Drawing.Size(61, 16);
            this.CheckBox4.TabIndex = 36;
            this.CheckBox4.Text = "로그인";
            this.CheckBox4.UseVisualStyleBackColor = true;
            // 
            // NotifyIcon1
            // 
            this.NotifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("NotifyIcon1.Icon")));
            this.NotifyIcon1.Text = "NotifyIcon1";
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 507);
            this.Controls.Add(this.CheckBox4);
            this.Controls.Add(this.Label12);
            this.Controls.Add(this.TextBox3);
            this.Controls.Add(this.TextBox2);
            this.Controls.Add(this.Label11);
            this.Controls.Add(this.CheckBox3);
            this.Controls.Add(this.CheckBox2);
            this.Controls.Add(this.Button7);
            this.Controls.Add(this.Button6);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.LinkLabel1);
            this.Controls.Add(this.Button5);
            this.Controls.Add(this.Button4);
            this.Controls.Add(this.CheckBox1);
            this.Controls.Add(this.Button3);
            this.Controls.Add(this.CheckedListBox1);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.TextBox1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "mainForm";
            this.Text = "버스 다운로더";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal virtual System.Windows.Forms.Label Label1 {
            get {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label1 = value;
            }
        }
        private System.Windows.Forms.Label _Label1;

        internal virtual System.Windows.Forms.Label Label3 {
            get {
                return _Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label3 = value;
            }
        }
        private System.Windows.Forms.Label _Label3;

        internal virtual System.Windows.Forms.ProgressBar ProgressBar1 {
            get {
                return _ProgressBar1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _ProgressBar1 = value;
            }
        }
        private System.Windows.Forms.ProgressBar _ProgressBar1;

        internal virtual System.Windows.Forms.TextBox txtFileName {
            get {
                return _txtFileName;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_txtFileName != null) {
                    _txtFileName.GotFocus -= txtFileName_GotFocus;
                    _txtFileName.KeyPress -= txtFileName_KeyPress;
                }

                _txtFileName = value;
                if (_txtFileName != null) {
                    _txtFileName.GotFocus += txtFileName_GotFocus;
                    _txtFileName.KeyPress += txtFileName_KeyPress;
                }
            }
        }
        private System.Windows.Forms.TextBox _txtFileName;

        internal virtual System.Windows.Forms.Button btnDownload {
            get {
                return _btnDownload;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_btnDownload != null) {
                    _btnDownload.Click -= btnDownload_Click;
                }

                _btnDownload = value;
                if (_btnDownload != null) {
                    _btnDownload.Click += btnDownload_Click;
                }
            }
        }
        private System.Windows.Forms.Button _btnDownload;

        internal virtual System.ComponentModel.BackgroundWorker BackgroundWorker1 {
            get {
                return _BackgroundWorker1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_BackgroundWorker1 != null) {
                    _BackgroundWorker1.DoWork -= BackgroundWorker1_DoWork;
                    _BackgroundWorker1.RunWorkerCompleted -= BackgroundWorker1_RunWorkerCompleted;
                    _BackgroundWorker1.ProgressChanged -= BackgroundWorker1_ProgressChanged;
                }

                _BackgroundWorker1 = value;
                if (_BackgroundWorker1 != null) {
                    _BackgroundWorker1.DoWork += BackgroundWorker1_DoWork;
                    _BackgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
                    _BackgroundWorker1.ProgressChanged += BackgroundWorker1_ProgressChanged;
                }
            }
        }
        private System.ComponentModel.BackgroundWorker _BackgroundWorker1;

        internal virtual System.Windows.Forms.Label Label4 {
            get {
                return _Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label4 = value;
            }
        }
        private System.Windows.Forms.Label _Label4;

        internal virtual System.Windows.Forms.Label Label5 {
            get {
                return _Label5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label5 = value;
            }
        }
        private System.Windows.Forms.Label _Label5;

        internal virtual System.Windows.Forms.Button btnCancel {
            get {
                return _btnCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_btnCancel != null) {
                    _btnCancel.Click -= btnCancel_Click;
                }

                _btnCancel = value;
                if (_btnCancel != null) {
                    _btnCancel.Click += btnCancel_Click;
                }
            }
        }
        private System.Windows.Forms.Button _btnCancel;

        internal virtual System.Windows.Forms.Label Label2 {
            get {
                return _Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label2 = value;
            }
        }
        private System.Windows.Forms.Label _Label2;

        internal virtual System.Windows.Forms.TextBox TextBox1 {
            get {
                return _TextBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _TextBox1 = value;
            }
        }
        private System.Windows.Forms.TextBox _TextBox1;

        internal virtual System.Windows.Forms.Button Button1 {
            get {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Button1 != null) {
                    _Button1.Click -= Button1_Click;
                }

                _Button1 = value;
                if (_Button1 != null) {
                    _Button1.Click += Button1_Click;
                }
            }
        }
        private System.Windows.Forms.Button _Button1;

        internal virtual System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1 {
            get {
                return _FolderBrowserDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _FolderBrowserDialog1 = value;
            }
        }
        private System.Windows.Forms.FolderBrowserDialog _FolderBrowserDialog1;

        public virtual System.Windows.Forms.Label Label6 {
            get {
                return _Label6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label6 = value;
            }
        }
        private System.Windows.Forms.Label _Label6;

        internal virtual System.Windows.Forms.Button Button2 {
            get {
                return _Button2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Button2 != null) {
                    _Button2.Click -= Button2_Click;
                }

                _Button2 = value;
                if (_Button2 != null) {
                    _Button2.Click += Button2_Click;
                }
            }
        }
        private System.Windows.Forms.Button _Button2;

        internal virtual System.Windows.Forms.CheckedListBox CheckedListBox1 {
            get {
                return _CheckedListBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _CheckedListBox1 = value;
            }
        }
        private System.Windows.Forms.CheckedListBox _CheckedListBox1;

        internal virtual System.Windows.Forms.Button Button3 {
            get {
                return _Button3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Button3 != null) {
                    _Button3.Click -= Button3_Click;
                }

                _Button3 = value;
                if (_Button3 != null) {
                    _Button3.Click += Button3_Click;
                }
            }
        }
        private System.Windows.Forms.Button _Button3;

        internal virtual System.Windows.Forms.CheckBox CheckBox1 {
            get {
                return _CheckBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _CheckBox1 = value;
            }
        }
        private System.Windows.Forms.CheckBox _CheckBox1;

        internal virtual System.Windows.Forms.Button Button4 {
            get {
                return _Button4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Button4 != null) {
                    _Button4.Click -= Button4_Click;
                }

                _Button4 = value;
                if (_Button4 != null) {
                    _Button4.Click += Button4_Click;
                }
            }
        }
        private System.Windows.Forms.Button _Button4;

        internal virtual System.Windows.Forms.Button Button5 {
            get {
                return _Button5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Button5 != null) {
                    _Button5.Click -= Button5_Click;
                }

                _Button5 = value;
                if (_Button5 != null) {
                    _Button5.Click += Button5_Click;
                }
            }
        }
        private System.Windows.Forms.Button _Button5;

        internal virtual System.Windows.Forms.LinkLabel LinkLabel1 {
            get {
                return _LinkLabel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_LinkLabel1 != null) {
                    _LinkLabel1.LinkClicked -= LinkLabel1_LinkClicked;
                }

                _LinkLabel1 = value;
                if (_LinkLabel1 != null) {
                    _LinkLabel1.LinkClicked += LinkLabel1_LinkClicked;
                }
            }
        }
        private System.Windows.Forms.LinkLabel _LinkLabel1;

        internal virtual System.Windows.Forms.Label Label7 {
            get {
                return _Label7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label7 = value;
            }
        }
        private System.Windows.Forms.Label _Label7;

        internal virtual System.Windows.Forms.Label Label8 {
            get {
                return _Label8;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label8 = value;
            }
        }
        private System.Windows.Forms.Label _Label8;

        internal virtual System.Windows.Forms.Label Label9 {
            get {
                return _Label9;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label9 = value;
            }
        }
        private System.Windows.Forms.Label _Label9;

        internal virtual System.Windows.Forms.GroupBox GroupBox1 {
            get {
                return _GroupBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _GroupBox1 = value;
            }
        }
        private System.Windows.Forms.GroupBox _GroupBox1;

        internal virtual System.Windows.Forms.RadioButton RadioButton2 {
            get {
                return _RadioButton2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _RadioButton2 = value;
            }
        }
        private System.Windows.Forms.RadioButton _RadioButton2;

        internal virtual System.Windows.Forms.RadioButton RadioButton1 {
            get {
                return _RadioButton1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _RadioButton1 = value;
            }
        }
        private System.Windows.Forms.RadioButton _RadioButton1;

        internal virtual System.Windows.Forms.Label Label10 {
            get {
                return _Label10;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label10 = value;
            }
        }
        private System.Windows.Forms.Label _Label10;

        internal virtual System.Windows.Forms.Button Button6 {
            get {
                return _Button6;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Button6 != null) {
                    _Button6.Click -= Button6_Click;
                }

                _Button6 = value;
                if (_Button6 != null) {
                    _Button6.Click += Button6_Click;
                }
            }
        }
        private System.Windows.Forms.Button _Button6;

        internal virtual System.Windows.Forms.Button Button7 {
            get {
                return _Button7;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_Button7 != null) {
                    _Button7.Click -= Button7_Click;
                }

                _Button7 = value;
                if (_Button7 != null) {
                    _Button7.Click += Button7_Click;
                }
            }
        }
        private System.Windows.Forms.Button _Button7;

        internal virtual System.Windows.Forms.SaveFileDialog SaveFileDialog1 {
            get {
                return _SaveFileDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _SaveFileDialog1 = value;
            }
        }
        private System.Windows.Forms.SaveFileDialog _SaveFileDialog1;

        internal virtual System.Windows.Forms.OpenFileDialog OpenFileDialog1 {
            get {
                return _OpenFileDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _OpenFileDialog1 = value;
            }
        }
        private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;

        internal virtual System.Windows.Forms.CheckBox CheckBox2 {
            get {
                return _CheckBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _CheckBox2 = value;
            }
        }
        private System.Windows.Forms.CheckBox _CheckBox2;

        internal virtual System.Windows.Forms.CheckBox CheckBox3 {
            get {
                return _CheckBox3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _CheckBox3 = value;
            }
        }
        private System.Windows.Forms.CheckBox _CheckBox3;

        internal virtual System.Windows.Forms.Label Label12 {
            get {
                return _Label12;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label12 = value;
            }
        }
        private System.Windows.Forms.Label _Label12;

        internal virtual System.Windows.Forms.TextBox TextBox3 {
            get {
                return _TextBox3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _TextBox3 = value;
            }
        }
        private System.Windows.Forms.TextBox _TextBox3;

        internal virtual System.Windows.Forms.TextBox TextBox2 {
            get {
                return _TextBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _TextBox2 = value;
            }
        }
        private System.Windows.Forms.TextBox _TextBox2;

        internal virtual System.Windows.Forms.Label Label11 {
            get {
                return _Label11;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _Label11 = value;
            }
        }
        private System.Windows.Forms.Label _Label11;

        internal virtual System.Windows.Forms.CheckBox CheckBox4 {
            get {
                return _CheckBox4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                _CheckBox4 = value;
            }
        }
        private System.Windows.Forms.CheckBox _CheckBox4;

        internal virtual System.Windows.Forms.NotifyIcon NotifyIcon1 {
            get {
                return _NotifyIcon1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {
                if (_NotifyIcon1 != null) {
                    _NotifyIcon1.Click -= NotifyIcon1_Click;
                    _NotifyIcon1.BalloonTipClicked -= NotifyIcon1_BalloonTipClicked;
                }

                _NotifyIcon1 = value;
                if (_NotifyIcon1 != null) {
                    _NotifyIcon1.Click += NotifyIcon1_Click;
                    _NotifyIcon1.BalloonTipClicked += NotifyIcon1_BalloonTipClicked;
                }
            }
        }
        private System.Windows.Forms.NotifyIcon _NotifyIcon1;
    }
}
