/*
 * Works the main form through its own controls and checks what a user would see: the texts
 * gathered in ui.Boxes, the files left in the case's folder and the requests a local Server
 * received. Each case sets up its pages and any values in ui.Answers first, then acts on the form
 * inside ui.Run. Add and Download use the same button clicks as a user, so the form's own checks
 * apply. Download waits until BackgroundWorker1 is idle, so the files are complete before they are
 * read.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Xunit;

namespace BUSDOWN.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Bytes that start with the GIF89a signature. They serve as the picture a saved queue is
        /// written after, and as a picture that carries no queue.
        /// </summary>
        private static readonly byte[] Gif = Encoding.ASCII.GetBytes("GIF89a\x01\0\x01\0\0\0\0;");
        /// <summary>
        /// xUnit builds a new instance for each case, so every case starts with its own ui and an
        /// empty record of boxes.
        /// </summary>
        private readonly Ui ui = new Ui();
        /// <summary>
        /// A new folder under the temp path, named by a fresh GUID, so downloads from different
        /// cases never meet; it is used as the save location.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        private static void Add(mainForm form, string url)
        {
            form.txtFileName.Text = url;
            form.Button2.PerformClick();
        }

        // Types the folder, clicks 다운시작 and waits until the run has ended with that many more boxes.
        private void Download(mainForm form, int boxes = 1)
        {
            // Counted from the boxes already shown, so a second run in one case waits only for its
            // own: with three boxes shown and boxes = 2, it waits for five.
            var until = ui.Boxes.Count + boxes;
            form.TextBox1.Text = dir;
            form.btnDownload.PerformClick();
            // Waiting on IsBusy as well keeps the next step from starting while the worker is
            // still finishing after its last box.
            Ui.Until(() => ui.Boxes.Count >= until && !form.BackgroundWorker1.IsBusy);
        }

        private string Saved(string name)
        {
            return File.ReadAllText(Path.Combine(dir, name));
        }

        [Fact]
        public void StartOpensTheWindowAndRestoresSavedSettings()
        {
            // Stored before the form exists, because the form is expected to read the save
            // location while it is starting.
            Interaction.SaveSetting("버스다운", "설정", "저장위치", dir);
            ui.Run(form =>
            {
                Assert.Equal("버스 다운로더", form.Text);
                Assert.Equal(dir, form.TextBox1.Text);
            });
        }

        [Fact]
        public void AddQueuesTheUrlCheckedByButtonAndByEnter()
        {
            ui.Run(form =>
            {
                Add(form, "http://a/1");
                // CheckBox3 is checked before Enter is sent, and the second address is expected to
                // be queued by that key.
                form.CheckBox3.Checked = true;
                form.Activate();
                // SendWait types into whatever has focus, so this loops until the form is the
                // active window and Focus reports that the URL box took it.
                Ui.Until(() => Form.ActiveForm == form && form.txtFileName.Focus());
                form.txtFileName.Text = "http://a/2";
                SendKeys.SendWait("{ENTER}");
                // Both ways of adding leave the item checked, in the order added, and empty the
                // URL box.
                Assert.Equal(new object[] { "http://a/1", "http://a/2" }, form.CheckedListBox1.CheckedItems.Cast<object>());
                Assert.Equal("", form.txtFileName.Text);
            });
        }

        [Fact]
        public void ClearButtonsEmptyTheUrlBoxAndTheQueue()
        {
            ui.Run(form =>
            {
                Add(form, "http://a/1");
                // Button5 empties the URL box, and Button3 removes the queued items.
                form.Button5.PerformClick();
                Assert.Equal("", form.txtFileName.Text);
                form.Button3.PerformClick();
                Assert.Empty(form.CheckedListBox1.Items);
            });
        }

        [Fact]
        public void FolderButtonPutsTheChosenFolderIntoSaveLocation()
        {
            // the dialog shows the folders under the home folder
            var home = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.GetFileName(dir))).FullName;
            // The folder is made under the Personal folder with the temp folder's GUID name, and
            // the same path is expected back in TextBox1 after Button1.
            ui.Answers.Enqueue(home);
            // This folder lies outside dir, so it is removed here even when an assertion fails.
            try
            {
                ui.Run(form =>
                {
                    form.Button1.PerformClick();
                    Assert.Equal(home, form.TextBox1.Text);
                });
            }
            finally { Directory.Delete(home); }
        }

        [Fact]
        public void SaveSettingsIsRestoredByANewWindow()
        {
            ui.Run(form =>
            {
                form.TextBox1.Text = dir;
                form.TextBox2.Text = "me";
                form.TextBox3.Text = "secret";
                // All four boxes and RadioButton2 are set, so the new window must restore each of
                // them.
                form.CheckBox1.Checked = form.CheckBox2.Checked = form.CheckBox3.Checked = form.CheckBox4.Checked = true;
                form.RadioButton2.Checked = true;
                form.Button4.PerformClick();
                // A second mainForm is made while the first is still open; it has to load the
                // values Button4 just saved, including the password in TextBox3.
                using (var again = new mainForm())
                {
                    again.Show();
                    Assert.Equal(new[] { dir, "me", "secret" }, new[] { again.TextBox1.Text, again.TextBox2.Text, again.TextBox3.Text });
                    Assert.True(again.CheckBox1.Checked && again.CheckBox2.Checked && again.CheckBox3.Checked && again.CheckBox4.Checked);
                    Assert.True(again.RadioButton2.Checked && !again.RadioButton1.Checked);
                }
            });
            // Saving shows exactly one box, and nothing else in this case shows any.
            Assert.Equal(new[] { "저장 끝" }, ui.Boxes);
        }

        [Fact]
        public void DownloadGetsEachCheckedItemInTurnAndSkipsAnUncheckedOne()
        {
            using (var server = new Server())
            {
                server.File("/a.bin", Encoding.ASCII.GetBytes("first"));
                server.File("/c.bin", Encoding.ASCII.GetBytes("skipped"));
                server.File("/get", Encoding.ASCII.GetBytes("second"), "b.bin");
                // d.bin answers compressed or plain depending on the request, and either way the
                // saved file must read "third".
                server.Pages["/d.bin"] = c =>
                {
                    // compresses the answer where the request accepts it
                    var gzip = (c.Request.Headers["Accept-Encoding"] ?? "").Contains("gzip");
                    var zipped = new MemoryStream();
                    // The GZipStream is disposed before ToArray so that its compressed data is
                    // flushed into the MemoryStream.
                    using (var zip = new GZipStream(zipped, CompressionMode.Compress)) zip.Write(Encoding.ASCII.GetBytes("third"), 0, 5);
                    var body = gzip ? zipped.ToArray() : Encoding.ASCII.GetBytes("third");
                    if (gzip) c.Response.AddHeader("Content-Encoding", "gzip");
                    // A length is always sent, because an answer without one is treated as blocked
                    // (see AnswerWithoutLengthIsSkippedAsBlocked).
                    c.Response.ContentLength64 = body.Length;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                };
                ui.Run(form =>
                {
                    Add(form, server.Url + "a.bin");
                    Add(form, server.Url + "c.bin");
                    // The /get page names its file b.bin in Content-Disposition, and the saved
                    // name must come from that header, not from the address.
                    Add(form, server.Url + "get?id=2");
                    Add(form, server.Url + "d.bin");
                    // Unchecks c.bin, the second item; it must never be requested.
                    form.CheckedListBox1.SetItemChecked(1, false);
                    Download(form);
                });
                Assert.Equal(new[] { "다운로드 끝" }, ui.Boxes);
                // Only the three checked items are saved. The names are sorted because the folder
                // listing has no set order.
                Assert.Equal(new[] { "a.bin", "b.bin", "d.bin" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal("first", Saved("a.bin"));
                Assert.Equal("second", Saved("b.bin"));
                Assert.Equal("third", Saved("d.bin"));
                Assert.DoesNotContain(server.Requests, r => r.RawUrl == "/c.bin");
            }
        }

        [Fact]
        public void ResumeCompletesASmallerFileAndRedownloadReplacesIt()
        {
            using (var server = new Server())
            {
                // The server holds 10 bytes and the local file the first 5, so the form must ask
                // from offset 5 and append the rest.
                server.File("/f.txt", Encoding.ASCII.GetBytes("0123456789"));
                File.WriteAllText(Path.Combine(dir, "f.txt"), "01234");
                ui.Run(form =>
                {
                    Add(form, server.Url + "f.txt");
                    Download(form);
                    Assert.Equal("0123456789", Saved("f.txt"));
                    // Server.File reads this header and answers 206 with bytes 5 to 9, which grows
                    // the file from "01234" to the full ten.
                    Assert.Equal("bytes=5-", server.Requests.Last().Headers["Range"]);
                    File.WriteAllText(Path.Combine(dir, "f.txt"), "old");
                    // With RadioButton2 the whole file must be fetched again; resuming the 3-byte
                    // "old" from offset 3 would have left "old3456789".
                    form.RadioButton2.Checked = true;
                    Download(form);
                    Assert.Equal("0123456789", Saved("f.txt"));
                    // a server that ignores the range sends the whole file
                    server.Pages["/g.txt"] = c =>
                    {
                        c.Response.ContentLength64 = 10;
                        c.Response.OutputStream.Write(Encoding.ASCII.GetBytes("0123456789"), 0, 10);
                    };
                    // The local file again holds 5 bytes, but the answer is a plain 200 with all
                    // 10. Appending would give fifteen bytes, so the ten must replace the file.
                    File.WriteAllText(Path.Combine(dir, "g.txt"), "01234");
                    form.RadioButton1.Checked = true;
                    // Button3 empties the queue so that f.txt is not fetched again in this run.
                    form.Button3.PerformClick();
                    Add(form, server.Url + "g.txt");
                    Download(form);
                    Assert.Equal("0123456789", Saved("g.txt"));
                });
                // Each of the three runs ends with one box.
                Assert.Equal(new[] { "다운로드 끝", "다운로드 끝", "다운로드 끝" }, ui.Boxes);
            }
        }

        [Fact]
        public void LoginSendsBasicAuthorizationFromIdAndPassword()
        {
            using (var server = new Server())
            {
                server.File("/a.bin", new byte[10]);
                ui.Run(form =>
                {
                    Add(form, server.Url + "a.bin");
                    form.CheckBox4.Checked = true;
                    form.TextBox2.Text = "me";
                    form.TextBox3.Text = "secret";
                    Download(form);
                });
                // The server never asks for credentials, so the header must be sent unprompted.
                // Every request must carry the same value, which is fixed by the id and password
                // typed above.
                Assert.All(server.Requests, r => Assert.Equal("BASIC bWU6c2VjcmV0", r.Headers["Authorization"]));
            }
        }

        [Fact]
        public void CancelStopsASlowDownloadAndDeletesThePartialFile()
        {
            using (var server = new Server())
            {
                // 1 MiB in 1 KiB pieces 20 ms apart takes about twenty seconds, which leaves time
                // to cancel mid-transfer.
                server.Pages["/slow.bin"] = c =>
                {
                    c.Response.ContentLength64 = 1 << 20;
                    for (var k = 0; k < 1024; k++)
                    {
                        c.Response.OutputStream.Write(new byte[1024], 0, 1024);
                        Thread.Sleep(20);
                    }
                };
                ui.Run(form =>
                {
                    Add(form, server.Url + "slow.bin");
                    form.CheckBox1.Checked = true;
                    form.TextBox1.Text = dir;
                    form.btnDownload.PerformClick();
                    // Cancelling only once the file exists means a partly written file is there to
                    // be deleted.
                    Ui.Until(() => File.Exists(Path.Combine(dir, "slow.bin")));
                    form.btnCancel.PerformClick();
                    Ui.Until(() => ui.Boxes.Contains("취소되었습니다.") && !form.BackgroundWorker1.IsBusy);
                    // After cancelling, the download button is enabled again and the partial file
                    // is gone.
                    Assert.True(form.btnDownload.Enabled);
                    Assert.False(File.Exists(Path.Combine(dir, "slow.bin")));
                    // cancelled while an item is skipped: the file that was there stays
                    File.WriteAllText(Path.Combine(dir, "f.txt"), "older");
                    server.File("/f.txt", Encoding.ASCII.GetBytes("new"));
                    // The handler from Server.File is kept and called after the cancel, so the
                    // request is still answered.
                    var serve = server.Pages["/f.txt"];
                    // The page runs on a pool thread, so Invoke moves the click to the form's
                    // thread; the cancel thus happens while the form's own request for f.txt is
                    // being answered.
                    server.Pages["/f.txt"] = c => { form.Invoke((Action)form.btnCancel.PerformClick); serve(c); };
                    form.Button3.PerformClick();
                    Add(form, server.Url + "f.txt");
                    // Two boxes are awaited, and only the second, ui.Boxes[2], is checked to be
                    // the cancel text.
                    Download(form, 2);
                    // The 5-byte "older" is at least as large as the 3-byte answer, and with the
                    // run cancelled it must be left untouched.
                    Assert.Equal("older", Saved("f.txt"));
                });
                Assert.Equal("취소되었습니다.", ui.Boxes[0]);
                Assert.Equal("취소되었습니다.", ui.Boxes[2]);
            }
        }

        [Fact]
        public void ShutdownOptionRunsShutdownWhenTheQueueEnds()
        {
            var log = Path.Combine(dir, "shutdown.log");
            // The expected arguments are read back from the file this variable names.
            Environment.SetEnvironmentVariable("SHUTDOWN_LOG", log);
            using (var server = new Server())
            {
                server.File("/a.bin", new byte[10]);
                ui.Answers.Enqueue(DialogResult.Yes);
                ui.Run(form =>
                {
                    Add(form, server.Url + "a.bin");
                    form.CheckBox2.Checked = true;
                    // Three boxes are awaited, and the last must be the finished text.
                    Download(form, 3);
                    // The log is awaited on its own, since the boxes alone do not show that it has
                    // been written.
                    Ui.Until(() => File.Exists(log));
                });
                Assert.Equal("다운로드 끝", ui.Boxes.Last());
                Assert.Equal("/s /f /t 60\n", File.ReadAllText(log));
            }
        }

        [Fact]
        public void QueueIsSavedInsideAGifAndLoadedBackWithoutDuplicates()
        {
            File.WriteAllBytes(Path.Combine(dir, "pic.gif"), Gif);
            var saved = Path.Combine(dir, "queue.gif");
            // Three paths are queued: Button7 takes the first two and Button6 the third, which is
            // the file Button7 wrote.
            ui.Answers.Enqueue(saved);
            ui.Answers.Enqueue(Path.Combine(dir, "pic.gif"));
            ui.Answers.Enqueue(saved);
            ui.Run(form =>
            {
                Add(form, "http://a/1");
                Add(form, "http://a/2");
                form.Button7.PerformClick();
                form.Button3.PerformClick();
                Add(form, "http://a/2");
                form.Button6.PerformClick();
                Assert.Equal(new object[] { "http://a/2", "http://a/1" }, form.CheckedListBox1.CheckedItems.Cast<object>());
            });
            // The saved file is the picture's bytes unchanged, followed by UTF-8 text: the line
            // "adnimbusdownloader" and then each queued address, every line ending in CRLF.
            Assert.Equal(Gif.Concat(Encoding.UTF8.GetBytes("adnimbusdownloader\r\nhttp://a/1\r\nhttp://a/2\r\n")), File.ReadAllBytes(saved));
            Assert.Equal(new[] { "저장 되었습니다.", "불러오기 끝." }, ui.Boxes);
        }

        [Fact]
        public void MinimisedWindowHidesToTheTrayAndItsClickRestoresIt()
        {
            ui.Run(form =>
            {
                form.WindowState = FormWindowState.Minimized;
                // Minimising hides the window and shows NotifyIcon1 instead.
                Ui.Until(() => !form.Visible && form.NotifyIcon1.Visible);
                // NotifyIcon offers no public way to raise Click, so its protected OnClick is
                // called through reflection.
                typeof(NotifyIcon).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.NotifyIcon1, new object[] { EventArgs.Empty });
                // The click must bring the window back in the Normal state.
                Ui.Until(() => form.Visible && form.WindowState == FormWindowState.Normal);
            });
        }

        [Fact]
        public void AddRejectsADuplicateAndAnAddressNotStartingWithHttp()
        {
            ui.Run(form =>
            {
                Add(form, "http://a/1");
                Add(form, "http://a/1");
                Add(form, "ftp://a/2");
                Assert.Single(form.CheckedListBox1.Items);
            });
            Assert.Equal(new[] { "중복입니다.", "http://로 시작하는 제대로 된 주소를 입력해 주십시오" }, ui.Boxes);
        }

        [Fact]
        public void DownloadNeedsAQueueAFolderAndALoginWithIdAndPassword()
        {
            ui.Run(form =>
            {
                // Three clicks fail three checks in turn: nothing queued, no save folder, and
                // login checked with an id but no password.
                form.btnDownload.PerformClick();
                Add(form, "http://a/1");
                form.btnDownload.PerformClick();
                form.TextBox1.Text = dir;
                form.CheckBox4.Checked = true;
                form.TextBox2.Text = "me";
                form.btnDownload.PerformClick();
                // None of the three clicks may start the worker.
                Assert.False(form.BackgroundWorker1.IsBusy);
            });
            Assert.Equal(new[] { "다운받을 항목이 없습니다.", "대상 폴더를 지정해야합니다.", "아이디와 패스워드를 입력해주세요" }, ui.Boxes);
        }

        [Fact]
        public void UnavailableServerIsAskedAgainUntilItServesTheFile()
        {
            using (var server = new Server())
            {
                server.File("/a.bin", Encoding.ASCII.GetBytes("late"));
                var serve = server.Pages["/a.bin"];
                server.Pages["/a.bin"] = c =>
                {
                    // Requests is filled before a page runs, so while the first request is being
                    // handled Count is 1 and it gets 503; later requests are served.
                    if (server.Requests.Count == 1) c.Response.StatusCode = 503;
                    else serve(c);
                };
                ui.Run(form =>
                {
                    Add(form, server.Url + "a.bin");
                    Download(form);
                });
                // The retry must end in a single finished box, with no error shown.
                Assert.Equal(new[] { "다운로드 끝" }, ui.Boxes);
                Assert.Equal("late", Saved("a.bin"));
            }
        }

        [Fact]
        public void ErrorAnswerIsReportedAndStopsTheQueue()
        {
            using (var server = new Server())
            {
                server.File("/a.bin", new byte[10]);
                ui.Run(form =>
                {
                    // /missing has no page, so the server answers 404.
                    Add(form, server.Url + "missing");
                    Add(form, server.Url + "a.bin");
                    // Each failed run shows two boxes, the error text and then the cancel text.
                    Download(form, 2);
                    // The error stops the queue, so a.bin is never requested.
                    Assert.Equal(new[] { "/missing" }, server.Requests.Select(r => r.RawUrl));
                    Download(form, 2);
                    // The second run fails on /missing again and adds only its own request.
                    Assert.Equal(2, server.Requests.Count);
                    // a save location that is not there
                    form.CheckedListBox1.SetItemChecked(0, false);
                    // With /missing unchecked, the remaining a.bin run is pointed at a folder that
                    // does not exist; its boxes are ui.Boxes[4] and [5].
                    form.TextBox1.Text = Path.Combine(dir, "missing");
                    form.btnDownload.PerformClick();
                    // Six boxes in all: two for each of the three runs.
                    Ui.Until(() => ui.Boxes.Count >= 6 && !form.BackgroundWorker1.IsBusy);
                });
                Assert.StartsWith("다음과 같은 에러가 발생했습니다.", ui.Boxes[0]);
                Assert.Equal("취소되었습니다.", ui.Boxes[1]);
                Assert.StartsWith("다음과 같은 에러가 발생했습니다.", ui.Boxes[4]);
                Assert.Equal("취소되었습니다.", ui.Boxes[5]);
                Assert.False(File.Exists(Path.Combine(dir, "a.bin")));
            }
        }

        [Fact]
        public void AnswerWithoutLengthIsSkippedAsBlocked()
        {
            using (var server = new Server())
            {
                server.Pages["/a.bin"] = c =>
                {
                    // Chunked sending means the answer carries no Content-Length.
                    c.Response.SendChunked = true;
                    c.Response.OutputStream.Write(new byte[10], 0, 10);
                };
                server.File("/b.bin", Encoding.ASCII.GetBytes("after"));
                ui.Run(form =>
                {
                    Add(form, server.Url + "a.bin");
                    // The query strings keep the three addresses distinct for the queue, while the
                    // server maps them all to the same page.
                    Add(form, server.Url + "a.bin?2");
                    Add(form, server.Url + "a.bin?3");
                    Add(form, server.Url + "b.bin");
                    Download(form, 4);
                });
                // Each blocked item gives its own box, and the queue then goes on to b.bin.
                Assert.Equal(new[] { "차단당한듯", "차단당한듯", "차단당한듯", "다운로드 끝" }, ui.Boxes);
                Assert.Equal("after", Saved("b.bin"));
            }
        }

        [Fact]
        public void ExistingFileAsLargeIsDownloadedAgainOnYes()
        {
            using (var server = new Server())
            {
                server.File("/f.txt", Encoding.ASCII.GetBytes("new"));
                // The local 5 bytes are at least the 3 the server sends, which brings up the
                // existing-file question; the queued Yes makes the form fetch the file again.
                File.WriteAllText(Path.Combine(dir, "f.txt"), "older");
                ui.Answers.Enqueue(DialogResult.Yes);
                ui.Run(form =>
                {
                    Add(form, server.Url + "f.txt");
                    Download(form, 2);
                });
                Assert.StartsWith("이미 같거나 큰 크기에 같은이름을 가진 파일이 있습니다.", ui.Boxes[0]);
                Assert.Equal("new", Saved("f.txt"));
            }
        }

        [Fact]
        public void GifWithoutAQueueIsRefused()
        {
            File.WriteAllBytes(Path.Combine(dir, "pic.gif"), Gif);
            ui.Answers.Enqueue(Path.Combine(dir, "pic.gif"));
            ui.Run(form =>
            {
                // The plain picture lacks the queue text, so loading it adds nothing and shows one
                // refusal box.
                form.Button6.PerformClick();
                Assert.Empty(form.CheckedListBox1.Items);
            });
            Assert.Equal(new[] { "버스다운로더 파일이 아닌가 봅니다." }, ui.Boxes);
        }
    }
}
