/*
 * Queues HTTP URLs in a checked list and downloads the checked ones one at a time on a
 * BackgroundWorker, saving each into the folder named in TextBox1. A click on btnDownload locks
 * the inputs, resets itemIndex and starts the worker. Each DoWork run handles only the item at
 * itemIndex, and RunWorkerCompleted advances the index and restarts the worker until the item
 * flagged as last, then unlocks the form. The worker reaches the UI through Invoke calls to
 * ChangeTexts, gotfilename and DownloadComplete, and sets cancelled1 so the completion handler
 * knows the form was already reset. Settings go through Interaction.GetSetting and SaveSetting,
 * and the queue can be stored as text appended after a GIF image and read back.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BUSDOWN
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Signatures used with Control.Invoke so the worker thread can run DownloadComplete,
        /// ChangeTexts and gotfilename on the UI thread.
        /// </summary>
        public delegate void DownloadCompleteSafe(bool cancelled);
        public delegate void ChangeTextsSafe(double position, int percent, double speed);
        public delegate void GotFileNameSafe(string fileName);

        /// <summary>
        /// Full path of the file being written, built from TextBox1 and the remote name; it is read
        /// again after the copy loop for the size check and for deletion.
        /// </summary>
        private string whereToSave;
        /// <summary>
        /// Index into CheckedListBox1 of the item the current worker run handles; it is set to 0 on
        /// start and advanced only by RunWorkerCompleted.
        /// </summary>
        private long itemIndex;
        /// <summary>
        /// Set by DoWork when itemIndex is the final list index, which tells RunWorkerCompleted to
        /// finish instead of restarting the worker.
        /// </summary>
        private bool last;
        /// <summary>
        /// True once a run has ended by cancel or error and DownloadComplete(true) has already
        /// reset the form, so RunWorkerCompleted must return without chaining the next item.
        /// </summary>
        private bool cancelled1;
        /// <summary>
        /// Resume state: when set, the next request asks for a byte range starting at resumeposi,
        /// and originallength keeps the full size taken from the first response.
        /// </summary>
        private bool resumeflag;
        private long resumeposi;
        /// <summary>
        /// Total size in bytes used for percent, remaining time and the completeness check; -1
        /// means the response gave no length.
        /// </summary>
        private long length;
        private long originallength;
        /// <summary>
        /// Rolling speed samples: row 0 holds read counts, row 1 milliseconds, row 2 buffer size;
        /// columns 0 to 20 are samples and column 21 holds the sums.
        /// </summary>
        private int[,] speeddata;
        /// <summary>
        /// Current read size in bytes, switched between 512, 1024 and 2048 by measured speed.
        /// </summary>
        private long buf;
        private long remain;
        /// <summary>
        /// Loop counter shared by the worker's speed code and the list-scanning click handlers.
        /// </summary>
        private long j;

        /// <summary>
        /// Win32 call that sets the process working set limits; the wrapper below passes -1 for
        /// both, which asks the system to trim the working set.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetProcessWorkingSetSize(IntPtr procHandle, int min, int max);

        public mainForm()
        {
            // Load and SizeChanged are wired here, and speeddata gets 3 rows by 22 columns before
            // any run uses it.
            Load += mainForm_Load;
            SizeChanged += mainForm_SizeChanged;
            speeddata = new int[3, 22];
            InitializeComponent();
        }

        /// <summary>
        /// Resets the form to idle only when cancelled is true: it shows the abort message,
        /// re-enables every control btnDownload_Click locked and clears the progress labels. A call
        /// with false does nothing, so a normal item finish leaves the form locked for the next
        /// chained item.
        /// </summary>
        public void DownloadComplete(bool cancelled)
        {

            if (cancelled)
            {
                Label4.Text = "취소됨";
                MessageBox.Show("취소되었습니다.", "Aborted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtFileName.Enabled = true;
                btnDownload.Enabled = true;
                btnCancel.Enabled = false;
                Button1.Enabled = true;
                Button2.Enabled = true;
                Button3.Enabled = true;
                Button4.Enabled = true;
                Button5.Enabled = true;
                Button6.Enabled = true;
                CheckedListBox1.Enabled = true;
                TextBox1.Enabled = true;
                TextBox2.Enabled = true;
                TextBox3.Enabled = true;
                CheckBox1.Enabled = true;
                CheckBox2.Enabled = true;
                CheckBox3.Enabled = true;
                CheckBox4.Enabled = true;
                ProgressBar1.Value = 0;
                Label5.Text = "Downloading: ";
                Label6.Text = "Save to: ";
                Label3.Text = "File size: ";
                Label4.Text = "";
                Label8.Text = "";
                Label9.Text = "";
                return;
            }
        }
        /// <summary>
        /// Runs on the UI thread through Invoke about every half second; speed arrives in KB/s and
        /// position in bytes. percent must lie in 0 to 100, because ProgressBar1 keeps the default
        /// range and a Value outside it throws.
        /// </summary>
        public void ChangeTexts(double position, int percent, double speed)
        {
            // Trims the working set on each update, so memory is released regularly during a long
            // download.
            SetProcessWorkingSetSize();

            // Below 1024 the value is shown as KB/s as it is; from 1024 up it is divided by 1024
            // and rounded to 2 places, so 1536 shows as 1.5MB/s.
            if (speed < 1024.0)
            {
                Label8.Text = Conversions.ToString(speed) + "KB/s";
            }
            else if (speed >= 1024.0)
            {
                Label8.Text = Conversions.ToString(Math.Round(speed / 1024.0, 2)) + "MB/s";
            }

            // Sizes are rounded to whole KB; position 524288 of length 1048576 at 50 percent reads
            // Downloaded 512 KB of 1024KB (50%).
            Label4.Text =
                "Downloaded " + Conversions.ToString(Math.Round(position / 1024.0)) + " KB of " +
                 Conversions.ToString(Math.Round(length / 1024.0)) + "KB (" + Conversions.ToString(percent) + "%)";
            ProgressBar1.Value = percent;
            try
            {
                // Remaining bytes divided by 1024 and by speed in KB/s gives seconds: length
                // 10485760, position 5242880 and speed 512 give 5120 / 512 = 10. Any exception in
                // the estimate is swallowed, leaving Label9 unchanged.
                remain = (long)Math.Round((length - position) / 1024.0 / speed);
                switch (remain)
                {
                    // Up to a minute shows seconds only; Conversion.Str puts a leading space
                    // before non-negative numbers.
                    case var seconds when 0L <= seconds && seconds <= 60L:
                        {
                            Label9.Text = Conversion.Str(remain) + "초 남음";
                            break;
                        }

                    // Up to an hour splits into minutes and seconds: 125 gives 2 minutes and 125 -
                    // 120 = 5 seconds.
                    case var seconds when 61L <= seconds && seconds <= 3600L:
                        {
                            Label9.Text = Conversion.Str(Math.Floor(remain / 60.0)) + "분 "
                            + Conversion.Str(remain - 60.0 * Math.Floor(remain / 60.0)) + "초 남음";
                            break;
                        }

                    // Past an hour shows hours and minutes only: 7500 gives 2 hours and (7500 -
                    // 7200) / 60 = 5 minutes. Negative values match no case and leave the label as
                    // it was.
                    case var seconds when seconds > 3600L:
                        {
                            Label9.Text = Conversion.Str(Math.Floor(remain / 3600.0)) + "시간 "
                                        + Conversion.Str(Math.Floor((remain - 3600.0 * Math.Floor(remain / 3600.0)) / 60.0)) + "분 남음";
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Shows the target path; called through GotFileNameSafe from the worker.
        /// </summary>
        public void gotfilename(string fileName)
        {
            Label6.Text = "Save to: " + fileName;
        }
        /// <summary>
        /// Checks the queue, the folder, the shutdown confirmation and the login fields, then locks
        /// the inputs and starts the first worker run at index 0.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (CheckedListBox1.Items.Count == 0)
            {
                Interaction.MsgBox("다운받을 항목이 없습니다.", MsgBoxStyle.OkOnly, null);
                return;
            }
            if (TextBox1.Text == "")
            {
                Interaction.MsgBox("대상 폴더를 지정해야합니다.", MsgBoxStyle.OkOnly, null);
                return;
            }

            // With the shutdown option on, the user must confirm, and is then told how to abort
            // the shutdown once it counts down.
            if (CheckBox2.Checked)
            {
                if (Interaction.MsgBox("다운완료 후 윈도우 종료 옵션이 켜져있습니다.\r\n진행하려면 yes, 돌아가려면 No를 클릭", MsgBoxStyle.YesNo, null) == MsgBoxResult.No)
                {
                    return;
                }

                Interaction.MsgBox("시스템 종료시 카운트 될때 시작메뉴에서 실행눌러서 shutdoan -a 라고 치면 시스템 종료가 취소됩니다.", MsgBoxStyle.OkOnly, null);
            }




            // Because | binds tighter than &&, this reads as login checked and either the ID or
            // the password empty.
            if (CheckBox4.Checked && TextBox2.Text == "" | TextBox3.Text == "")
            {
                Interaction.MsgBox("아이디와 패스워드를 입력해주세요", MsgBoxStyle.OkOnly, null);
                return;
            }
            // These controls stay disabled until DownloadComplete(true) or the last item's
            // RunWorkerCompleted re-enables the same set.
            txtFileName.Enabled = false;
            btnDownload.Enabled = false;
            TextBox1.Enabled = false;
            TextBox2.Enabled = false;
            TextBox3.Enabled = false;
            Button1.Enabled = false;
            Button2.Enabled = false;
            Button3.Enabled = false;
            Button4.Enabled = false;
            Button5.Enabled = false;
            Button6.Enabled = false;
            btnCancel.Enabled = true;
            CheckedListBox1.Enabled = false;
            CheckBox1.Enabled = false;
            CheckBox2.Enabled = false;
            CheckBox3.Enabled = false;
            CheckBox4.Enabled = false;
            // The run-wide flags are reset before the first run; later runs in the chain keep
            // cancelled1 false unless an item fails.
            itemIndex = 0;
            last = false;
            cancelled1 = false;
            BackgroundWorker1.RunWorkerAsync();
        }
        /// <summary>
        /// Handles one queue item per run. An outer loop builds the request and settles the file
        /// name and target path, looping again for a 503 retry or to re-request with a byte range;
        /// breaking out either downloads the item or skips it. The download copies the stream into
        /// the file in timed bursts, updating speed and progress after each, then checks for an
        /// early end.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            int count = 0;
            HttpWebResponse hostresponse = null;
            bool skipDownload = true;
            // Turns off cross-thread checks so this thread can read CheckedListBox1, TextBox1 and
            // the check boxes directly; label updates still go through Invoke.
            Control.CheckForIllegalCrossThreadCalls = false;
            resumeflag = false;
            originallength = 0L;
            resumeposi = 0L;

            // Flags the final list index so RunWorkerCompleted stops the chain after this item,
            // whether it is checked or not.
            if (itemIndex == CheckedListBox1.Items.Count - 1)
            {
                last = true;
            }


            // Unchecked items skip the request entirely and fall through to the cancellation check
            // and a DownloadComplete(false) call that does nothing, so the chain moves on.
            if (CheckedListBox1.GetItemChecked((int)itemIndex))
            {
                skipDownload = false;
                while (true)
                {
                    this.Invoke(new MethodInvoker(() => this.Label5.Text = "접속 준비중입니다."));
                    this.SetProcessWorkingSetSize();
                    HttpWebRequest hostrequest;
                    try
                    {
                        hostrequest = (HttpWebRequest)WebRequest.Create(CheckedListBox1.Items[(int)itemIndex].ToString());
                        // Asks for no content encoding, so the bytes read are the file itself and
                        // ContentLength matches what is written.
                        hostrequest.Headers.Add(HttpRequestHeader.AcceptLanguage, "ko");
                        hostrequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "identity");
                        if (CheckBox4.Checked)
                        {
                            // Basic authentication: ID and password joined by a colon, encoded
                            // with the system default code page and then Base64.
                            byte[] bytebuffer = System.Text.Encoding.Default.GetBytes(TextBox2.Text + ":" + TextBox3.Text);
                            string credentials = Convert.ToBase64String(bytebuffer);
                            hostrequest.Headers.Add(HttpRequestHeader.Authorization, "BASIC " + credentials);
                        }

                        // On a resume pass the Range header starts at the size of the existing
                        // local file.
                        if (resumeflag)
                        {
                            hostrequest.AddRange(resumeposi);
                        }
                        hostresponse = (HttpWebResponse)hostrequest.GetResponse();
                    }
                    catch (WebException ex)
                    {
                        // Only protocol errors carry a response to inspect; any other WebException
                        // falls through to the generic error message.
                        if (ex.Status == WebExceptionStatus.ProtocolError)
                        {
                            // it has an error response, which we can inspect:
                            HttpWebResponse response = (HttpWebResponse)ex.Response;
                            // On 503 the response is closed and the loop waits four seconds, one
                            // second at a time with a countdown in Label5, checking for cancel
                            // after each second before it retries.
                            if (response.StatusCode == HttpStatusCode.ServiceUnavailable)
                            {
                                response.Close();
                                this.Invoke(new MethodInvoker(() => Label5.Text = "503에러. 4초 후 재시도합니다.(접속자수가 제한된 경우 이럴수 있음)"));
                                System.Threading.Thread.Sleep(1000);
                                if (BackgroundWorker1.CancellationPending)
                                {
                                    this.Invoke(new DownloadCompleteSafe(DownloadComplete), true);
                                    cancelled1 = true;
                                    return;
                                }
                                this.Invoke(new MethodInvoker(() => Label5.Text = "503에러. 3초 후 재시도합니다.(접속자수가 제한된 경우 이럴수 있음)"));
                                System.Threading.Thread.Sleep(1000);
                                if (BackgroundWorker1.CancellationPending)
                                {
                                    this.Invoke(new DownloadCompleteSafe(DownloadComplete), true);
                                    cancelled1 = true;
                                    return;
                                }
                                this.Invoke(new MethodInvoker(() => Label5.Text = "503에러. 2초 후 재시도합니다.(접속자수가 제한된 경우 이럴수 있음)"));
                                System.Threading.Thread.Sleep(1000);
                                if (BackgroundWorker1.CancellationPending)
                                {
                                    this.Invoke(new DownloadCompleteSafe(DownloadComplete), true);
                                    cancelled1 = true;
                                    return;
                                }
                                this.Invoke(new MethodInvoker(() => Label5.Text = "503에러. 1초 후 재시도합니다.(접속자수가 제한된 경우 이럴수 있음)"));
                                System.Threading.Thread.Sleep(1000);
                                if (BackgroundWorker1.CancellationPending)
                                {
                                    this.Invoke(new DownloadCompleteSafe(DownloadComplete), true);
                                    cancelled1 = true;
                                    return;
                                }
                                continue;
                            }
                        }
                        // Any other request failure ends this run as cancelled: the message is
                        // shown from this thread, the form is reset through Invoke, and cancelled1
                        // stops RunWorkerCompleted from chaining further items.
                        MessageBox.Show("다음과 같은 에러가 발생했습니다.\r\n\r\n" + ex.Message + "\r\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.Invoke(new DownloadCompleteSafe(DownloadComplete), true);
                        cancelled1 = true;
                        return;
                    }
                    // On a resume pass the ranged response reports only the remaining bytes, so
                    // the size saved from the first response replaces it; for a 10000-byte file
                    // with 4000 bytes on disk, the reply reports 6000 and length goes back to
                    // 10000.
                    length = hostresponse.ContentLength;
                    if (originallength != 0L & resumeflag)
                    {
                        length = originallength;
                    }


                    string remote_filename;
                    try
                    {
                        remote_filename = hostresponse.Headers.GetValues("Content-disposition")[0].Remove(0, 21);
                    }
                    catch (Exception)
                    {
                        remote_filename = CheckedListBox1.Items[(int)itemIndex].ToString().Split('/')[CheckedListBox1.Items[(int)itemIndex].ToString().Split('/').Length - 1];
                    }
                    // When the first header carries an attachment name and the query has
                    // action=plugin&type=, 11 more characters are removed and each = becomes %, so
                    // the UrlDecode below reads =XX sequences as %XX escapes.
                    if (hostresponse.Headers.Get(0).Contains("attachment; filename") & hostrequest.Address.Query.ToLower().Contains("action=plugin&type="))
                    {
                        remote_filename = remote_filename.Remove(0, 11).Replace("=", "%").Replace("?%\"", "");
                    }

                    // Host-specific handling keyed on the final response URI: the first and third
                    // checks show a message and skip the item when the length is missing, and the
                    // second skips when its header cannot be read. Each re-decodes the header by
                    // turning the string back into bytes through code page 28591 and decoding
                    // those bytes with the default code page or UTF-8, then strips asterisks,
                    // quotes and semicolons.
                    if (hostrequest.GetResponse().ResponseUri.AbsoluteUri.ToUpper().Contains("EMPAS"))
                    {
                        if (hostresponse.ContentLength == -1L)
                        {
                            Interaction.MsgBox("100회 다 다운받은 파일입니다.", MsgBoxStyle.OkOnly, null);
                            skipDownload = true;
                            break;
                        }
                        remote_filename = System.Text.Encoding.Default.GetString(System.Text.Encoding.GetEncoding(28591).GetBytes(hostresponse.Headers.GetValues("Content-disposition")[0].Remove(0, 21))).Replace("*", "").Replace("\"", "").Replace(";", "");

                    }
                    else if (hostrequest.GetResponse().ResponseUri.AbsoluteUri.ToUpper().Contains("DAUM"))
                    {
                        try
                        {
                            remote_filename = System.Text.Encoding.Default.GetString(System.Text.Encoding.GetEncoding(28591).GetBytes(hostresponse.Headers.GetValues("Content-disposition")[0].Remove(0, 21))).Replace("*", "").Replace("\"", "").Replace(";", "");
                        }
                        catch (Exception)
                        {
                            Interaction.MsgBox("100회 다 다운받았거나 현재 다운이 불가능한 파일입니다.", MsgBoxStyle.OkOnly, null);
                            skipDownload = true;
                            break;
                        }
                    }

                    else if (hostrequest.GetResponse().ResponseUri.AbsoluteUri.ToUpper().Contains("NAVER"))
                    {
                        if (hostresponse.ContentLength == -1L)
                        {
                            Interaction.MsgBox("20회 다 다운받은 파일입니다.", MsgBoxStyle.OkOnly, null);
                            skipDownload = true;
                            break;
                        }
                        remote_filename = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.GetEncoding(28591).GetBytes(hostresponse.Headers.GetValues("Content-disposition")[0].Remove(0, 21))).Replace("*", "").Replace("\"", "").Replace(";", "");
                    }
                    else if (hostrequest.GetResponse().ContentType.ToUpper().Contains("EUC-KR"))
                    {
                        remote_filename = System.Text.Encoding.Default.GetString(System.Text.Encoding.GetEncoding(28591).GetBytes(hostresponse.Headers.GetValues("Content-disposition")[0].Remove(0, 21)));
                    }

                    // A response with no Content-Length cannot be sized or checked for
                    // completeness, so the item is skipped.
                    if (length == -1L)
                    {

                        Interaction.MsgBox("차단당한듯", MsgBoxStyle.OkOnly, null);
                        skipDownload = true;
                        break;
                    }
                    // Any %XX escapes are decoded; if the name still holds a character Windows
                    // forbids in file names, it is replaced by the current long date and time with
                    // colons turned into dashes, and it has no extension.
                    remote_filename = System.Web.HttpUtility.UrlDecode(remote_filename);
                    if (remote_filename.Contains("?") | remote_filename.Contains("*") | remote_filename.Contains(@"\") | remote_filename.Contains("/") | remote_filename.Contains(":") | remote_filename.Contains("|") | remote_filename.Contains(">") | remote_filename.Contains("<") | remote_filename.Contains(@""""))
                    {
                        Interaction.MsgBox("파일 이름가져오기 실패했습니다\r네이버의 경우 자주 그럴 수도 있습니다.\r확장자가 없이 그냥 시간으로만 파일이름을 저장합니다", MsgBoxStyle.OkOnly, null);
                        remote_filename = DateAndTime.Now.ToLongDateString() + " " + DateAndTime.Now.ToLongTimeString().Replace(":", "-");
                    }

                    // Joins folder and name with exactly one backslash whether or not TextBox1
                    // ends in one.
                    if (TextBox1.Text.EndsWith(@"\") == false)
                    {
                        whereToSave = TextBox1.Text + @"\" + remote_filename;
                    }
                    else
                    {
                        whereToSave = TextBox1.Text + remote_filename;
                    }


                    // An existing file is only examined on the first pass; after a resume restart
                    // resumeflag is set and this is skipped.
                    if (File.Exists(whereToSave) & !resumeflag)
                    {
                        // Resume mode: a shorter local file is continued, except for the three
                        // hosts checked above, where it is deleted and downloaded again.
                        if (RadioButton1.Checked)
                        {
                            if (new FileInfo(whereToSave).Length < length)
                            {
                                if (hostrequest.GetResponse().ResponseUri.AbsoluteUri.ToUpper().Contains("EMPAS") | hostrequest.GetResponse().ResponseUri.AbsoluteUri.ToUpper().Contains("DAUM") | hostrequest.GetResponse().ResponseUri.AbsoluteUri.ToUpper().Contains("NAVER"))
                                {
                                    // With the shutdown option on, the file is deleted without
                                    // asking; otherwise answering No skips the item.
                                    if (CheckBox2.Checked)
                                    {
                                        File.Delete(whereToSave);
                                    }
                                    else
                                    {
                                        MsgBoxResult questiondialogresult = Interaction.MsgBox("대용량 첨부의 경우 이어받기가 안됩니다.\r\n지우고 다시 받겠습니까?", MsgBoxStyle.YesNo, null);
                                        if (questiondialogresult != MsgBoxResult.Yes)
                                        {
                                            skipDownload = true;
                                            break;
                                        }
                                        File.Delete(whereToSave);
                                    }
                                }
                                else
                                {
                                    // Saves the full size, closes this response's stream and
                                    // restarts the loop; the next pass sends a Range from the
                                    // local file's size.
                                    originallength = length;
                                    hostresponse.GetResponseStream().Close();
                                    resumeflag = true;
                                    resumeposi = new FileInfo(whereToSave).Length;
                                    continue;
                                }
                            }
                            else
                            {
                                // A local file at least as large as the remote one is replaced,
                                // without asking when the shutdown option is on, otherwise only if
                                // the user agrees.
                                if (CheckBox2.Checked)
                                {
                                    File.Delete(whereToSave);
                                }
                                else
                                {
                                    MsgBoxResult questiondialogresult = Interaction.MsgBox("이미 같거나 큰 크기에 같은이름을 가진 파일이 있습니다.\r\n지우고다시받으려면 Yes, 받지않으려면 No", MsgBoxStyle.YesNo, null);
                                    if (questiondialogresult != MsgBoxResult.Yes)
                                    {
                                        skipDownload = true;
                                        break;
                                    }
                                    File.Delete(whereToSave);
                                }
                            }
                        }

                        // Re-download mode always deletes an existing file.
                        if (RadioButton2.Checked)
                        {
                            File.Delete(whereToSave);
                        }
                    }
                    // Reaching here means the target path is settled and the item will be
                    // downloaded.
                    break;
                }

                if (!skipDownload)
                {
                    this.Invoke(new GotFileNameSafe(gotfilename), whereToSave);

                    double speed = 0.0;
                    int percent = 0;

                    // Resets the speed and progress labels to zero before any bytes arrive.
                    this.Invoke(new ChangeTextsSafe(ChangeTexts), 0, 0, 0);




                    // OpenOrCreate keeps existing bytes; the write position moves to the local
                    // size only when the server answered 206, otherwise the full body is written
                    // from offset 0.
                    var hostfile = new FileStream(whereToSave, FileMode.OpenOrCreate);
                    if (resumeflag & hostresponse.StatusCode == HttpStatusCode.PartialContent)
                    {
                        hostfile.Position = resumeposi;
                    }
                    double position = hostfile.Position;
                    // Size in MB to two places: 10485760 bytes shows as 10 MB.
                    this.Invoke(new MethodInvoker(() => Label3.Text = "File Size: " + Conversions.ToString(Math.Round(length / 1048576.0, 2)) + " MB"));
                    this.Invoke(new MethodInvoker(() => Label5.Text = "Downloading: " + CheckedListBox1.Items[(int)itemIndex].ToString()));
                    Stopwatch kStopWatch = new Stopwatch();

                    // Each run starts with 512-byte reads; after each burst the buffer is resized
                    // by measured speed.
                    buf = 512L;
                    var bytes = new byte[buf];

                    while (true)
                    {
                        // Cancel is seen only between bursts; breaking here leaves the file as
                        // written so far for the cancellation block below.
                        if (BackgroundWorker1.CancellationPending)
                        {
                            break;
                        }
                        kStopWatch.Start();
                        int read;
                        // Reads and writes until the stream ends or 500 ms have passed; a read
                        // that throws counts as the end of the stream. count tallies reads,
                        // including the final zero-length one.
                        while (true)
                        {
                            try
                            {
                                read = hostresponse.GetResponseStream().Read(bytes, 0, (int)buf);
                            }
                            catch (Exception)
                            {
                                read = 0;
                            }
                            position += read;
                            count += 1;
                            hostfile.Write(bytes, 0, read);

                            if (read == 0)
                            {
                                break;
                            }
                            if (kStopWatch.Elapsed.TotalMilliseconds > 500.0)
                            {
                                break;
                            }
                        }


                        // A zero read ends the download; the completeness check after the loop
                        // tells a finished file from a broken one.
                        if (read == 0)
                        {
                            break;
                        }
                        // The newest burst goes into column 20, then each of columns 0 to 19 takes
                        // the value to its right, so the oldest sample drops out of the window.
                        speeddata[0, 20] = count;
                        speeddata[1, 20] = (int)Math.Round(kStopWatch.Elapsed.TotalMilliseconds);
                        speeddata[2, 20] = (int)buf;
                        kStopWatch.Stop();
                        kStopWatch.Reset();
                        count = 0;

                        j = 0L;
                        do
                        {
                            speeddata[0, (int)j] = speeddata[0, (int)(j + 1L)];
                            speeddata[1, (int)j] = speeddata[1, (int)(j + 1L)];
                            speeddata[2, (int)j] = speeddata[2, (int)(j + 1L)];
                            j += 1L;
                        }
                        while (j <= 19L);

                        // Column 21 sums reads times buffer size as bytes, and the elapsed
                        // milliseconds, over columns 0 to 20.
                        speeddata[0, 21] = 0;
                        speeddata[1, 21] = 0;
                        j = 0L;
                        do
                        {
                            speeddata[0, 21] = speeddata[0, 21] + speeddata[0, (int)j] * speeddata[2, (int)j];
                            speeddata[1, 21] = speeddata[1, 21] + speeddata[1, (int)j];
                            j += 1L;
                        }
                        while (j <= 20L);


                        // Bytes per millisecond divided by 1.024 is KB per second. If every column
                        // held 10 reads of 1024 bytes over 500 ms, this gives 21 × 10240 / (21 ×
                        // 500 × 1.024) = 20 KB/s. Read count times buffer size counts every read
                        // as a full buffer.
                        speed = Math.Round(speeddata[0, 21] / (speeddata[1, 21] * 1.024), 1);

                        // Below 400 KB/s the buffer returns to 512 bytes; above 600 it becomes
                        // 1024 unless it already is, in which case above 2048 it becomes 2048.
                        // Between 400 and 600 it stays as it is.
                        if (speed < 400.0 & buf != 512L)
                        {
                            buf = 512L;
                            bytes = new byte[buf];
                        }
                        else if (speed > 600.0 & buf != 1024L)
                        {
                            buf = 1024L;
                            bytes = new byte[buf];
                        }
                        else if (speed > 2048.0 & buf != 2048L)
                        {
                            buf = 2048L;
                            bytes = new byte[buf];
                        }

                        // position and length are both bytes, so 5242880 of 10485760 gives 50.
                        percent = (int)Math.Round(position / length * 100.0);
                        this.Invoke(new ChangeTextsSafe(ChangeTexts), position, percent, speed);
                    }
                    // After the loop, a file still smaller than length without a cancel means the
                    // stream ended early: the run ends as cancelled, and the partial file is
                    // deleted if CheckBox1 is checked.
                    hostresponse.GetResponseStream().Close();
                    hostfile.Close();
                    if (new FileInfo(whereToSave).Length < length & !BackgroundWorker1.CancellationPending)
                    {
                        Interaction.MsgBox("연결 끊긴듯", MsgBoxStyle.OkOnly, null);
                        cancelled1 = true;
                        if (CheckBox1.Checked)
                        {
                            File.Delete(whereToSave);
                        }

                        this.Invoke(new DownloadCompleteSafe(DownloadComplete), true);
                        return;
                    }
                }
                else
                {
                    // A skipped item still closes its response so the connection is released.
                    hostresponse.Close();
                }
            }

            // A cancel during the 503 wait returns earlier; this handles one seen between bursts
            // or after the item finished. hostresponse is null for an unchecked item, which the
            // empty catch absorbs, and the file is deleted only when CheckBox1 is checked and this
            // item was downloaded.
            if (BackgroundWorker1.CancellationPending)
            {
                cancelled1 = true;
                try
                {
                    hostresponse.GetResponseStream().Close();
                }
                catch (Exception)
                {
                }
                if (CheckBox1.Checked & !skipDownload)
                {
                    File.Delete(whereToSave);
                }
                this.Invoke(new DownloadCompleteSafe(DownloadComplete), true);
                return;
            }


            // Success: DownloadComplete(false) changes nothing, and cancelled1 stays false, so
            // RunWorkerCompleted chains the next item or finishes.
            this.Invoke(new DownloadCompleteSafe(DownloadComplete), false);

        }

        /// <summary>
        /// Restores the settings Button4_Click saves, under the same application, section and key
        /// names, each defaulting to the control's current value; the Boolean ones are stored as
        /// text and parsed back.
        /// </summary>
        private void mainForm_Load(object sender, System.EventArgs e)
        {
            Label4.Text = "";
            TextBox1.Text = Interaction.GetSetting("버스다운", "설정", "저장위치", TextBox1.Text);
            TextBox2.Text = Interaction.GetSetting("버스다운", "설정", "ID", TextBox2.Text);
            TextBox3.Text = Interaction.GetSetting("버스다운", "설정", "PW", TextBox3.Text);
            CheckBox1.Checked = Conversions.ToBoolean(Interaction.GetSetting("버스다운", "설정", "삭제체크", Conversions.ToString(CheckBox1.Checked)));
            CheckBox2.Checked = Conversions.ToBoolean(Interaction.GetSetting("버스다운", "설정", "컴터끄기", Conversions.ToString(CheckBox2.Checked)));
            CheckBox3.Checked = Conversions.ToBoolean(Interaction.GetSetting("버스다운", "설정", "자동지움", Conversions.ToString(CheckBox3.Checked)));
            CheckBox4.Checked =
                Conversions.ToBoolean(Interaction.GetSetting("버스다운", "설정", "로그인", Conversions.ToString(CheckBox4.Checked)));
            RadioButton1.Checked =
                Conversions.ToBoolean(Interaction.GetSetting("버스다운", "설정", "이어받기", Conversions.ToString(RadioButton1.Checked)));
            RadioButton2.Checked =
                Conversions.ToBoolean(Interaction.GetSetting("버스다운", "설정", "다시받기", Conversions.ToString(RadioButton2.Checked)));
        }
        /// <summary>
        /// Only requests cancellation; the worker notices it at its next check, between bursts or
        /// during a 503 wait.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            BackgroundWorker1.CancelAsync();
        }

        /// <summary>
        /// A chosen folder fills TextBox1; a cancelled dialog leaves it unchanged.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                TextBox1.Text = FolderBrowserDialog1.SelectedPath;
            }
        }
        private void Button2_Click(object sender, System.EventArgs e)
        {
            if (CheckedListBox1.Items.Count > 0)
            {
                for (j = 0L; j <= (CheckedListBox1.Items.Count - 1); j += 1L)
                {
                    if (CheckedListBox1.Items[(int)j].ToString() == txtFileName.Text)
                    {
                        Interaction.MsgBox("중복입니다.", MsgBoxStyle.OkOnly, null);
                        return;
                    }
                }
            }
            if (txtFileName.Text.ToUpper().StartsWith("HTTP://") == false)
            {
                Interaction.MsgBox("http://로 시작하는 제대로 된 주소를 입력해 주십시오", MsgBoxStyle.OkOnly, null);
                return;
            }
            CheckedListBox1.Items.Add(txtFileName.Text, true);
            if (CheckBox3.Checked)
            {
                txtFileName.Text = "";
            }
            txtFileName.Focus();
        }

        /// <summary>
        /// Selecting everything on focus lets a new URL replace the old one by typing or pasting.
        /// </summary>
        private void txtFileName_GotFocus(object sender, System.EventArgs e)
        {
            txtFileName.SelectAll();
        }

        private void BackgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            Interaction.MsgBox(e.ProgressPercentage, MsgBoxStyle.OkOnly, null);
        }

        /// <summary>
        /// Runs on the UI thread after each item. The worker is no longer busy when this event
        /// runs, so RunWorkerAsync can start the next item from here.
        /// </summary>
        private void BackgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // DownloadComplete(true) has already reset the form, and the queue stops here.
            if (cancelled1)
            {
                return;
            }
            // An exception that escaped DoWork arrives here; it is shown and the form is reset.
            if (e.Error != null)
            {
                MessageBox.Show("다음과 같은 에러가 발생했습니다.\r\n\r\n" + e.Error.Message + "\r\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DownloadComplete(true);
                return;
            }
            // After the final index the run ends: with the shutdown option on, Windows is told to
            // shut down in 60 seconds with applications forced closed; the user is told by a tray
            // balloon if the form is minimized, otherwise by a message box, and the form is
            // unlocked.
            if (last)
            {
                if (CheckBox2.Checked)
                {
                    Process.Start("Shutdown", "/s /f /t 60");
                }
                Label4.Text = "다운로드 완료";
                if (WindowState == FormWindowState.Minimized)
                {
                    this.NotifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                    this.NotifyIcon1.BalloonTipText = "다운로드가 끝났습니다.";
                    this.NotifyIcon1.BalloonTipTitle = "버스다운로더";
                    this.NotifyIcon1.ShowBalloonTip(10000);
                }
                else
                {
                    MessageBox.Show("다운로드 끝", "끝", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                txtFileName.Enabled = true;
                btnDownload.Enabled = true;
                btnCancel.Enabled = false;
                Button1.Enabled = true;
                Button2.Enabled = true;
                Button3.Enabled = true;
                Button4.Enabled = true;
                Button5.Enabled = true;
                Button6.Enabled = true;
                CheckedListBox1.Enabled = true;
                TextBox1.Enabled = true;
                TextBox2.Enabled = true;
                TextBox3.Enabled = true;
                CheckBox1.Enabled = true;
                CheckBox2.Enabled = true;
                CheckBox3.Enabled = true;
                CheckBox4.Enabled = true;
                ProgressBar1.Value = 0;
                Label5.Text = "Downloading: ";
                Label6.Text = "Save to: ";
                Label3.Text = "File size: ";
                Label4.Text = "";
                Label8.Text = "";
                Label9.Text = "";
                return;
            }
            // Otherwise the next index, checked or not, gets its own worker run.
            if (!last)
            {
                itemIndex += 1L;
                BackgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Clears the whole queue, checked items and unchecked ones alike.
        /// </summary>
        private void Button3_Click(object sender, System.EventArgs e)
        {
            CheckedListBox1.Items.Clear();
        }

        /// <summary>
        /// Writes the same keys mainForm_Load reads, so a key renamed in one place must be renamed
        /// in the other.
        /// </summary>
        private void Button4_Click(object sender, System.EventArgs e)
        {
            Interaction.SaveSetting("버스다운", "설정", "저장위치", TextBox1.Text);
            Interaction.SaveSetting("버스다운", "설정", "ID", TextBox2.Text);
            Interaction.SaveSetting("버스다운", "설정", "PW", TextBox3.Text);
            Interaction.SaveSetting("버스다운", "설정", "삭제체크", Conversions.ToString(CheckBox1.Checked));
            Interaction.SaveSetting("버스다운", "설정", "컴터끄기", Conversions.ToString(CheckBox2.Checked));
            Interaction.SaveSetting("버스다운", "설정", "자동지움", Conversions.ToString(CheckBox3.Checked));
            Interaction.SaveSetting("버스다운", "설정", "로그인", Conversions.ToString(CheckBox4.Checked));
            Interaction.SaveSetting("버스다운", "설정", "이어받기", Conversions.ToString(RadioButton1.Checked));
            Interaction.SaveSetting("버스다운", "설정", "다시받기", Conversions.ToString(RadioButton2.Checked));
            Interaction.MsgBox("저장 끝", MsgBoxStyle.OkOnly, null);
        }

        private void Button5_Click(object sender, System.EventArgs e)
        {
            txtFileName.Text = "";
        }

        /// <summary>
        /// Opens the link in the default browser through the shell.
        /// </summary>
        private void LinkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://blog.example/");
        }

        /// <summary>
        /// Trims this process's working set; it is called from the worker before each request and
        /// on every progress update, and any failure is only shown in a message box.
        /// </summary>
        public void SetProcessWorkingSetSize()
        {
            System.Diagnostics.Process proc;
            try
            {
                proc = Process.GetCurrentProcess();
                SetProcessWorkingSetSize(proc.Handle, -1, -1);
            }
            catch (Exception ex)
            {
                Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, null);
            }
        }

        /// <summary>
        /// Saves the queue inside an image file: the chosen GIF's bytes are copied first and a text
        /// block follows, a marker line and then one URL per line, encoded as UTF-8. Button6_Click
        /// reads it back by searching for the marker.
        /// </summary>
        private void Button7_Click(object sender, System.EventArgs e)
        {
            if (CheckedListBox1.Items.Count == 0)
            {
                Interaction.MsgBox("저장할 항목이 없습니다.", MsgBoxStyle.OkOnly, null);
                return;
            }

            byte[] originalgif;
            // Unchecked items are saved too; the check state is not recorded.
            string listtext = "adnimbusdownloader\r\n";
            for (j = 1L; j <= CheckedListBox1.Items.Count; j += 1L)
            {
                listtext += CheckedListBox1.Items[(int)(j - 1L)] + "\r\n";
            }
            SaveFileDialog1.Title = "저장할 곳을 정해봅시다.";
            SaveFileDialog1.Filter = "버스다운로더용짤방(*.gif)|*.gif";

            // Both the target and the source image must be chosen; cancelling either dialog writes
            // nothing.
            if (SaveFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string savepath = SaveFileDialog1.FileName;
            OpenFileDialog1.Title = "짤방으로 쓸 그림을 골라봅시다.";
            OpenFileDialog1.Filter = "일단 GIF가 되는거같으니(*.gif)|*.gif";
            if (OpenFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string originalpath = OpenFileDialog1.FileName;
            try
            {
                originalgif = File.ReadAllBytes(originalpath);
            }
            catch (Exception exc)
            {
                Interaction.MsgBox(exc.Message, MsgBoxStyle.OkOnly, null);
                return;
            }
            // The source image is read fully into memory before the target is created, so the same
            // path may be used for both.
            FileStream filewrite = new FileStream(savepath, FileMode.Create);
            filewrite.Write(originalgif, 0, originalgif.Length);
            byte[] listbytes = System.Text.Encoding.UTF8.GetBytes(listtext);
            filewrite.Write(listbytes, 0, listbytes.Length);
            filewrite.Close();
            Interaction.MsgBox("저장 되었습니다.", MsgBoxStyle.OkOnly, null);
        }

        /// <summary>
        /// Loads URLs from a file written by Button7_Click, skipping lines up to the marker;
        /// Contains is used because the marker shares its line with the last image bytes unless the
        /// image ends with a line break. Each following non-blank line is added checked unless the
        /// exact text is already queued.
        /// </summary>
        private void Button6_Click(object sender, System.EventArgs e)
        {
            string aLine = "";
            OpenFileDialog1.Title = "받은 짤방을 골라봅시다.";
            OpenFileDialog1.Filter = "버스다운로더용짤방(*.gif)|*.gif";

            if (OpenFileDialog1.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            string readpath = OpenFileDialog1.FileName;
            // Passing true lets StreamReader pick the encoding from a byte order mark, falling
            // back to UTF-8.
            var reader = new StreamReader(readpath, true);

            // ReadLine returns null at the end, which becomes an empty string so Contains does not
            // throw; reaching the end without the marker reports the file as not a queue file.
            while ((reader.ReadLine() ?? "").Contains("adnimbusdownloader") == false)
            {
                if (reader.EndOfStream)
                {
                    reader.Close();
                    Interaction.MsgBox("버스다운로더 파일이 아닌가 봅니다.", MsgBoxStyle.OkOnly, null);
                    return;
                }
            }
            while (true)
            {
                if (reader.EndOfStream)
                {
                    reader.Close();
                    break;
                }
                bool foundmatch = false;
                aLine = reader.ReadLine();
                if (Strings.Trim(aLine) != "")
                {
                    if (CheckedListBox1.Items.Count > 0)
                    {
                        for (j = 0L; j <= (CheckedListBox1.Items.Count - 1); j += 1L)
                        {
                            if (CheckedListBox1.Items[(int)j].ToString() == aLine)
                            {
                                foundmatch = true;
                                break;
                            }
                        }
                        if (foundmatch == false)
                        {
                            CheckedListBox1.Items.Add(aLine, true);
                        }
                    }
                    else
                    {
                        CheckedListBox1.Items.Add(aLine, true);
                    }
                }
            }
            Interaction.MsgBox("불러오기 끝.", MsgBoxStyle.OkOnly, null);
        }

        private void txtFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (CheckedListBox1.Items.Count > 0)
                {
                    for (j = 0L; j <= (CheckedListBox1.Items.Count - 1); j += 1L)
                    {
                        if (CheckedListBox1.Items[(int)j].ToString() == txtFileName.Text)
                        {
                            Interaction.MsgBox("중복입니다.", MsgBoxStyle.OkOnly, null);
                            return;
                        }
                    }
                }
                if (txtFileName.Text.ToUpper().StartsWith("HTTP://") == false)
                {
                    Interaction.MsgBox("http://로 시작하는 제대로 된 주소를 입력해 주십시오", MsgBoxStyle.OkOnly, null);
                    return;
                }
                CheckedListBox1.Items.Add(txtFileName.Text, true);
                if (CheckBox3.Checked)
                {
                    txtFileName.Text = "";
                }
                txtFileName.Focus();
            }
        }


        /// <summary>
        /// Minimizing hides the form and shows the tray icon; any other size change hides the icon.
        /// </summary>
        private void mainForm_SizeChanged(object sender, EventArgs e)
        {
            this.NotifyIcon1.Visible = false;
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Visible = false;
                this.NotifyIcon1.Visible = true;
            }
        }

        /// <summary>
        /// Clicking the balloon or the icon sets the window state back to normal and makes the form
        /// visible again.
        /// </summary>
        private void NotifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.Visible = true;
        }

        private void NotifyIcon1_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
            this.Visible = true;
        }
    }
}
